<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA - Configuración del Kiosko</title>
</head>
<body>
    <h1>Configuración del Kiosko</h1>
    <div id="configuracion"></div>
</body>
</html>
