<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA - Recibos de Nómina</title>
</head>
<body>
    <h1>Recibos de Nómina</h1>
    <div id="recibo"></div>
</body>
</html>
