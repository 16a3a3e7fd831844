<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Web.Views.Home.Error404" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>KioskoSuperNOMINA - Página no encontrada</title>
</head>
<body>
    <h1>La página que busca no existe.</h1>
    <p><a href="<%= Url.Content("~/Home/Login") %>">Volver al inicio</a></p>
</body>
</html>
