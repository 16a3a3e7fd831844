/*
 * Lays out one printed row of an ActiveReports subreport, with perception columns on the left and
 * deduction columns on the right, separated by zero-width vertical lines. Each text box is bound
 * to a data field. The detail section's Format event calls detail_Format for every row before it
 * is drawn, so the bound values can be rewritten for display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace KioskoSuperNOMINA.Web.Reports
{
	public class rptConceptos : DataDynamics.ActiveReports.ActiveReport
	{
		public rptConceptos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptConceptos));
			this.detail = new DataDynamics.ActiveReports.Detail();
			this.txtClavePercepcion = new DataDynamics.ActiveReports.TextBox();
			this.txtNombrePercepcion = new DataDynamics.ActiveReports.TextBox();
			this.txtHorasPercepcion = new DataDynamics.ActiveReports.TextBox();
			this.txtImportePercepcion = new DataDynamics.ActiveReports.TextBox();
			this.txtClaveDeduccion = new DataDynamics.ActiveReports.TextBox();
			this.txtNombreDeduccion = new DataDynamics.ActiveReports.TextBox();
			this.txtHorasDeduccion = new DataDynamics.ActiveReports.TextBox();
			this.txtImporteDeduccion = new DataDynamics.ActiveReports.TextBox();
			this.line2 = new DataDynamics.ActiveReports.Line();
			this.line4 = new DataDynamics.ActiveReports.Line();
			this.line5 = new DataDynamics.ActiveReports.Line();
			this.line6 = new DataDynamics.ActiveReports.Line();
			this.line8 = new DataDynamics.ActiveReports.Line();
			this.line9 = new DataDynamics.ActiveReports.Line();
			this.line10 = new DataDynamics.ActiveReports.Line();
			this.line7 = new DataDynamics.ActiveReports.Line();
			this.line1 = new DataDynamics.ActiveReports.Line();
			this.line11 = new DataDynamics.ActiveReports.Line();
			this.line3 = new DataDynamics.ActiveReports.Line();
			((System.ComponentModel.ISupportInitialize)(this.txtClavePercepcion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNombrePercepcion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHorasPercepcion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImportePercepcion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtClaveDeduccion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNombreDeduccion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHorasDeduccion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporteDeduccion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// detail
			// 
			this.detail.ColumnSpacing = 0F;
			this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNombrePercepcion,
            this.txtHorasPercepcion,
            this.txtClavePercepcion,
            this.txtImportePercepcion,
            this.txtClaveDeduccion,
            this.txtNombreDeduccion,
            this.txtHorasDeduccion,
            this.txtImporteDeduccion,
            this.line2,
            this.line4,
            this.line5,
            this.line6,
            this.line8,
            this.line9,
            this.line10,
            this.line7,
            this.line1,
            this.line11,
            this.line3});
			this.detail.Height = 0.1272501F;
			this.detail.Name = "detail";
			this.detail.Format += new System.EventHandler(this.detail_Format);
			// 
			// txtClavePercepcion
			// 
			this.txtClavePercepcion.DataField = "ClavePercepcion";
			this.txtClavePercepcion.Height = 0.148F;
			this.txtClavePercepcion.Left = 0.25F;
			this.txtClavePercepcion.MultiLine = false;
			this.txtClavePercepcion.Name = "txtClavePercepcion";
			this.txtClavePercepcion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtClavePercepcion.Text = "Clave";
			this.txtClavePercepcion.Top = 0F;
			this.txtClavePercepcion.Width = 0.2800001F;
			// 
			// txtNombrePercepcion
			// 
			this.txtNombrePercepcion.DataField = "DescripcionPercepcion";
			this.txtNombrePercepcion.Height = 0.148F;
			this.txtNombrePercepcion.Left = 0.643F;
			this.txtNombrePercepcion.MultiLine = false;
			this.txtNombrePercepcion.Name = "txtNombrePercepcion";
			this.txtNombrePercepcion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: left";
			this.txtNombrePercepcion.Text = "Concepto";
			this.txtNombrePercepcion.Top = 0F;
			this.txtNombrePercepcion.Width = 1.357F;
			// 
			// txtHorasPercepcion
			// 
			this.txtHorasPercepcion.DataField = "DiasHorasPercepcion";
			this.txtHorasPercepcion.Height = 0.148F;
			this.txtHorasPercepcion.Left = 2F;
			this.txtHorasPercepcion.MultiLine = false;
			this.txtHorasPercepcion.Name = "txtHorasPercepcion";
			this.txtHorasPercepcion.OutputFormat = resources.GetString("txtHorasPercepcion.OutputFormat");
			this.txtHorasPercepcion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtHorasPercepcion.Text = "Dias/Horas";
			this.txtHorasPercepcion.Top = 0F;
			this.txtHorasPercepcion.Width = 0.5730003F;
			// 
			// txtImportePercepcion
			// 
			this.txtImportePercepcion.DataField = "ImportePercepcion";
			this.txtImportePercepcion.Height = 0.148F;
			this.txtImportePercepcion.Left = 2.65F;
			this.txtImportePercepcion.MultiLine = false;
			this.txtImportePercepcion.Name = "txtImportePercepcion";
			this.txtImportePercepcion.OutputFormat = resources.GetString("txtImportePercepcion.OutputFormat");
			this.txtImportePercepcion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtImportePercepcion.Text = "Importe";
			this.txtImportePercepcion.Top = 0F;
			this.txtImportePercepcion.Width = 1.02F;
			// 
			// txtClaveDeduccion
			// 
			this.txtClaveDeduccion.DataField = "ClaveDeduccion";
			this.txtClaveDeduccion.Height = 0.148F;
			this.txtClaveDeduccion.Left = 3.7F;
			this.txtClaveDeduccion.MultiLine = false;
			this.txtClaveDeduccion.Name = "txtClaveDeduccion";
			this.txtClaveDeduccion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtClaveDeduccion.Text = "Clave";
			this.txtClaveDeduccion.Top = 0F;
			this.txtClaveDeduccion.Width = 0.2989998F;
			// 
			// txtNombreDeduccion
			// 
			this.txtNombreDeduccion.DataField = "DescripcionDeduccion";
			this.txtNombreDeduccion.Height = 0.148F;
			this.txtNombreDeduccion.Left = 4.082F;
			this.txtNombreDeduccion.MultiLine = false;
			this.txtNombreDeduccion.Name = "txtNombreDeduccion";
			this.txtNombreDeduccion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: left";
			this.txtNombreDeduccion.Text = "Concepto";
			this.txtNombreDeduccion.Top = 0F;
			this.txtNombreDeduccion.Width = 1.418F;
			// 
			// txtHorasDeduccion
			// 
			this.txtHorasDeduccion.DataField = "DiasHorasDeduccion";
			this.txtHorasDeduccion.Height = 0.148F;
			this.txtHorasDeduccion.Left = 6.6F;
			this.txtHorasDeduccion.MultiLine = false;
			this.txtHorasDeduccion.Name = "txtHorasDeduccion";
			this.txtHorasDeduccion.OutputFormat = resources.GetString("txtHorasDeduccion.OutputFormat");
			this.txtHorasDeduccion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtHorasDeduccion.Text = "Saldo Actual";
			this.txtHorasDeduccion.Top = 0F;
			this.txtHorasDeduccion.Width = 1.051F;
			// 
			// txtImporteDeduccion
			// 
			this.txtImporteDeduccion.DataField = "ImporteDeduccion";
			this.txtImporteDeduccion.Height = 0.148F;
			this.txtImporteDeduccion.Left = 5.5F;
			this.txtImporteDeduccion.MultiLine = false;
			this.txtImporteDeduccion.Name = "txtImporteDeduccion";
			this.txtImporteDeduccion.OutputFormat = resources.GetString("txtImporteDeduccion.OutputFormat");
			this.txtImporteDeduccion.Style = "font-size: 6.75pt; font-family: Courier New; ddo-char-set: 0; text-align: right";
			this.txtImporteDeduccion.Text = "Importe";
			this.txtImporteDeduccion.Top = 0F;
			this.txtImporteDeduccion.Width = 1.059F;
			// 
			// line2
			// 
			this.line2.Height = 0.148F;
			this.line2.Left = 2.65F;
			this.line2.LineWeight = 1F;
			this.line2.Name = "line2";
			this.line2.Top = 0F;
			this.line2.Width = 0F;
			this.line2.X1 = 2.65F;
			this.line2.X2 = 2.65F;
			this.line2.Y1 = 0F;
			this.line2.Y2 = 0.148F;
			// 
			// line4
			// 
			this.line4.Height = 0.148F;
			this.line4.Left = 2F;
			this.line4.LineWeight = 1F;
			this.line4.Name = "line4";
			this.line4.Top = 0F;
			this.line4.Width = 0F;
			this.line4.X1 = 2F;
			this.line4.X2 = 2F;
			this.line4.Y1 = 0F;
			this.line4.Y2 = 0.148F;
			// 
			// line5
			// 
			this.line5.Height = 0.148F;
			this.line5.Left = 0.58F;
			this.line5.LineWeight = 1F;
			this.line5.Name = "line5";
			this.line5.Top = 0F;
			this.line5.Width = 0F;
			this.line5.X1 = 0.58F;
			this.line5.X2 = 0.58F;
			this.line5.Y1 = 0F;
			this.line5.Y2 = 0.148F;
			// 
			// line6
			// 
			this.line6.Height = 0.148F;
			this.line6.Left = 0.25F;
			this.line6.LineWeight = 1F;
			this.line6.Name = "line6";
			this.line6.Top = 0F;
			this.line6.Width = 0F;
			this.line6.X1 = 0.25F;
			this.line6.X2 = 0.25F;
			this.line6.Y1 = 0F;
			this.line6.Y2 = 0.148F;
			// 
			// line8
			// 
			this.line8.Height = 0.148F;
			this.line8.Left = 6.6F;
			this.line8.LineWeight = 1F;
			this.line8.Name = "line8";
			this.line8.Top = 0F;
			this.line8.Width = 0F;
			this.line8.X1 = 6.6F;
			this.line8.X2 = 6.6F;
			this.line8.Y1 = 0F;
			this.line8.Y2 = 0.148F;
			// 
			// line9
			// 
			this.line9.Height = 0.148F;
			this.line9.Left = 5.5F;
			this.line9.LineWeight = 1F;
			this.line9.Name = "line9";
			this.line9.Top = 0F;
			this.line9.Width = 0F;
			this.line9.X1 = 5.5F;
			this.line9.X2 = 5.5F;
			this.line9.Y1 = 0F;
			this.line9.Y2 = 0.148F;
			// 
			// line10
			// 
			this.line10.Height = 0.148F;
			this.line10.Left = 4.05F;
			this.line10.LineWeight = 1F;
			this.line10.Name = "line10";
			this.line10.Top = 0F;
			this.line10.Width = 0F;
			this.line10.X1 = 4.05F;
			this.line10.X2 = 4.05F;
			this.line10.Y1 = 0F;
			this.line10.Y2 = 0.148F;
			// 
			// line7
			// 
			this.line7.Height = 0.148F;
			this.line7.Left = 3.7F;
			this.line7.LineWeight = 1F;
			this.line7.Name = "line7";
			this.line7.Top = 0F;
			this.line7.Width = 0F;
			this.line7.X1 = 3.7F;
			this.line7.X2 = 3.7F;
			this.line7.Y1 = 0.148F;
			this.line7.Y2 = 0F;
			// 
			// line1
			// 
			this.line1.Height = 0.148F;
			this.line1.Left = 8F;
			this.line1.LineWeight = 1F;
			this.line1.Name = "line1";
			this.line1.Top = 0F;
			this.line1.Width = 0F;
			this.line1.X1 = 8F;
			this.line1.X2 = 8F;
			this.line1.Y1 = 0.148F;
			this.line1.Y2 = 0F;
			// 
			// line11
			// 
			this.line11.Height = 0.148F;
			this.line11.Left = 0.1F;
			this.line11.LineWeight = 1F;
			this.line11.Name = "line11";
			this.line11.Top = 0F;
			this.line11.Width = 0F;
			this.line11.X1 = 0.1F;
			this.line11.X2 = 0.1F;
			this.line11.Y1 = 0.148F;
			this.line11.Y2 = 0F;
			// 
			// line3
			// 
			this.line3.Height = 0.148F;
			this.line3.Left = 7.7F;
			this.line3.LineWeight = 1F;
			this.line3.Name = "line3";
			this.line3.Top = 0F;
			this.line3.Width = 0F;
			this.line3.X1 = 7.7F;
			this.line3.X2 = 7.7F;
			this.line3.Y1 = 0.148F;
			this.line3.Y2 = 0F;
			// 
			// rptConceptos
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 8.489583F;
			this.Sections.Add(this.detail);
			this.StyleSheet.Add("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; " +
                    "font-size: 10pt; color: Black", "Normal");
			this.StyleSheet.Add("font-size: 16pt; font-weight: bold", "Heading1", "Normal");
			this.StyleSheet.Add("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: itali" +
                    "c", "Heading2", "Normal");
			this.StyleSheet.Add("font-size: 13pt; font-weight: bold", "Heading3", "Normal");
			((System.ComponentModel.ISupportInitialize)(this.txtClavePercepcion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNombrePercepcion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHorasPercepcion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImportePercepcion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtClaveDeduccion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNombreDeduccion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHorasDeduccion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporteDeduccion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		/// <summary>
		/// Rewrites each bound numeric box from its raw text. Exactly "0" becomes empty, while
		/// "0.00" does not match and prints as "0.00". Any other text is parsed with the current
		/// culture and shown with two decimals, so "1234.5" becomes "1,234.50". Text that does not
		/// parse makes Convert.ToDecimal throw.
		/// </summary>
		private void detail_Format(object sender, EventArgs e)
        {
            // Keys are only blanked when zero, never reformatted as numbers.
            txtClavePercepcion.Text = txtClavePercepcion.Text == "0" ? "" : txtClavePercepcion.Text;

			txtHorasPercepcion.Text = txtHorasPercepcion.Text == "0" ? "" : Convert.ToDecimal(txtHorasPercepcion.Text).ToString("#,##0.00");
            txtImportePercepcion.Text = txtImportePercepcion.Text == "0" ? "" : Convert.ToDecimal(txtImportePercepcion.Text).ToString("#,##0.00");

            txtClaveDeduccion.Text = txtClaveDeduccion.Text == "0" ? "" : txtClaveDeduccion.Text;

            // This box sits at 6.6, to the right of the deduction amount at 5.5.
            txtHorasDeduccion.Text = txtHorasDeduccion.Text == "0" ? "" : Convert.ToDecimal(txtHorasDeduccion.Text).ToString("#,##0.00");
            txtImporteDeduccion.Text = txtImporteDeduccion.Text == "0" ? "" : Convert.ToDecimal(txtImporteDeduccion.Text).ToString("#,##0.00");
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        private DataDynamics.ActiveReports.Detail detail;
		private DataDynamics.ActiveReports.TextBox txtClavePercepcion;
		private DataDynamics.ActiveReports.TextBox txtNombrePercepcion;
		private DataDynamics.ActiveReports.TextBox txtHorasPercepcion;
		private DataDynamics.ActiveReports.TextBox txtImportePercepcion;
		private DataDynamics.ActiveReports.TextBox txtClaveDeduccion;
		private DataDynamics.ActiveReports.TextBox txtNombreDeduccion;
		private DataDynamics.ActiveReports.TextBox txtHorasDeduccion;
		private DataDynamics.ActiveReports.TextBox txtImporteDeduccion;
		/// <summary>
		/// Each line is 0.148 tall and sits at a column edge used by the text boxes.
		/// </summary>
		private DataDynamics.ActiveReports.Line line2;
		private DataDynamics.ActiveReports.Line line4;
		private DataDynamics.ActiveReports.Line line5;
		private DataDynamics.ActiveReports.Line line6;
		private DataDynamics.ActiveReports.Line line8;
		private DataDynamics.ActiveReports.Line line9;
		private DataDynamics.ActiveReports.Line line10;
		private DataDynamics.ActiveReports.Line line7;
		private DataDynamics.ActiveReports.Line line1;
        private DataDynamics.ActiveReports.Line line11;
        private DataDynamics.ActiveReports.Line line3;
    }
}
