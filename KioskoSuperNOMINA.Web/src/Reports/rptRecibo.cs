/*
 * Builds and fills a payroll receipt with ActiveReports. The report has a header with employer,
 * employee, payroll, cost center, department and period data, a detail band that holds a concepts
 * subreport, and a footer with totals and a signature line. Most header boxes get their values by
 * DataField path from the bound record. The FetchData handler writes the boxes that need joining
 * or number formatting. The data source must be a List<Recibo>, and the header text and totals
 * come from its first element.
 */
namespace KioskoSuperNOMINA.Web.Reports {
    using KioskoSuperNOMINA.Core;
    using KioskoSuperNOMINA.Web.Models;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Document;

    /// <summary>
    /// Summary description for rptRecibo.
    /// </summary>
    public class rptRecibo : DataDynamics.ActiveReports.ActiveReport {
        /// <summary>
        /// Builds the controls first and only then attaches a new rptConceptos to the subreport.
        /// Reversing the order would lose the subreport, because InitializeComponent sets
        /// subReporteConceptos.Report to null.
        /// </summary>
        public rptRecibo() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            subReporteConceptos.Report = new rptConceptos();
            // The subreport is fed from the ConceptosDobles member of each record that the detail
            // band prints.
            subReporteConceptos.DataField = "ConceptosDobles";
        }
        private void pageHeader_Format(object sender, System.EventArgs eArgs) {
        }

        private void reportFooter1_Format(object sender, System.EventArgs eArgs) {
            string totalesPercepciones = txtTotalPercepciones.Text;
            string totalesDeducciones = txtTotalDeducciones.Text;
            string totalesNetoPagado = txtTotalNetoPagado.Text;
        }

        private void reportHeader1_Format(object sender, System.EventArgs eArgs) {
        }

        /// <summary>
        /// Runs each time the engine fetches a record, and always reads element 0 of the data
        /// source, so every fetch writes the first receipt's values. An empty list throws
        /// ArgumentOutOfRangeException at the indexer, and a source of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        private void rptRecibo_FetchData(object sender, FetchEventArgs eArgs) {
            ActiveReport r = (ActiveReport)sender;
            var recibos = (List<Recibo>)r.DataSource;
            var recibo = recibos[0];

            // Eight spaces separate the employee key from the name. For example, key 105 prints as
            // "105" followed by eight spaces and then the name.
            txtEmpleadoNombre.Text = recibo.Empleado.Clave + "        " + recibo.Empleado.Nombre;
            string sTotalesPercepciones = "";
            string sTotalesDeducciones = "";
            string sTotalesNetoPagado = "";
            // Joins three keys with hyphens. For example, payroll "Q1", cost center "10" and
            // department "3" give "Q1-10-3".
            txtNominaClave.Text = recibo.Nomina.Clave + "-" + recibo.Empleado.CentroCostoClave + "-" + recibo.Empleado.DepartamentoClave;


            // A zero amount leaves its string empty, so the footer box prints blank instead of
            // 0.00. A nonzero value such as 12345.6 becomes "12,345.60", and -1500 becomes
            // "-1,500.00", with separators taken from the current culture.
            if (recibo.TotalPercepciones != 0)
                sTotalesPercepciones = recibo.TotalPercepciones.ToString("#,##0.00");
            if (recibo.TotalDeducciones != 0)
                sTotalesDeducciones = recibo.TotalDeducciones.ToString("#,##0.00");
            if (recibo.SaldoActual != 0) {
                string sTotalesSaldoActual = recibo.SaldoActual.ToString("#,##0.00");
            }
            if (recibo.NetoPagado != 0)
                sTotalesNetoPagado = recibo.NetoPagado.ToString("#,##0.00");

            // These assignments replace the designer placeholders, so txtTotalPercepciones loses
            // its "Total" text even when the amount is zero.
            txtTotalPercepciones.Text = sTotalesPercepciones;
            txtTotalDeducciones.Text = sTotalesDeducciones;
            txtTotalNetoPagado.Text = sTotalesNetoPagado;

            // The logo file name from ServiciosUsuario is appended directly to the application
            // base directory, with no separator added. A missing file leaves the picture empty.
            var pathFileLogo = AppDomain.CurrentDomain.BaseDirectory.ToString() + ServiciosUsuario.ObtenerLogotipo();
            if(File.Exists(pathFileLogo) == true) {
                imgLogo.Image = System.Drawing.Image.FromFile(pathFileLogo);
            }
            
