<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Web.Views.Reportes.VisualizadorRecibo" %>
<%@ Register Assembly="DataDynamics.ActiveReports" Namespace="DataDynamics.ActiveReports.Web" TagPrefix="ActiveReportsWeb" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <style type="text/css">
        html, body { height: 100%; margin: 0; }
    </style>
</head>
<body>
    <ActiveReportsWeb:WebViewer ID="viewer" runat="server" />
</body>
</html>
