/*
 * Frames a hosted report with a page header and footer. When a run starts, ReportStart fills the
 * company and title from report parameters, each with a fallback key, and stamps the current time.
 * Each footer Format then increments a counter to print the page number, and ReportStart resets
 * that counter to zero.
 */
using System;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Page frame of the reports shown in the Visualizador: company, title and date at the top of
    /// every page, the report itself in subReportMaster, and the page number at the foot. It has no
    /// data source, so its detail (the hosted report) prints once.
    /// </summary>
    public class rptMasterPage : ActiveReport
    {
        /// <summary>
        /// Pages numbered so far in the current run.
        /// </summary>
        private int pagina;

        public rptMasterPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CrearReporte adds "idEmpresa" (the company name) first and "idReporteNombre" (the title)
        /// second; some reports carry them instead as "NombreEmpresa" and "NombreReporte".
        /// </summary>
        private void rptMasterPage_ReportStart(object sender, EventArgs e)
        {
            // The company name prefers NombreEmpresa and falls back to idEmpresa; the title below
            // looks the other way round, idReporteNombre first.
            txtEmpresa.Text = ValorParametro("NombreEmpresa", "idEmpresa");
            txtTitulo.Text = ValorParametro("idReporteNombre", "NombreReporte");
            txtFecha.Text = "Fecha: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            // Reset here so that a second run of the same instance numbers its pages from 1 again.
            pagina = 0;
        }

        /// <summary>
        /// The value of the first parameter of the two keys that has one, or "". Lookup by key
        /// gives the last parameter added with it, or null when there is none.
        /// </summary>
        private string ValorParametro(string clave, string claveAlterna)
        {
            Parameter parametro = this.Parameters[clave];
            if (parametro == null || String.IsNullOrEmpty(parametro.Value))
            {
                parametro = this.Parameters[claveAlterna];
            }
            // Example: NombreEmpresa holds "" and idEmpresa is absent, so parametro ends null and
            // "" is returned.
            return (parametro == null || parametro.Value == null) ? "" : parametro.Value;
        }

        /// <summary>
        /// The page footer is formatted once per page, so counting its Format events numbers the
        /// pages.
        /// </summary>
        private void pageFooter_Format(object sender, EventArgs e)
        {
            // Incremented before it is shown, so the first page reads "Página 1".
            pagina++;
            txtPagina.Text = "Página " + pagina.ToString();
        }

        #region ActiveReports Designer generated code
        /// <summary>
        /// Protected so rptMasterPageEspecial can hide this header and fill txtEmpresa after this
        /// class's ReportStart has run.
        /// </summary>
        protected PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        protected TextBox txtEmpresa;
        private TextBox txtTitulo;
        private TextBox txtFecha;
        private Line line1;
        /// <summary>
        /// Public so CrearReporte can set the report it hosts. It spans the page width (8.5 in)
        /// from the left edge, as the hosted reports place their columns from 0.
        /// </summary>
        public SubReport subReportMaster;
        private Line line2;
        private TextBox txtPagina;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run in the constructor before any run, since it attaches the ReportStart handler
        /// and the footer's Format handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeader = new DataDynamics.ActiveReports.PageHeader();
            this.txtEmpresa = new DataDynamics.ActiveReports.TextBox();
            this.txtTitulo = new DataDynamics.ActiveReports.TextBox();
            this.txtFecha = new DataDynamics.ActiveReports.TextBox();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.subReportMaster = new DataDynamics.ActiveReports.SubReport();
            this.pageFooter = new DataDynamics.ActiveReports.PageFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.txtPagina = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitulo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subReportMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPagina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtEmpresa,
            this.txtTitulo,
            this.txtFecha,
            this.line1});
            this.pageHeader.Height = 0.85F;
            this.pageHeader.Name = "pageHeader";
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.Height = 0.22F;
            this.txtEmpresa.Left = 0.25F;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Style = "font-family: Arial; font-size: 11pt; font-weight: bold; text-align: center; ddo-char-set: 0";
            this.txtEmpresa.Text = null;
            this.txtEmpresa.Top = 0.15F;
            this.txtEmpresa.Width = 8F;
            // 
            // txtTitulo
            // 
            this.txtTitulo.Height = 0.19F;
            this.txtTitulo.Left = 0.25F;
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Style = "font-family: Arial; font-size: 9.75pt; font-weight: bold; text-align: center; ddo-char-set: 0";
            this.txtTitulo.Text = null;
            this.txtTitulo.Top = 0.39F;
            this.txtTitulo.Width = 8F;
            // 
            // txtFecha
            // 
            this.txtFecha.Height = 0.15F;
            this.txtFecha.Left = 5.25F;
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtFecha.Text = null;
            this.txtFecha.Top = 0.6F;
            this.txtFecha.Width = 3F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0.25F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.8F;
            this.line1.Width = 8F;
            this.line1.X1 = 0.25F;
            this.line1.X2 = 8.25F;
            this.line1.Y1 = 0.8F;
            this.line1.Y2 = 0.8F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.subReportMaster});
            this.detail.Height = 0.2F;
            this.detail.Name = "detail";
            // 
            // subReportMaster
            // 
            this.subReportMaster.CloseBorder = false;
            this.subReportMaster.Height = 0.2F;
            this.subReportMaster.Left = 0F;
            this.subReportMaster.Name = "subReportMaster";
            this.subReportMaster.Report = null;
            this.subReportMaster.ReportName = "subReportMaster";
            this.subReportMaster.Top = 0F;
            this.subReportMaster.Width = 8.5F;
            // 
            // pageFooter
            // 
            this.pageFooter.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.line2,
            this.txtPagina});
            this.pageFooter.Height = 0.3F;
            this.pageFooter.Name = "pageFooter";
            this.pageFooter.Format += new System.EventHandler(this.pageFooter_Format);
            // 
            // line2
            // 
            this.line2.Height = 0F;
            this.line2.Left = 0.25F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 0.05F;
            this.line2.Width = 8F;
            this.line2.X1 = 0.25F;
            this.line2.X2 = 8.25F;
            this.line2.Y1 = 0.05F;
            this.line2.Y2 = 0.05F;
            // 
            // txtPagina
            // 
            this.txtPagina.Height = 0.15F;
            this.txtPagina.Left = 6.25F;
            this.txtPagina.Name = "txtPagina";
            this.txtPagina.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtPagina.Text = null;
            this.txtPagina.Top = 0.09F;
            this.txtPagina.Width = 2F;
            // 
            // rptMasterPage
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.5F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.rptMasterPage_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitulo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subReportMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPagina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
