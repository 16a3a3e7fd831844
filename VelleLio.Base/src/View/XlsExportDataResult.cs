/*
 * An MVC action result that sends an ActiveReports document to the browser as an Excel download
 * named report.xls. The document is stored at construction and rendered only when the framework
 * calls ExecuteResult. ExecuteResult sets the download headers before XlsExport writes a single
 * sheet straight into the response output stream.
 */
using System.Web.Mvc;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Xls;

namespace VelleLio.Base.View
{
    public class XlsExportDataResult : ActionResult
    {
        private readonly Document document;
        public XlsExportDataResult(Document document)
        {
            this.document = document;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;
            response.Charset = "UTF-8";
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment;filename=report.xls");

            var xls = new XlsExport
            {
                MinRowHeight = 0.1f,
                MultiSheet = false,
                RemoveVerticalSpace = false,
                UseCellMerging = true,
                MinColumnWidth = 0.25f,
                AutoRowHeight = true,
                DisplayGridLines = true
            };

            xls.Export(document, response.OutputStream);
        }
    }
}