            // The company name is trimmed and compared case-sensitively with one exact name. Only
            // on a match does the employee label change from "EMPLEADO:" to "ASOCIADO:".
            if(recibo.Empresa.Nombre.Trim() == "SOLNOTO SERVICIOS S. DE R.L. DE C.V.") {
                this.lblEtiquetaEmpleado.Text = "ASOCIADO:";
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        
        #region ActiveReports Designer generated code
        private DataDynamics.ActiveReports.Detail detail;
        /// <summary>
        /// Detail-band subreport that spans the full 8.5 page width. Its report object is assigned
        /// in the constructor.
        /// </summary>
        private DataDynamics.ActiveReports.SubReport subReporteConceptos;
        private DataDynamics.ActiveReports.ReportHeader reportHeader1;
        private DataDynamics.ActiveReports.TextBox txtFormaPagoNombre;
        private DataDynamics.ActiveReports.TextBox txtEmpresaRFC;
        private DataDynamics.ActiveReports.TextBox txtEmpresa;
        private DataDynamics.ActiveReports.TextBox txtEmpleadoNombre;
        private DataDynamics.ActiveReports.TextBox txtNominaClave;
        private DataDynamics.ActiveReports.TextBox txtNominaDescripcion;
        private DataDynamics.ActiveReports.TextBox textBox1;
        private DataDynamics.ActiveReports.TextBox textBox2;
        private DataDynamics.ActiveReports.TextBox textBox3;
        private DataDynamics.ActiveReports.TextBox textBox4;
        private DataDynamics.ActiveReports.TextBox textBox5;
        private DataDynamics.ActiveReports.TextBox textBox6;
        private DataDynamics.ActiveReports.TextBox textBox7;
        private DataDynamics.ActiveReports.TextBox textBox8;
        private DataDynamics.ActiveReports.TextBox txtEmpleadoRFC;
        private DataDynamics.ActiveReports.TextBox txtEmpleadoCurp;
        private DataDynamics.ActiveReports.TextBox txtIMSS;
        private DataDynamics.ActiveReports.TextBox textBox9;
        private DataDynamics.ActiveReports.TextBox textBox10;
        private DataDynamics.ActiveReports.TextBox textBox11;
        private DataDynamics.ActiveReports.TextBox textBox12;
        private DataDynamics.ActiveReports.TextBox textBox13;
        private DataDynamics.ActiveReports.TextBox textBox14;
        private DataDynamics.ActiveReports.TextBox textBox16;
        private DataDynamics.ActiveReports.TextBox textBox17;
        private DataDynamics.ActiveReports.TextBox textBox19;
        private DataDynamics.ActiveReports.TextBox textBox20;
        private DataDynamics.ActiveReports.ReportFooter reportFooter1;
        private DataDynamics.ActiveReports.TextBox textBox21;
        /// <summary>
        /// The footer total boxes are written in FetchData rather than bound by DataField.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox txtTotalPercepciones;
        private DataDynamics.ActiveReports.TextBox textBox23;
        private DataDynamics.ActiveReports.TextBox txtTotalDeducciones;
        private DataDynamics.ActiveReports.TextBox textBox26;
        private DataDynamics.ActiveReports.TextBox txtTotalNetoPagado;
        private DataDynamics.ActiveReports.Line line10;
        private DataDynamics.ActiveReports.Line line4;
        private DataDynamics.ActiveReports.Line line24;
        private DataDynamics.ActiveReports.Line line23;
        private DataDynamics.ActiveReports.Line line25;
        private DataDynamics.ActiveReports.Line line26;
        private DataDynamics.ActiveReports.Line line27;
        private DataDynamics.ActiveReports.Line line28;
        private DataDynamics.ActiveReports.Line line29;
        private DataDynamics.ActiveReports.Line line30;
        private DataDynamics.ActiveReports.Line line31;
        private DataDynamics.ActiveReports.Line line32;
        private DataDynamics.ActiveReports.TextBox textBox22;
        private DataDynamics.ActiveReports.Line line1;
        private DataDynamics.ActiveReports.TextBox textBox25;
        private DataDynamics.ActiveReports.TextBox textBox24;
        private DataDynamics.ActiveReports.TextBox textBox27;
        private DataDynamics.ActiveReports.Line line33;
        private DataDynamics.ActiveReports.Line line34;
        private DataDynamics.ActiveReports.TextBox textBox28;
        private DataDynamics.ActiveReports.Line line35;
        private DataDynamics.ActiveReports.Line line36;
        private DataDynamics.ActiveReports.Line line37;
        private DataDynamics.ActiveReports.Line line38;
        private DataDynamics.ActiveReports.TextBox textBox29;
        /// <summary>
        /// Loaded at fetch time from a file on disk and stretched to fit its 2.271 by 0.481 box.
        /// </summary>
        private DataDynamics.ActiveReports.Picture imgLogo;
        /// <summary>
        /// Holds the label printed before the employee name. FetchData may replace its text.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox lblEtiquetaEmpleado;
        private DataDynamics.ActiveReports.Line line2;
        private DataDynamics.ActiveReports.Line line3;
        private DataDynamics.ActiveReports.Line line5;
        private DataDynamics.ActiveReports.Line line6;
        private DataDynamics.ActiveReports.Line line7;
        private DataDynamics.ActiveReports.Line line8;
        private DataDynamics.ActiveReports.Line line9;
        private DataDynamics.ActiveReports.Line line11;
        private DataDynamics.ActiveReports.Line line12;
        private DataDynamics.ActiveReports.Line line13;
        private DataDynamics.ActiveReports.Line line15;
        private DataDynamics.ActiveReports.Line line16;
        private DataDynamics.ActiveReports.Line line17;
        private DataDynamics.ActiveReports.Line line18;
        private DataDynamics.ActiveReports.Line line19;
        private DataDynamics.ActiveReports.Line line20;
        private DataDynamics.ActiveReports.Line line21;
        private DataDynamics.ActiveReports.Line line22;
        private DataDynamics.ActiveReports.Line line39;
        private DataDynamics.ActiveReports.TextBox textBox15;
        private DataDynamics.ActiveReports.TextBox textBox31;

        /// <summary>
        /// Adds the three sections in print order (header, detail, footer) on an 8.5 by 11 page,
        /// with positions in inches. It binds most header boxes through DataField paths such as
        /// Empleado.RFC and wires the FetchData and Format handlers. BeginInit and EndInit bracket
        /// all property setting, so each control can defer work until its properties are all set.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rptRecibo));
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.subReporteConceptos = new DataDynamics.ActiveReports.SubReport();
            this.reportHeader1 = new DataDynamics.ActiveReports.ReportHeader();
            this.textBox19 = new DataDynamics.ActiveReports.TextBox();
            this.textBox20 = new DataDynamics.ActiveReports.TextBox();
            this.textBox31 = new DataDynamics.ActiveReports.TextBox();
            this.textBox17 = new DataDynamics.ActiveReports.TextBox();
            this.textBox11 = new DataDynamics.ActiveReports.TextBox();
            this.textBox12 = new DataDynamics.ActiveReports.TextBox();
            this.textBox16 = new DataDynamics.ActiveReports.TextBox();
            this.textBox15 = new DataDynamics.ActiveReports.TextBox();
            this.textBox14 = new DataDynamics.ActiveReports.TextBox();
            this.textBox13 = new DataDynamics.ActiveReports.TextBox();
            this.textBox9 = new DataDynamics.ActiveReports.TextBox();
            this.textBox3 = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpleadoCurp = new DataDynamics.ActiveReports.TextBox();
            this.txtFormaPagoNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpresaRFC = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpresa = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpleadoNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtNominaClave = new DataDynamics.ActiveReports.TextBox();
            this.txtNominaDescripcion = new DataDynamics.ActiveReports.TextBox();
            this.textBox1 = new DataDynamics.ActiveReports.TextBox();
            this.textBox2 = new DataDynamics.ActiveReports.TextBox();
            this.textBox4 = new DataDynamics.ActiveReports.TextBox();
            this.textBox5 = new DataDynamics.ActiveReports.TextBox();
            this.textBox6 = new DataDynamics.ActiveReports.TextBox();
            this.textBox7 = new DataDynamics.ActiveReports.TextBox();
            this.textBox8 = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpleadoRFC = new DataDynamics.ActiveReports.TextBox();
            this.txtIMSS = new DataDynamics.ActiveReports.TextBox();
            this.textBox10 = new DataDynamics.ActiveReports.TextBox();
            this.line10 = new DataDynamics.ActiveReports.Line();
            this.textBox22 = new DataDynamics.ActiveReports.TextBox();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.line33 = new DataDynamics.ActiveReports.Line();
            this.line34 = new DataDynamics.ActiveReports.Line();
            this.textBox29 = new DataDynamics.ActiveReports.TextBox();
            this.imgLogo = new DataDynamics.ActiveReports.Picture();
            this.lblEtiquetaEmpleado = new DataDynamics.ActiveReports.TextBox();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.line3 = new DataDynamics.ActiveReports.Line();
            this.line5 = new DataDynamics.ActiveReports.Line();
            this.line6 = new DataDynamics.ActiveReports.Line();
            this.line7 = new DataDynamics.ActiveReports.Line();
            this.line8 = new DataDynamics.ActiveReports.Line();
            this.line9 = new DataDynamics.ActiveReports.Line();
            this.line11 = new DataDynamics.ActiveReports.Line();
            this.line12 = new DataDynamics.ActiveReports.Line();
            this.line13 = new DataDynamics.ActiveReports.Line();
            this.line15 = new DataDynamics.ActiveReports.Line();
            this.line16 = new DataDynamics.ActiveReports.Line();
            this.line17 = new DataDynamics.ActiveReports.Line();
            this.line18 = new DataDynamics.ActiveReports.Line();
            this.line19 = new DataDynamics.ActiveReports.Line();
            this.line20 = new DataDynamics.ActiveReports.Line();
            this.line21 = new DataDynamics.ActiveReports.Line();
            this.line22 = new DataDynamics.ActiveReports.Line();
            this.line39 = new DataDynamics.ActiveReports.Line();
            this.reportFooter1 = new DataDynamics.ActiveReports.ReportFooter();
            this.txtTotalNetoPagado = new DataDynamics.ActiveReports.TextBox();
            this.textBox26 = new DataDynamics.ActiveReports.TextBox();
            this.txtTotalDeducciones = new DataDynamics.ActiveReports.TextBox();
            this.line26 = new DataDynamics.ActiveReports.Line();
            this.textBox23 = new DataDynamics.ActiveReports.TextBox();
            this.textBox21 = new DataDynamics.ActiveReports.TextBox();
            this.txtTotalPercepciones = new DataDynamics.ActiveReports.TextBox();
            this.textBox28 = new DataDynamics.ActiveReports.TextBox();
            this.textBox25 = new DataDynamics.ActiveReports.TextBox();
            this.textBox24 = new DataDynamics.ActiveReports.TextBox();
            this.line4 = new DataDynamics.ActiveReports.Line();
            this.line24 = new DataDynamics.ActiveReports.Line();
            this.line23 = new DataDynamics.ActiveReports.Line();
            this.line25 = new DataDynamics.ActiveReports.Line();
            this.line27 = new DataDynamics.ActiveReports.Line();
            this.line28 = new DataDynamics.ActiveReports.Line();
            this.line29 = new DataDynamics.ActiveReports.Line();
            this.line30 = new DataDynamics.ActiveReports.Line();
            this.line31 = new DataDynamics.ActiveReports.Line();
            this.line32 = new DataDynamics.ActiveReports.Line();
            this.textBox27 = new DataDynamics.ActiveReports.TextBox();
            this.line35 = new DataDynamics.ActiveReports.Line();
            this.line36 = new DataDynamics.ActiveReports.Line();
            this.line37 = new DataDynamics.ActiveReports.Line();
            this.line38 = new DataDynamics.ActiveReports.Line();
            ((System.ComponentModel.ISupportInitialize)(this.textBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoCurp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormaPagoNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresaRFC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNominaClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNominaDescripcion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoRFC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIMSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEtiquetaEmpleado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalNetoPagado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDeducciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPercepciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.subReporteConceptos});
            this.detail.Height = 0.1562502F;
            this.detail.Name = "detail";
            // 
            // subReporteConceptos
            // 
            this.subReporteConceptos.CanShrink = false;
            this.subReporteConceptos.CloseBorder = false;
            this.subReporteConceptos.DataField = "ConceptosDobles";
            this.subReporteConceptos.Height = 0.177F;
            this.subReporteConceptos.Left = 0F;
            this.subReporteConceptos.Name = "subReporteConceptos";
            this.subReporteConceptos.Report = null;
            this.subReporteConceptos.ReportName = "rptConceptos";
            this.subReporteConceptos.Top = 0F;
            this.subReporteConceptos.Width = 8.5F;
            // 
            // reportHeader1
            // 
            this.reportHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.textBox19,
            this.textBox20,
            this.textBox31,
            this.textBox17,
            this.textBox11,
            this.textBox12,
            this.textBox16,
            this.textBox15,
            this.textBox14,
            this.textBox13,
            this.textBox9,
            this.textBox3,
            this.txtEmpleadoCurp,
            this.txtFormaPagoNombre,
            this.txtEmpresaRFC,
            this.txtEmpresa,
            this.txtEmpleadoNombre,
            this.txtNominaClave,
            this.txtNominaDescripcion,
            this.textBox1,
            this.textBox2,
            this.textBox4,
            this.textBox5,
            this.textBox6,
            this.textBox7,
            this.textBox8,
            this.txtEmpleadoRFC,
            this.txtIMSS,
            this.textBox10,
            this.line10,
            this.textBox22,
            this.line1,
            this.line33,
            this.line34,
            this.textBox29,
            this.imgLogo,
            this.lblEtiquetaEmpleado,
            this.line2,
            this.line3,
            this.line5,
            this.line6,
            this.line7,
            this.line8,
            this.line9,
            this.line11,
            this.line12,
            this.line13,
            this.line15,
            this.line16,
            this.line17,
            this.line18,
            this.line19,
            this.line20,
            this.line21,
            this.line22,
            this.line39});
            this.reportHeader1.Height = 1.793F;
            this.reportHeader1.Name = "reportHeader1";
            this.reportHeader1.Format += new System.EventHandler(this.reportHeader1_Format);
            //
            // textBox19
            //
            this.textBox19.Height = 0.148F;
            this.textBox19.Left = 6.59F;
            this.textBox19.Name = "textBox19";
            this.textBox19.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox19.Text = "Saldo Actual";
            this.textBox19.Top = 1.646F;
            this.textBox19.Width = 1.1F;
            //
            // textBox20
            //
            this.textBox20.Height = 0.1480001F;
            this.textBox20.Left = 5.487F;
            this.textBox20.Name = "textBox20";
            this.textBox20.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox20.Text = "Importe";
            this.textBox20.Top = 1.646F;
            this.textBox20.Width = 1.103F;
            //
            // textBox31
            //
            this.textBox31.Height = 0.1479999F;
            this.textBox31.Left = 4.05F;
            this.textBox31.Name = "textBox31";
            this.textBox31.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox31.Text = "Concepto";
            this.textBox31.Top = 1.647F;
            this.textBox31.Width = 1.45F;
            //
            // textBox17
            //
            this.textBox17.Height = 0.148F;
            this.textBox17.Left = 3.7F;
            this.textBox17.Name = "textBox17";
            this.textBox17.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox17.Text = "Clave";
            this.textBox17.Top = 1.646F;
            this.textBox17.Width = 0.3499997F;
            // 
            // textBox11
            // 
            this.textBox11.Height = 0.148F;
            this.textBox11.Left = 0.25F;
            this.textBox11.Name = "textBox11";
            this.textBox11.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox11.Text = "P E R C E P C I O N E S";
            this.textBox11.Top = 1.498F;
            this.textBox11.Width = 3.452F;
            // 
            // textBox12
            // 
            this.textBox12.Height = 0.14F;
            this.textBox12.Left = 3.702F;
            this.textBox12.Name = "textBox12";
            this.textBox12.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox12.Text = "D E D U C C I O N E S";
            this.textBox12.Top = 1.496F;
            this.textBox12.Width = 2.899F;
            // 
            // textBox16
            // 
            this.textBox16.Height = 0.148F;
            this.textBox16.Left = 2.662F;
            this.textBox16.Name = "textBox16";
            this.textBox16.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox16.Text = "Importe";
            this.textBox16.Top = 1.647F;
            this.textBox16.Width = 1.05F;
            // 
            // textBox15
            // 
            this.textBox15.Height = 0.148F;
            this.textBox15.Left = 1.998F;
            this.textBox15.Name = "textBox15";
            this.textBox15.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox15.Text = "Dias/Horas";
            this.textBox15.Top = 1.648F;
            this.textBox15.Width = 0.654F;
            // 
            // textBox14
            // 
            this.textBox14.Height = 0.148F;
            this.textBox14.Left = 0.577F;
            this.textBox14.Name = "textBox14";
            this.textBox14.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox14.Text = "Concepto";
            this.textBox14.Top = 1.648F;
            this.textBox14.Width = 1.436F;
            // 
            // textBox13
            // 
            this.textBox13.Height = 0.148F;
            this.textBox13.Left = 0.245F;
            this.textBox13.Name = "textBox13";
            this.textBox13.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox13.Text = "Clave";
            this.textBox13.Top = 1.65F;
            this.textBox13.Width = 0.33F;
            // 
            // textBox9
            // 
            this.textBox9.DataField = "Periodo.Nombre";
            this.textBox9.Height = 0.288F;
            this.textBox9.Left = 3.205F;
            this.textBox9.Name = "textBox9";
            this.textBox9.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; vertical-align: " +
                "middle; ddo-char-set: 0";
            this.textBox9.Text = "Periodo De Pago";
            this.textBox9.Top = 1.135F;
            this.textBox9.Width = 2.271001F;
            // 
            // textBox3
            // 
            this.textBox3.Height = 0.11F;
            this.textBox3.Left = 0.25F;
            this.textBox3.Name = "textBox3";
            this.textBox3.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox3.Text = "Reg. Fed. Cont.";
            this.textBox3.Top = 0.9950001F;
            this.textBox3.Width = 1.1F;
            // 
            // txtEmpleadoCurp
            // 
            this.txtEmpleadoCurp.DataField = "Empleado.CURP";
            this.txtEmpleadoCurp.Height = 0.148F;
            this.txtEmpleadoCurp.Left = 0.255F;
            this.txtEmpleadoCurp.Name = "txtEmpleadoCurp";
            this.txtEmpleadoCurp.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; ddo-char-set: 0";
            this.txtEmpleadoCurp.Text = "CURP";
            this.txtEmpleadoCurp.Top = 1.283F;
            this.txtEmpleadoCurp.Width = 1.1F;
            // 
            // txtFormaPagoNombre
            // 
            this.txtFormaPagoNombre.DataField = "Empleado.FormaPago.Nombre";
            this.txtFormaPagoNombre.Height = 0.148F;
            this.txtFormaPagoNombre.Left = 6.237F;
            this.txtFormaPagoNombre.Name = "txtFormaPagoNombre";
            this.txtFormaPagoNombre.Style = "font-family: Courier New; font-size: 6.75pt; text-align: left; ddo-char-set: 0";
            this.txtFormaPagoNombre.Text = null;
            this.txtFormaPagoNombre.Top = 1.285F;
            this.txtFormaPagoNombre.Width = 1.646F;
            // 
            // txtEmpresaRFC
            // 
            this.txtEmpresaRFC.DataField = "Empresa.RFC";
            this.txtEmpresaRFC.Height = 0.148F;
            this.txtEmpresaRFC.Left = 1.05F;
            this.txtEmpresaRFC.Name = "txtEmpresaRFC";
            this.txtEmpresaRFC.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.txtEmpresaRFC.Text = "Empresa RFC";
            this.txtEmpresaRFC.Top = 0.398F;
            this.txtEmpresaRFC.Width = 4.448F;
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.DataField = "Empresa.Nombre";
            this.txtEmpresa.Height = 0.148F;
            this.txtEmpresa.Left = 1.05F;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.txtEmpresa.Text = "Empresa";
            this.txtEmpresa.Top = 0.25F;
            this.txtEmpresa.Width = 4.448F;
            // 
            // txtEmpleadoNombre
            // 
            this.txtEmpleadoNombre.Height = 0.138F;
            this.txtEmpleadoNombre.Left = 1.05F;
            this.txtEmpleadoNombre.Name = "txtEmpleadoNombre";
            this.txtEmpleadoNombre.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.txtEmpleadoNombre.Text = "Clave-Digito   Empleado Nombre";
            this.txtEmpleadoNombre.Top = 0.5930001F;
            this.txtEmpleadoNombre.Width = 4.45F;
            // 
            // txtNominaClave
            // 
            this.txtNominaClave.Height = 0.148F;
            this.txtNominaClave.Left = 0.261F;
            this.txtNominaClave.Name = "txtNominaClave";
            this.txtNominaClave.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.txtNominaClave.Text = "Nomina.Clave";
            this.txtNominaClave.Top = 0.791F;
            this.txtNominaClave.Width = 0.682F;
            // 
            // txtNominaDescripcion
            // 
            this.txtNominaDescripcion.DataField = "Nomina.Nombre";
            this.txtNominaDescripcion.Height = 0.148F;
            this.txtNominaDescripcion.Left = 1.05F;
            this.txtNominaDescripcion.Name = "txtNominaDescripcion";
            this.txtNominaDescripcion.Style = "font-family: Courier New; font-size: 8.25pt; text-align: center; ddo-char-set: 0";
            this.txtNominaDescripcion.Text = "Nomina.Nombre";
            this.txtNominaDescripcion.Top = 0.791F;
            this.txtNominaDescripcion.Width = 2.228F;
            // 
            // textBox1
            // 
            this.textBox1.DataField = "Empleado.CentroCosto.Nombre";
            this.textBox1.Height = 0.148F;
            this.textBox1.Left = 3.278F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "font-family: Courier New; font-size: 8.25pt; text-align: center; ddo-char-set: 0";
            this.textBox1.Text = "Empleado.CentroCosto.Nombre";
            this.textBox1.Top = 0.791F;
            this.textBox1.Width = 2.333F;
            // 
            // textBox2
            // 
            this.textBox2.DataField = "Empleado.Departamento.Nombre";
            this.textBox2.Height = 0.148F;
            this.textBox2.Left = 5.611F;
            this.textBox2.Name = "textBox2";
            this.textBox2.Style = "font-family: Courier New; font-size: 8.25pt; text-align: center; ddo-char-set: 0";
            this.textBox2.Text = "Empleado.Departamento.Nombre";
            this.textBox2.Top = 0.791F;
            this.textBox2.Width = 2.272F;
            // 
            // textBox4
            // 
            this.textBox4.Height = 0.148F;
            this.textBox4.Left = 1.355F;
            this.textBox4.Name = "textBox4";
            this.textBox4.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox4.Text = "Número de Seguridad Social";
            this.textBox4.Top = 0.9890001F;
            this.textBox4.Width = 1.85F;
            // 
            // textBox5
            // 
            this.textBox5.Height = 0.148F;
            this.textBox5.Left = 3.205F;
            this.textBox5.Name = "textBox5";
            this.textBox5.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox5.Text = "Período de Pago";
            this.textBox5.Top = 0.9890001F;
            this.textBox5.Width = 2.270001F;
            // 
            // textBox6
            // 
            this.textBox6.Height = 0.148F;
            this.textBox6.Left = 5.465001F;
            this.textBox6.Name = "textBox6";
            this.textBox6.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 8.25pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox6.Text = "No. Recibo";
            this.textBox6.Top = 0.9890001F;
            this.textBox6.Width = 0.72F;
            // 
            // textBox7
            // 
            this.textBox7.CanShrink = true;
            this.textBox7.Height = 0.148F;
            this.textBox7.Left = 6.237F;
            this.textBox7.Name = "textBox7";
            this.textBox7.Style = "font-family: Courier New; font-size: 6.75pt; text-align: left; ddo-char-set: 0";
            this.textBox7.Text = "Sueldo Base:";
            this.textBox7.Top = 1.137F;
            this.textBox7.Width = 0.7090003F;
            // 
            // textBox8
            // 
            this.textBox8.DataField = "Empleado.SueldoBase";
            this.textBox8.Height = 0.148F;
            this.textBox8.Left = 6.946F;
            this.textBox8.Name = "textBox8";
            this.textBox8.OutputFormat = resources.GetString("textBox8.OutputFormat");
            this.textBox8.Style = "font-family: Courier New; font-size: 6.75pt; text-align: right; ddo-char-set: 0";
            this.textBox8.Text = null;
            this.textBox8.Top = 1.137F;
            this.textBox8.Width = 0.9369998F;
            // 
            // txtEmpleadoRFC
            // 
            this.txtEmpleadoRFC.DataField = "Empleado.RFC";
            this.txtEmpleadoRFC.Height = 0.148F;
            this.txtEmpleadoRFC.Left = 0.245F;
            this.txtEmpleadoRFC.Name = "txtEmpleadoRFC";
            this.txtEmpleadoRFC.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; ddo-char-set: 0";
            this.txtEmpleadoRFC.Text = "RFC";
            this.txtEmpleadoRFC.Top = 1.135F;
            this.txtEmpleadoRFC.Width = 1.1F;
            // 
            // txtIMSS
            // 
            this.txtIMSS.DataField = "Empleado.IMSS";
            this.txtIMSS.Height = 0.288F;
            this.txtIMSS.Left = 1.355F;
            this.txtIMSS.Name = "txtIMSS";
            this.txtIMSS.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; vertical-align: " +
                "middle; ddo-char-set: 0";
            this.txtIMSS.Text = "Número De Seguridad Social";
            this.txtIMSS.Top = 1.135F;
            this.txtIMSS.Width = 1.85F;
            // 
            // textBox10
            // 
            this.textBox10.DataField = "NoRecibo";
            this.textBox10.Height = 0.288F;
            this.textBox10.Left = 5.465001F;
            this.textBox10.Name = "textBox10";
            this.textBox10.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; vertical-align: " +
                "middle; ddo-char-set: 0";
            this.textBox10.Text = "No. Recibo";
            this.textBox10.Top = 1.135F;
            this.textBox10.Width = 0.7200003F;
            // 
            // line10
            // 
            this.line10.Height = 0F;
            this.line10.Left = 0.25F;
            this.line10.LineWeight = 1F;
            this.line10.Name = "line10";
            this.line10.Top = 1.137F;
            this.line10.Width = 5.935F;
            this.line10.X1 = 0.25F;
            this.line10.X2 = 6.185F;
            this.line10.Y1 = 1.137F;
            this.line10.Y2 = 1.137F;
            // 
            // textBox22
            // 
            this.textBox22.Height = 0.148F;
            this.textBox22.Left = 0.271F;
            this.textBox22.Name = "textBox22";
            this.textBox22.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.textBox22.Text = "Recibo de Nómina";
            this.textBox22.Top = 0F;
            this.textBox22.Width = 6.414001F;
            // 
            // line1
            // 
            this.line1.Height = 0.002000004F;
            this.line1.Left = 0.1F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.148F;
            this.line1.Width = 7.9F;
            this.line1.X1 = 8F;
            this.line1.X2 = 0.1F;
            this.line1.Y1 = 0.148F;
            this.line1.Y2 = 0.15F;
            // 
            // line33
            // 
            this.line33.Height = 1.649F;
            this.line33.Left = 8F;
            this.line33.LineWeight = 1F;
            this.line33.Name = "line33";
            this.line33.Top = 0.16F;
            this.line33.Width = 0F;
            this.line33.X1 = 8F;
            this.line33.X2 = 8F;
            this.line33.Y1 = 0.16F;
            this.line33.Y2 = 1.809F;
            // 
            // line34
            // 
            this.line34.Height = 1.654F;
            this.line34.Left = 0.1F;
            this.line34.LineWeight = 1F;
            this.line34.Name = "line34";
            this.line34.Top = 0.159F;
            this.line34.Width = 0F;
            this.line34.X1 = 0.1F;
            this.line34.X2 = 0.1F;
            this.line34.Y1 = 0.159F;
            this.line34.Y2 = 1.813F;
            // 
            // textBox29
            // 
            this.textBox29.Height = 0.148F;
            this.textBox29.Left = 0.261F;
            this.textBox29.Name = "textBox29";
            this.textBox29.Style = "font-family: Courier New; font-size: 8.25pt; text-align: left; ddo-char-set: 0";
            this.textBox29.Text = "PATRÓN:";
            this.textBox29.Top = 0.25F;
            this.textBox29.Width = 0.682F;
            // 
            // imgLogo
            // 
            this.imgLogo.Height = 0.481F;
            this.imgLogo.ImageData = null;
            this.imgLogo.Left = 5.612F;
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.SizeMode = DataDynamics.ActiveReports.SizeModes.Stretch;
            this.imgLogo.Top = 0.25F;
            this.imgLogo.Width = 2.271F;
            // 
            // lblEtiquetaEmpleado
            // 
            this.lblEtiquetaEmpleado.Height = 0.148F;
            this.lblEtiquetaEmpleado.Left = 0.261F;
            this.lblEtiquetaEmpleado.Name = "lblEtiquetaEmpleado";
            this.lblEtiquetaEmpleado.Style = "font-family: Courier New; font-size: 8.25pt; text-align: left; ddo-char-set: 0";
            this.lblEtiquetaEmpleado.Text = "EMPLEADO:";
            this.lblEtiquetaEmpleado.Top = 0.5930001F;
            this.lblEtiquetaEmpleado.Width = 0.682F;
            // 
            // line2
            // 
            this.line2.Height = 0F;
            this.line2.Left = 0.25F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 1.799F;
            this.line2.Width = 7.45F;
            this.line2.X1 = 0.25F;
            this.line2.X2 = 7.7F;
            this.line2.Y1 = 1.799F;
            this.line2.Y2 = 1.799F;
            // 
            // line3
            // 
            this.line3.Height = 0F;
            this.line3.Left = 0.25F;
            this.line3.LineWeight = 1F;
            this.line3.Name = "line3";
            this.line3.Top = 0.9890001F;
            this.line3.Width = 5.935F;
            this.line3.X1 = 0.25F;
            this.line3.X2 = 6.185F;
            this.line3.Y1 = 0.9890001F;
            this.line3.Y2 = 0.9890001F;
            // 
            // line5
            // 
            this.line5.Height = 0F;
            this.line5.Left = 0.25F;
            this.line5.LineWeight = 1F;
            this.line5.Name = "line5";
            this.line5.Top = 1.433F;
            this.line5.Width = 5.935F;
            this.line5.X1 = 0.25F;
            this.line5.X2 = 6.185F;
            this.line5.Y1 = 1.433F;
            this.line5.Y2 = 1.433F;
            // 
            // line6
            // 
            this.line6.Height = 0.4380829F;
            this.line6.Left = 6.185F;
            this.line6.LineWeight = 1F;
            this.line6.Name = "line6";
            this.line6.Top = 0.9950001F;
            this.line6.Width = 0F;
            this.line6.X1 = 6.185F;
            this.line6.X2 = 6.185F;
            this.line6.Y1 = 0.9950001F;
            this.line6.Y2 = 1.433083F;
            // 
            // line7
            // 
            this.line7.Height = 0.438083F;
            this.line7.Left = 1.355F;
            this.line7.LineWeight = 1F;
            this.line7.Name = "line7";
            this.line7.Top = 0.989F;
            this.line7.Width = 0F;
            this.line7.X1 = 1.355F;
            this.line7.X2 = 1.355F;
            this.line7.Y1 = 0.989F;
            this.line7.Y2 = 1.427083F;
            // 
            // line8
            // 
            this.line8.Height = 0.438083F;
            this.line8.Left = 0.245F;
            this.line8.LineWeight = 1F;
            this.line8.Name = "line8";
            this.line8.Top = 0.989F;
            this.line8.Width = 0F;
            this.line8.X1 = 0.245F;
            this.line8.X2 = 0.245F;
            this.line8.Y1 = 0.989F;
            this.line8.Y2 = 1.427083F;
            // 
            // line9
            // 
            this.line9.Height = 0.438083F;
            this.line9.Left = 3.205F;
            this.line9.LineWeight = 1F;
            this.line9.Name = "line9";
            this.line9.Top = 0.989F;
            this.line9.Width = 0F;
            this.line9.X1 = 3.205F;
            this.line9.X2 = 3.205F;
            this.line9.Y1 = 0.989F;
            this.line9.Y2 = 1.427083F;
            // 
            // line11
            // 
            this.line11.Height = 0.4380829F;
            this.line11.Left = 5.476F;
            this.line11.LineWeight = 1F;
            this.line11.Name = "line11";
            this.line11.Top = 0.9950001F;
            this.line11.Width = 0F;
            this.line11.X1 = 5.476F;
            this.line11.X2 = 5.476F;
            this.line11.Y1 = 0.9950001F;
            this.line11.Y2 = 1.433083F;
            // 
            // line12
            // 
            this.line12.Height = 0F;
            this.line12.Left = 0.25F;
            this.line12.LineWeight = 1F;
            this.line12.Name = "line12";
            this.line12.Top = 1.503F;
            this.line12.Width = 6.35F;
            this.line12.X1 = 0.25F;
            this.line12.X2 = 6.6F;
            this.line12.Y1 = 1.503F;
            this.line12.Y2 = 1.503F;
            // 
            // line13
            // 
            this.line13.Height = 0F;
            this.line13.Left = 0.25F;
            this.line13.LineWeight = 1F;
            this.line13.Name = "line13";
            this.line13.Top = 1.65F;
            this.line13.Width = 7.45F;
            this.line13.X1 = 0.25F;
            this.line13.X2 = 7.7F;
            this.line13.Y1 = 1.65F;
            this.line13.Y2 = 1.65F;
            // 
            // line15
            // 
            this.line15.Height = 0.2939999F;
            this.line15.Left = 3.702F;
            this.line15.LineWeight = 1F;
            this.line15.Name = "line15";
            this.line15.Top = 1.506F;
            this.line15.Width = 0F;
            this.line15.X1 = 3.702F;
            this.line15.X2 = 3.702F;
            this.line15.Y1 = 1.506F;
            this.line15.Y2 = 1.8F;
            // 
            // line16
            // 
            this.line16.Height = 0.3F;
            this.line16.Left = 0.25F;
            this.line16.LineWeight = 1F;
            this.line16.Name = "line16";
            this.line16.Top = 1.5F;
            this.line16.Width = 0F;
            this.line16.X1 = 0.25F;
            this.line16.X2 = 0.25F;
            this.line16.Y1 = 1.5F;
            this.line16.Y2 = 1.8F;
            // 
            // line17
            // 
            this.line17.Height = 0.2995F;
            this.line17.Left = 6.601F;
            this.line17.LineWeight = 1F;
            this.line17.Name = "line17";
            this.line17.Top = 1.496F;
            this.line17.Width = 0F;
            this.line17.X1 = 6.601F;
            this.line17.X2 = 6.601F;
            this.line17.Y1 = 1.496F;
            this.line17.Y2 = 1.7955F;
            // 
            // line18
            // 
            this.line18.Height = 0.15F;
            this.line18.Left = 1.998F;
            this.line18.LineWeight = 1F;
            this.line18.Name = "line18";
            this.line18.Top = 1.65F;
            this.line18.Width = 0F;
            this.line18.X1 = 1.998F;
            this.line18.X2 = 1.998F;
            this.line18.Y1 = 1.65F;
            this.line18.Y2 = 1.8F;
            // 
            // line19
            // 
            this.line19.Height = 0.15F;
            this.line19.Left = 0.577F;
            this.line19.LineWeight = 1F;
            this.line19.Name = "line19";
            this.line19.Top = 1.65F;
            this.line19.Width = 0F;
            this.line19.X1 = 0.577F;
            this.line19.X2 = 0.577F;
            this.line19.Y1 = 1.65F;
            this.line19.Y2 = 1.8F;
            // 
            // line20
            // 
            this.line20.Height = 0.15F;
            this.line20.Left = 4.05F;
            this.line20.LineWeight = 1F;
            this.line20.Name = "line20";
            this.line20.Top = 1.655F;
            this.line20.Width = 0F;
            this.line20.X1 = 4.05F;
            this.line20.X2 = 4.05F;
            this.line20.Y1 = 1.655F;
            this.line20.Y2 = 1.805F;
            // 
            // line21
            // 
            this.line21.Height = 0.15F;
            this.line21.Left = 2.652F;
            this.line21.LineWeight = 1F;
            this.line21.Name = "line21";
            this.line21.Top = 1.65F;
            this.line21.Width = 0F;
            this.line21.X1 = 2.652F;
            this.line21.X2 = 2.652F;
            this.line21.Y1 = 1.65F;
            this.line21.Y2 = 1.8F;
            // 
            // line22
            // 
            this.line22.Height = 0.15F;
            this.line22.Left = 7.696001F;
            this.line22.LineWeight = 1F;
            this.line22.Name = "line22";
            this.line22.Top = 1.65F;
            this.line22.Width = 0.003998756F;
            this.line22.X1 = 7.7F;
            this.line22.X2 = 7.696001F;
            this.line22.Y1 = 1.65F;
            this.line22.Y2 = 1.8F;
            // 
            // line39
            // 
            this.line39.Height = 0.153F;
            this.line39.Left = 5.5F;
            this.line39.LineWeight = 1F;
            this.line39.Name = "line39";
            this.line39.Top = 1.647F;
            this.line39.Width = 0F;
            this.line39.X1 = 5.5F;
            this.line39.X2 = 5.5F;
            this.line39.Y1 = 1.647F;
            this.line39.Y2 = 1.8F;
            //
            // reportFooter1
            //
            this.reportFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtTotalNetoPagado,
            this.textBox26,
            this.txtTotalDeducciones,
            this.line26,
            this.textBox23,
            this.textBox21,
            this.txtTotalPercepciones,
            this.textBox28,
            this.textBox25,
            this.textBox24,
            this.line4,
            this.line24,
            this.line23,
            this.line25,
            this.line27,
            this.line28,
            this.line29,
            this.line30,
            this.line31,
            this.line32,
            this.textBox27,
            this.line35,
            this.line36,
            this.line37,
            this.line38});
            this.reportFooter1.Height = 1.009027F;
            this.reportFooter1.Name = "reportFooter1";
            this.reportFooter1.Format += new System.EventHandler(this.reportFooter1_Format);
            // 
            // txtTotalNetoPagado
            // 
            this.txtTotalNetoPagado.Height = 0.148F;
            this.txtTotalNetoPagado.Left = 5.5F;
            this.txtTotalNetoPagado.Name = "txtTotalNetoPagado";
            this.txtTotalNetoPagado.OutputFormat = resources.GetString("txtTotalNetoPagado.OutputFormat");
            this.txtTotalNetoPagado.Style = "font-family: Courier New; font-size: 6.75pt; text-align: right; ddo-char-set: 0";
            this.txtTotalNetoPagado.Text = null;
            this.txtTotalNetoPagado.Top = 0.294F;
            this.txtTotalNetoPagado.Width = 1.007F;
            // 
            // textBox26
            // 
            this.textBox26.Height = 0.16F;
            this.textBox26.Left = 5.5F;
            this.textBox26.Name = "textBox26";
            this.textBox26.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; font-we" +
                "ight: bold; text-align: center; ddo-char-set: 0";
            this.textBox26.Text = "Neto Pagado";
            this.textBox26.Top = 0.146F;
            this.textBox26.Width = 1.09F;
            // 
            // txtTotalDeducciones
            // 
            this.txtTotalDeducciones.Height = 0.148F;
            this.txtTotalDeducciones.Left = 5.5F;
            this.txtTotalDeducciones.Name = "txtTotalDeducciones";
            this.txtTotalDeducciones.OutputFormat = resources.GetString("txtTotalDeducciones.OutputFormat");
            this.txtTotalDeducciones.Style = "font-family: Courier New; font-size: 6.75pt; text-align: right; ddo-char-set: 0";
            this.txtTotalDeducciones.Text = null;
            this.txtTotalDeducciones.Top = 0F;
            this.txtTotalDeducciones.Width = 1.007F;
            // 
            // line26
            // 
            this.line26.Height = 0F;
            this.line26.Left = 5.5F;
            this.line26.LineWeight = 1F;
            this.line26.Name = "line26";
            this.line26.Top = 0.31F;
            this.line26.Width = 1.1F;
            this.line26.X1 = 5.5F;
            this.line26.X2 = 6.6F;
            this.line26.Y1 = 0.31F;
            this.line26.Y2 = 0.31F;
            // 
            // textBox23
            // 
            this.textBox23.Height = 0.148F;
            this.textBox23.Left = 3.7F;
            this.textBox23.Name = "textBox23";
            this.textBox23.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox23.Text = "Total Deducciones";
            this.textBox23.Top = 0F;
            this.textBox23.Width = 1.800001F;
            // 
            // textBox21
            // 
            this.textBox21.Height = 0.148F;
            this.textBox21.Left = 0.245F;
            this.textBox21.Name = "textBox21";
            this.textBox21.Style = "background-color: Gainsboro; font-family: Courier New; font-size: 6.75pt; text-al" +
                "ign: center; ddo-char-set: 0";
            this.textBox21.Text = "Total Percepciones";
            this.textBox21.Top = 0.002F;
            this.textBox21.Width = 2.407F;
            // 
            // txtTotalPercepciones
            // 
            this.txtTotalPercepciones.Height = 0.148F;
            this.txtTotalPercepciones.Left = 2.652F;
            this.txtTotalPercepciones.Name = "txtTotalPercepciones";
            this.txtTotalPercepciones.OutputFormat = resources.GetString("txtTotalPercepciones.OutputFormat");
            this.txtTotalPercepciones.Style = "font-family: Courier New; font-size: 6.75pt; text-align: right; ddo-char-set: 0";
            this.txtTotalPercepciones.Text = "Total";
            this.txtTotalPercepciones.Top = 0.002F;
            this.txtTotalPercepciones.Width = 0.971F;
            // 
            // textBox28
            // 
            this.textBox28.Height = 0.148F;
            this.textBox28.Left = 5.812F;
            this.textBox28.Name = "textBox28";
            this.textBox28.Style = "font-family: Courier New; font-size: 6.75pt; text-align: center; ddo-char-set: 0";
            this.textBox28.Text = "Firma del Empleado";
            this.textBox28.Top = 0.784F;
            this.textBox28.Width = 1.894F;
            // 
            // textBox25
            // 
            this.textBox25.CanShrink = true;
            this.textBox25.Height = 0.7F;
            this.textBox25.Left = 0.863F;
            this.textBox25.Name = "textBox25";
            this.textBox25.Style = "font-family: Courier New; font-size: 6.75pt; text-align: justify; white-space: i" +
                "nherit; ddo-char-set: 0";
            this.textBox25.Text = resources.GetString("textBox25.Text");
            this.textBox25.Top = 0.232F;
            this.textBox25.Width = 4.479001F;
            // 
            // textBox24
            // 
            this.textBox24.Height = 0.096F;
            this.textBox24.Left = 0.255F;
            this.textBox24.Name = "textBox24";
            this.textBox24.Style = "font-family: Courier New; font-size: 5.25pt; ddo-char-set: 0";
            this.textBox24.Text = "SuperNÓMINA";
            this.textBox24.Top = 0.15F;
            this.textBox24.Width = 0.55F;
            // 
            // line4
            // 
            this.line4.Height = 0.0009999871F;
            this.line4.Left = 0.25F;
            this.line4.LineWeight = 1F;
            this.line4.Name = "line4";
            this.line4.Top = 0F;
            this.line4.Width = 2.4F;
            this.line4.X1 = 0.25F;
            this.line4.X2 = 2.65F;
            this.line4.Y1 = 0.0009999871F;
            this.line4.Y2 = 0F;
            // 
            // line24
            // 
            this.line24.Height = 0.002000004F;
            this.line24.Left = 0.25F;
            this.line24.LineWeight = 1F;
            this.line24.Name = "line24";
            this.line24.Top = 0.146F;
            this.line24.Width = 7.45F;
            this.line24.X1 = 0.25F;
            this.line24.X2 = 7.7F;
            this.line24.Y1 = 0.148F;
            this.line24.Y2 = 0.146F;
            // 
            // line23
            // 
            this.line23.Height = 0.0009999275F;
            this.line23.Left = 3.7F;
            this.line23.LineWeight = 1F;
            this.line23.Name = "line23";
            this.line23.Top = 0F;
            this.line23.Width = 1.8F;
            this.line23.X1 = 3.7F;
            this.line23.X2 = 5.5F;
            this.line23.Y1 = 0.0009999275F;
            this.line23.Y2 = 0F;
            // 
            // line25
            // 
            this.line25.Height = 0F;
            this.line25.Left = 5.5F;
            this.line25.LineWeight = 1F;
            this.line25.Name = "line25";
            this.line25.Top = 0.444F;
            this.line25.Width = 1.1F;
            this.line25.X1 = 5.5F;
            this.line25.X2 = 6.6F;
            this.line25.Y1 = 0.444F;
            this.line25.Y2 = 0.444F;
            // 
            // line27
            // 
            this.line27.Height = 0.15F;
            this.line27.Left = 7.7F;
            this.line27.LineWeight = 1F;
            this.line27.Name = "line27";
            this.line27.Top = 0F;
            this.line27.Width = 0F;
            this.line27.X1 = 7.7F;
            this.line27.X2 = 7.7F;
            this.line27.Y1 = 0.15F;
            this.line27.Y2 = 0F;
            // 
            // line28
            // 
            this.line28.Height = 0.148F;
            this.line28.Left = 3.7F;
            this.line28.LineWeight = 1F;
            this.line28.Name = "line28";
            this.line28.Top = 0.002000004F;
            this.line28.Width = 0F;
            this.line28.X1 = 3.7F;
            this.line28.X2 = 3.7F;
            this.line28.Y1 = 0.15F;
            this.line28.Y2 = 0.002000004F;
            // 
            // line29
            // 
            this.line29.Height = 0.1480001F;
            this.line29.Left = 2.652F;
            this.line29.LineWeight = 1F;
            this.line29.Name = "line29";
            this.line29.Top = 0F;
            this.line29.Width = 0F;
            this.line29.X1 = 2.652F;
            this.line29.X2 = 2.652F;
            this.line29.Y1 = 0.1480001F;
            this.line29.Y2 = 0F;
            // 
            // line30
            // 
            this.line30.Height = 0.1480001F;
            this.line30.Left = 0.25F;
            this.line30.LineWeight = 1F;
            this.line30.Name = "line30";
            this.line30.Top = 0F;
            this.line30.Width = 0F;
            this.line30.X1 = 0.25F;
            this.line30.X2 = 0.25F;
            this.line30.Y1 = 0.1480001F;
            this.line30.Y2 = 0F;
            // 
            // line31
            // 
            this.line31.Height = 0.444F;
            this.line31.Left = 5.5F;
            this.line31.LineWeight = 1F;
            this.line31.Name = "line31";
            this.line31.Top = 0.002000004F;
            this.line31.Width = 0F;
            this.line31.X1 = 5.5F;
            this.line31.X2 = 5.5F;
            this.line31.Y1 = 0.446F;
            this.line31.Y2 = 0.002000004F;
            // 
            // line32
            // 
            this.line32.Height = 0.444F;
            this.line32.Left = 6.6F;
            this.line32.LineWeight = 1F;
            this.line32.Name = "line32";
            this.line32.Top = 0F;
            this.line32.Width = 0F;
            this.line32.X1 = 6.6F;
            this.line32.X2 = 6.6F;
            this.line32.Y1 = 0.444F;
            this.line32.Y2 = 0F;
            // 
            // textBox27
            // 
            this.textBox27.Height = 0.1F;
            this.textBox27.Left = 0.251F;
            this.textBox27.Name = "textBox27";
            this.textBox27.Style = "font-family: Courier New; font-size: 5.25pt; text-align: right; ddo-char-set: 0";
            this.textBox27.Text = "VELLELIO";
            this.textBox27.Top = 0.236F;
            this.textBox27.Width = 0.55F;
            // 
            // line35
            // 
            this.line35.Height = 1F;
            this.line35.Left = 8F;
            this.line35.LineWeight = 1F;
            this.line35.Name = "line35";
            this.line35.Top = 0F;
            this.line35.Width = 0F;
            this.line35.X1 = 8F;
            this.line35.X2 = 8F;
            this.line35.Y1 = 0F;
            this.line35.Y2 = 1F;
            // 
            // line36
            // 
            this.line36.Height = 1F;
            this.line36.Left = 0.1F;
            this.line36.LineWeight = 1F;
            this.line36.Name = "line36";
            this.line36.Top = 0F;
            this.line36.Width = 0F;
            this.line36.X1 = 0.1F;
            this.line36.X2 = 0.1F;
            this.line36.Y1 = 0F;
            this.line36.Y2 = 1F;
            // 
            // line37
            // 
            this.line37.Height = 0.001000047F;
            this.line37.Left = 5.808001F;
            this.line37.LineWeight = 1F;
            this.line37.Name = "line37";
            this.line37.Top = 0.784F;
            this.line37.Width = 1.897999F;
            this.line37.X1 = 5.808001F;
            this.line37.X2 = 7.706F;
            this.line37.Y1 = 0.784F;
            this.line37.Y2 = 0.785F;
            // 
            // line38
            // 
            this.line38.Height = 0.003833055F;
            this.line38.Left = 0.1349998F;
            this.line38.LineWeight = 1F;
            this.line38.Name = "line38";
            this.line38.Top = 1F;
            this.line38.Width = 7.865F;
            this.line38.X1 = 8F;
            this.line38.X2 = 0.1349998F;
            this.line38.Y1 = 1F;
            this.line38.Y2 = 1.003833F;
            // 
            // rptRecibo
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.500001F;
            this.Sections.Add(this.reportHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.reportFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weigh" +
                        "t: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptRecibo_FetchData);
            ((System.ComponentModel.ISupportInitialize)(this.textBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoCurp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormaPagoNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresaRFC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNominaClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNominaDescripcion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleadoRFC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIMSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEtiquetaEmpleado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalNetoPagado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDeducciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPercepciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
