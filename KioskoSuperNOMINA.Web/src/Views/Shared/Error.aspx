<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA - Error</title>
</head>
<body>
    <h1>Ocurrió un error al procesar su solicitud.</h1>
</body>
</html>
