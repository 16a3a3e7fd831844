/*
 * Shows the report passed in ViewData["Report"] in the WebViewer. The PDF export options and the
 * page title are set only when a report is present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Iesi.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Web;
using DataDynamics.ActiveReports.Document;

namespace KioskoSuperNOMINA.Web.Views.Reportes
{
    public partial class VisualizadorRecibo : System.Web.Mvc.ViewPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Because the code uses "as", a missing entry or one that is not an ActiveReport
            // leaves Report null instead of throwing.
            viewer.Report = ViewData["Report"] as ActiveReport;
            if (viewer.Report != null)
            {
                viewer.PdfExportOptions.Encrypt = false;
                viewer.PdfExportOptions.HideToolbar = false;
                viewer.PdfExportOptions.Permissions = DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.None;
                // The title falls back to an empty string when ViewData has no "Title".
                Page.Title = ViewData["Title"] != null ? ViewData["Title"].ToString() : "";
            }
        }

    }

}
