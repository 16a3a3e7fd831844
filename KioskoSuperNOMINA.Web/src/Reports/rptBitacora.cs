/*
 * Lays out the activity-log report in three sections: a column header that repeats on every page,
 * one detail row per entry, and a footer with the total. Each detail text box is bound by
 * DataField to the entry's Fecha, NombreUsuario, Pantalla, Descripcion or Ip, so no code runs
 * while the report is filled.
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
    /// Activity log (List<Log>): date and time, user, screen, description and IP address of each
    /// entry, with the number of entries at the end.
    /// </summary>
    public class rptBitacora : ActiveReport
    {
        public rptBitacora()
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
        private Line line1;
        private TextBox txtFecha;
        private TextBox txtUsuario;
        private TextBox txtPantalla;
        private TextBox txtDescripcion;
        private TextBox txtIp;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control between BeginInit and EndInit. The footer's txtTotal applies Count
        /// to Id as a GrandTotal, so it shows the number of rows, e.g. 1,234 with the #,##0 format.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.label5 = new DataDynamics.ActiveReports.Label();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtFecha = new DataDynamics.ActiveReports.TextBox();
            this.txtUsuario = new DataDynamics.ActiveReports.TextBox();
            this.txtPantalla = new DataDynamics.ActiveReports.TextBox();
            this.txtDescripcion = new DataDynamics.ActiveReports.TextBox();
            this.txtIp = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPantalla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp)).BeginInit();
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
            this.label1.Text = "Fecha";
            this.label1.Top = 0.03F;
            this.label1.Width = 1.15F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 1.45F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Usuario";
            this.label2.Top = 0.03F;
            this.label2.Width = 1.45F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 2.95F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Pantalla";
            this.label3.Top = 0.03F;
            this.label3.Width = 1.5F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 4.5F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Descripción";
            this.label4.Top = 0.03F;
            this.label4.Width = 2.6F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 7.15F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label5.Text = "IP";
            this.label5.Top = 0.03F;
            this.label5.Width = 1.1F;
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
            this.txtFecha,
            this.txtUsuario,
            this.txtPantalla,
            this.txtDescripcion,
            this.txtIp});
            this.detail.Height = 0.18F;
            this.detail.Name = "detail";
            // 
            // txtFecha
            // 
            this.txtFecha.DataField = "Fecha";
            this.txtFecha.Height = 0.14F;
            this.txtFecha.Left = 0.25F;
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.OutputFormat = "dd/MM/yyyy HH:mm:ss";
            this.txtFecha.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtFecha.Text = null;
            this.txtFecha.Top = 0.02F;
            this.txtFecha.Width = 1.15F;
            // 
            // txtUsuario
            // 
            this.txtUsuario.DataField = "NombreUsuario";
            this.txtUsuario.Height = 0.14F;
            this.txtUsuario.Left = 1.45F;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtUsuario.Text = null;
            this.txtUsuario.Top = 0.02F;
            this.txtUsuario.Width = 1.45F;
            // 
            // txtPantalla
            // 
            this.txtPantalla.DataField = "Pantalla";
            this.txtPantalla.Height = 0.14F;
            this.txtPantalla.Left = 2.95F;
            this.txtPantalla.Name = "txtPantalla";
            this.txtPantalla.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtPantalla.Text = null;
            this.txtPantalla.Top = 0.02F;
            this.txtPantalla.Width = 1.5F;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.DataField = "Descripcion";
            this.txtDescripcion.Height = 0.14F;
            this.txtDescripcion.Left = 4.5F;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtDescripcion.Text = null;
            this.txtDescripcion.Top = 0.02F;
            this.txtDescripcion.Width = 2.6F;
            // 
            // txtIp
            // 
            this.txtIp.DataField = "Ip";
            this.txtIp.Height = 0.14F;
            this.txtIp.Left = 7.15F;
            this.txtIp.Name = "txtIp";
            this.txtIp.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtIp.Text = null;
            this.txtIp.Top = 0.02F;
            this.txtIp.Width = 1.1F;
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
            // rptBitacora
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
            ((System.ComponentModel.ISupportInitialize)(this.txtFecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPantalla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
