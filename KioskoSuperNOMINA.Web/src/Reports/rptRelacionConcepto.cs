/*
 * Builds a payroll report with one line per employee, showing units and amounts for up to three
 * chosen concepts, plus optional group subtotals and a grand total. DataInitialize runs first: it
 * registers the unbound fields and sets captions and visibility from the concept string and the
 * order. FetchData then walks the history list through the shared index i. Each call consumes all
 * consecutive rows of one employee and adds them into three arrays: arrDet for the employee,
 * ArrTotalesDpto for the group and ArrTotales for the grand total. The two footer handlers format
 * those arrays. groupFooter2_Format also depends on the bSaltoDpto flag and on arrDet, which
 * FetchData left behind for the employee that opened the next group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using System.Data;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Web.Reports
{
    public class rptRelacionConcepto : ActiveReport
    {
        /// <summary>
        /// All three arguments must be non-null. _orden must parse as an integer, or
        /// Convert.ToInt32 throws a FormatException before the report is built.
        /// </summary>
        public rptRelacionConcepto(string _esDetalle, string _orden, string sConc)
        {
            // The concept string needs at least six '|'-separated parts: slots 0-2 hold the
            // concept keys to match and slots 3-5 hold their column captions. With fewer parts,
            // DataInitialize throws an index error.
            arrConc = sConc.Split('|');
            // Any value other than "1" produces the totals-only layout.
            esTotales = _esDetalle != "1";
            InitializeComponent();
            // An order of 3 turns on the payroll, cost centre and department grouping. Any other
            // value leaves only the grand total.
            orden = Convert.ToInt32(_orden.ToString());

            // Arrays of structs start with every dUni and dImpo at zero, so no further reset is
            // needed before the first FetchData.
            ArrTotales = new detalle[3];
            ArrTotalesDpto = new detalle[3];
        }

        # region ActiveReports Designer generated code
        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private GroupHeader groupHeader1;
        private GroupFooter groupFooter1;
        private GroupHeader groupHeader2;
        private GroupFooter groupFooter2;
        private TextBox txtNomCve;
        private TextBox txtCCDesc;
        private TextBox txtEmpCve;
        private TextBox txtNombre;
        private TextBox txtPerUni1;
        private TextBox txtPerImpo1;
        private TextBox txtPerUni2;
        private TextBox txtPerImpo2;
        private TextBox txtPerUni3;
        private TextBox txtPerImpo3;
        private Label label1;
        private Label label5;
        private Label lblC1;
        private Label lblC2;
        private Label lblC3;
        private Label label24;
        private TextBox txtTotalEmpT;
        private TextBox txtPerImpo1T;
        private TextBox txtPerUni3T;
        private TextBox txtPerImpo3T;
        private TextBox txtPerImpo2T;
        private TextBox txtPerUni1T;
        private TextBox txtPerUni2T;
        private Label label10;
        private TextBox txtPerUni1D;
        private TextBox txtPerImpo1D;
        private TextBox txtPerUni2D;
        private TextBox txtPerImpo2D;
        private TextBox txtPerUni3D;
        private TextBox txtPerImpo3D;
        private Label lblU1;
        private Label lblI1;
        private TextBox txtNomiEmp;
        private Label lblU2;
        private Label lblI2;
        private Label lblU3;
        private Label lblI3;
        private TextBox txtTotalEmpD;
        private TextBox txtCuenta;


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        #region ActiveReports Designer generated code

        /// <summary>
        /// Sections are added in this order: page header, groupHeader1, groupHeader2, detail,
        /// groupFooter2, groupFooter1, page footer. This nests the NOMICCDEP group inside
        /// groupHeader1. groupHeader1 has no DataField, so it spans all the data and its footer
        /// prints once at the end. The FetchData, DataInitialize and both footer Format handlers
        /// are wired at the end of this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptRelacionConcepto));
            // NOTE: The following code is required by the ActiveReports Designer
            pageHeader = new PageHeader();
            detail = new Detail();
            txtCuenta = new TextBox();
            txtPerUni1 = new TextBox();
            txtPerImpo1 = new TextBox();
            txtPerUni2 = new TextBox();
            txtPerImpo2 = new TextBox();
            txtPerUni3 = new TextBox();
            txtPerImpo3 = new TextBox();
            txtEmpCve = new TextBox();
            txtNombre = new TextBox();
            txtNomiEmp = new TextBox();
            pageFooter = new PageFooter();
            groupHeader1 = new GroupHeader();
            label1 = new Label();
            label5 = new Label();
            lblC1 = new Label();
            lblC2 = new Label();
            lblC3 = new Label();
            lblU1 = new Label();
            lblI1 = new Label();
            lblU2 = new Label();
            lblI2 = new Label();
            lblU3 = new Label();
            lblI3 = new Label();
            groupFooter1 = new GroupFooter();
            label24 = new Label();
            txtTotalEmpT = new TextBox();
            txtPerImpo1T = new TextBox();
            txtPerUni3T = new TextBox();
            txtPerImpo3T = new TextBox();
            txtPerImpo2T = new TextBox();
            txtPerUni1T = new TextBox();
            txtPerUni2T = new TextBox();
            groupHeader2 = new GroupHeader();
            txtNomCve = new TextBox();
            txtCCDesc = new TextBox();
            groupFooter2 = new GroupFooter();
            label10 = new Label();
            txtPerUni1D = new TextBox();
            txtPerImpo1D = new TextBox();
            txtPerUni2D = new TextBox();
            txtPerImpo2D = new TextBox();
            txtPerUni3D = new TextBox();
            txtPerImpo3D = new TextBox();
            txtTotalEmpD = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomiEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalEmpT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalEmpD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            //
            this.pageHeader.Height = 0F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtCuenta,
            this.txtPerUni1,
            this.txtPerImpo1,
            this.txtPerUni2,
            this.txtPerImpo2,
            this.txtPerUni3,
            this.txtPerImpo3,
            this.txtEmpCve,
            this.txtNombre,
            this.txtNomiEmp});
            this.detail.Height = 0.1654167F;
            this.detail.Name = "detail";
            // 
            // txtCuenta
            // 
            this.txtCuenta.CanGrow = false;
            this.txtCuenta.CanShrink = true;
            this.txtCuenta.DataField = "EMPNTARJETA";
            this.txtCuenta.Height = 0.14F;
            this.txtCuenta.Left = 7.479001F;
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration" +
                ": none; ddo-char-set: 0";
            this.txtCuenta.Text = null;
            this.txtCuenta.Top = 0F;
            this.txtCuenta.Width = 1.471F;
            // 
            // txtPerUni1
            // 
            this.txtPerUni1.Height = 0.14F;
            this.txtPerUni1.Left = 3.647001F;
            this.txtPerUni1.Name = "txtPerUni1";
            this.txtPerUni1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni1.Text = "9999.99";
            this.txtPerUni1.Top = 0F;
            this.txtPerUni1.Width = 0.5130002F;
            // 
            // txtPerImpo1
            // 
            this.txtPerImpo1.Height = 0.14F;
            this.txtPerImpo1.Left = 4.23F;
            this.txtPerImpo1.Name = "txtPerImpo1";
            this.txtPerImpo1.OutputFormat = resources.GetString("txtPerImpo1.OutputFormat");
            this.txtPerImpo1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo1.Text = "999,999.00";
            this.txtPerImpo1.Top = 0F;
            this.txtPerImpo1.Width = 0.938F;
            // 
            // txtPerUni2
            // 
            this.txtPerUni2.Height = 0.14F;
            this.txtPerUni2.Left = 5.282F;
            this.txtPerUni2.Name = "txtPerUni2";
            this.txtPerUni2.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni2.Text = "99.99";
            this.txtPerUni2.Top = 0F;
            this.txtPerUni2.Width = 0.5130002F;
            // 
            // txtPerImpo2
            // 
            this.txtPerImpo2.Height = 0.14F;
            this.txtPerImpo2.Left = 5.813F;
            this.txtPerImpo2.Name = "txtPerImpo2";
            this.txtPerImpo2.OutputFormat = resources.GetString("txtPerImpo2.OutputFormat");
            this.txtPerImpo2.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo2.Text = "9,999,999,999.00";
            this.txtPerImpo2.Top = 0F;
            this.txtPerImpo2.Width = 0.938F;
            // 
            // txtPerUni3
            // 
            this.txtPerUni3.Height = 0.14F;
            this.txtPerUni3.Left = 6.891F;
            this.txtPerUni3.Name = "txtPerUni3";
            this.txtPerUni3.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni3.Text = "99.99";
            this.txtPerUni3.Top = 0F;
            this.txtPerUni3.Width = 0.5130002F;
            // 
            // txtPerImpo3
            // 
            this.txtPerImpo3.Height = 0.14F;
            this.txtPerImpo3.Left = 7.479001F;
            this.txtPerImpo3.Name = "txtPerImpo3";
            this.txtPerImpo3.OutputFormat = resources.GetString("txtPerImpo3.OutputFormat");
            this.txtPerImpo3.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo3.Text = "9,999,999,999.00";
            this.txtPerImpo3.Top = 0F;
            this.txtPerImpo3.Width = 0.938F;
            // 
            // txtEmpCve
            // 
            this.txtEmpCve.DataField = "ATRABID";
            this.txtEmpCve.Height = 0.14F;
            this.txtEmpCve.Left = 0.883F;
            this.txtEmpCve.Name = "txtEmpCve";
            this.txtEmpCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none; ddo-char-set: 0";
            this.txtEmpCve.Text = "999999999";
            this.txtEmpCve.Top = 0F;
            this.txtEmpCve.Width = 0.582F;
            // 
            // txtNombre
            // 
            this.txtNombre.CanGrow = false;
            this.txtNombre.CanShrink = true;
            this.txtNombre.DataField = "ATRABNOMBRE";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 1.537F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration" +
                ": none; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0F;
            this.txtNombre.Width = 2.031F;
            // 
            // txtNomiEmp
            // 
            this.txtNomiEmp.Height = 0.14F;
            this.txtNomiEmp.Left = 0F;
            this.txtNomiEmp.Name = "txtNomiEmp";
            this.txtNomiEmp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: " +
                "none";
            this.txtNomiEmp.Text = "2100";
            this.txtNomiEmp.Top = 0F;
            this.txtNomiEmp.Width = 0.7830001F;
            // 
            // pageFooter
            //
            this.pageFooter.Height = 0.04166667F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label1,
            this.label5,
            this.lblC1,
            this.lblC2,
            this.lblC3,
            this.lblU1,
            this.lblI1,
            this.lblU2,
            this.lblI2,
            this.lblU3,
            this.lblI3});
            this.groupHeader1.Height = 0.3970833F;
            this.groupHeader1.Name = "groupHeader1";
            // 
            // label1
            //
            this.label1.Height = 0.14F;
            this.label1.HyperLink = null;
            this.label1.Left = 0F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label1.Text = "Nomi Cc Dp";
            this.label1.Top = 0.03F;
            this.label1.Width = 0.7830001F;
            // 
            // label5
            // 
            this.label5.Height = 0.14F;
            this.label5.HyperLink = null;
            this.label5.Left = 0.883F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label5.Text = "Empleado        N o m b r e";
            this.label5.Top = 0.03F;
            this.label5.Width = 2.685F;
            // 
            // lblC1
            // 
            this.lblC1.Height = 0.14F;
            this.lblC1.HyperLink = null;
            this.lblC1.Left = 3.647001F;
            this.lblC1.Name = "lblC1";
            this.lblC1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblC1.Text = "Concepto1";
            this.lblC1.Top = 0.03F;
            this.lblC1.Width = 0.5130002F;
            // 
            // lblC2
            // 
            this.lblC2.Height = 0.14F;
            this.lblC2.HyperLink = null;
            this.lblC2.Left = 5.282F;
            this.lblC2.Name = "lblC2";
            this.lblC2.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblC2.Text = "Concepto2\r\n";
            this.lblC2.Top = 0.03F;
            this.lblC2.Width = 0.5130002F;
            // 
            // lblC3
            // 
            this.lblC3.Height = 0.14F;
            this.lblC3.HyperLink = null;
            this.lblC3.Left = 6.891F;
            this.lblC3.Name = "lblC3";
            this.lblC3.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblC3.Text = "Concepto 3\r\n";
            this.lblC3.Top = 0.03F;
            this.lblC3.Width = 0.5130002F;
            // 
            // lblU1
            // 
            this.lblU1.Height = 0.14F;
            this.lblU1.HyperLink = null;
            this.lblU1.Left = 3.647001F;
            this.lblU1.Name = "lblU1";
            this.lblU1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblU1.Text = "Uni\r\n";
            this.lblU1.Top = 0.19F;
            this.lblU1.Width = 0.5130002F;
            // 
            // lblI1
            // 
            this.lblI1.Height = 0.14F;
            this.lblI1.HyperLink = null;
            this.lblI1.Left = 4.23F;
            this.lblI1.Name = "lblI1";
            this.lblI1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblI1.Text = "Importe";
            this.lblI1.Top = 0.19F;
            this.lblI1.Width = 0.938F;
            // 
            // lblU2
            // 
            this.lblU2.Height = 0.14F;
            this.lblU2.HyperLink = null;
            this.lblU2.Left = 5.282F;
            this.lblU2.Name = "lblU2";
            this.lblU2.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblU2.Text = "Uni\r\n";
            this.lblU2.Top = 0.19F;
            this.lblU2.Width = 0.5130002F;
            // 
            // lblI2
            // 
            this.lblI2.Height = 0.14F;
            this.lblI2.HyperLink = null;
            this.lblI2.Left = 5.813F;
            this.lblI2.Name = "lblI2";
            this.lblI2.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblI2.Text = "Importe";
            this.lblI2.Top = 0.19F;
            this.lblI2.Width = 0.938F;
            // 
            // lblU3
            // 
            this.lblU3.Height = 0.14F;
            this.lblU3.HyperLink = null;
            this.lblU3.Left = 6.891F;
            this.lblU3.Name = "lblU3";
            this.lblU3.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblU3.Text = "Uni\r\n";
            this.lblU3.Top = 0.19F;
            this.lblU3.Width = 0.5130002F;
            // 
            // lblI3
            // 
            this.lblI3.Height = 0.14F;
            this.lblI3.HyperLink = null;
            this.lblI3.Left = 7.479001F;
            this.lblI3.Name = "lblI3";
            this.lblI3.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.lblI3.Text = "Importe";
            this.lblI3.Top = 0.19F;
            this.lblI3.Width = 0.938F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label24,
            this.txtTotalEmpT,
            this.txtPerImpo1T,
            this.txtPerUni3T,
            this.txtPerImpo3T,
            this.txtPerImpo2T,
            this.txtPerUni1T,
            this.txtPerUni2T});
            this.groupFooter1.Height = 0.2325F;
            this.groupFooter1.Name = "groupFooter1";
            this.groupFooter1.Format += new System.EventHandler(this.groupFooter1_Format);
            // 
            // label24
            //
            this.label24.Height = 0.14F;
            this.label24.HyperLink = null;
            this.label24.Left = 1.603F;
            this.label24.Name = "label24";
            this.label24.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label24.Text = "Total General\r\n:";
            this.label24.Top = 0F;
            this.label24.Width = 1.02F;
            // 
            // txtTotalEmpT
            // 
            this.txtTotalEmpT.DataField = "ATRABID";
            this.txtTotalEmpT.Height = 0.14F;
            this.txtTotalEmpT.Left = 2.733F;
            this.txtTotalEmpT.Name = "txtTotalEmpT";
            this.txtTotalEmpT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtTotalEmpT.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtTotalEmpT.SummaryGroup = "groupHeader1";
            this.txtTotalEmpT.SummaryRunning = DataDynamics.ActiveReports.SummaryRunning.Group;
            this.txtTotalEmpT.SummaryType = DataDynamics.ActiveReports.SummaryType.GrandTotal;
            this.txtTotalEmpT.Text = null;
            this.txtTotalEmpT.Top = 0F;
            this.txtTotalEmpT.Width = 0.3700001F;
            // 
            // txtPerImpo1T
            // 
            this.txtPerImpo1T.Height = 0.14F;
            this.txtPerImpo1T.Left = 4.23F;
            this.txtPerImpo1T.Name = "txtPerImpo1T";
            this.txtPerImpo1T.OutputFormat = resources.GetString("txtPerImpo1T.OutputFormat");
            this.txtPerImpo1T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo1T.Text = null;
            this.txtPerImpo1T.Top = 0F;
            this.txtPerImpo1T.Width = 0.938F;
            // 
            // txtPerUni3T
            // 
            this.txtPerUni3T.Height = 0.14F;
            this.txtPerUni3T.Left = 6.891F;
            this.txtPerUni3T.Name = "txtPerUni3T";
            this.txtPerUni3T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni3T.Text = null;
            this.txtPerUni3T.Top = 0F;
            this.txtPerUni3T.Width = 0.5130002F;
            // 
            // txtPerImpo3T
            // 
            this.txtPerImpo3T.Height = 0.14F;
            this.txtPerImpo3T.Left = 7.479001F;
            this.txtPerImpo3T.Name = "txtPerImpo3T";
            this.txtPerImpo3T.OutputFormat = resources.GetString("txtPerImpo3T.OutputFormat");
            this.txtPerImpo3T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo3T.Text = null;
            this.txtPerImpo3T.Top = 0F;
            this.txtPerImpo3T.Width = 0.938F;
            // 
            // txtPerImpo2T
            // 
            this.txtPerImpo2T.Height = 0.14F;
            this.txtPerImpo2T.Left = 5.813F;
            this.txtPerImpo2T.Name = "txtPerImpo2T";
            this.txtPerImpo2T.OutputFormat = resources.GetString("txtPerImpo2T.OutputFormat");
            this.txtPerImpo2T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo2T.Text = null;
            this.txtPerImpo2T.Top = 0F;
            this.txtPerImpo2T.Width = 0.938F;
            // 
            // txtPerUni1T
            // 
            this.txtPerUni1T.Height = 0.14F;
            this.txtPerUni1T.Left = 3.647001F;
            this.txtPerUni1T.Name = "txtPerUni1T";
            this.txtPerUni1T.OutputFormat = resources.GetString("txtPerUni1T.OutputFormat");
            this.txtPerUni1T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni1T.Text = null;
            this.txtPerUni1T.Top = 0F;
            this.txtPerUni1T.Width = 0.5130002F;
            // 
            // txtPerUni2T
            // 
            this.txtPerUni2T.Height = 0.14F;
            this.txtPerUni2T.Left = 5.282F;
            this.txtPerUni2T.Name = "txtPerUni2T";
            this.txtPerUni2T.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni2T.Text = null;
            this.txtPerUni2T.Top = 0F;
            this.txtPerUni2T.Width = 0.5130002F;
            // 
            // groupHeader2
            // 
            this.groupHeader2.ColumnLayout = false;
            this.groupHeader2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNomCve,
            this.txtCCDesc});
            this.groupHeader2.DataField = "NOMICCDEP";
            this.groupHeader2.Height = 0.1875F;
            this.groupHeader2.Name = "groupHeader2";
            // 
            // txtNomCve
            // 
            this.txtNomCve.Height = 0.14F;
            this.txtNomCve.Left = 0F;
            this.txtNomCve.Name = "txtNomCve";
            this.txtNomCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: " +
                "none";
            this.txtNomCve.Text = "2100";
            this.txtNomCve.Top = 0F;
            this.txtNomCve.Width = 0.7830001F;
            // 
            // txtCCDesc
            // 
            this.txtCCDesc.Height = 0.14F;
            this.txtCCDesc.Left = 0.883F;
            this.txtCCDesc.Name = "txtCCDesc";
            this.txtCCDesc.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: " +
                "none";
            this.txtCCDesc.Text = null;
            this.txtCCDesc.Top = 0F;
            this.txtCCDesc.Width = 5.868F;
            // 
            // groupFooter2
            // 
            this.groupFooter2.ColumnLayout = false;
            this.groupFooter2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label10,
            this.txtPerUni1D,
            this.txtPerImpo1D,
            this.txtPerUni2D,
            this.txtPerImpo2D,
            this.txtPerUni3D,
            this.txtPerImpo3D,
            this.txtTotalEmpD});
            this.groupFooter2.Height = 0.1875F;
            this.groupFooter2.Name = "groupFooter2";
            this.groupFooter2.Format += new System.EventHandler(this.groupFooter2_Format);
            // 
            // label10
            //
            this.label10.Height = 0.14F;
            this.label10.HyperLink = null;
            this.label10.Left = 1.603F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label10.Text = "Total Cc. Dp.\r\n";
            this.label10.Top = 0F;
            this.label10.Width = 1.02F;
            // 
            // txtPerUni1D
            // 
            this.txtPerUni1D.Height = 0.14F;
            this.txtPerUni1D.Left = 3.647001F;
            this.txtPerUni1D.Name = "txtPerUni1D";
            this.txtPerUni1D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni1D.Text = null;
            this.txtPerUni1D.Top = 0F;
            this.txtPerUni1D.Width = 0.5130002F;
            // 
            // txtPerImpo1D
            // 
            this.txtPerImpo1D.Height = 0.14F;
            this.txtPerImpo1D.Left = 4.23F;
            this.txtPerImpo1D.Name = "txtPerImpo1D";
            this.txtPerImpo1D.OutputFormat = resources.GetString("txtPerImpo1D.OutputFormat");
            this.txtPerImpo1D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo1D.Text = null;
            this.txtPerImpo1D.Top = 0F;
            this.txtPerImpo1D.Width = 0.938F;
            // 
            // txtPerUni2D
            // 
            this.txtPerUni2D.Height = 0.14F;
            this.txtPerUni2D.Left = 5.282F;
            this.txtPerUni2D.Name = "txtPerUni2D";
            this.txtPerUni2D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni2D.Text = null;
            this.txtPerUni2D.Top = 0F;
            this.txtPerUni2D.Width = 0.5130002F;
            // 
            // txtPerImpo2D
            // 
            this.txtPerImpo2D.Height = 0.14F;
            this.txtPerImpo2D.Left = 5.813F;
            this.txtPerImpo2D.Name = "txtPerImpo2D";
            this.txtPerImpo2D.OutputFormat = resources.GetString("txtPerImpo2D.OutputFormat");
            this.txtPerImpo2D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo2D.Text = null;
            this.txtPerImpo2D.Top = 0F;
            this.txtPerImpo2D.Width = 0.938F;
            // 
            // txtPerUni3D
            // 
            this.txtPerUni3D.Height = 0.14F;
            this.txtPerUni3D.Left = 6.891F;
            this.txtPerUni3D.Name = "txtPerUni3D";
            this.txtPerUni3D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUni3D.Text = null;
            this.txtPerUni3D.Top = 0F;
            this.txtPerUni3D.Width = 0.5130002F;
            // 
            // txtPerImpo3D
            // 
            this.txtPerImpo3D.Height = 0.14F;
            this.txtPerImpo3D.Left = 7.479001F;
            this.txtPerImpo3D.Name = "txtPerImpo3D";
            this.txtPerImpo3D.OutputFormat = resources.GetString("txtPerImpo3D.OutputFormat");
            this.txtPerImpo3D.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerImpo3D.Text = null;
            this.txtPerImpo3D.Top = 0F;
            this.txtPerImpo3D.Width = 0.938F;
            // 
            // txtTotalEmpD
            // 
            this.txtTotalEmpD.DataField = "ATRABID";
            this.txtTotalEmpD.Height = 0.14F;
            this.txtTotalEmpD.Left = 2.733F;
            this.txtTotalEmpD.Name = "txtTotalEmpD";
            this.txtTotalEmpD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtTotalEmpD.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtTotalEmpD.SummaryGroup = "groupHeader2";
            this.txtTotalEmpD.SummaryRunning = DataDynamics.ActiveReports.SummaryRunning.Group;
            this.txtTotalEmpD.SummaryType = DataDynamics.ActiveReports.SummaryType.SubTotal;
            this.txtTotalEmpD.Text = null;
            this.txtTotalEmpD.Top = 0F;
            this.txtTotalEmpD.Width = 0.37F;
            // 
            // rptRelacionConcepto
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.922F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.groupHeader2);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter2);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weigh" +
                        "t: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-" +
                        "style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptRelacionConcepto_FetchData);
            this.DataInitialize += new System.EventHandler(this.rptRelacionConcepto_DataInitialize);
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomiEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblC3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblU3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblI3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalEmpT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni1D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo1D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalEmpD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        /// <summary>
        /// Accumulated units and amount for one concept column.
        /// </summary>
        private struct detalle
        {
            /// <summary>
            /// Sum of AUNSA for rows whose concept key matches the column. A "999" net column never
            /// adds to it.
            /// </summary>
            public decimal dUni;
            /// <summary>
            /// Sum of AIMPO for matching rows, or, in a "999" column, the signed net built from
            /// concepts below 201.
            /// </summary>
            public decimal dImpo;
        }
        /// <summary>
        /// Per-employee sums, recreated for each employee. Slots match arrConc[0..2].
        /// </summary>
        detalle[] arrDet;
        /// <summary>
        /// Grand totals across every employee, read only by groupFooter1_Format.
        /// </summary>
        detalle[] ArrTotales;
        /// <summary>
        /// Group subtotals, cleared each time groupFooter2 prints.
        /// </summary>
        detalle[] ArrTotalesDpto;

        /// <summary>
        /// Position in the history list, shared by all FetchData calls. It starts at 0 and only
        /// grows, and nothing in the class resets it, so a second run of the same instance begins
        /// at the end of the list.
        /// </summary>
        int i;
        private string[] arrConc;
        private bool esTotales;
        private int orden;
        /// <summary>
        /// Set once an employee's detail boxes are filled. The next FetchData reads it to start a
        /// new employee even though emp already matches, then clears it.
        /// </summary>
        private bool bImprimio;
        /// <summary>
        /// Starts at 0. During a call it holds the employee being read. After the loop it holds the
        /// id of the next employee in the list.
        /// </summary>
        private int emp;
        /// <summary>
        /// Set by FetchData when the group key changes between employees. groupFooter2_Format reads
        /// it and clears it.
        /// </summary>
        private bool bSaltoDpto;

        /// <summary>
        /// Incremented once per employee record in FetchData. The group count below is also reset
        /// to 0 in each groupFooter2_Format.
        /// </summary>
        private int totalEmpleados;
        private int totalEmpleadosDep;

        /// <summary>
        /// Runs once before the first FetchData, so captions, visibility and the group DataField
        /// are fixed for the whole run.
        /// </summary>
        private void rptRelacionConcepto_DataInitialize(
            object sender, 
            EventArgs e)
        {
            // These names must match the DataField values set in InitializeComponent. txtEmpCve
            // and both count summaries use ATRABID, txtNombre uses ATRABNOMBRE, groupHeader2 uses
            // NOMICCDEP and txtCuenta uses EMPNTARJETA.
            Fields.Add("ATRABID");
            Fields.Add("ATRABNOMBRE");
            Fields.Add("NOMICCDEP");
            Fields.Add("EMPNTARJETA");

            // An empty caption hides that column's unit and amount headings.
            if (arrConc[3].Length > 0)
            {
                lblC1.Text = arrConc[3];
            }
            else
            {
                lblC1.Text = "";
                lblU1.Visible = false;
                lblI1.Visible = false;
            }
            if (arrConc[4].Length > 0)
            {
                lblC2.Text = arrConc[4];
            }
            else
            {
                lblC2.Text = "";
                lblU2.Visible = false;
                lblI2.Visible = false;
            }
            if (arrConc[5].Length > 0)
            {
                lblC3.Text = arrConc[5];
            }
            else
            {
                lblC3.Text = "";
                lblU3.Visible = false;
                lblI3.Visible = false;
            }

            // Key "999" marks a net column. It collects concepts below 101 minus concepts 101-200
            // instead of matching one concept, so it has no unit heading.
            if (arrConc[0] == "999")
            {
                lblI1.Visible = false;
                lblU1.Visible = false;
            }
            if (arrConc[1] == "999")
            {
                lblI2.Visible = false;
                lblU2.Visible = false;
            }
            if (arrConc[2] == "999")
            {
                lblI3.Visible = false;
                lblU3.Visible = false;
            }

            // Key "899" in the third slot swaps that column for the account number. txtCuenta sits
            // at the same left position as txtPerImpo3.
            if (arrConc[2] == "899")
            {
                txtPerUni3.Visible = false;
                txtPerImpo3.Visible = false;
                txtPerUni3D.Visible = false;
                txtPerUni3T.Visible = false;
                txtPerImpo3D.Visible = false;
                txtPerImpo3T.Visible = false;
                // txtCuenta is bound to EMPNTARJETA, so it shows the value FetchData writes into
                // that field for each employee.
                txtCuenta.Visible = true;
                lblU3.Visible = false;
                lblI3.Visible = false;
            }
            else
            {
                txtCuenta.Visible = false;
            }
            if (orden == 3)
            {
                // With grouping on, the payroll, cost centre and department key is already printed
                // in the group header by txtNomCve, so the per-row copy is hidden.
                txtNomiEmp.Visible = false;
            }
            else
            {
                // Without an order of 3, clearing the data field stops groupHeader2 from breaking,
                // so only the grand-total group remains.
                groupHeader2.DataField = "";
                groupHeader2.Visible = false;
                groupFooter2.Visible = false;
            }

            // Detail rows are only hidden here. FetchData still accumulates every row, so the
            // totals stay correct.
            if (esTotales)
            {
                detail.Visible = false;
            }
        }

        /// <summary>
        /// Zero always becomes an empty string. With comas set, 1234.5 gives "1,234.50" and 0.5
        /// gives ".50" because the pattern has no leading zero.
        /// </summary>
        private string formato(
            decimal numero, 
            bool comas)
        {
            // When comas is true, the pattern rounds to two decimals and uses the current
            // culture's group and decimal separators. A negative value keeps its sign, for example
            // -5 gives "-5.00".
            string cadena= "";
            cadena = numero.ToString();
            if (comas)
            {
                if (numero != 0)
                {
                    cadena = numero.ToString("###,###,###.00");
                }
                else
                {
                    cadena = "";
                }
            }
            else
            {
                // Without comas, the decimal keeps its own scale, so 1234.50m prints as "1234.50"
                // and 1234.5m as "1234.5".
                cadena = numero.ToString();
                if (numero == 0)
                {
                    cadena = "";
                }
            }
            return cadena;
        }

        /// <summary>
        /// Each call emits one report record per employee, not per list row. The list must keep
        /// each employee's rows together; an employee whose rows are split shows up as separate
        /// records.
        /// </summary>
        private void rptRelacionConcepto_FetchData(
            object sender, 
            ActiveReport.FetchEventArgs eArgs)
        {
            // dImpo is not reassigned for concepts 201 and above, so it can hold the previous
            // row's value. It is only added under the same Clave < 201 test, so that stale value
            // is never used.
            decimal dImpo = 0;
            ActiveReport r = (ActiveReport)sender;

            // DataSource must be a List<HistoricoNominaDTO>. Any other type fails this cast with
            // an InvalidCastException.
            List<HistoricoNominaDTO> lstHistorico = (List<HistoricoNominaDTO>)r.DataSource;

            // EOF is decided before any rows are consumed. The call that moves i to the end still
            // returns a record for the last employee.
            if (i < lstHistorico.Count)
            {
                eArgs.EOF = false;
            }
            else
            {
                eArgs.EOF = true;
            }

            // Trace for rows A, A, B. In call 1, i is 0, EOF is false, both A rows are read, i
            // becomes 2, emp becomes B, and the boxes are filled. In call 2, i is 2, and bImprimio
            // starts B even though emp equals B; i becomes 3. In call 3, i is 3, so EOF is true
            // and, with bImprimio still true, nothing is refilled.
            if (i < lstHistorico.Count)
            {
                HistoricoNominaDTO objHistorico = lstHistorico[i];

                // After an employee is read, emp already holds the next employee's id, so the id
                // test alone would fail. The bImprimio flag forces entry on the next call.
                if(emp!=objHistorico.ATRAB || bImprimio)
                {
                    bImprimio = false;
                    // The group key joins payroll, cost centre and department, separated by spaces.
                    if(orden==3)
                    {
                        //este grupo es el que va a indicar la agrupacion por nomina cc dpto
                        object grupoAnterior = this.Fields["NOMICCDEP"].Value;
                        // The key joins the raw values without padding, while txtNomCve pads the
                        // cost centre and department. Grouping depends on the list keeping rows
                        // with the same key together.
                        this.Fields["NOMICCDEP"].Value = objHistorico.Empleado.NNOMI + " " + objHistorico.Empleado.NCCTO +
                            " " + objHistorico.Empleado.NDEP;
                        // On a change the previous group's footer formats after this call, when
                        // this employee's rows (read below) are already in ArrTotalesDpto.
                        bSaltoDpto = grupoAnterior != null && !grupoAnterior.Equals(this.Fields["NOMICCDEP"].Value);
                        txtCCDesc.Text = objHistorico.ACCTONOM.ToString()+
                            "       "+
                            objHistorico.ADEPNOM.ToString();
                        // PadLeft(2, '0') turns a cost centre of 5 into "05". Values of two or
                        // more digits are left as they are.
                        txtNomCve.Text = objHistorico.Empleado.NNOMI + " " + 
                            objHistorico.Empleado.NCCTO.ToString().PadLeft(2, '0') + " " + 
                            objHistorico.Empleado.NDEP.ToString().PadLeft(2, '0');
                    }

                    // These fields are written once per employee record, so the bound detail boxes
                    // show one line per employee.
                    Fields["ATRABID"].Value = objHistorico.Empleado.Clave;
                    Fields["ATRABNOMBRE"].Value = objHistorico.Empleado.Nombre;
                    Fields["EMPNTARJETA"].Value = objHistorico.Empleado.NTARJETA;
                    // Same padded key as txtNomCve, shown on each detail line only when the group
                    // header is not used.
                    txtNomiEmp.Text = objHistorico.Empleado.NNOMI + " " + objHistorico.Empleado.NCCTO.ToString().PadLeft(2, '0') + " " +
                        objHistorico.Empleado.NDEP.ToString().PadLeft(2, '0');

                    //se suma el total de empleados mostrados en el reporte
                    this.totalEmpleados++;
                    this.totalEmpleadosDep++;

                    emp = objHistorico.ATRAB;
                    // Each employee gets a fresh zeroed array. The previous array stays referenced
                    // only until this line, so groupFooter2_Format sees the arrDet of the employee
                    // that opened the new group.
                    arrDet = new detalle[3];

                    // This loop consumes every consecutive row of the current employee. It stops
                    // with i on the next employee's first row or at the end of the list.
                    do
                    {
                        // On the first pass this rereads the row already fetched above. On later
                        // passes it reads the row that i has moved to.
                        objHistorico = lstHistorico[i];

                        // A row feeds at most one matching column, checked in slot order. A key
                        // repeated in a later slot is never filled.
                        if(arrConc[0]==objHistorico.Concepto.Clave.ToString())
                        {
                            arrDet[0].dImpo += objHistorico.AIMPO;
                            arrDet[0].dUni += objHistorico.AUNSA;

                            ArrTotales[0].dImpo += objHistorico.AIMPO;
                            ArrTotales[0].dUni += objHistorico.AUNSA;

                            ArrTotalesDpto[0].dImpo += objHistorico.AIMPO;
                            ArrTotalesDpto[0].dUni += objHistorico.AUNSA;
                        }
                        else if(arrConc[1]==objHistorico.Concepto.Clave.ToString())
                        {
                            arrDet[1].dImpo += objHistorico.AIMPO;
                            arrDet[1].dUni += objHistorico.AUNSA;

                            ArrTotales[1].dImpo += objHistorico.AIMPO;
                            ArrTotales[1].dUni += objHistorico.AUNSA;

                            ArrTotalesDpto[1].dImpo += objHistorico.AIMPO;
                            ArrTotalesDpto[1].dUni += objHistorico.AUNSA;
                        }
                        else if(arrConc[2]==objHistorico.Concepto.Clave.ToString())
                        {
                            arrDet[2].dImpo += objHistorico.AIMPO;
                            arrDet[2].dUni += objHistorico.AUNSA;

                            ArrTotales[2].dImpo += objHistorico.AIMPO;
                            ArrTotales[2].dUni += objHistorico.AUNSA;

                            ArrTotalesDpto[2].dImpo += objHistorico.AIMPO;
                            ArrTotalesDpto[2].dUni += objHistorico.AUNSA;
                        }

                        // Concepts below 101 add to the net, 101 to 200 subtract, and 201 and
                        // above are left out. For example, 5000 earned and 800 deducted nets 4200.
                        if(objHistorico.Concepto.Clave < 101)
                        {
                            dImpo = objHistorico.AIMPO;
                        }
                        else if(objHistorico.Concepto.Clave < 201)
                        {
                            dImpo = objHistorico.AIMPO * -1;
                        }

                        // Only the first "999" slot receives the net.
                        if(objHistorico.Concepto.Clave < 201)
                        {
                            if(arrConc[0]=="999")
                            {
                                arrDet[0].dImpo += dImpo;
                                ArrTotales[0].dImpo += dImpo;
                                ArrTotalesDpto[0].dImpo += dImpo;
                            }
                            else if(arrConc[1]=="999")
                            {
                                arrDet[1].dImpo += dImpo;
                                ArrTotales[1].dImpo += dImpo;
                                ArrTotalesDpto[1].dImpo += dImpo;
                            }
                            else if (arrConc[2] == "999")
                            {
                                arrDet[2].dImpo += dImpo;
                                ArrTotales[2].dImpo += dImpo;
                                ArrTotalesDpto[2].dImpo += dImpo;
                            }
                        }
                        // i advances for every consumed row, including rows that match no column
                        // and concepts 201 and above.
                        i++;
                        if(i< lstHistorico.Count)
                        {
                            objHistorico = lstHistorico[i];
                            // Updating emp here is what makes the next call rely on bImprimio to
                            // start the new employee.
                            if(emp != objHistorico.ATRAB)
                            {
                                emp = objHistorico.ATRAB;
                                // The break leaves i on the next employee's first row and emp on
                                // that employee's id. Reaching the end of the list instead leaves
                                // i equal to Count.
                                break;
                            }
                        }
                    }while(i <lstHistorico.Count);
                }
            }

            // arrDet is null until the first employee is read. The boxes are cleared first so that
            // a column left unfilled for this employee does not keep the previous employee's
            // values.
            if(!bImprimio && arrDet != null)
            {
                txtPerUni1.Text = "";
                txtPerImpo1.Text = "";
                txtPerUni2.Text = "";
                txtPerImpo2.Text = "";
                txtPerUni3.Text = "";
                txtPerImpo3.Text = "";

                // Only positive amounts are shown. The units of a concept with a zero or negative
                // amount stay blank as well.
                if(arrDet[0].dImpo > 0)
                {
                    // formato blanks a zero total, so an employee with a positive amount but zero
                    // units shows only the amount.
                    txtPerUni1.Text = formato(arrDet[0].dUni, true);
                    txtPerImpo1.Text = formato(arrDet[0].dImpo, true);
                }
                if(arrDet[1].dImpo > 0)
                { 
                    txtPerUni2.Text = formato(arrDet[1].dUni, true);
                    txtPerImpo2.Text = formato(arrDet[1].dImpo, true);
                }
                if(arrDet[2].dImpo > 0)
                { 
                    txtPerUni3.Text = formato(arrDet[2].dUni, true);
                    txtPerImpo3.Text = formato(arrDet[2].dImpo, true);
                }

                //en este if ocurre la impresion del detalle con los datos precargados
                //el calculo de la lineas encima de eset if se procesa despues de la impresion del detalle

                bImprimio = true;
            }
        }

        /// <summary>
        /// ActiveReports formats this footer after the FetchData that read the next group's first
        /// employee, so that employee's sums are taken out of the subtotals here and start the
        /// next group's.
        /// </summary>
        private void groupFooter2_Format(object sender, EventArgs e)
        {
            // Example: group X's employees total 1000, and the employee who opens group Z earns
            // 300, so ArrTotalesDpto holds 1300 here. Subtracting arrDet leaves 1000 to print for
            // X, and the copy below then seeds Z with 300.
            if (bSaltoDpto)
            {
                for (int k = 0; k < 3; k++)
                {
                    ArrTotalesDpto[k].dImpo -= arrDet[k].dImpo;
                    ArrTotalesDpto[k].dUni -= arrDet[k].dUni;
                }
            }
            // All six boxes are blanked first, so a column whose subtotal is zero or negative does
            // not keep the previous group's text.
            txtPerUni1D.Text = txtPerImpo1D.Text = txtPerUni2D.Text = txtPerImpo2D.Text = txtPerUni3D.Text = txtPerImpo3D.Text = "";
            //realmente se usa este evento para la impresion de totales
            if(ArrTotalesDpto[0].dImpo > 0)
            {
                txtPerUni1D.Text = formato(ArrTotalesDpto[0].dUni, true);
                txtPerImpo1D.Text = formato(ArrTotalesDpto[0].dImpo, true);
            }
            if(ArrTotalesDpto[1].dImpo > 0)
            {
                txtPerUni2D.Text = formato(ArrTotalesDpto[1].dUni, true);
                txtPerImpo2D.Text = formato(ArrTotalesDpto[1].dImpo, true);
            }
            if(ArrTotalesDpto[2].dImpo > 0)
            {
                txtPerUni3D.Text = formato(ArrTotalesDpto[2].dUni, true);
                txtPerImpo3D.Text = formato(ArrTotalesDpto[2].dImpo, true);
            }

            // The next group's subtotals start from the employee that opened it.
            ArrTotalesDpto[0].dImpo=0;
            ArrTotalesDpto[0].dUni=0;
            ArrTotalesDpto[1].dImpo=0;
            ArrTotalesDpto[1].dUni=0;
            ArrTotalesDpto[2].dImpo=0;
            ArrTotalesDpto[2].dUni=0;
            // detalle is a struct, so CopyTo copies the values. Later additions to ArrTotalesDpto
            // do not change arrDet.
            if (bSaltoDpto)
                arrDet.CopyTo(ArrTotalesDpto, 0);
            bSaltoDpto = false;
            // The per-group employee count restarts for the next group.
            totalEmpleadosDep = 0;
        }

        /// <summary>
        /// This footer prints once, after all data, so ArrTotales holds every employee's sums.
        /// </summary>
        private void groupFooter1_Format(object sender, EventArgs e)
        {
            // This method never clears the boxes. A column whose grand amount is zero or negative
            // keeps its designer text, which is null and prints blank.
            if(ArrTotales[0].dImpo > 0)
            {
                txtPerUni1T.Text = formato(ArrTotales[0].dUni, true);
                txtPerImpo1T.Text = formato(ArrTotales[0].dImpo, true);
            }
            if(ArrTotales[1].dImpo > 0)
            {
                txtPerUni2T.Text = formato(ArrTotales[1].dUni, true);
                txtPerImpo2T.Text = formato(ArrTotales[1].dImpo, true);
            }
            if(ArrTotales[2].dImpo > 0)
            {
                txtPerUni3T.Text = formato(ArrTotales[2].dUni, true);
                txtPerImpo3T.Text = formato(ArrTotales[2].dImpo, true);
            }
        }
    }
}
