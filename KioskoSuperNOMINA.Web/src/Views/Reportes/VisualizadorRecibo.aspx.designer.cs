namespace KioskoSuperNOMINA.Web.Views.Reportes
{
    public partial class VisualizadorRecibo
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected DataDynamics.ActiveReports.Web.WebViewer viewer;
    }
}
