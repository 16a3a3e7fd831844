/*
 * Builds a holiday list report: captions repeated on each page, one row per record with Anio,
 * Fecha as dd/MM/yyyy, MesNombre and Motivo, and a grand-total count of Id values in the footer.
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
    /// Holidays (DiaFestivoDetalle rows): year of the holiday calendar, date, month and reason.
    /// </summary>
    public class rptDiaFestivo : ActiveReport
    {
        public rptDiaFestivo()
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
        private Line line1;
        private TextBox txtAnio;
        private TextBox txtFecha;
        private TextBox txtMes;
        private TextBox txtMotivo;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns run from 0.25 to 8.25 inches, the span of both rules; for example, Motivo starts
        /// at 3 and is 5.25 wide, so widening one column means moving the next.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtAnio = new DataDynamics.ActiveReports.TextBox();
            this.txtFecha = new DataDynamics.ActiveReports.TextBox();
            this.txtMes = new DataDynamics.ActiveReports.TextBox();
            this.txtMotivo = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotivo)).BeginInit();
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
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label1.Text = "Año";
            this.label1.Top = 0.03F;
            this.label1.Width = 0.5F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.9F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Fecha";
            this.label2.Top = 0.03F;
            this.label2.Width = 0.9F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 1.9F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Mes";
            this.label3.Top = 0.03F;
            this.label3.Width = 1F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 3F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Motivo";
            this.label4.Top = 0.03F;
            this.label4.Width = 5.25F;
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
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtAnio,
            this.txtFecha,
            this.txtMes,
            this.txtMotivo});
            this.detail.Height = 0.18F;
            this.detail.Name = "detail";
            // 
            // txtAnio
            // 
            this.txtAnio.DataField = "Anio";
            this.txtAnio.Height = 0.14F;
            this.txtAnio.Left = 0.25F;
            this.txtAnio.Name = "txtAnio";
            this.txtAnio.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtAnio.Text = null;
            this.txtAnio.Top = 0.02F;
            this.txtAnio.Width = 0.5F;
            // 
            // txtFecha
            // 
            this.txtFecha.DataField = "Fecha";
            this.txtFecha.Height = 0.14F;
            this.txtFecha.Left = 0.9F;
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.OutputFormat = "dd/MM/yyyy";
            this.txtFecha.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtFecha.Text = null;
            this.txtFecha.Top = 0.02F;
            this.txtFecha.Width = 0.9F;
            // 
            // txtMes
            // 
            this.txtMes.DataField = "MesNombre";
            this.txtMes.Height = 0.14F;
            this.txtMes.Left = 1.9F;
            this.txtMes.Name = "txtMes";
            this.txtMes.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtMes.Text = null;
            this.txtMes.Top = 0.02F;
            this.txtMes.Width = 1F;
            // 
            // txtMotivo
            // 
            this.txtMotivo.DataField = "Motivo";
            this.txtMotivo.Height = 0.14F;
            this.txtMotivo.Left = 3F;
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtMotivo.Text = null;
            this.txtMotivo.Top = 0.02F;
            this.txtMotivo.Width = 5.25F;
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
            // rptDiaFestivo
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
            ((System.ComponentModel.ISupportInitialize)(this.txtAnio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotivo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
