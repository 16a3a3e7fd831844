<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Web.Views.Reportes.Visualizador" %>
<%@ Register Assembly="DataDynamics.ActiveReports" Namespace="DataDynamics.ActiveReports.Web" TagPrefix="ActiveReportsWeb" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <style type="text/css">
        html, body { height: 100%; margin: 0; }
        #hasRecords { height: 100%; }
    </style>
</head>
<body>
    <div id="hasRecords" runat="server">
        <ActiveReportsWeb:WebViewer ID="viewer" runat="server" />
    </div>
    <div id="noHasRecords" runat="server">
        <p>No hay información que mostrar en el reporte.</p>
    </div>
</body>
</html>
