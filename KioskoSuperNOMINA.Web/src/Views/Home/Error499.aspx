<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Web.Views.Home.Error499" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA - Solicitud cancelada</title>
</head>
<body>
    <h1>La solicitud fue cancelada.</h1>
    <p><a href="<%= Url.Content("~/Home/Login") %>">Volver al inicio</a></p>
</body>
</html>
