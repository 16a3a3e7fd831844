using System;
using System.ComponentModel;
using DataDynamics.ActiveReports;

namespace KioskoSuperNOMINA.Web.Reports
{
    public partial class rptFormatoDeVacaciones
    {
        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private GroupHeader groupHeader1;
        private GroupFooter groupFooter1;
        private Label label5;
        private Label label1;
        private TextBox txtNombre;
        private TextBox txtDepto;
        private TextBox txtPeriodo;
        private TextBox txtDias;
        private TextBox txtPrograma;
        private TextBox txtRestan;
        private Label label9;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label8;
        private Line line1;
        private Line line2;
        private Label label10;
        private Label label11;
        private Label label12;
        private TextBox txtFecha;
        private TextBox txtSolicito;
        private Label label13;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(rptFormatoDeVacaciones));
            this.pageHeader = new PageHeader();
            this.detail = new Detail();
            this.txtPeriodo = new TextBox();
            this.txtDias = new TextBox();
            this.txtPrograma = new TextBox();
            this.txtRestan = new TextBox();
            this.label9 = new Label();
            this.pageFooter = new PageFooter();
            this.groupHeader1 = new GroupHeader();
            this.label5 = new Label();
            this.label1 = new Label();
            this.txtNombre = new TextBox();
            this.txtDepto = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.groupFooter1 = new GroupFooter();
            this.label8 = new Label();
            this.line1 = new Line();
            this.line2 = new Line();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.txtFecha = new TextBox();
            this.txtSolicito = new TextBox();
            this.label13 = new Label();
            ((ISupportInitialize)(this.txtPeriodo)).BeginInit();
            ((ISupportInitialize)(this.txtDias)).BeginInit();
            ((ISupportInitialize)(this.txtPrograma)).BeginInit();
            ((ISupportInitialize)(this.txtRestan)).BeginInit();
            ((ISupportInitialize)(this.label9)).BeginInit();
            ((ISupportInitialize)(this.label5)).BeginInit();
            ((ISupportInitialize)(this.label1)).BeginInit();
            ((ISupportInitialize)(this.txtNombre)).BeginInit();
            ((ISupportInitialize)(this.txtDepto)).BeginInit();
            ((ISupportInitialize)(this.label3)).BeginInit();
            ((ISupportInitialize)(this.label4)).BeginInit();
            ((ISupportInitialize)(this.label6)).BeginInit();
            ((ISupportInitialize)(this.label7)).BeginInit();
            ((ISupportInitialize)(this.label8)).BeginInit();
            ((ISupportInitialize)(this.label10)).BeginInit();
            ((ISupportInitialize)(this.label11)).BeginInit();
            ((ISupportInitialize)(this.label12)).BeginInit();
            ((ISupportInitialize)(this.txtFecha)).BeginInit();
            ((ISupportInitialize)(this.txtSolicito)).BeginInit();
            ((ISupportInitialize)(this.label13)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0.02083333F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new ARControl[] {
                this.txtPeriodo,
                this.txtDias,
                this.txtPrograma,
                this.txtRestan,
                this.label9});
            this.detail.Height = 0.21875F;
            this.detail.Name = "detail";
            // 
            // txtPeriodo
            // 
            this.txtPeriodo.CanGrow = false;
            this.txtPeriodo.CanShrink = true;
            this.txtPeriodo.Height = 0.14F;
            this.txtPeriodo.Left = 1.437F;
            this.txtPeriodo.Name = "txtPeriodo";
            this.txtPeriodo.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtPeriodo.Text = null;
            this.txtPeriodo.Top = 0F;
            this.txtPeriodo.Width = 1.001F;
            // 
            // txtDias
            // 
            this.txtDias.CanGrow = false;
            this.txtDias.CanShrink = true;
            this.txtDias.Height = 0.14F;
            this.txtDias.Left = 2.477F;
            this.txtDias.Name = "txtDias";
            this.txtDias.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtDias.Text = null;
            this.txtDias.Top = 0F;
            this.txtDias.Width = 0.6989999F;
            // 
            // txtPrograma
            // 
            this.txtPrograma.CanShrink = true;
            this.txtPrograma.Height = 0.14F;
            this.txtPrograma.Left = 3.292F;
            this.txtPrograma.Name = "txtPrograma";
            this.txtPrograma.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtPrograma.Text = null;
            this.txtPrograma.Top = 0F;
            this.txtPrograma.Width = 3.052F;
            // 
            // txtRestan
            // 
            this.txtRestan.CanGrow = false;
            this.txtRestan.CanShrink = true;
            this.txtRestan.Height = 0.14F;
            this.txtRestan.Left = 6.708F;
            this.txtRestan.Name = "txtRestan";
            this.txtRestan.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtRestan.Text = null;
            this.txtRestan.Top = 5.960464E-08F;
            this.txtRestan.Width = 0.7190001F;
            // 
            // label9
            // 
            this.label9.Height = 0.14F;
            this.label9.HyperLink = null;
            this.label9.Left = 0F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label9.Text = "Vacaciones";
            this.label9.Top = 0F;
            this.label9.Width = 0.858F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0.25F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new ARControl[] {
                this.label5,
                this.label1,
                this.txtNombre,
                this.txtDepto,
                this.label3,
                this.label4,
                this.label6,
                this.label7});
            this.groupHeader1.Height = 0.8836668F;
            this.groupHeader1.Name = "groupHeader1";
            // 
            // label5
            // 
            this.label5.Height = 0.255F;
            this.label5.HyperLink = null;
            this.label5.Left = 0.052F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label5.Text = "Nombre\r\nempleado\r\n";
            this.label5.Top = 0.067F;
            this.label5.Width = 0.78F;
            // 
            // label1
            // 
            this.label1.Height = 0.14F;
            this.label1.HyperLink = null;
            this.label1.Left = 0.052F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label1.Text = "Departamento";
            this.label1.Top = 0.3636667F;
            this.label1.Width = 0.858F;
            // 
            // txtNombre
            // 
            this.txtNombre.CanGrow = false;
            this.txtNombre.CanShrink = true;
            this.txtNombre.DataField = "EmpleadoRender";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.9250001F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.182F;
            this.txtNombre.Width = 2.51F;
            // 
            // txtDepto
            // 
            this.txtDepto.CanGrow = false;
            this.txtDepto.CanShrink = true;
            this.txtDepto.Height = 0.14F;
            this.txtDepto.Left = 0.9250001F;
            this.txtDepto.Name = "txtDepto";
            this.txtDepto.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtDepto.Text = null;
            this.txtDepto.Top = 0.3636667F;
            this.txtDepto.Width = 2.51F;
            // 
            // label3
            // 
            this.label3.Height = 0.14F;
            this.label3.HyperLink = null;
            this.label3.Left = 1.437F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Período Vac.";
            this.label3.Top = 0.687F;
            this.label3.Width = 1.001F;
            // 
            // label4
            // 
            this.label4.Height = 0.14F;
            this.label4.HyperLink = null;
            this.label4.Left = 2.477F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "No. Días";
            this.label4.Top = 0.687F;
            this.label4.Width = 0.6989999F;
            // 
            // label6
            // 
            this.label6.Height = 0.14F;
            this.label6.HyperLink = null;
            this.label6.Left = 3.906F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label6.Text = "Programa";
            this.label6.Top = 0.687F;
            this.label6.Width = 1.001F;
            // 
            // label7
            // 
            this.label7.Height = 0.14F;
            this.label7.HyperLink = null;
            this.label7.Left = 6.708F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label7.Text = "Restan";
            this.label7.Top = 0.687F;
            this.label7.Width = 1.001F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Controls.AddRange(new ARControl[] {
                this.label8,
                this.line1,
                this.line2,
                this.label10,
                this.label11,
                this.label12,
                this.txtFecha,
                this.txtSolicito,
                this.label13});
            this.groupFooter1.Height = 1.677083F;
            this.groupFooter1.Name = "groupFooter1";
            // 
            // label8
            // 
            this.label8.Height = 0.14F;
            this.label8.HyperLink = null;
            this.label8.Left = 0F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label8.Text = "Observaciones:";
            this.label8.Top = 0F;
            this.label8.Width = 1.065F;
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 1.107F;
            this.line1.LineWeight = 1F;
            this.line1.Name = "line1";
            this.line1.Top = 0.14F;
            this.line1.Width = 6.760001F;
            this.line1.X1 = 1.107F;
            this.line1.X2 = 7.867001F;
            this.line1.Y1 = 0.14F;
            this.line1.Y2 = 0.14F;
            // 
            // line2
            // 
            this.line2.Height = 0.021F;
            this.line2.Left = 1.107F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 0.342F;
            this.line2.Width = 6.760001F;
            this.line2.X1 = 1.107F;
            this.line2.X2 = 7.867001F;
            this.line2.Y1 = 0.342F;
            this.line2.Y2 = 0.363F;
            // 
            // label10
            // 
            this.label10.Height = 0.44F;
            this.label10.HyperLink = null;
            this.label10.Left = 0.067F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label10.Text = resources.GetString("label10.Text");
            this.label10.Top = 0.457F;
            this.label10.Width = 7.608F;
            // 
            // label11
            // 
            this.label11.Height = 0.275F;
            this.label11.HyperLink = null;
            this.label11.Left = 0.052F;
            this.label11.Name = "label11";
            this.label11.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label11.Text = "Fecha Solicitud";
            this.label11.Top = 0.9390001F;
            this.label11.Width = 0.858F;
            // 
            // label12
            // 
            this.label12.Height = 0.275F;
            this.label12.HyperLink = null;
            this.label12.Left = 2.434F;
            this.label12.Name = "label12";
            this.label12.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label12.Text = "Solicito Nombre y Firma";
            this.label12.Top = 0.9390001F;
            this.label12.Width = 1.001F;
            // 
            // txtFecha
            // 
            this.txtFecha.CanGrow = false;
            this.txtFecha.CanShrink = true;
            this.txtFecha.Height = 0.14F;
            this.txtFecha.Left = 0F;
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtFecha.Text = null;
            this.txtFecha.Top = 1.214F;
            this.txtFecha.Width = 1.001F;
            // 
            // txtSolicito
            // 
            this.txtSolicito.CanGrow = false;
            this.txtSolicito.CanShrink = true;
            this.txtSolicito.Height = 0.14F;
            this.txtSolicito.Left = 2.438F;
            this.txtSolicito.Name = "txtSolicito";
            this.txtSolicito.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none; ddo-char-set: 0";
            this.txtSolicito.Text = null;
            this.txtSolicito.Top = 1.281F;
            this.txtSolicito.Width = 2.313F;
            // 
            // label13
            // 
            this.label13.Height = 0.275F;
            this.label13.HyperLink = null;
            this.label13.Left = 4.926F;
            this.label13.Name = "label13";
            this.label13.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label13.Text = "Autorizo Nombre y Firma";
            this.label13.Top = 0.9390001F;
            this.label13.Width = 1.001F;
            // 
            // rptFormatoDeVacaciones
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.667F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new FetchEventHandler(this.rptFormatoDeVacaciones_FetchData);
            this.DataInitialize += new System.EventHandler(this.rptFormatoDeVacaciones_DataInitialize);
            ((ISupportInitialize)(this.txtPeriodo)).EndInit();
            ((ISupportInitialize)(this.txtDias)).EndInit();
            ((ISupportInitialize)(this.txtPrograma)).EndInit();
            ((ISupportInitialize)(this.txtRestan)).EndInit();
            ((ISupportInitialize)(this.label9)).EndInit();
            ((ISupportInitialize)(this.label5)).EndInit();
            ((ISupportInitialize)(this.label1)).EndInit();
            ((ISupportInitialize)(this.txtNombre)).EndInit();
            ((ISupportInitialize)(this.txtDepto)).EndInit();
            ((ISupportInitialize)(this.label3)).EndInit();
            ((ISupportInitialize)(this.label4)).EndInit();
            ((ISupportInitialize)(this.label6)).EndInit();
            ((ISupportInitialize)(this.label7)).EndInit();
            ((ISupportInitialize)(this.label8)).EndInit();
            ((ISupportInitialize)(this.label10)).EndInit();
            ((ISupportInitialize)(this.label11)).EndInit();
            ((ISupportInitialize)(this.label12)).EndInit();
            ((ISupportInitialize)(this.txtFecha)).EndInit();
            ((ISupportInitialize)(this.txtSolicito)).EndInit();
            ((ISupportInitialize)(this.label13)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
