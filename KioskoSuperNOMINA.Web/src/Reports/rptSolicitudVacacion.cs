/*
 * Prints vacation requests on letter paper with two rows per record. InitializeComponent builds a
 * header of column titles, a detail section whose text boxes read each value from the data source
 * by field name, and a footer with a record count. Each header label shares Left and Width with
 * the detail text box under it, so a column must move in both places together.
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
    /// Vacation requests (SolicitudVacacion): key, employee, first and last day, days, balance, state
    /// and capture date, and below them who authorises it, when, and the comments.
    /// </summary>
    public class rptSolicitudVacacion : ActiveReport
    {
        public rptSolicitudVacacion()
        {
            // Builds and registers every section and control; without this call the report has
            // nothing to render.
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
        /// <summary>
        /// Its RepeatStyle repeats the column titles on each page.
        /// </summary>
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
        private TextBox txtEmpleado;
        private TextBox txtFechaInicio;
        private TextBox txtFechaFin;
        private TextBox txtDias;
        private TextBox txtSaldo;
        private TextBox txtEstado;
        private TextBox txtCaptura;
        /// <summary>
        /// Reads the nested path SupervisorAutoriza.Nombre from each record.
        /// </summary>
        private TextBox txtAutoriza;
        private TextBox txtFechaAutorizacion;
        private TextBox txtComentarios;
        private Line line2;
        private Label lblTotal;
        /// <summary>
        /// Counts the bound Id values across the whole report, because its summary type is
        /// GrandTotal.
        /// </summary>
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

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
            this.txtEmpleado = new DataDynamics.ActiveReports.TextBox();
            this.txtFechaInicio = new DataDynamics.ActiveReports.TextBox();
            this.txtFechaFin = new DataDynamics.ActiveReports.TextBox();
            this.txtDias = new DataDynamics.ActiveReports.TextBox();
            this.txtSaldo = new DataDynamics.ActiveReports.TextBox();
            this.txtEstado = new DataDynamics.ActiveReports.TextBox();
            this.txtCaptura = new DataDynamics.ActiveReports.TextBox();
            this.txtAutoriza = new DataDynamics.ActiveReports.TextBox();
            this.txtFechaAutorizacion = new DataDynamics.ActiveReports.TextBox();
            this.txtComentarios = new DataDynamics.ActiveReports.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaInicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCaptura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAutoriza)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaAutorizacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComentarios)).BeginInit();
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
            this.label2.Text = "Empleado";
            this.label2.Top = 0.03F;
            this.label2.Width = 2.5F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 3.45F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Inicio";
            this.label3.Top = 0.03F;
            this.label3.Width = 0.7F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 4.2F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Fin";
            this.label4.Top = 0.03F;
            this.label4.Width = 0.7F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 4.95F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label5.Text = "Días";
            this.label5.Top = 0.03F;
            this.label5.Width = 0.45F;
            // 
            // label6
            // 
            this.label6.Height = 0.15F;
            this.label6.HyperLink = null;
            this.label6.Left = 5.45F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label6.Text = "Saldo";
            this.label6.Top = 0.03F;
            this.label6.Width = 0.6F;
            // 
            // label7
            // 
            this.label7.Height = 0.15F;
            this.label7.HyperLink = null;
            this.label7.Left = 6.15F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label7.Text = "Estado";
            this.label7.Top = 0.03F;
            this.label7.Width = 0.9F;
            // 
            // label8
            // 
            this.label8.Height = 0.15F;
            this.label8.HyperLink = null;
            this.label8.Left = 7.1F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label8.Text = "Captura";
            this.label8.Top = 0.03F;
            this.label8.Width = 1.15F;
            // 
            // label9
            // 
            this.label9.Height = 0.15F;
            this.label9.HyperLink = null;
            this.label9.Left = 0.9F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label9.Text = "Autoriza";
            this.label9.Top = 0.18F;
            this.label9.Width = 2.5F;
            // 
            // label10
            // 
            this.label10.Height = 0.15F;
            this.label10.HyperLink = null;
            this.label10.Left = 3.45F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label10.Text = "Autorización";
            this.label10.Top = 0.18F;
            this.label10.Width = 1.45F;
            // 
            // label11
            // 
            this.label11.Height = 0.15F;
            this.label11.HyperLink = null;
            this.label11.Left = 4.95F;
            this.label11.Name = "label11";
            this.label11.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label11.Text = "Comentarios";
            this.label11.Top = 0.18F;
            this.label11.Width = 3.3F;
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
            this.txtEmpleado,
            this.txtFechaInicio,
            this.txtFechaFin,
            this.txtDias,
            this.txtSaldo,
            this.txtEstado,
            this.txtCaptura,
            this.txtAutoriza,
            this.txtFechaAutorizacion,
            this.txtComentarios});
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
            // txtEmpleado
            // 
            this.txtEmpleado.DataField = "EmpleadoRender";
            this.txtEmpleado.Height = 0.14F;
            this.txtEmpleado.Left = 0.9F;
            this.txtEmpleado.Name = "txtEmpleado";
            this.txtEmpleado.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtEmpleado.Text = null;
            this.txtEmpleado.Top = 0.02F;
            this.txtEmpleado.Width = 2.5F;
            // 
            // txtFechaInicio
            // 
            this.txtFechaInicio.DataField = "FechaInicio";
            this.txtFechaInicio.Height = 0.14F;
            this.txtFechaInicio.Left = 3.45F;
            this.txtFechaInicio.Name = "txtFechaInicio";
            this.txtFechaInicio.OutputFormat = "dd/MM/yyyy";
            this.txtFechaInicio.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtFechaInicio.Text = null;
            this.txtFechaInicio.Top = 0.02F;
            this.txtFechaInicio.Width = 0.7F;
            // 
            // txtFechaFin
            // 
            this.txtFechaFin.DataField = "FechaFin";
            this.txtFechaFin.Height = 0.14F;
            this.txtFechaFin.Left = 4.2F;
            this.txtFechaFin.Name = "txtFechaFin";
            this.txtFechaFin.OutputFormat = "dd/MM/yyyy";
            this.txtFechaFin.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtFechaFin.Text = null;
            this.txtFechaFin.Top = 0.02F;
            this.txtFechaFin.Width = 0.7F;
            // 
            // txtDias
            // 
            this.txtDias.DataField = "DiasTotal";
            this.txtDias.Height = 0.14F;
            this.txtDias.Left = 4.95F;
            this.txtDias.Name = "txtDias";
            this.txtDias.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtDias.Text = null;
            this.txtDias.Top = 0.02F;
            this.txtDias.Width = 0.45F;
            // 
            // txtSaldo
            // 
            this.txtSaldo.DataField = "Saldo";
            this.txtSaldo.Height = 0.14F;
            this.txtSaldo.Left = 5.45F;
            this.txtSaldo.Name = "txtSaldo";
            this.txtSaldo.OutputFormat = "#,##0.00";
            this.txtSaldo.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtSaldo.Text = null;
            this.txtSaldo.Top = 0.02F;
            this.txtSaldo.Width = 0.6F;
            // 
            // txtEstado
            // 
            this.txtEstado.DataField = "EstadoRender";
            this.txtEstado.Height = 0.14F;
            this.txtEstado.Left = 6.15F;
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtEstado.Text = null;
            this.txtEstado.Top = 0.02F;
            this.txtEstado.Width = 0.9F;
            // 
            // txtCaptura
            // 
            this.txtCaptura.DataField = "FechaCaptura";
            this.txtCaptura.Height = 0.14F;
            this.txtCaptura.Left = 7.1F;
            this.txtCaptura.Name = "txtCaptura";
            this.txtCaptura.OutputFormat = "dd/MM/yyyy HH:mm";
            this.txtCaptura.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtCaptura.Text = null;
            this.txtCaptura.Top = 0.02F;
            this.txtCaptura.Width = 1.15F;
            // 
            // txtAutoriza
            // 
            this.txtAutoriza.DataField = "SupervisorAutoriza.Nombre";
            this.txtAutoriza.Height = 0.14F;
            this.txtAutoriza.Left = 0.9F;
            this.txtAutoriza.Name = "txtAutoriza";
            this.txtAutoriza.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtAutoriza.Text = null;
            this.txtAutoriza.Top = 0.17F;
            this.txtAutoriza.Width = 2.5F;
            // 
            // txtFechaAutorizacion
            // 
            this.txtFechaAutorizacion.DataField = "FechaAutorizacion";
            this.txtFechaAutorizacion.Height = 0.14F;
            this.txtFechaAutorizacion.Left = 3.45F;
            this.txtFechaAutorizacion.Name = "txtFechaAutorizacion";
            this.txtFechaAutorizacion.OutputFormat = "dd/MM/yyyy";
            this.txtFechaAutorizacion.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtFechaAutorizacion.Text = null;
            this.txtFechaAutorizacion.Top = 0.17F;
            this.txtFechaAutorizacion.Width = 1.45F;
            // 
            // txtComentarios
            // 
            this.txtComentarios.DataField = "ComentariosRender";
            this.txtComentarios.Height = 0.14F;
            this.txtComentarios.Left = 4.95F;
            this.txtComentarios.Name = "txtComentarios";
            this.txtComentarios.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtComentarios.Text = null;
            this.txtComentarios.Top = 0.17F;
            this.txtComentarios.Width = 3.3F;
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
            // rptSolicitudVacacion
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
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpleado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaInicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCaptura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAutoriza)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaAutorizacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComentarios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
