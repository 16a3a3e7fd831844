/*
 * Builds an employee seniority report from a List<Empleado> data source. For each row, FetchData
 * fills the unbound fields, gets years and days of seniority from calculaAntiguedad, and writes
 * them to the detail text boxes. The order passed to the constructor decides whether rows get a
 * grouping key by nómina, Cc and Dp, and whether that group's header and footer print. FetchData
 * keeps overall and per-group counters that the two group footers print, so each footer shows the
 * counts of the rows fetched before it formats.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Web.Reports
{
	public class rptAntiguedadEmpleados : ActiveReport
	{
		public rptAntiguedadEmpleados(string _orden)
		{
			InitializeComponent();
			// A non-numeric order string throws here, and null converts to 0, which leaves the
			// department group hidden.
			orden = System.Convert.ToInt32(_orden);
			// The department group (its header and its count) prints only in the departmental order.
			this.groupHeader2.Visible = this.groupFooter2.Visible = orden == 3;
		}
		/// <summary>
		/// Returns 1 unless the date equals 1899-12-30, the OLE Automation zero date, which is read
		/// here as "not captured".
		/// </summary>
		private int fechaNoNUll(DateTime fecha)
		{
			// The whole DateTime is compared, so a 1899-12-30 value with a time part still counts
			// as set.
			int retorno = 0;
			DateTime fechaCero = new DateTime(1899,12,30);

			if (fecha != fechaCero)
			{
				retorno = 1;
			}
			return retorno;
		}
		/// <summary>
		/// Start date is NEMPFECA, replaced by NFECANT when that is set and earlier, and by NFECA
		/// when neither is set. End date is NEMPFECB, or the current time when it is not set.
		/// </summary>
		private void calculaAntiguedad(DateTime nfeca, DateTime nempfeca, DateTime nantig, DateTime nempfecb, out int anios, out int dias)
		{
			DateTime fecIni = nempfeca;
			DateTime fecFin = nempfecb;
			int vAnios;
			int vDias;

			// NFECANT is ignored when it is not set or when it is not earlier than NEMPFECA.
			if (fechaNoNUll(nantig) > 0)
			{
				if ( nantig < fecIni )
					fecIni = nantig;
			}
			// Si la fecha de Recontratación no esta capturada, se asume la fecha de Ingreso
			if(fechaNoNUll(fecIni) == 0)
			{
				fecIni = nfeca; //ingreso
			}

			// Si la fecha fin no está capturada se asume la fecha del sistema
			if(fechaNoNUll(fecFin) == 0)
			{
				fecFin = DateTime.Now;
			}

			// vAnios becomes the year of the last anniversary not after fecFin. Start 2010-03-15
			// gives 2024 for end 2024-05-20, but 2023 for end 2024-02-10.
			vAnios = fecFin.Year;
			if (fecFin.Month < fecIni.Month)
				vAnios = vAnios - 1;
			else if ((fecFin.Month == fecIni.Month) && (fecFin.Day < fecIni.Day))
				vAnios = vAnios - 1;

			vDias = vAnios - fecIni.Year - 1;
			// A 29 February start falls back to the 28th in a non-leap anniversary year, e.g.
			// 2012-02-29 with anniversary year 2023 gives 2023-02-28.
			int diaAntiguedad = Math.Min(fecIni.Day, DateTime.DaysInMonth(vAnios, fecIni.Month));
			DateTime fecAntiguedad = new DateTime(vAnios, fecIni.Month, diaAntiguedad);
			// When the end falls before the first anniversary, the computed anniversary lands a
			// year before the start, so days are counted from the start itself.
			if (fecAntiguedad < fecIni)
				fecAntiguedad = fecIni;
			// Days counts whole days only, so the time of day from DateTime.Now never adds a day.
			TimeSpan dif = fecFin - fecAntiguedad;
			// vDias holds completed years minus one and is added back here. For 2010-03-15 to
			// 2024-05-20: 2024 - 2010 - 1 = 13, so anios is 14.
			anios = vDias + 1;
			// Both ends count. For example, start 2010-03-15 and end 2024-05-20 give anniversary
			// 2024-03-15, a 66-day difference and 67 days.
			dias = dif.Days + 1;
		}
		#region ActiveReports Designer generated code
        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private GroupHeader groupHeader1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label5;
        private GroupFooter groupFooter1;
        private Label label4;
        private GroupHeader groupHeader2;
        private TextBox txtNomCve;
        private TextBox txtCc;
        private TextBox txtDp;
        private TextBox txtCCDesc;
        private GroupFooter groupFooter2;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private TextBox txtNomiEmp;
        private TextBox txtCCEmp;
        private TextBox txtDPEmp;
        private TextBox txtEmpCve;
        private TextBox txtNombre;
        private TextBox textBox1;
        private TextBox txtAnios;
        private TextBox txtDias;
        private Label label10;
        private TextBox textBox10;
        private Label label24;
        private TextBox txtPerUniT;

        /// <summary>
        /// Cursor into the employee list, advanced by FetchData on every call and not reset in this
        /// class.
        /// </summary>
        int i;
        
		/// <summary>
		/// 3 selects the grouping by nómina, Cc and Dp.
		/// </summary>
		private int orden;
		/// <summary>
		/// Key of the last employee fetched, null before the first row, so the first employee never
		/// counts as a group change.
		/// </summary>
		private string grupo;
		/// <summary>
		/// Set by FetchData on a key change and cleared by the group footer that consumes it.
		/// </summary>
		private bool bSaltoDpto;

        private int totalEmpleados = 0;
        /// <summary>
        /// Counts every fetched row, whatever the order, and only groupFooter2_Format resets it.
        /// </summary>
        private int totalEmpleadosDep = 0;

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptAntiguedadEmpleados));
            this.pageHeader = new DataDynamics.ActiveReports.PageHeader();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtNomiEmp = new DataDynamics.ActiveReports.TextBox();
            this.txtCCEmp = new DataDynamics.ActiveReports.TextBox();
            this.txtDPEmp = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpCve = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.textBox1 = new DataDynamics.ActiveReports.TextBox();
            this.txtAnios = new DataDynamics.ActiveReports.TextBox();
            this.txtDias = new DataDynamics.ActiveReports.TextBox();
            this.pageFooter = new DataDynamics.ActiveReports.PageFooter();
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.label5 = new DataDynamics.ActiveReports.Label();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.label6 = new DataDynamics.ActiveReports.Label();
            this.label7 = new DataDynamics.ActiveReports.Label();
            this.label8 = new DataDynamics.ActiveReports.Label();
            this.label9 = new DataDynamics.ActiveReports.Label();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.label24 = new DataDynamics.ActiveReports.Label();
            this.txtPerUniT = new DataDynamics.ActiveReports.TextBox();
            this.groupHeader2 = new DataDynamics.ActiveReports.GroupHeader();
            this.txtNomCve = new DataDynamics.ActiveReports.TextBox();
            this.txtCc = new DataDynamics.ActiveReports.TextBox();
            this.txtDp = new DataDynamics.ActiveReports.TextBox();
            this.txtCCDesc = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter2 = new DataDynamics.ActiveReports.GroupFooter();
            this.label10 = new DataDynamics.ActiveReports.Label();
            this.textBox10 = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomiEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0.02083333F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNomiEmp,
            this.txtCCEmp,
            this.txtDPEmp,
            this.txtEmpCve,
            this.txtNombre,
            this.textBox1,
            this.txtAnios,
            this.txtDias});
            this.detail.Height = 0.2266667F;
            this.detail.Name = "detail";
            // 
            // txtNomiEmp
            // 
            this.txtNomiEmp.DataField = "NNOMI";
            this.txtNomiEmp.Height = 0.14F;
            this.txtNomiEmp.Left = 0F;
            this.txtNomiEmp.Name = "txtNomiEmp";
            this.txtNomiEmp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: n" +
                "one";
            this.txtNomiEmp.Text = "2100";
            this.txtNomiEmp.Top = 0F;
            this.txtNomiEmp.Width = 0.309F;
            // 
            // txtCCEmp
            // 
            this.txtCCEmp.DataField = "NCCTO";
            this.txtCCEmp.Height = 0.14F;
            this.txtCCEmp.Left = 0.339F;
            this.txtCCEmp.Name = "txtCCEmp";
            this.txtCCEmp.OutputFormat = resources.GetString("txtCCEmp.OutputFormat");
            this.txtCCEmp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right" +
                "; text-decoration: none";
            this.txtCCEmp.Text = "01";
            this.txtCCEmp.Top = 0F;
            this.txtCCEmp.Width = 0.191F;
            // 
            // txtDPEmp
            // 
            this.txtDPEmp.DataField = "NDEP";
            this.txtDPEmp.Height = 0.14F;
            this.txtDPEmp.Left = 0.5700001F;
            this.txtDPEmp.Name = "txtDPEmp";
            this.txtDPEmp.OutputFormat = resources.GetString("txtDPEmp.OutputFormat");
            this.txtDPEmp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right" +
                "; text-decoration: none";
            this.txtDPEmp.Text = "99";
            this.txtDPEmp.Top = 0F;
            this.txtDPEmp.Width = 0.191F;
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
            // textBox1
            // 
            this.textBox1.CanGrow = false;
            this.textBox1.CanShrink = true;
            this.textBox1.DataField = "NFECA";
            this.textBox1.Height = 0.14F;
            this.textBox1.Left = 4.372F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration" +
                ": none; ddo-char-set: 0";
            this.textBox1.Text = null;
            this.textBox1.Top = 0F;
            this.textBox1.Width = 0.9679997F;
            // 
            // txtAnios
            // 
            this.txtAnios.CanGrow = false;
            this.txtAnios.CanShrink = true;
            this.txtAnios.Height = 0.14F;
            this.txtAnios.Left = 5.987F;
            this.txtAnios.Name = "txtAnios";
            this.txtAnios.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration" +
                ": none; ddo-char-set: 0";
            this.txtAnios.Text = null;
            this.txtAnios.Top = 0F;
            this.txtAnios.Width = 0.4259998F;
            // 
            // txtDias
            // 
            this.txtDias.CanGrow = false;
            this.txtDias.CanShrink = true;
            this.txtDias.Height = 0.14F;
            this.txtDias.Left = 6.529F;
            this.txtDias.Name = "txtDias";
            this.txtDias.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration" +
                ": none; ddo-char-set: 0";
            this.txtDias.Text = null;
            this.txtDias.Top = 0F;
            this.txtDias.Width = 0.4259998F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0.1145833F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label1,
            this.label2,
            this.label3,
            this.label5,
            this.label4,
            this.label6,
            this.label7,
            this.label8,
            this.label9});
            this.groupHeader1.Height = 0.3991667F;
            this.groupHeader1.Name = "groupHeader1";
            // 
            // label1
            // 
            this.label1.Height = 0.14F;
            this.label1.HyperLink = null;
            this.label1.Left = 0F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label1.Text = "Nomi";
            this.label1.Top = 0F;
            this.label1.Width = 0.339F;
            // 
            // label2
            // 
            this.label2.Height = 0.14F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.329F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label2.Text = "Cc";
            this.label2.Top = 0F;
            this.label2.Width = 0.171F;
            // 
            // label3
            // 
            this.label3.Height = 0.14F;
            this.label3.HyperLink = null;
            this.label3.Left = 0.53F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label3.Text = "Dp";
            this.label3.Top = 0F;
            this.label3.Width = 0.1810001F;
            // 
            // label5
            // 
            this.label5.Height = 0.14F;
            this.label5.HyperLink = null;
            this.label5.Left = 0.883F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label5.Text = "Empleado";
            this.label5.Top = 0F;
            this.label5.Width = 0.78F;
            // 
            // label4
            // 
            this.label4.Height = 0.14F;
            this.label4.HyperLink = null;
            this.label4.Left = 1.697F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label4.Text = "N o m b r e\r\n";
            this.label4.Top = 0F;
            this.label4.Width = 2.282F;
            // 
            // label6
            // 
            this.label6.Height = 0.14F;
            this.label6.HyperLink = null;
            this.label6.Left = 4.372F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label6.Text = "Fecha Ingreso";
            this.label6.Top = 0F;
            this.label6.Width = 0.9679997F;
            // 
            // label7
            // 
            this.label7.Height = 0.14F;
            this.label7.HyperLink = null;
            this.label7.Left = 5.987F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label7.Text = "Antigüedad";
            this.label7.Top = 0F;
            this.label7.Width = 0.9680001F;
            // 
            // label8
            // 
            this.label8.Height = 0.14F;
            this.label8.HyperLink = null;
            this.label8.Left = 5.987F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label8.Text = "Años";
            this.label8.Top = 0.1816667F;
            this.label8.Width = 0.4259998F;
            // 
            // label9
            // 
            this.label9.Height = 0.14F;
            this.label9.HyperLink = null;
            this.label9.Left = 6.529F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label9.Text = "Días\r\n";
            this.label9.Top = 0.182F;
            this.label9.Width = 0.4259998F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label24,
            this.txtPerUniT});
            this.groupFooter1.Height = 0.1979167F;
            this.groupFooter1.Name = "groupFooter1";
            this.groupFooter1.Format += new System.EventHandler(this.groupFooter1_Format);
            // 
            // label24
            // 
            this.label24.Height = 0.14F;
            this.label24.HyperLink = null;
            this.label24.Left = 2.068F;
            this.label24.Name = "label24";
            this.label24.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label24.Text = "Total General\r\n:";
            this.label24.Top = 0F;
            this.label24.Width = 1.02F;
            // 
            // txtPerUniT
            // 
            this.txtPerUniT.DataField = "ATRABID";
            this.txtPerUniT.Height = 0.198F;
            this.txtPerUniT.Left = 3.198F;
            this.txtPerUniT.Name = "txtPerUniT";
            this.txtPerUniT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.txtPerUniT.SummaryFunc = DataDynamics.ActiveReports.SummaryFunc.Count;
            this.txtPerUniT.Text = null;
            this.txtPerUniT.Top = 0F;
            this.txtPerUniT.Width = 1.057F;
            // 
            // groupHeader2
            // 
            this.groupHeader2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNomCve,
            this.txtCc,
            this.txtDp,
            this.txtCCDesc});
            this.groupHeader2.DataField = "NOMICCDEP";
            this.groupHeader2.Height = 0.1875F;
            this.groupHeader2.Name = "groupHeader2";
            this.groupHeader2.Visible = false;
            // 
            // txtNomCve
            // 
            this.txtNomCve.DataField = "NNOMI";
            this.txtNomCve.Height = 0.14F;
            this.txtNomCve.Left = 0F;
            this.txtNomCve.Name = "txtNomCve";
            this.txtNomCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: n" +
                "one";
            this.txtNomCve.Text = "2100";
            this.txtNomCve.Top = 0F;
            this.txtNomCve.Width = 0.309F;
            // 
            // txtCc
            // 
            this.txtCc.DataField = "NCCTO";
            this.txtCc.Height = 0.14F;
            this.txtCc.Left = 0.339F;
            this.txtCc.Name = "txtCc";
            this.txtCc.OutputFormat = resources.GetString("txtCc.OutputFormat");
            this.txtCc.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right" +
                "; text-decoration: none";
            this.txtCc.Text = "01";
            this.txtCc.Top = 0F;
            this.txtCc.Width = 0.191F;
            // 
            // txtDp
            // 
            this.txtDp.DataField = "NDEP";
            this.txtDp.Height = 0.14F;
            this.txtDp.Left = 0.5700001F;
            this.txtDp.Name = "txtDp";
            this.txtDp.OutputFormat = resources.GetString("txtDp.OutputFormat");
            this.txtDp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right" +
                "; text-decoration: none";
            this.txtDp.Text = "99";
            this.txtDp.Top = 0F;
            this.txtDp.Width = 0.1810001F;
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
            this.txtCCDesc.Width = 5.695F;
            // 
            // groupFooter2
            // 
            this.groupFooter2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label10,
            this.textBox10});
            this.groupFooter2.Height = 0.25F;
            this.groupFooter2.Name = "groupFooter2";
            this.groupFooter2.Visible = false;
            this.groupFooter2.Format += new System.EventHandler(this.groupFooter2_Format);
            // 
            // label10
            // 
            this.label10.Height = 0.14F;
            this.label10.HyperLink = null;
            this.label10.Left = 2.068F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label10.Text = "Total Cc. Dp.\r\n";
            this.label10.Top = 0.11F;
            this.label10.Width = 1.02F;
            // 
            // textBox10
            // 
            this.textBox10.Height = 0.14F;
            this.textBox10.Left = 3.198F;
            this.textBox10.Name = "textBox10";
            this.textBox10.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: rig" +
                "ht; text-decoration: none";
            this.textBox10.Text = null;
            this.textBox10.Top = 0.11F;
            this.textBox10.Width = 1.057F;
            // 
            // rptAntiguedadEmpleados
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.667F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.groupHeader2);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter2);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptAntiguedadEmpleados_FetchData);
            this.DataInitialize += new System.EventHandler(this.rptAntiguedadEmpleados_DataInitialize_1);
            ((System.ComponentModel.ISupportInitialize)(this.txtNomiEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private void rptAntiguedadEmpleados_FetchData(object sender, FetchEventArgs eArgs)
        {
            int anios = 0;
            int dias = 0;
            
            ActiveReport report = (ActiveReport)sender;

            // DataSource must be a List<Empleado>, or this cast throws.
            List<Empleado> pEmp = (List<Empleado>)report.DataSource;

            // Ends the data once i passes the last employee; i advances on every call.
            if (i <= pEmp.Count -1)
            {    
                eArgs.EOF = false;
            }
            else
            {
                eArgs.EOF = true;
            }

            // Skips the body on the final call, the one that reports EOF, while i still advances.
            if (i <= pEmp.Count -1){    // pos. actual

                Empleado empleado = pEmp[i];

                // Grupo por Nomina, Cc, Dp
				if (orden == 3)
				{
                    string grupoAnterior = this.grupo;
                    this.grupo = empleado.NNOMI + " " + empleado.NCCTO + " " + empleado.NDEP;
					// The key feeds NOMICCDEP, the DataField of groupHeader2, so a new group
					// starts whenever nómina, Cc or Dp changes between consecutive rows.
					this.Fields["NOMICCDEP"].Value = this.grupo.ToString();
                    // On a change the previous group's footer formats after this call, with this employee counted.
                    bSaltoDpto = grupoAnterior != null && grupoAnterior != this.grupo;

					this.txtCc.Text = empleado.NCCTO.ToString();
					this.txtDp.Text = empleado.NDEP.ToString();
                    this.txtCCDesc.Text = empleado.ToString() + "       " + empleado.ToString();
				}

				// ATRABID and ATRABNOMBRE are the unbound fields bound to txtEmpCve and txtNombre.
				this.Fields ["ATRABID"].Value = empleado.Clave ;
				this.Fields ["ATRABNOMBRE"].Value = empleado.Nombre;

                // Years and days go straight into the detail text boxes, because those boxes have
                // no DataField.
                calculaAntiguedad(empleado.NFECA, empleado.NEMPFECA, empleado.NFECANT, empleado.NEMPFECB, out anios, out dias);
				this.txtAnios.Text = anios.ToString(); 
				this.txtDias.Text = dias.ToString();

				// Both counters grow once for each employee fetched, before any footer formats.
				this.totalEmpleados++;
				this.totalEmpleadosDep++;
            }
			this.i++;
		}
		
        private void rptAntiguedadEmpleados_DataInitialize_1(object sender, EventArgs e)
        {
            // Unbound fields must exist before FetchData assigns their values.
            this.Fields.Add("NOMICCDEP");
            this.Fields.Add("ATRABID");	
            this.Fields.Add("ATRABNOMBRE");	
        }

        private void groupFooter2_Format(object sender, EventArgs e)
        {
            // The next group's first employee, already counted, is taken out here and starts its count.
            int siguiente = bSaltoDpto ? 1 : 0;
            textBox10.Text = (this.totalEmpleadosDep - siguiente).ToString();
            this.totalEmpleadosDep = siguiente;
            bSaltoDpto = false;
        }

        private void groupFooter1_Format(object sender, EventArgs e)
        {
            // Prints the overall count kept by FetchData, not a value from the data source.
            txtPerUniT.Text = this.totalEmpleados.ToString();
        }

	}
}
