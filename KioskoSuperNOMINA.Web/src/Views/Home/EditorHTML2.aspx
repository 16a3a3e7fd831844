<%@ Page Language="C#" Inherits="KioskoSuperNOMINA.Web.Views.Home.EditorHTML2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>KioskoSuperNOMINA - Editor</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hd_html" runat="server" />
        <input type="hidden" id="hd_html2" runat="server" />
        <input type="hidden" id="hd_tabla" runat="server" />
        <div id="editor" contenteditable="true"></div>
    </form>
</body>
</html>
