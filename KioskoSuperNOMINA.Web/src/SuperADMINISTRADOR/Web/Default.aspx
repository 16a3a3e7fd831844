<%@ Page Language="C#" AutoEventWireup="true" Inherits="SuperADMINISTRADOR.Web.RefreshSessionState" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
