/*
 * Lays out a one-page ActiveReports report of kiosk settings: database connection, outgoing mail
 * account, a subreport slot, the supervisor login, company image paths, the receipt template and a
 * web service URL. Caption boxes carry fixed Spanish text. Value boxes take their text through
 * DataField from whatever data source the caller attaches, so those column names must match. The
 * constructor builds everything through InitializeComponent. subReport1 is public and gets no
 * report here, so a caller can assign one before running.
 */
namespace KioskoSuperNOMINA.Web.Reports
{
	/// <summary>
	/// Summary description for rptConfiguracionKiosko.
	/// </summary>
	public class rptConfiguracionKiosko : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// Without InitializeComponent the report has no sections or controls and prints nothing.
		/// </summary>
		public rptConfiguracionKiosko()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only forwards to the base report; no control is released separately here.
			base.Dispose(disposing);
		}

		#region ActiveReport Designer generated code
		private DataDynamics.ActiveReports.Detail detail;
		private DataDynamics.ActiveReports.ReportHeader reportHeader1;
		private DataDynamics.ActiveReports.ReportFooter reportFooter1;
		private DataDynamics.ActiveReports.TextBox textBox1;
		private DataDynamics.ActiveReports.TextBox textBox2;
		private DataDynamics.ActiveReports.TextBox textBox3;
		private DataDynamics.ActiveReports.TextBox textBox4;
		private DataDynamics.ActiveReports.TextBox textBox6;
		/// <summary>
		/// Bound to the usuarioSQL column. Its neighbours bind PasswordSQL, Servidor and
		/// NombreBaseDatos in the same way.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox txtLoginShow;
		private DataDynamics.ActiveReports.TextBox txtPasswordShow;
		private DataDynamics.ActiveReports.TextBox textBox9;
		private DataDynamics.ActiveReports.Line line1;
		private DataDynamics.ActiveReports.TextBox textBox7;
		private DataDynamics.ActiveReports.Line line2;
		private DataDynamics.ActiveReports.TextBox textBox8;
		private DataDynamics.ActiveReports.TextBox textBox10;
		private DataDynamics.ActiveReports.TextBox textBox11;
		private DataDynamics.ActiveReports.TextBox textBox12;
		private DataDynamics.ActiveReports.TextBox textBox13;
		private DataDynamics.ActiveReports.TextBox textBox14;
		private DataDynamics.ActiveReports.TextBox textBox15;
		private DataDynamics.ActiveReports.TextBox textBox16;
		private DataDynamics.ActiveReports.TextBox textBox17;
		private DataDynamics.ActiveReports.TextBox textBox18;
		private DataDynamics.ActiveReports.TextBox textBox19;
		private DataDynamics.ActiveReports.Line line3;
		private DataDynamics.ActiveReports.TextBox textBox20;
		private DataDynamics.ActiveReports.TextBox textBox21;
		private DataDynamics.ActiveReports.TextBox textBox22;
		private DataDynamics.ActiveReports.TextBox textBox23;
        /// <summary>
        /// Sits at Top 2.14, between the mail rows ending near 2.09 and the supervisor heading at
        /// 2.646. Report is null until a caller sets it.
        /// </summary>
        public DataDynamics.ActiveReports.SubReport subReport1;
		private DataDynamics.ActiveReports.TextBox textBox24;
		private DataDynamics.ActiveReports.Line line4;
		private DataDynamics.ActiveReports.TextBox textBox25;
		private DataDynamics.ActiveReports.TextBox textBox26;
		/// <summary>
		/// txtFondo and txtLogo are 0.3 inch tall, twice the usual row height, and start at Left
		/// 3.1 because their captions are about 2.88 inches wide.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox txtFondo;
		private DataDynamics.ActiveReports.TextBox txtLogo;
        private DataDynamics.ActiveReports.TextBox textBox5;
        private DataDynamics.ActiveReports.Line line5;
        private DataDynamics.ActiveReports.TextBox textBox27;
        private DataDynamics.ActiveReports.TextBox textBox28;
        private DataDynamics.ActiveReports.TextBox textBox29;
        private DataDynamics.ActiveReports.Line line6;
        private DataDynamics.ActiveReports.TextBox textBox30;
        private DataDynamics.ActiveReports.TextBox textBox31;
        private DataDynamics.ActiveReports.TextBox textBox32;
        /// <summary>
        /// textBox33 through textBox53 each print "r" in white at Left 7.844, one at every visible
        /// row's Top, so they take space on the right without showing on white paper.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox textBox33;
        private DataDynamics.ActiveReports.TextBox textBox34;
        private DataDynamics.ActiveReports.TextBox textBox35;
        private DataDynamics.ActiveReports.TextBox textBox36;
        private DataDynamics.ActiveReports.TextBox textBox37;
        private DataDynamics.ActiveReports.TextBox textBox38;
        private DataDynamics.ActiveReports.TextBox textBox39;
        private DataDynamics.ActiveReports.TextBox textBox40;
        private DataDynamics.ActiveReports.TextBox textBox41;
        private DataDynamics.ActiveReports.TextBox textBox42;
        private DataDynamics.ActiveReports.TextBox textBox43;
        private DataDynamics.ActiveReports.TextBox textBox44;
        private DataDynamics.ActiveReports.TextBox textBox45;
        private DataDynamics.ActiveReports.TextBox textBox46;
        private DataDynamics.ActiveReports.TextBox textBox47;
        private DataDynamics.ActiveReports.TextBox textBox48;
        private DataDynamics.ActiveReports.TextBox textBox49;
        private DataDynamics.ActiveReports.TextBox textBox50;
        private DataDynamics.ActiveReports.TextBox textBox51;
        private DataDynamics.ActiveReports.TextBox textBox52;
        private DataDynamics.ActiveReports.TextBox textBox53;
        /// <summary>
        /// Rows step 0.17 inch, so 0.33, 0.5, 0.67 and 0.84. Captions end near 1.645 (0.145 + 1.5),
        /// right-aligned, and values start near 1.78. The header and footer have zero height, so
        /// only the 4.877-inch detail band prints.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptConfiguracionKiosko));
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.textBox30 = new DataDynamics.ActiveReports.TextBox();
            this.textBox7 = new DataDynamics.ActiveReports.TextBox();
            this.textBox5 = new DataDynamics.ActiveReports.TextBox();
            this.textBox1 = new DataDynamics.ActiveReports.TextBox();
            this.textBox2 = new DataDynamics.ActiveReports.TextBox();
            this.textBox3 = new DataDynamics.ActiveReports.TextBox();
            this.textBox4 = new DataDynamics.ActiveReports.TextBox();
            this.textBox6 = new DataDynamics.ActiveReports.TextBox();
            this.txtLoginShow = new DataDynamics.ActiveReports.TextBox();
            this.txtPasswordShow = new DataDynamics.ActiveReports.TextBox();
            this.textBox9 = new DataDynamics.ActiveReports.TextBox();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.textBox8 = new DataDynamics.ActiveReports.TextBox();
            this.textBox10 = new DataDynamics.ActiveReports.TextBox();
            this.textBox11 = new DataDynamics.ActiveReports.TextBox();
            this.textBox12 = new DataDynamics.ActiveReports.TextBox();
            this.textBox13 = new DataDynamics.ActiveReports.TextBox();
            this.textBox14 = new DataDynamics.ActiveReports.TextBox();
            this.textBox15 = new DataDynamics.ActiveReports.TextBox();
            this.textBox16 = new DataDynamics.ActiveReports.TextBox();
            this.textBox17 = new DataDynamics.ActiveReports.TextBox();
            this.textBox18 = new DataDynamics.ActiveReports.TextBox();
            this.subReport1 = new DataDynamics.ActiveReports.SubReport();
            this.textBox19 = new DataDynamics.ActiveReports.TextBox();
            this.line3 = new DataDynamics.ActiveReports.Line();
            this.textBox20 = new DataDynamics.ActiveReports.TextBox();
            this.textBox21 = new DataDynamics.ActiveReports.TextBox();
            this.textBox22 = new DataDynamics.ActiveReports.TextBox();
            this.textBox23 = new DataDynamics.ActiveReports.TextBox();
            this.textBox24 = new DataDynamics.ActiveReports.TextBox();
            this.line4 = new DataDynamics.ActiveReports.Line();
            this.textBox25 = new DataDynamics.ActiveReports.TextBox();
            this.textBox26 = new DataDynamics.ActiveReports.TextBox();
            this.txtFondo = new DataDynamics.ActiveReports.TextBox();
            this.txtLogo = new DataDynamics.ActiveReports.TextBox();
            this.line5 = new DataDynamics.ActiveReports.Line();
            this.textBox27 = new DataDynamics.ActiveReports.TextBox();
            this.textBox28 = new DataDynamics.ActiveReports.TextBox();
            this.textBox29 = new DataDynamics.ActiveReports.TextBox();
            this.line6 = new DataDynamics.ActiveReports.Line();
            this.textBox31 = new DataDynamics.ActiveReports.TextBox();
            this.textBox32 = new DataDynamics.ActiveReports.TextBox();
            this.reportHeader1 = new DataDynamics.ActiveReports.ReportHeader();
            this.reportFooter1 = new DataDynamics.ActiveReports.ReportFooter();
            this.textBox33 = new DataDynamics.ActiveReports.TextBox();
            this.textBox34 = new DataDynamics.ActiveReports.TextBox();
            this.textBox35 = new DataDynamics.ActiveReports.TextBox();
            this.textBox36 = new DataDynamics.ActiveReports.TextBox();
            this.textBox37 = new DataDynamics.ActiveReports.TextBox();
            this.textBox38 = new DataDynamics.ActiveReports.TextBox();
            this.textBox39 = new DataDynamics.ActiveReports.TextBox();
            this.textBox40 = new DataDynamics.ActiveReports.TextBox();
            this.textBox41 = new DataDynamics.ActiveReports.TextBox();
            this.textBox42 = new DataDynamics.ActiveReports.TextBox();
            this.textBox43 = new DataDynamics.ActiveReports.TextBox();
            this.textBox44 = new DataDynamics.ActiveReports.TextBox();
            this.textBox45 = new DataDynamics.ActiveReports.TextBox();
            this.textBox46 = new DataDynamics.ActiveReports.TextBox();
            this.textBox47 = new DataDynamics.ActiveReports.TextBox();
            this.textBox48 = new DataDynamics.ActiveReports.TextBox();
            this.textBox49 = new DataDynamics.ActiveReports.TextBox();
            this.textBox50 = new DataDynamics.ActiveReports.TextBox();
            this.textBox51 = new DataDynamics.ActiveReports.TextBox();
            this.textBox52 = new DataDynamics.ActiveReports.TextBox();
            this.textBox53 = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.textBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFondo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // detail
            //
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.textBox30,
            this.textBox7,
            this.textBox5,
            this.textBox1,
            this.textBox2,
            this.textBox3,
            this.textBox4,
            this.textBox6,
            this.txtLoginShow,
            this.txtPasswordShow,
            this.textBox9,
            this.line1,
            this.line2,
            this.textBox8,
            this.textBox10,
            this.textBox11,
            this.textBox12,
            this.textBox13,
            this.textBox14,
            this.textBox15,
            this.textBox16,
            this.textBox17,
            this.textBox18,
            this.subReport1,
            this.textBox19,
            this.line3,
            this.textBox20,
            this.textBox21,
            this.textBox22,
            this.textBox23,
            this.textBox24,
            this.line4,
            this.textBox25,
            this.textBox26,
            this.txtFondo,
            this.txtLogo,
            this.line5,
            this.textBox27,
            this.textBox28,
            this.textBox29,
            this.line6,
            this.textBox31,
            this.textBox32,
            this.textBox33,
            this.textBox34,
            this.textBox35,
            this.textBox36,
            this.textBox37,
            this.textBox38,
            this.textBox39,
            this.textBox40,
            this.textBox41,
            this.textBox42,
            this.textBox43,
            this.textBox44,
            this.textBox45,
            this.textBox46,
            this.textBox47,
            this.textBox48,
            this.textBox49,
            this.textBox50,
            this.textBox51,
            this.textBox52,
            this.textBox53});
            this.detail.Height = 4.87725F;
            this.detail.Name = "detail";
            //
            // textBox30
            //
            this.textBox30.Height = 0.15F;
            this.textBox30.Left = 0.15F;
            this.textBox30.Name = "textBox30";
            this.textBox30.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox30.Text = "URL del Servicio Web para SuperNÓMINA";
            this.textBox30.Top = 4.546F;
            this.textBox30.Width = 7.61F;
            //
            // textBox7
            //
            this.textBox7.Height = 0.15F;
            this.textBox7.Left = 0.125F;
            this.textBox7.Name = "textBox7";
            this.textBox7.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox7.Text = "Envío de correos de los empleados a la empresa.";
            this.textBox7.Top = 1.09F;
            this.textBox7.Width = 7.635F;
            //
            // textBox5
            //
            this.textBox5.Height = 0.15F;
            this.textBox5.Left = 0.15F;
            this.textBox5.Name = "textBox5";
            this.textBox5.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox5.Text = "Base de datos del Kiosko";
            this.textBox5.Top = 0.1F;
            this.textBox5.Width = 7.635F;
            //
            // textBox1
            //
            this.textBox1.Height = 0.15F;
            this.textBox1.Left = 0.15F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 1";
            this.textBox1.Text = "Servidor SQL:";
            this.textBox1.Top = 0.33F;
            this.textBox1.Width = 1.5F;
            //
            // textBox2
            //
            this.textBox2.Height = 0.15F;
            this.textBox2.Left = 0.145F;
            this.textBox2.Name = "textBox2";
            this.textBox2.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 1";
            this.textBox2.Text = "Usuario:";
            this.textBox2.Top = 0.5F;
            this.textBox2.Width = 1.5F;
            //
            // textBox3
            //
            this.textBox3.Height = 0.15F;
            this.textBox3.Left = 0.145F;
            this.textBox3.Name = "textBox3";
            this.textBox3.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 1";
            this.textBox3.Text = "Contraseña:";
            this.textBox3.Top = 0.67F;
            this.textBox3.Width = 1.5F;
            //
            // textBox4
            //
            this.textBox4.Height = 0.15F;
            this.textBox4.Left = 0.1450001F;
            this.textBox4.Name = "textBox4";
            this.textBox4.Style = "font-family: Arial; font-size: 7pt; text-align: right; ddo-char-set: 1";
            this.textBox4.Text = "Base datos:";
            this.textBox4.Top = 0.84F;
            this.textBox4.Width = 1.5F;
            //
            // textBox6
            //
            this.textBox6.DataField = "Servidor";
            this.textBox6.Height = 0.15F;
            this.textBox6.Left = 1.785F;
            this.textBox6.Name = "textBox6";
            this.textBox6.Style = "font-family: Arial; font-size: 7pt; text-align: left; ddo-char-set: 1";
            this.textBox6.Text = null;
            this.textBox6.Top = 0.33F;
            this.textBox6.Width = 6F;
            //
            // txtLoginShow
            //
            this.txtLoginShow.DataField = "usuarioSQL";
            this.txtLoginShow.Height = 0.15F;
            this.txtLoginShow.Left = 1.78F;
            this.txtLoginShow.Name = "txtLoginShow";
            this.txtLoginShow.Style = "font-family: Arial; font-size: 7pt; text-align: left; ddo-char-set: 1";
            this.txtLoginShow.Text = null;
            this.txtLoginShow.Top = 0.4999999F;
            this.txtLoginShow.Width = 6F;
            //
            // txtPasswordShow
            //
            this.txtPasswordShow.DataField = "PasswordSQL";
            this.txtPasswordShow.Height = 0.15F;
            this.txtPasswordShow.Left = 1.78F;
            this.txtPasswordShow.Name = "txtPasswordShow";
            this.txtPasswordShow.Style = "font-family: Arial; font-size: 7pt; text-align: left; ddo-char-set: 1";
            this.txtPasswordShow.Text = null;
            this.txtPasswordShow.Top = 0.67F;
            this.txtPasswordShow.Width = 6F;
            //
            // textBox9
            //
            this.textBox9.DataField = "NombreBaseDatos";
            this.textBox9.Height = 0.15F;
            this.textBox9.Left = 1.78F;
            this.textBox9.Name = "textBox9";
            this.textBox9.Style = "font-family: Arial; font-size: 7pt; text-align: left; ddo-char-set: 1";
            this.textBox9.Text = null;
            this.textBox9.Top = 0.84F;
            this.textBox9.Width = 6F;
            //
            // line1
            //
            this.line1.Height = 0F;
            this.line1.Left = 0.15F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.25F;
            this.line1.Width = 7.635834F;
            this.line1.X1 = 0.15F;
            this.line1.X2 = 7.785834F;
            this.line1.Y1 = 0.25F;
            this.line1.Y2 = 0.25F;
            //
            // line2
            //
            this.line2.Height = 0F;
            this.line2.Left = 0.128F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 1.23F;
            this.line2.Width = 7.635832F;
            this.line2.X1 = 0.128F;
            this.line2.X2 = 7.763832F;
            this.line2.Y1 = 1.23F;
            this.line2.Y2 = 1.23F;
            //
            // textBox8
            //
            this.textBox8.Height = 0.15F;
            this.textBox8.Left = 0.145F;
            this.textBox8.Name = "textBox8";
            this.textBox8.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-c" +
                "har-set: 1";
            this.textBox8.Text = "Servidor SMTP:";
            this.textBox8.Top = 1.26F;
            this.textBox8.Width = 1.5F;
            //
            // textBox10
            //
            this.textBox10.Height = 0.15F;
            this.textBox10.Left = 0.145F;
            this.textBox10.Name = "textBox10";
            this.textBox10.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-c" +
                "har-set: 1";
            this.textBox10.Text = "Puerto SMTP:";
            this.textBox10.Top = 1.43F;
            this.textBox10.Width = 1.5F;
            //
            // textBox11
            //
            this.textBox11.Height = 0.15F;
            this.textBox11.Left = 0.145F;
            this.textBox11.Name = "textBox11";
            this.textBox11.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-c" +
                "har-set: 1";
            this.textBox11.Text = "Cuenta de correo:";
            this.textBox11.Top = 1.6F;
            this.textBox11.Width = 1.5F;
            //
            // textBox12
            //
            this.textBox12.Height = 0.15F;
            this.textBox12.Left = 0.145F;
            this.textBox12.Name = "textBox12";
            this.textBox12.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-c" +
                "har-set: 1";
            this.textBox12.Text = "Contraseña:";
            this.textBox12.Top = 1.77F;
            this.textBox12.Width = 1.5F;
            //
            // textBox13
            //
            this.textBox13.Height = 0.15F;
            this.textBox13.Left = 0.145F;
            this.textBox13.Name = "textBox13";
            this.textBox13.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-c" +
                "har-set: 1";
            this.textBox13.Text = "Asunto correo:";
            this.textBox13.Top = 1.94F;
            this.textBox13.Width = 1.5F;
            //
            // textBox14
            //
            this.textBox14.DataField = "ServidorSMTP";
            this.textBox14.Height = 0.15F;
            this.textBox14.Left = 1.791F;
            this.textBox14.Name = "textBox14";
            this.textBox14.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox14.Text = null;
            this.textBox14.Top = 1.26F;
            this.textBox14.Width = 5.978001F;
            //
            // textBox15
            //
            this.textBox15.DataField = "PuertoSMTP";
            this.textBox15.Height = 0.15F;
            this.textBox15.Left = 1.791F;
            this.textBox15.Name = "textBox15";
            this.textBox15.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox15.Text = null;
            this.textBox15.Top = 1.43F;
            this.textBox15.Width = 5.978001F;
            //
            // textBox16
            //
            this.textBox16.DataField = "CuentaCorreoSMTP";
            this.textBox16.Height = 0.15F;
            this.textBox16.Left = 1.791F;
            this.textBox16.Name = "textBox16";
            this.textBox16.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox16.Text = null;
            this.textBox16.Top = 1.6F;
            this.textBox16.Width = 5.978001F;
            //
            // textBox17
            //
            this.textBox17.DataField = "PasswordCorreo";
            this.textBox17.Height = 0.15F;
            this.textBox17.Left = 1.791F;
            this.textBox17.Name = "textBox17";
            this.textBox17.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox17.Text = null;
            this.textBox17.Top = 1.77F;
            this.textBox17.Width = 5.978001F;
            //
            // textBox18
            //
            this.textBox18.DataField = "AsuntoCorreo";
            this.textBox18.Height = 0.15F;
            this.textBox18.Left = 1.791F;
            this.textBox18.Name = "textBox18";
            this.textBox18.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox18.Text = null;
            this.textBox18.Top = 1.94F;
            this.textBox18.Width = 5.978001F;
            //
            // subReport1
            //
            this.subReport1.CloseBorder = false;
            this.subReport1.Height = 0.4059999F;
            this.subReport1.Left = 0.01F;
            this.subReport1.Name = "subReport1";
            this.subReport1.Report = null;
            this.subReport1.ReportName = "subReport1";
            this.subReport1.Top = 2.14F;
            this.subReport1.Width = 8.5F;
            //
            // textBox19
            //
            this.textBox19.Height = 0.15F;
            this.textBox19.Left = 0.15F;
            this.textBox19.Name = "textBox19";
            this.textBox19.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox19.Text = "Usuario que podrá acceder a esta configuración";
            this.textBox19.Top = 2.646F;
            this.textBox19.Width = 7.622F;
            //
            // line3
            //
            this.line3.Height = 0F;
            this.line3.Left = 0.15F;
            this.line3.LineWeight = 1F;
            this.line3.Name = "line3";
            this.line3.Top = 2.785F;
            this.line3.Width = 7.620834F;
            this.line3.X1 = 0.15F;
            this.line3.X2 = 7.770834F;
            this.line3.Y1 = 2.785F;
            this.line3.Y2 = 2.785F;
            //
            // textBox20
            //
            this.textBox20.Height = 0.1500001F;
            this.textBox20.Left = 0.15F;
            this.textBox20.Name = "textBox20";
            this.textBox20.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox20.Text = "Número de empleado:";
            this.textBox20.Top = 2.816F;
            this.textBox20.Width = 1.5F;
            //
            // textBox21
            //
            this.textBox21.Height = 0.1500001F;
            this.textBox21.Left = 0.15F;
            this.textBox21.Name = "textBox21";
            this.textBox21.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox21.Text = "Contraseña:";
            this.textBox21.Top = 2.986F;
            this.textBox21.Width = 1.5F;
            //
            // textBox22
            //
            this.textBox22.DataField = "ClaveSupervisor";
            this.textBox22.Height = 0.15F;
            this.textBox22.Left = 1.770999F;
            this.textBox22.Name = "textBox22";
            this.textBox22.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox22.Text = null;
            this.textBox22.Top = 2.816F;
            this.textBox22.Width = 6.001F;
            //
            // textBox23
            //
            this.textBox23.DataField = "PasswordSupervisor";
            this.textBox23.Height = 0.15F;
            this.textBox23.Left = 1.770999F;
            this.textBox23.Name = "textBox23";
            this.textBox23.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox23.Text = null;
            this.textBox23.Top = 2.986F;
            this.textBox23.Width = 6.001F;
            //
            // textBox24
            //
            this.textBox24.Height = 0.15F;
            this.textBox24.Left = 0.151F;
            this.textBox24.Name = "textBox24";
            this.textBox24.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox24.Text = "Imágenes de la empresa";
            this.textBox24.Top = 3.236F;
            this.textBox24.Width = 7.613F;
            //
            // line4
            //
            this.line4.Height = 0F;
            this.line4.Left = 0.15F;
            this.line4.LineWeight = 1F;
            this.line4.Name = "line4";
            this.line4.Top = 3.381F;
            this.line4.Width = 7.629834F;
            this.line4.X1 = 0.15F;
            this.line4.X2 = 7.779834F;
            this.line4.Y1 = 3.381F;
            this.line4.Y2 = 3.381F;
            //
            // textBox25
            //
            this.textBox25.Height = 0.3F;
            this.textBox25.Left = 0.15F;
            this.textBox25.Name = "textBox25";
            this.textBox25.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox25.Text = "Fondo de la página principal:";
            this.textBox25.Top = 3.406F;
            this.textBox25.Width = 2.875F;
            //
            // textBox26
            //
            this.textBox26.Height = 0.3F;
            this.textBox26.Left = 0.151F;
            this.textBox26.Name = "textBox26";
            this.textBox26.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox26.Text = "Logotipo del recibo de nómina:";
            this.textBox26.Top = 3.726F;
            this.textBox26.Width = 2.877F;
            //
            // txtFondo
            //
            this.txtFondo.DataField = "Fondo";
            this.txtFondo.Height = 0.3000002F;
            this.txtFondo.Left = 3.1F;
            this.txtFondo.Name = "txtFondo";
            this.txtFondo.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.txtFondo.Text = null;
            this.txtFondo.Top = 3.406F;
            this.txtFondo.Width = 4.66F;
            //
            // txtLogo
            //
            this.txtLogo.DataField = "Logotipo";
            this.txtLogo.Height = 0.3000002F;
            this.txtLogo.Left = 3.103F;
            this.txtLogo.Name = "txtLogo";
            this.txtLogo.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.txtLogo.Text = null;
            this.txtLogo.Top = 3.726F;
            this.txtLogo.Width = 4.657F;
            //
            // line5
            //
            this.line5.Height = 0F;
            this.line5.Left = 0.15F;
            this.line5.LineWeight = 1F;
            this.line5.Name = "line5";
            this.line5.Top = 4.265001F;
            this.line5.Width = 7.620833F;
            this.line5.X1 = 0.15F;
            this.line5.X2 = 7.770833F;
            this.line5.Y1 = 4.265001F;
            this.line5.Y2 = 4.265001F;
            //
            // textBox27
            //
            this.textBox27.Height = 0.15F;
            this.textBox27.Left = 0.15F;
            this.textBox27.Name = "textBox27";
            this.textBox27.Style = "font-family: Arial; font-size: 8pt; font-weight: bold; text-align: left; ddo-char" +
                "-set: 1";
            this.textBox27.Text = "Plantilla de Recibo";
            this.textBox27.Top = 4.126F;
            this.textBox27.Width = 7.61F;
            //
            // textBox28
            //
            this.textBox28.Height = 0.1500001F;
            this.textBox28.Left = 0.15F;
            this.textBox28.Name = "textBox28";
            this.textBox28.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox28.Text = "Plantilla:";
            this.textBox28.Top = 4.296F;
            this.textBox28.Width = 1.5F;
            //
            // textBox29
            //
            this.textBox29.DataField = "Plantilla";
            this.textBox29.Height = 0.15F;
            this.textBox29.Left = 1.770999F;
            this.textBox29.Name = "textBox29";
            this.textBox29.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox29.Text = null;
            this.textBox29.Top = 4.296F;
            this.textBox29.Width = 5.989001F;
            //
            // line6
            //
            this.line6.Height = 0F;
            this.line6.Left = 0.15F;
            this.line6.LineWeight = 1F;
            this.line6.Name = "line6";
            this.line6.Top = 4.685001F;
            this.line6.Width = 7.620833F;
            this.line6.X1 = 0.15F;
            this.line6.X2 = 7.770833F;
            this.line6.Y1 = 4.685001F;
            this.line6.Y2 = 4.685001F;
            //
            // textBox31
            //
            this.textBox31.Height = 0.1500001F;
            this.textBox31.Left = 0.15F;
            this.textBox31.Name = "textBox31";
            this.textBox31.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: right; ddo-" +
                "char-set: 1";
            this.textBox31.Text = "URL:";
            this.textBox31.Top = 4.716F;
            this.textBox31.Width = 1.5F;
            //
            // textBox32
            //
            this.textBox32.DataField = "URLWS";
            this.textBox32.Height = 0.15F;
            this.textBox32.Left = 1.770999F;
            this.textBox32.Name = "textBox32";
            this.textBox32.Style = "font-family: Arial; font-size: 7pt; font-weight: normal; text-align: left; ddo-ch" +
                "ar-set: 1";
            this.textBox32.Text = null;
            this.textBox32.Top = 4.716F;
            this.textBox32.Width = 6.001001F;
            //
            // reportHeader1
            //
            this.reportHeader1.Height = 0F;
            this.reportHeader1.Name = "reportHeader1";
            //
            // reportFooter1
            //
            this.reportFooter1.Height = 0F;
            this.reportFooter1.Name = "reportFooter1";
            //
            // textBox33
            //
            this.textBox33.Height = 0.15F;
            this.textBox33.Left = 7.844F;
            this.textBox33.Name = "textBox33";
            this.textBox33.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox33.Text = "r";
            this.textBox33.Top = 0.1F;
            this.textBox33.Width = 0.1050005F;
            //
            // textBox34
            //
            this.textBox34.Height = 0.15F;
            this.textBox34.Left = 7.844F;
            this.textBox34.Name = "textBox34";
            this.textBox34.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox34.Text = "r";
            this.textBox34.Top = 0.33F;
            this.textBox34.Width = 0.1050005F;
            //
            // textBox35
            //
            this.textBox35.Height = 0.15F;
            this.textBox35.Left = 7.844F;
            this.textBox35.Name = "textBox35";
            this.textBox35.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox35.Text = "r";
            this.textBox35.Top = 0.5F;
            this.textBox35.Width = 0.1050005F;
            //
            // textBox36
            //
            this.textBox36.Height = 0.15F;
            this.textBox36.Left = 7.844F;
            this.textBox36.Name = "textBox36";
            this.textBox36.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox36.Text = "r";
            this.textBox36.Top = 0.67F;
            this.textBox36.Width = 0.1050005F;
            //
            // textBox37
            //
            this.textBox37.Height = 0.15F;
            this.textBox37.Left = 7.844F;
            this.textBox37.Name = "textBox37";
            this.textBox37.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox37.Text = "r";
            this.textBox37.Top = 0.84F;
            this.textBox37.Width = 0.1050005F;
            //
            // textBox38
            //
            this.textBox38.Height = 0.15F;
            this.textBox38.Left = 7.844F;
            this.textBox38.Name = "textBox38";
            this.textBox38.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox38.Text = "r";
            this.textBox38.Top = 1.09F;
            this.textBox38.Width = 0.1050005F;
            //
            // textBox39
            //
            this.textBox39.Height = 0.15F;
            this.textBox39.Left = 7.844F;
            this.textBox39.Name = "textBox39";
            this.textBox39.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox39.Text = "r";
            this.textBox39.Top = 1.26F;
            this.textBox39.Width = 0.1050005F;
            //
            // textBox40
            //
            this.textBox40.Height = 0.15F;
            this.textBox40.Left = 7.844F;
            this.textBox40.Name = "textBox40";
            this.textBox40.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox40.Text = "r";
            this.textBox40.Top = 1.43F;
            this.textBox40.Width = 0.1050005F;
            //
            // textBox41
            //
            this.textBox41.Height = 0.15F;
            this.textBox41.Left = 7.844F;
            this.textBox41.Name = "textBox41";
            this.textBox41.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox41.Text = "r";
            this.textBox41.Top = 1.6F;
            this.textBox41.Width = 0.1050005F;
            //
            // textBox42
            //
            this.textBox42.Height = 0.15F;
            this.textBox42.Left = 7.844F;
            this.textBox42.Name = "textBox42";
            this.textBox42.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox42.Text = "r";
            this.textBox42.Top = 1.77F;
            this.textBox42.Width = 0.1050005F;
            //
            // textBox43
            //
            this.textBox43.Height = 0.15F;
            this.textBox43.Left = 7.844F;
            this.textBox43.Name = "textBox43";
            this.textBox43.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox43.Text = "r";
            this.textBox43.Top = 1.94F;
            this.textBox43.Width = 0.1050005F;
            //
            // textBox44
            //
            this.textBox44.Height = 0.15F;
            this.textBox44.Left = 7.844F;
            this.textBox44.Name = "textBox44";
            this.textBox44.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox44.Text = "r";
            this.textBox44.Top = 2.646F;
            this.textBox44.Width = 0.1050005F;
            //
            // textBox45
            //
            this.textBox45.Height = 0.15F;
            this.textBox45.Left = 7.844F;
            this.textBox45.Name = "textBox45";
            this.textBox45.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox45.Text = "r";
            this.textBox45.Top = 2.816F;
            this.textBox45.Width = 0.1050005F;
            //
            // textBox46
            //
            this.textBox46.Height = 0.15F;
            this.textBox46.Left = 7.844F;
            this.textBox46.Name = "textBox46";
            this.textBox46.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox46.Text = "r";
            this.textBox46.Top = 2.986F;
            this.textBox46.Width = 0.1050005F;
            //
            // textBox47
            //
            this.textBox47.Height = 0.15F;
            this.textBox47.Left = 7.844F;
            this.textBox47.Name = "textBox47";
            this.textBox47.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox47.Text = "r";
            this.textBox47.Top = 3.236F;
            this.textBox47.Width = 0.1050005F;
            //
            // textBox48
            //
            this.textBox48.Height = 0.2999999F;
            this.textBox48.Left = 7.844F;
            this.textBox48.Name = "textBox48";
            this.textBox48.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox48.Text = "r";
            this.textBox48.Top = 3.406F;
            this.textBox48.Width = 0.1050005F;
            //
            // textBox49
            //
            this.textBox49.Height = 0.2999999F;
            this.textBox49.Left = 7.844F;
            this.textBox49.Name = "textBox49";
            this.textBox49.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox49.Text = "r";
            this.textBox49.Top = 3.726F;
            this.textBox49.Width = 0.1050005F;
            //
            // textBox50
            //
            this.textBox50.Height = 0.15F;
            this.textBox50.Left = 7.844F;
            this.textBox50.Name = "textBox50";
            this.textBox50.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox50.Text = "r";
            this.textBox50.Top = 4.126F;
            this.textBox50.Width = 0.1050005F;
            //
            // textBox51
            //
            this.textBox51.Height = 0.15F;
            this.textBox51.Left = 7.844F;
            this.textBox51.Name = "textBox51";
            this.textBox51.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox51.Text = "r";
            this.textBox51.Top = 4.296F;
            this.textBox51.Width = 0.1050005F;
            //
            // textBox52
            //
            this.textBox52.Height = 0.15F;
            this.textBox52.Left = 7.844F;
            this.textBox52.Name = "textBox52";
            this.textBox52.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox52.Text = "r";
            this.textBox52.Top = 4.546F;
            this.textBox52.Width = 0.1050005F;
            //
            // textBox53
            //
            this.textBox53.Height = 0.15F;
            this.textBox53.Left = 7.844F;
            this.textBox53.Name = "textBox53";
            this.textBox53.Style = "color: White; font-family: Arial; font-size: 7pt; font-weight: normal; text-alig" +
                "n: left; text-decoration: none; ddo-char-set: 1";
            this.textBox53.Text = "r";
            this.textBox53.Top = 4.716F;
            this.textBox53.Width = 0.1050005F;
            //
            // rptConfiguracionKiosko
            //
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.510417F;
            this.Sections.Add(this.reportHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.reportFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; f" +
                        "ont-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
                        "ic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.textBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFondo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
		#endregion
	}
}
