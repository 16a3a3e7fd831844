/*
 * Lays out a vacation-balance report and adjusts it at run time from two strings handed to the
 * constructor. When data binding starts, the DataInitialize handler reads those stored strings to
 * choose a flat list or one grouped by cost centre, and fills the cut-off and ordering captions in
 * the page header. Row counts come from ActiveReports summary fields, not from code.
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
    /// Vacation balances (EmpleadosMovimientosVAC rows): employee key and name, hire date, year,
    /// previous balance, days of the year, days taken, pending and cancelled, and the balance.
    /// orden "3" (departmental) groups the rows by cost centre with a count per centre; extra is
    /// the cut-off date the screen sent.
    /// </summary>
    public class rptReporteDeVacaciones : ActiveReport
    {
        private string orden;
        private string fechaCorte;

        /// <summary>
        /// Only stores the arguments; they take effect when DataInitialize fires at run time,
        /// through the handler InitializeComponent wires.
        /// </summary>
        public rptReporteDeVacaciones(string orden, string extra)
        {
            this.orden = orden;
            this.fechaCorte = extra;
            InitializeComponent();
        }

        /// <summary>
        /// Orden "1" (by key) and "2" (alphabetical) print a single list, so the cost-centre group
        /// is switched off; the rows come already sorted from the query.
        /// </summary>
        private void rptReporteDeVacaciones_DataInitialize(object sender, EventArgs e)
        {
            if (orden != "3")
            {
                // Clearing the field stops group breaks on cost-centre changes, and hiding both
                // sections keeps the centre caption and per-centre count off the page; the grand
                // total still counts every row.
                groupHeader2.DataField = "";
                groupHeader2.Visible = false;
                groupFooter2.Visible = false;
            }
            // A null or empty cut-off leaves the box blank rather than printing the prefix alone.
            txtFechaCorte.Text = String.IsNullOrEmpty(fechaCorte) ? "" : "Fecha de corte: " + fechaCorte;
            txtOrden.Text = NombreOrden(orden);
        }

        /// <summary>
        /// Any code other than "1", "2" or "3", such as "4" or null, yields an empty caption.
        /// </summary>
        private static string NombreOrden(string orden)
        {
            switch (orden)
            {
                case "1":
                    return "Orden: Numérico";
                case "2":
                    return "Orden: Alfabético";
                case "3":
                    return "Orden: Departamental";
                default:
                    return "";
            }
        }

        #region ActiveReports Designer generated code
        private GroupHeader groupHeader1;
        /// <summary>
        /// ActiveReports starts a new group whenever this key changes between consecutive rows, so
        /// ordering "3" needs rows sorted by centre or a centre prints more than once.
        /// </summary>
        private GroupHeader groupHeader2;
        private Detail detail;
        private GroupFooter groupFooter2;
        private GroupFooter groupFooter1;
        private TextBox txtFechaCorte;
        private TextBox txtOrden;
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
        private Label label11;
        private TextBox txtCentroCostoClave;
        private TextBox txtCentroCostoNombre;
        private TextBox txtClave;
        private TextBox txtNombre;
        private TextBox txtIngreso;
        private TextBox txtPeriodo;
        private TextBox txtAnterior;
        private TextBox txtActual;
        private TextBox txtDisfrutadas;
        private TextBox txtPorDisfrutar;
        private TextBox txtCanceladas;
        private TextBox txtSaldo;
        private Label label12;
        private TextBox txtTotalCentroCosto;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sections print in the order added: page-repeated titles, centre header, detail, centre
        /// footer, final total. Both totals count the Id field: one resets at each groupHeader2
        /// break, the other spans all rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.txtFechaCorte = new DataDynamics.ActiveReports.TextBox();
            this.txtOrden = new DataDynamics.ActiveReports.TextBox();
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
            this.groupHeader2 = new DataDynamics.ActiveReports.GroupHeader();
            this.label11 = new DataDynamics.ActiveReports.Label();
            this.txtCentroCostoClave = new DataDynamics.ActiveReports.TextBox();
            this.txtCentroCostoNombre = new DataDynamics.ActiveReports.TextBox();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtClave = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtIngreso = new DataDynamics.ActiveReports.TextBox();
            this.txtPeriodo = new DataDynamics.ActiveReports.TextBox();
            this.txtAnterior = new DataDynamics.ActiveReports.TextBox();
            this.txtActual = new DataDynamics.ActiveReports.TextBox();
            this.txtDisfrutadas = new DataDynamics.ActiveReports.TextBox();
            this.txtPorDisfrutar = new DataDynamics.ActiveReports.TextBox();
            this.txtCanceladas = new DataDynamics.ActiveReports.TextBox();
            this.txtSaldo = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter2 = new DataDynamics.ActiveReports.GroupFooter();
            this.label12 = new DataDynamics.ActiveReports.Label();
            this.txtTotalCentroCosto = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaCorte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCostoClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCostoNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIngreso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnterior)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisfrutadas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorDisfrutar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCanceladas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCentroCosto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtFechaCorte,
            this.txtOrden,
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
            this.groupHeader1.Height = 0.45F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.RepeatStyle = DataDynamics.ActiveReports.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // txtFechaCorte
            // 
            this.txtFechaCorte.Height = 0.15F;
            this.txtFechaCorte.Left = 0.25F;
            this.txtFechaCorte.Name = "txtFechaCorte";
            this.txtFechaCorte.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtFechaCorte.Text = null;
            this.txtFechaCorte.Top = 0.02F;
            this.txtFechaCorte.Width = 4F;
            // 
            // txtOrden
            // 
            this.txtOrden.Height = 0.15F;
            this.txtOrden.Left = 4.3F;
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.txtOrden.Text = null;
            this.txtOrden.Top = 0.02F;
            this.txtOrden.Width = 3.95F;
            // 
            // label1
            // 
            this.label1.Height = 0.15F;
            this.label1.HyperLink = null;
            this.label1.Left = 0.25F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label1.Text = "Clave";
            this.label1.Top = 0.22F;
            this.label1.Width = 0.5F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.8F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Nombre";
            this.label2.Top = 0.22F;
            this.label2.Width = 2.35F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 3.2F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Ingreso";
            this.label3.Top = 0.22F;
            this.label3.Width = 0.65F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 3.9F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label4.Text = "Periodo";
            this.label4.Top = 0.22F;
            this.label4.Width = 0.45F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 4.4F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label5.Text = "Anterior";
            this.label5.Top = 0.22F;
            this.label5.Width = 0.6F;
            // 
            // label6
            // 
            this.label6.Height = 0.15F;
            this.label6.HyperLink = null;
            this.label6.Left = 5.05F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label6.Text = "Actual";
            this.label6.Top = 0.22F;
            this.label6.Width = 0.55F;
            // 
            // label7
            // 
            this.label7.Height = 0.15F;
            this.label7.HyperLink = null;
            this.label7.Left = 5.65F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label7.Text = "Disfrutadas";
            this.label7.Top = 0.22F;
            this.label7.Width = 0.65F;
            // 
            // label8
            // 
            this.label8.Height = 0.15F;
            this.label8.HyperLink = null;
            this.label8.Left = 6.35F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label8.Text = "Por disfrutar";
            this.label8.Top = 0.22F;
            this.label8.Width = 0.7F;
            // 
            // label9
            // 
            this.label9.Height = 0.15F;
            this.label9.HyperLink = null;
            this.label9.Left = 7.1F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label9.Text = "Canceladas";
            this.label9.Top = 0.22F;
            this.label9.Width = 0.6F;
            // 
            // label10
            // 
            this.label10.Height = 0.15F;
            this.label10.HyperLink = null;
            this.label10.Left = 7.75F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label10.Text = "Saldo";
            this.label10.Top = 0.22F;
            this.label10.Width = 0.5F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0.25F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.41F;
            this.line1.Width = 8F;
            this.line1.X1 = 0.25F;
            this.line1.X2 = 8.25F;
            this.line1.Y1 = 0.41F;
            this.line1.Y2 = 0.41F;
            // 
            // groupHeader2
            // 
            this.groupHeader2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label11,
            this.txtCentroCostoClave,
            this.txtCentroCostoNombre});
            this.groupHeader2.DataField = "Empleado.CentroCosto.Clave";
            this.groupHeader2.Height = 0.2F;
            this.groupHeader2.Name = "groupHeader2";
            // 
            // label11
            // 
            this.label11.Height = 0.15F;
            this.label11.HyperLink = null;
            this.label11.Left = 0.25F;
            this.label11.Name = "label11";
            this.label11.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label11.Text = "Centro de costo:";
            this.label11.Top = 0.03F;
            this.label11.Width = 0.95F;
            // 
            // txtCentroCostoClave
            // 
            this.txtCentroCostoClave.DataField = "Empleado.CentroCosto.Clave";
            this.txtCentroCostoClave.Height = 0.14F;
            this.txtCentroCostoClave.Left = 1.2F;
            this.txtCentroCostoClave.Name = "txtCentroCostoClave";
            this.txtCentroCostoClave.OutputFormat = "00";
            this.txtCentroCostoClave.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtCentroCostoClave.Text = null;
            this.txtCentroCostoClave.Top = 0.03F;
            this.txtCentroCostoClave.Width = 0.3F;
            // 
            // txtCentroCostoNombre
            // 
            this.txtCentroCostoNombre.DataField = "Empleado.CentroCosto.Nombre";
            this.txtCentroCostoNombre.Height = 0.14F;
            this.txtCentroCostoNombre.Left = 1.55F;
            this.txtCentroCostoNombre.Name = "txtCentroCostoNombre";
            this.txtCentroCostoNombre.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtCentroCostoNombre.Text = null;
            this.txtCentroCostoNombre.Top = 0.03F;
            this.txtCentroCostoNombre.Width = 4F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtClave,
            this.txtNombre,
            this.txtIngreso,
            this.txtPeriodo,
            this.txtAnterior,
            this.txtActual,
            this.txtDisfrutadas,
            this.txtPorDisfrutar,
            this.txtCanceladas,
            this.txtSaldo});
            this.detail.Height = 0.17F;
            this.detail.Name = "detail";
            // 
            // txtClave
            // 
            this.txtClave.DataField = "Empleado.Clave";
            this.txtClave.Height = 0.14F;
            this.txtClave.Left = 0.25F;
            this.txtClave.Name = "txtClave";
            this.txtClave.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtClave.Text = null;
            this.txtClave.Top = 0.02F;
            this.txtClave.Width = 0.5F;
            // 
            // txtNombre
            // 
            this.txtNombre.DataField = "Empleado.NombreCompleto";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.8F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.02F;
            this.txtNombre.Width = 2.35F;
            // 
            // txtIngreso
            // 
            this.txtIngreso.DataField = "Empleado.FechaIngreso";
            this.txtIngreso.Height = 0.14F;
            this.txtIngreso.Left = 3.2F;
            this.txtIngreso.Name = "txtIngreso";
            this.txtIngreso.OutputFormat = "dd/MM/yyyy";
            this.txtIngreso.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtIngreso.Text = null;
            this.txtIngreso.Top = 0.02F;
            this.txtIngreso.Width = 0.65F;
            // 
            // txtPeriodo
            // 
            this.txtPeriodo.DataField = "Periodo";
            this.txtPeriodo.Height = 0.14F;
            this.txtPeriodo.Left = 3.9F;
            this.txtPeriodo.Name = "txtPeriodo";
            this.txtPeriodo.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtPeriodo.Text = null;
            this.txtPeriodo.Top = 0.02F;
            this.txtPeriodo.Width = 0.45F;
            // 
            // txtAnterior
            // 
            this.txtAnterior.DataField = "Anterior";
            this.txtAnterior.Height = 0.14F;
            this.txtAnterior.Left = 4.4F;
            this.txtAnterior.Name = "txtAnterior";
            this.txtAnterior.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtAnterior.Text = null;
            this.txtAnterior.Top = 0.02F;
            this.txtAnterior.Width = 0.6F;
            // 
            // txtActual
            // 
            this.txtActual.DataField = "Actual";
            this.txtActual.Height = 0.14F;
            this.txtActual.Left = 5.05F;
            this.txtActual.Name = "txtActual";
            this.txtActual.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtActual.Text = null;
            this.txtActual.Top = 0.02F;
            this.txtActual.Width = 0.55F;
            // 
            // txtDisfrutadas
            // 
            this.txtDisfrutadas.DataField = "Disfrutadas";
            this.txtDisfrutadas.Height = 0.14F;
            this.txtDisfrutadas.Left = 5.65F;
            this.txtDisfrutadas.Name = "txtDisfrutadas";
            this.txtDisfrutadas.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtDisfrutadas.Text = null;
            this.txtDisfrutadas.Top = 0.02F;
            this.txtDisfrutadas.Width = 0.65F;
            // 
            // txtPorDisfrutar
            // 
            this.txtPorDisfrutar.DataField = "PorDisfrutar";
            this.txtPorDisfrutar.Height = 0.14F;
            this.txtPorDisfrutar.Left = 6.35F;
            this.txtPorDisfrutar.Name = "txtPorDisfrutar";
            this.txtPorDisfrutar.OutputFormat = "#,##0.##";
            this.txtPorDisfrutar.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtPorDisfrutar.Text = null;
            this.txtPorDisfrutar.Top = 0.02F;
            this.txtPorDisfrutar.Width = 0.7F;
            // 
            // txtCanceladas
            // 
            this.txtCanceladas.DataField = "Canceladas";
            this.txtCanceladas.Height = 0.14F;
            this.txtCanceladas.Left = 7.1F;
            this.txtCanceladas.Name = "txtCanceladas";
            this.txtCanceladas.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtCanceladas.Text = null;
            this.txtCanceladas.Top = 0.02F;
            this.txtCanceladas.Width = 0.6F;
            // 
            // txtSaldo
            // 
            this.txtSaldo.DataField = "Saldo";
            this.txtSaldo.Height = 0.14F;
            this.txtSaldo.Left = 7.75F;
            this.txtSaldo.Name = "txtSaldo";
            this.txtSaldo.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 0";
            this.txtSaldo.Text = null;
            this.txtSaldo.Top = 0.02F;
            this.txtSaldo.Width = 0.5F;
            // 
            // groupFooter2
            // 
            this.groupFooter2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label12,
            this.txtTotalCentroCosto});
            this.groupFooter2.Height = 0.22F;
            this.groupFooter2.Name = "groupFooter2";
            // 
            // label12
            // 
            this.label12.Height = 0.15F;
            this.label12.HyperLink = null;
            this.label12.Left = 0.25F;
            this.label12.Name = "label12";
            this.label12.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label12.Text = "Total centro de costo:";
            this.label12.Top = 0.03F;
            this.label12.Width = 1.25F;
            // 
            // txtTotalCentroCosto
            // 
            this.txtTotalCentroCosto.DataField = "Id";
            this.txtTotalCentroCosto.Height = 0.14F;
            this.txtTotalCentroCosto.Left = 1.55F;
            this.txtTotalCentroCosto.Name = "txtTotalCentroCosto";
            this.txtTotalCentroCosto.OutputFormat = "#,##0";
            this.txtTotalCentroCosto.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.txtTotalCentroCosto.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtTotalCentroCosto.SummaryGroup = "groupHeader2";
            this.txtTotalCentroCosto.SummaryType = DataDynamics.ActiveReports.SummaryType.SubTotal;
            this.txtTotalCentroCosto.Text = null;
            this.txtTotalCentroCosto.Top = 0.03F;
            this.txtTotalCentroCosto.Width = 0.8F;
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
            // rptReporteDeVacaciones
            // 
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
            this.DataInitialize += new System.EventHandler(this.rptReporteDeVacaciones_DataInitialize);
            ((System.ComponentModel.ISupportInitialize)(this.txtFechaCorte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCostoClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentroCostoNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIngreso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnterior)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisfrutadas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorDisfrutar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCanceladas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCentroCosto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
