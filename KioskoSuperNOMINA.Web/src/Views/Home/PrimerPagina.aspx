<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA - Bienvenido</title>
</head>
<body>
    <h1>Bienvenido al Kiosko SuperNÓMINA</h1>
    <p><a href="<%= Url.Content("~/Home/Login") %>" target="_top">Entrar al kiosko</a></p>
</body>
</html>
