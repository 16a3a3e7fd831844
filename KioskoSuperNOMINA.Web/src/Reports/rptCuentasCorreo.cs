/*
 * Lays out a list report: a caption row repeated on every page, one row per bound record with
 * Nombre and Correo, and a footer counting records. The constructor builds it all through
 * InitializeComponent.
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
    /// Mail accounts (CorreoElectronico) listed in rptConfiguracionKiosko's subReport1: name and
    /// address, laid out like the label/value rows of that report.
    /// </summary>
    public class rptCuentasCorreo : ActiveReport
    {
        public rptCuentasCorreo()
        {
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
        private GroupHeader groupHeader1;
        private Detail detail;
        private GroupFooter groupFooter1;
        private Label label1;
        private Label label2;
        private Line line1;
        private TextBox txtNombre;
        private TextBox txtCorreo;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Value boxes share Left and Width with their captions (0.14/1.5, 1.78/6); the footer
        /// counts Id values over the whole report.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtCorreo = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorreo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label1,
            this.label2,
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
            this.label1.Left = 0.14F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label1.Text = "Nombre";
            this.label1.Top = 0.03F;
            this.label1.Width = 1.5F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 1.78F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Cuenta de correo";
            this.label2.Top = 0.03F;
            this.label2.Width = 6F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0.15F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.21F;
            this.line1.Width = 7.62F;
            this.line1.X1 = 0.15F;
            this.line1.X2 = 7.77F;
            this.line1.Y1 = 0.21F;
            this.line1.Y2 = 0.21F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNombre,
            this.txtCorreo});
            this.detail.Height = 0.17F;
            this.detail.Name = "detail";
            // 
            // txtNombre
            // 
            this.txtNombre.DataField = "Nombre";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.14F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.02F;
            this.txtNombre.Width = 1.5F;
            // 
            // txtCorreo
            // 
            this.txtCorreo.DataField = "Correo";
            this.txtCorreo.Height = 0.14F;
            this.txtCorreo.Left = 1.78F;
            this.txtCorreo.Name = "txtCorreo";
            this.txtCorreo.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtCorreo.Text = null;
            this.txtCorreo.Top = 0.02F;
            this.txtCorreo.Width = 6F;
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
            this.line2.Left = 0.15F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 0.03F;
            this.line2.Width = 7.62F;
            this.line2.X1 = 0.15F;
            this.line2.X2 = 7.77F;
            this.line2.Y1 = 0.03F;
            this.line2.Y2 = 0.03F;
            // 
            // lblTotal
            // 
            this.lblTotal.Height = 0.15F;
            this.lblTotal.HyperLink = null;
            this.lblTotal.Left = 0.14F;
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.lblTotal.Text = "Total de cuentas:";
            this.lblTotal.Top = 0.07F;
            this.lblTotal.Width = 1.5F;
            // 
            // txtTotal
            // 
            this.txtTotal.DataField = "Id";
            this.txtTotal.Height = 0.14F;
            this.txtTotal.Left = 1.78F;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.OutputFormat = "#,##0";
            this.txtTotal.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtTotal.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtTotal.SummaryType = DataDynamics.ActiveReports.SummaryType.GrandTotal;
            this.txtTotal.Text = null;
            this.txtTotal.Top = 0.07F;
            this.txtTotal.Width = 0.8F;
            // 
            // rptCuentasCorreo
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
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorreo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
