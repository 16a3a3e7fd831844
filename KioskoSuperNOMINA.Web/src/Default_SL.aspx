<%@ Page Language="C#" AutoEventWireup="true" Inherits="KioskoSuperNOMINA.Web.Default_SL" %>
<!DOCTYPE html>
<html>
<head>
    <title>KioskoSuperNOMINA</title>
</head>
<body>
    <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
        <param name="source" value="ClientBin/KioskoSuperNOMINA.UI.xap" />
        <param name="minRuntimeVersion" value="5.0.61118.0" />
        <p>El kiosko necesita Silverlight.</p>
    </object>
</body>
</html>
