/*
 * Serves an ActiveReports document that has already been generated as a downloadable RTF file. The
 * document is stored when the result is constructed and is written to the HTTP response only when
 * MVC executes the result.
 */
using System.Web;
using System.Web.Mvc;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Rtf;

namespace VelleLio.Base.View
{
    public class RtfExportDataResult : ActionResult
    {
        private readonly Document document;

        public RtfExportDataResult(Document document)
        {
            this.document = document;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            HttpResponseBase response = context.HttpContext.Response;

            response.Charset = "UTF-8";
            // Using a generic binary type together with the attachment header makes the browser
            // save the file instead of displaying it.
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment;filename=report.rtf");

            // Shapes are turned off, so shape items in the document are left out of the RTF.
            var export = new RtfExport { EnableShapes = false };
            export.Export(document, response.OutputStream);
        }
    }
}
