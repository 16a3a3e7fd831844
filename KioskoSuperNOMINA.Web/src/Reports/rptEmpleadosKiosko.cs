/*
 * Builds an employee list report in which each record takes two lines: identity fields and dates
 * on the first, and payroll, cost centre, department and position names on the second. Captions
 * repeat on each page in the same two lines, and the footer counts Id values over all records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Kiosk employees (EmpleadoKiosko): key, full name, RFC, CURP, social security number, hire and
    /// leaving dates, and below them payroll, cost centre, department and position.
    /// </summary>
    public class rptEmpleadosKiosko : ActiveReport
    {
        public rptEmpleadosKiosko()
        {
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
        private GroupHeader groupHeader1;
        private Detail detail;
        private GroupFooter groupFooter1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Line line1;
        private TextBox txtClave;
        private TextBox txtNombre;
        private TextBox txtRFC;
        private TextBox txtCURP;
        private TextBox txtNSS;
        private TextBox txtIngreso;
        private TextBox txtBaja;
        private TextBox txtNomina;
        private TextBox txtCentroCosto;
        private TextBox txtDepartamento;
        private TextBox txtPuesto;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two-line layout needs header height 0.4 and detail height 0.34, with captions at Top
        /// 0.03 and 0.18 and values at 0.02 and 0.17; both lines end at 8.25, for example Baja at
        /// 7.6 plus 0.65.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.label5 = new DataDynamics.ActiveReports.Label();
            this.label6 = new DataDynamics.ActiveReports.Label();
            this.label7 = new DataDynamics.ActiveReports.Label();
            this.label8 = new DataDynamics.ActiveReports.Label();
            this.label9 = new DataDynamics.ActiveReports.Label();
            this.label10 = new DataDynamics.ActiveReports.Label();
            this.label11 = new DataDynamics.ActiveReports.Label();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtClave = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtRFC = new DataDynamics.ActiveReports.TextBox();
            this.txtCURP = new DataDynamics.ActiveReports.TextBox();
            this.txtNSS = new DataDynamics.ActiveReports.TextBox();
            this.txtIngreso = new DataDynamics.ActiveReports.TextBox();
            this.txtBaja = new DataDynamics.ActiveReports.TextBox();
            this.txtNomina = new DataDynamics.ActiveReports.TextBox();
            this.txtCentroCosto = new DataDynamics.ActiveReports.TextBox();
            this.txtDepartamento = new DataDynamics.ActiveReports.TextBox();
            this.txtPuesto = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCURP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIngreso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCosto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartamento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuesto)).BeginInit();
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
            this.label4,
            this.label5,
            this.label6,
            this.label7,
            this.label8,
            this.label9,
            this.label10,
            this.label11,
            this.line1});
            this.groupHeader1.DataField = "";
            this.groupHeader1.Height = 0.4F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.RepeatStyle = DataDynamics.ActiveReports.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // label1
            // 
            this.label1.Height = 0.15F;
            this.label1.HyperLink = null;
            this.label1.Left = 0.25F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label1.Text = "Clave";
            this.label1.Top = 0.03F;
            this.label1.Width = 0.55F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.9F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Nombre";
            this.label2.Top = 0.03F;
            this.label2.Width = 2.55F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 3.5F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "RFC";
            this.label3.Top = 0.03F;
            this.label3.Width = 1F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 4.55F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "CURP";
            this.label4.Top = 0.03F;
            this.label4.Width = 1.35F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 5.95F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label5.Text = "NSS";
            this.label5.Top = 0.03F;
            this.label5.Width = 0.85F;
            // 
            // label6
            // 
            this.label6.Height = 0.15F;
            this.label6.HyperLink = null;
            this.label6.Left = 6.85F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label6.Text = "Ingreso";
            this.label6.Top = 0.03F;
            this.label6.Width = 0.7F;
            // 
            // label7
            // 
            this.label7.Height = 0.15F;
            this.label7.HyperLink = null;
            this.label7.Left = 7.6F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label7.Text = "Baja";
            this.label7.Top = 0.03F;
            this.label7.Width = 0.65F;
            // 
            // label8
            // 
            this.label8.Height = 0.15F;
            this.label8.HyperLink = null;
            this.label8.Left = 0.9F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label8.Text = "Nómina";
            this.label8.Top = 0.18F;
            this.label8.Width = 1.6F;
            // 
            // label9
            // 
            this.label9.Height = 0.15F;
            this.label9.HyperLink = null;
            this.label9.Left = 2.55F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label9.Text = "Centro de costo";
            this.label9.Top = 0.18F;
            this.label9.Width = 1.85F;
            // 
            // label10
            // 
            this.label10.Height = 0.15F;
            this.label10.HyperLink = null;
            this.label10.Left = 4.45F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label10.Text = "Departamento";
            this.label10.Top = 0.18F;
            this.label10.Width = 1.85F;
            // 
            // label11
            // 
            this.label11.Height = 0.15F;
            this.label11.HyperLink = null;
            this.label11.Left = 6.35F;
            this.label11.Name = "label11";
            this.label11.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label11.Text = "Puesto";
            this.label11.Top = 0.18F;
            this.label11.Width = 1.9F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0.25F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.36F;
            this.line1.Width = 8F;
            this.line1.X1 = 0.25F;
            this.line1.X2 = 8.25F;
            this.line1.Y1 = 0.36F;
            this.line1.Y2 = 0.36F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtClave,
            this.txtNombre,
            this.txtRFC,
            this.txtCURP,
            this.txtNSS,
            this.txtIngreso,
            this.txtBaja,
            this.txtNomina,
            this.txtCentroCosto,
            this.txtDepartamento,
            this.txtPuesto});
            this.detail.Height = 0.34F;
            this.detail.Name = "detail";
            // 
            // txtClave
            // 
            this.txtClave.DataField = "Clave";
            this.txtClave.Height = 0.14F;
            this.txtClave.Left = 0.25F;
            this.txtClave.Name = "txtClave";
            this.txtClave.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtClave.Text = null;
            this.txtClave.Top = 0.02F;
            this.txtClave.Width = 0.55F;
            // 
            // txtNombre
            // 
            this.txtNombre.DataField = "NombreCompleto";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.9F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.02F;
            this.txtNombre.Width = 2.55F;
            // 
            // txtRFC
            // 
            this.txtRFC.DataField = "RFC";
            this.txtRFC.Height = 0.14F;
            this.txtRFC.Left = 3.5F;
            this.txtRFC.Name = "txtRFC";
            this.txtRFC.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtRFC.Text = null;
            this.txtRFC.Top = 0.02F;
            this.txtRFC.Width = 1F;
            // 
            // txtCURP
            // 
            this.txtCURP.DataField = "CURP";
            this.txtCURP.Height = 0.14F;
            this.txtCURP.Left = 4.55F;
            this.txtCURP.Name = "txtCURP";
            this.txtCURP.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtCURP.Text = null;
            this.txtCURP.Top = 0.02F;
            this.txtCURP.Width = 1.35F;
            // 
            // txtNSS
            // 
            this.txtNSS.DataField = "NumeroSeguroSocial";
            this.txtNSS.Height = 0.14F;
            this.txtNSS.Left = 5.95F;
            this.txtNSS.Name = "txtNSS";
            this.txtNSS.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNSS.Text = null;
            this.txtNSS.Top = 0.02F;
            this.txtNSS.Width = 0.85F;
            // 
            // txtIngreso
            // 
            this.txtIngreso.DataField = "FechaIngreso";
            this.txtIngreso.Height = 0.14F;
            this.txtIngreso.Left = 6.85F;
            this.txtIngreso.Name = "txtIngreso";
            this.txtIngreso.OutputFormat = "dd/MM/yyyy";
            this.txtIngreso.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtIngreso.Text = null;
            this.txtIngreso.Top = 0.02F;
            this.txtIngreso.Width = 0.7F;
            // 
            // txtBaja
            // 
            this.txtBaja.DataField = "FechaBaja";
            this.txtBaja.Height = 0.14F;
            this.txtBaja.Left = 7.6F;
            this.txtBaja.Name = "txtBaja";
            this.txtBaja.OutputFormat = "dd/MM/yyyy";
            this.txtBaja.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtBaja.Text = null;
            this.txtBaja.Top = 0.02F;
            this.txtBaja.Width = 0.65F;
            // 
            // txtNomina
            // 
            this.txtNomina.DataField = "Agrupacion.Nombre";
            this.txtNomina.Height = 0.14F;
            this.txtNomina.Left = 0.9F;
            this.txtNomina.Name = "txtNomina";
            this.txtNomina.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNomina.Text = null;
            this.txtNomina.Top = 0.17F;
            this.txtNomina.Width = 1.6F;
            // 
            // txtCentroCosto
            // 
            this.txtCentroCosto.DataField = "CentroCosto.Nombre";
            this.txtCentroCosto.Height = 0.14F;
            this.txtCentroCosto.Left = 2.55F;
            this.txtCentroCosto.Name = "txtCentroCosto";
            this.txtCentroCosto.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtCentroCosto.Text = null;
            this.txtCentroCosto.Top = 0.17F;
            this.txtCentroCosto.Width = 1.85F;
            // 
            // txtDepartamento
            // 
            this.txtDepartamento.DataField = "Departamento.Nombre";
            this.txtDepartamento.Height = 0.14F;
            this.txtDepartamento.Left = 4.45F;
            this.txtDepartamento.Name = "txtDepartamento";
            this.txtDepartamento.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtDepartamento.Text = null;
            this.txtDepartamento.Top = 0.17F;
            this.txtDepartamento.Width = 1.85F;
            // 
            // txtPuesto
            // 
            this.txtPuesto.DataField = "Puesto.Nombre";
            this.txtPuesto.Height = 0.14F;
            this.txtPuesto.Left = 6.35F;
            this.txtPuesto.Name = "txtPuesto";
            this.txtPuesto.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtPuesto.Text = null;
            this.txtPuesto.Top = 0.17F;
            this.txtPuesto.Width = 1.9F;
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
            this.txtTotal.DataField = "Id";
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
            // rptEmpleadosKiosko
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.5F;
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCURP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIngreso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCosto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartamento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuesto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
