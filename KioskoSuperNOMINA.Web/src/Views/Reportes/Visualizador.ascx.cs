/*
 * Report view that shows an ActiveReports WebViewer when ViewData HasRecords is true and a
 * no-records block otherwise. The report, the print permission and the page title all come from
 * ViewData. When printing is not allowed, PDF export is encrypted, its toolbar is hidden, and no
 * permissions are granted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Web;

namespace KioskoSuperNOMINA.Web.Views.Reportes
{
    public class Visualizador : System.Web.Mvc.ViewPage
    {
        protected HtmlHead Head1;
        protected HtmlGenericControl hasRecords;
        protected HtmlGenericControl noHasRecords;
        protected WebViewer viewer;

        protected void Page_Load( object sender, EventArgs e )
        {
            // HasRecords, and AllowPrint when a report is present, must be stored as bool. A
            // missing key makes the unboxing cast throw.
            if ((bool)ViewData["HasRecords"])
            {
                viewer.Visible = true;
                hasRecords.Visible = true;
                noHasRecords.Visible = false;

                // as yields null when the entry is not an ActiveReport, and the PDF options are
                // then left untouched.
                this.viewer.Report = ViewData["Report"] as ActiveReport;
                if (viewer.Report != null)
                {
                    if (!(bool)ViewData["AllowPrint"])
                    {
                        this.viewer.PdfExportOptions.Encrypt = true;
                        this.viewer.PdfExportOptions.HideToolbar = true;
                        this.viewer.PdfExportOptions.Permissions = 0;
                    }
                    this.viewer.PdfExportOptions.DisplayMode = DisplayMode.UseThumbs;
                }
            }
            else
            {
                viewer.Visible = false;
                hasRecords.Visible = false;
                noHasRecords.Visible = true;
            }

            // The page title falls back to an empty string when ViewData has no Title.
            this.Title = ViewData["Title"] == null ? "" : ViewData["Title"].ToString();
        }
    }
}
