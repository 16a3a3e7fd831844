<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>KioskoSuperNOMINA</title>
</head>
<body>
    <h1>KioskoSuperNOMINA</h1>
    <iframe id="workspaceNew" src="<%= Url.Content("~/Home/PrimerPagina") %>" style="width: 100%; height: 600px; border: 0"></iframe>
</body>
</html>
