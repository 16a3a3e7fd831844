<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Views.Home.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>KioskoSuperNOMINA</title>
</head>
<body>
    <h1>KioskoSuperNOMINA</h1>
    <p><a href="<%= Url.Content("~/Default_SL.aspx") %>">Entrar al kiosko</a></p>
</body>
</html>
