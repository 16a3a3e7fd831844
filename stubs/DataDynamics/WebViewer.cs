// ActiveReports 6 stand-in: WebViewer, an ASP.NET control that shows its report inside the page as
// a PDF: it runs the report if that has not been done, exports the document with the PDF options
// (encryption with the permission bits, hidden toolbar, thumbnails pane) and renders an <object>
// element whose data is a data:application/pdf;base64 URI.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using DataDynamics.ActiveReports.Export.Pdf;

namespace DataDynamics.ActiveReports.Web
{
    public class PdfExportOptions
    {
        public bool Encrypt { get; set; }
        public bool HideToolbar { get; set; }
        public PdfPermissions Permissions { get; set; }
        public DisplayMode DisplayMode { get; set; }
    }

    public class WebViewer : Control
    {
        public WebViewer() { PdfExportOptions = new PdfExportOptions(); }

        public ActiveReport Report { get; set; }
        public PdfExportOptions PdfExportOptions { get; private set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Report == null) return;
            if (!Report.HasRun) Report.Run();
            MemoryStream pdf = new MemoryStream();
            new PdfWriter(PdfExportOptions.Encrypt, PdfExportOptions.HideToolbar, PdfExportOptions.Permissions, PdfExportOptions.DisplayMode)
                .Write(Report.Document, pdf);
            string uri = "data:application/pdf;base64," + Convert.ToBase64String(pdf.ToArray());
            string id = string.IsNullOrEmpty(ID) ? "" : " id=\"" + HttpUtility.HtmlAttributeEncode(ClientID) + "\"";
            writer.Write("<object" + id + " type=\"application/pdf\" data=\"" + uri +
                         "\" style=\"width:100%;height:100%;min-height:600px\">" +
                         HttpUtility.HtmlEncode("El navegador no puede mostrar el reporte en PDF.") + "</object>");
        }
    }
}
