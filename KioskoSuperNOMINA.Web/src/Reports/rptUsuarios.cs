/*
 * Lays out a letter-size listing of user records: a header repeated on every page with two rows of
 * captions, a two-row detail band whose boxes bind by field name, and a footer with a record
 * count. Each caption shares Left and Width with the value box below it.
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
    /// Kiosk users (Usuario): key, name, e-mail, profile, status and telephone, and below them the
    /// first supervisor who authorises each kind of request.
    /// </summary>
    public class rptUsuarios : ActiveReport
    {
        public rptUsuarios()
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
        private Line line1;
        private TextBox txtClave;
        private TextBox txtNombre;
        private TextBox txtEmail;
        private TextBox txtPerfil;
        private TextBox txtEstatus;
        private TextBox txtTelefono;
        private TextBox txtSupervisorVacaciones;
        private TextBox txtSupervisorIncidencias;
        private TextBox txtSupervisorFiniquitos;
        private TextBox txtSupervisorIncapacidades;
        private Line line2;
        private Label lblTotal;
        /// <summary>
        /// Counts Id over the whole report and prints it as #,##0, so 1234 records show as 1,234.
        /// </summary>
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moving a caption without its value box misaligns that column; for example, Clave and its
        /// box both sit at 0.25 with width 0.55.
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
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtClave = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtEmail = new DataDynamics.ActiveReports.TextBox();
            this.txtPerfil = new DataDynamics.ActiveReports.TextBox();
            this.txtEstatus = new DataDynamics.ActiveReports.TextBox();
            this.txtTelefono = new DataDynamics.ActiveReports.TextBox();
            this.txtSupervisorVacaciones = new DataDynamics.ActiveReports.TextBox();
            this.txtSupervisorIncidencias = new DataDynamics.ActiveReports.TextBox();
            this.txtSupervisorFiniquitos = new DataDynamics.ActiveReports.TextBox();
            this.txtSupervisorIncapacidades = new DataDynamics.ActiveReports.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerfil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorVacaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorIncidencias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorFiniquitos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorIncapacidades)).BeginInit();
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
            this.label2.Width = 2.3F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 3.25F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Correo electrónico";
            this.label3.Top = 0.03F;
            this.label3.Width = 2.05F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 5.35F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Perfil";
            this.label4.Top = 0.03F;
            this.label4.Width = 1.3F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 6.7F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label5.Text = "Estatus";
            this.label5.Top = 0.03F;
            this.label5.Width = 0.7F;
            // 
            // label6
            // 
            this.label6.Height = 0.15F;
            this.label6.HyperLink = null;
            this.label6.Left = 7.45F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label6.Text = "Teléfono";
            this.label6.Top = 0.03F;
            this.label6.Width = 0.8F;
            // 
            // label7
            // 
            this.label7.Height = 0.15F;
            this.label7.HyperLink = null;
            this.label7.Left = 0.9F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label7.Text = "Autoriza vacaciones";
            this.label7.Top = 0.18F;
            this.label7.Width = 1.8F;
            // 
            // label8
            // 
            this.label8.Height = 0.15F;
            this.label8.HyperLink = null;
            this.label8.Left = 2.75F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label8.Text = "Autoriza incidencias";
            this.label8.Top = 0.18F;
            this.label8.Width = 1.8F;
            // 
            // label9
            // 
            this.label9.Height = 0.15F;
            this.label9.HyperLink = null;
            this.label9.Left = 4.6F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label9.Text = "Autoriza finiquitos";
            this.label9.Top = 0.18F;
            this.label9.Width = 1.8F;
            // 
            // label10
            // 
            this.label10.Height = 0.15F;
            this.label10.HyperLink = null;
            this.label10.Left = 6.45F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label10.Text = "Autoriza incapacidades";
            this.label10.Top = 0.18F;
            this.label10.Width = 1.8F;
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
            this.txtEmail,
            this.txtPerfil,
            this.txtEstatus,
            this.txtTelefono,
            this.txtSupervisorVacaciones,
            this.txtSupervisorIncidencias,
            this.txtSupervisorFiniquitos,
            this.txtSupervisorIncapacidades});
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
            this.txtNombre.DataField = "Nombre";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.9F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.02F;
            this.txtNombre.Width = 2.3F;
            // 
            // txtEmail
            // 
            this.txtEmail.DataField = "Email";
            this.txtEmail.Height = 0.14F;
            this.txtEmail.Left = 3.25F;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtEmail.Text = null;
            this.txtEmail.Top = 0.02F;
            this.txtEmail.Width = 2.05F;
            // 
            // txtPerfil
            // 
            this.txtPerfil.DataField = "PerfilRender";
            this.txtPerfil.Height = 0.14F;
            this.txtPerfil.Left = 5.35F;
            this.txtPerfil.Name = "txtPerfil";
            this.txtPerfil.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtPerfil.Text = null;
            this.txtPerfil.Top = 0.02F;
            this.txtPerfil.Width = 1.3F;
            // 
            // txtEstatus
            // 
            this.txtEstatus.DataField = "EstatoRender";
            this.txtEstatus.Height = 0.14F;
            this.txtEstatus.Left = 6.7F;
            this.txtEstatus.Name = "txtEstatus";
            this.txtEstatus.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtEstatus.Text = null;
            this.txtEstatus.Top = 0.02F;
            this.txtEstatus.Width = 0.7F;
            // 
            // txtTelefono
            // 
            this.txtTelefono.DataField = "Telefono";
            this.txtTelefono.Height = 0.14F;
            this.txtTelefono.Left = 7.45F;
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtTelefono.Text = null;
            this.txtTelefono.Top = 0.02F;
            this.txtTelefono.Width = 0.8F;
            // 
            // txtSupervisorVacaciones
            // 
            this.txtSupervisorVacaciones.DataField = "SupervisorVacaciones1.Nombre";
            this.txtSupervisorVacaciones.Height = 0.14F;
            this.txtSupervisorVacaciones.Left = 0.9F;
            this.txtSupervisorVacaciones.Name = "txtSupervisorVacaciones";
            this.txtSupervisorVacaciones.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtSupervisorVacaciones.Text = null;
            this.txtSupervisorVacaciones.Top = 0.17F;
            this.txtSupervisorVacaciones.Width = 1.8F;
            // 
            // txtSupervisorIncidencias
            // 
            this.txtSupervisorIncidencias.DataField = "SupervisorIncidencias1.Nombre";
            this.txtSupervisorIncidencias.Height = 0.14F;
            this.txtSupervisorIncidencias.Left = 2.75F;
            this.txtSupervisorIncidencias.Name = "txtSupervisorIncidencias";
            this.txtSupervisorIncidencias.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtSupervisorIncidencias.Text = null;
            this.txtSupervisorIncidencias.Top = 0.17F;
            this.txtSupervisorIncidencias.Width = 1.8F;
            // 
            // txtSupervisorFiniquitos
            // 
            this.txtSupervisorFiniquitos.DataField = "SupervisorFiniquitos1.Nombre";
            this.txtSupervisorFiniquitos.Height = 0.14F;
            this.txtSupervisorFiniquitos.Left = 4.6F;
            this.txtSupervisorFiniquitos.Name = "txtSupervisorFiniquitos";
            this.txtSupervisorFiniquitos.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtSupervisorFiniquitos.Text = null;
            this.txtSupervisorFiniquitos.Top = 0.17F;
            this.txtSupervisorFiniquitos.Width = 1.8F;
            // 
            // txtSupervisorIncapacidades
            // 
            this.txtSupervisorIncapacidades.DataField = "SupervisorIncapacidades1.Nombre";
            this.txtSupervisorIncapacidades.Height = 0.14F;
            this.txtSupervisorIncapacidades.Left = 6.45F;
            this.txtSupervisorIncapacidades.Name = "txtSupervisorIncapacidades";
            this.txtSupervisorIncapacidades.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtSupervisorIncapacidades.Text = null;
            this.txtSupervisorIncapacidades.Top = 0.17F;
            this.txtSupervisorIncapacidades.Width = 1.8F;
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
            // rptUsuarios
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
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerfil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorVacaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorIncidencias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorFiniquitos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupervisorIncapacidades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
