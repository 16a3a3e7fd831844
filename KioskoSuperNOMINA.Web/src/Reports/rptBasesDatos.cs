/*
 * ActiveReports layout that prints registered databases by group. A heading row with company,
 * database and server captions repeats on each page. Each group opens with a Grupo line, the
 * detail prints one row per database, and a final footer gives the total row count. The designer
 * points the XML source at the groups, and the ReportStart handler moves it down to the database
 * records. The group header and detail fields then read from those records.
 */
using System;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.DataSources;
using DataDynamics.ActiveReports.Document;

namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Databases registered in Config/BaseDatosCreadas.config, read through an XMLDataSource:
    /// one line per database (company, database name, server) under the name of its group.
    /// </summary>
    public class rptBasesDatos : ActiveReport
    {
        public rptBasesDatos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CrearReporte loads the list and selects the groups ("//BdGrupo"). A group holds its
        /// databases under BaseDatos/BdNueva, so the records are taken one level down, one per
        /// database, and the group name is read back from each one ("../../NombreGrupo").
        /// </summary>
        private void rptBasesDatos_ReportStart(object sender, EventArgs e)
        {
            XMLDataSource origen = this.DataSource as XMLDataSource;
            // The EndsWith test stops a second run from appending the path twice. A source that is
            // not an XMLDataSource, or has no pattern, is left as it is.
            if (origen != null && !String.IsNullOrEmpty(origen.RecordsetPattern) && !origen.RecordsetPattern.EndsWith("/BdNueva"))
            {
                origen.RecordsetPattern = origen.RecordsetPattern + "/BaseDatos/BdNueva";
            }
        }

        #region ActiveReports Designer generated code
        private GroupHeader groupHeader1;
        /// <summary>
        /// Breaks on ../../NombreGrupo, so a new Grupo line prints whenever the parent group's name
        /// changes between consecutive database records.
        /// </summary>
        private GroupHeader groupHeader2;
        private Detail detail;
        private GroupFooter groupFooter2;
        /// <summary>
        /// Closes the report with a rule and the record total.
        /// </summary>
        private GroupFooter groupFooter1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Line line1;
        private Label label4;
        /// <summary>
        /// Reads the group name from two levels above the current database record, the same path
        /// the group break uses.
        /// </summary>
        private TextBox txtGrupo;
        private TextBox txtEmpresa;
        private TextBox txtBaseDatos;
        private TextBox txtServidor;
        private Line line2;
        private Label lblTotal;
        /// <summary>
        /// Counts nombre values across the whole report (SummaryType GrandTotal), shown as #,##0:
        /// with three databases it prints 3.
        /// </summary>
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataDynamics.ActiveReports.DataSources.XMLDataSource xmlDataSource1 = new DataDynamics.ActiveReports.DataSources.XMLDataSource();
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.groupHeader2 = new DataDynamics.ActiveReports.GroupHeader();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.txtGrupo = new DataDynamics.ActiveReports.TextBox();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtEmpresa = new DataDynamics.ActiveReports.TextBox();
            this.txtBaseDatos = new DataDynamics.ActiveReports.TextBox();
            this.txtServidor = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter2 = new DataDynamics.ActiveReports.GroupFooter();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrupo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseDatos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label1,
            this.label2,
            this.label3,
            this.line1});
            this.groupHeader1.DataField = "";
            this.groupHeader1.Height = 0.25F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.RepeatStyle = DataDynamics.ActiveReports.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // label1
            // 
            this.label1.Height = 0.15F;
            this.label1.HyperLink = null;
            this.label1.Left = 0.25F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label1.Text = "Empresa";
            this.label1.Top = 0.03F;
            this.label1.Width = 3F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 3.3F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Base de datos";
            this.label2.Top = 0.03F;
            this.label2.Width = 2.5F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 5.85F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Servidor";
            this.label3.Top = 0.03F;
            this.label3.Width = 2.4F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0.25F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.21F;
            this.line1.Width = 8F;
            this.line1.X1 = 0.25F;
            this.line1.X2 = 8.25F;
            this.line1.Y1 = 0.21F;
            this.line1.Y2 = 0.21F;
            // 
            // groupHeader2
            // 
            this.groupHeader2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label4,
            this.txtGrupo});
            this.groupHeader2.DataField = "../../NombreGrupo";
            this.groupHeader2.Height = 0.2F;
            this.groupHeader2.Name = "groupHeader2";
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 0.25F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Grupo:";
            this.label4.Top = 0.03F;
            this.label4.Width = 0.5F;
            // 
            // txtGrupo
            // 
            this.txtGrupo.DataField = "../../NombreGrupo";
            this.txtGrupo.Height = 0.14F;
            this.txtGrupo.Left = 0.8F;
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtGrupo.Text = null;
            this.txtGrupo.Top = 0.03F;
            this.txtGrupo.Width = 4F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtEmpresa,
            this.txtBaseDatos,
            this.txtServidor});
            this.detail.Height = 0.17F;
            this.detail.Name = "detail";
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.DataField = "nombreEmpresa";
            this.txtEmpresa.Height = 0.14F;
            this.txtEmpresa.Left = 0.25F;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtEmpresa.Text = null;
            this.txtEmpresa.Top = 0.02F;
            this.txtEmpresa.Width = 3F;
            // 
            // txtBaseDatos
            // 
            this.txtBaseDatos.DataField = "nombre";
            this.txtBaseDatos.Height = 0.14F;
            this.txtBaseDatos.Left = 3.3F;
            this.txtBaseDatos.Name = "txtBaseDatos";
            this.txtBaseDatos.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtBaseDatos.Text = null;
            this.txtBaseDatos.Top = 0.02F;
            this.txtBaseDatos.Width = 2.5F;
            // 
            // txtServidor
            // 
            this.txtServidor.DataField = "servidor";
            this.txtServidor.Height = 0.14F;
            this.txtServidor.Left = 5.85F;
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtServidor.Text = null;
            this.txtServidor.Top = 0.02F;
            this.txtServidor.Width = 2.4F;
            // 
            // groupFooter2
            // 
            this.groupFooter2.Height = 0.08F;
            this.groupFooter2.Name = "groupFooter2";
            // 
            // groupFooter1
            // 
            this.groupFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.line2,
            this.lblTotal,
            this.txtTotal});
            this.groupFooter1.Height = 0.27F;
            this.groupFooter1.Name = "groupFooter1";
            // 
            // line2
            // 
            this.line2.Height = 0F;
            this.line2.Left = 0.25F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 0.03F;
            this.line2.Width = 8F;
            this.line2.X1 = 0.25F;
            this.line2.X2 = 8.25F;
            this.line2.Y1 = 0.03F;
            this.line2.Y2 = 0.03F;
            // 
            // lblTotal
            // 
            this.lblTotal.Height = 0.15F;
            this.lblTotal.HyperLink = null;
            this.lblTotal.Left = 0.25F;
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.lblTotal.Text = "Total registros:";
            this.lblTotal.Top = 0.07F;
            this.lblTotal.Width = 1.2F;
            // 
            // txtTotal
            // 
            this.txtTotal.DataField = "nombre";
            this.txtTotal.Height = 0.14F;
            this.txtTotal.Left = 1.5F;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.OutputFormat = "#,##0";
            this.txtTotal.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtTotal.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtTotal.SummaryType = DataDynamics.ActiveReports.SummaryType.GrandTotal;
            this.txtTotal.Text = null;
            this.txtTotal.Top = 0.07F;
            this.txtTotal.Width = 0.8F;
            // 
            // rptBasesDatos
            // 
            xmlDataSource1.RecordsetPattern = "//BdGrupo";
            this.DataSource = xmlDataSource1;
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.5F;
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.groupHeader2);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter2);
            this.Sections.Add(this.groupFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.rptBasesDatos_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrupo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseDatos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
