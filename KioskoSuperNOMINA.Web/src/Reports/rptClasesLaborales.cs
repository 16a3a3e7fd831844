/*
 * Prints the labour-class list, where Clave and Nombre are bound by DataField. The txtTipo,
 * txtDescanso and txtVacaciones boxes have no DataField and are filled in the FetchData handler
 * from the ClaseLaboral at the current index. The handler turns each row's Tipo, Opciones and Dias
 * into text through three static helpers. The counter i starts at 0 and is never reset, so each
 * run of the report needs a new instance.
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
    /// Labour classes (ClaseLaboral): key, name, type, rest days and the vacation days for each year
    /// of service, as set on the vacation-table screen.
    /// </summary>
    public class rptClasesLaborales : ActiveReport
    {
        /// <summary>
        /// Counts FetchData calls. The rows are fetched in order, so it is the index of the row
        /// being filled.
        /// </summary>
        private int i = 0;

        public rptClasesLaborales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the texts worked out from the row: type, rest days and vacation table. The end of
        /// the data is left as the report presets it.
        /// </summary>
        private void rptClasesLaborales_FetchData(object sender, FetchEventArgs eArgs)
        {
            // The row is read from the DataSource as an IList. A source that isn't a list, or a
            // fetch past its end, leaves the three computed texts unchanged.
            IList lista = ((ActiveReport)sender).DataSource as IList;
            if (lista != null && i < lista.Count)
            {
                // An item that isn't a ClaseLaboral gives empty texts instead of an exception.
                ClaseLaboral clase = lista[i] as ClaseLaboral;
                txtTipo.Text = clase == null ? "" : NombreTipo(clase.Tipo);
                txtDescanso.Text = clase == null ? "" : DiasDescanso(clase.Opciones);
                txtVacaciones.Text = clase == null ? "" : TablaVacaciones(clase.Dias);
            }
            // The counter moves on with every fetch, including those past the end, so it always
            // equals the number of fetches so far.
            i++;
        }

        /// <summary>
        /// Tipo 0 is Empleado, 1 Sindicalizado and 2 Confianza, as on the vacation-table screen.
        /// </summary>
        private static string NombreTipo(int tipo)
        {
            switch (tipo)
            {
                case 0:
                    return "Empleado";
                case 1:
                    return "Sindicalizado";
                case 2:
                    return "Confianza";
                default:
                    // Any other code is printed as its number, e.g. 5 prints "5".
                    return tipo.ToString();
            }
        }

        /// <summary>
        /// Opciones holds 8 "S"/"N" flags: the first says the rest days are the same for everyone,
        /// the other seven are Monday to Sunday. For example "SNNNNNSS" gives "Sábado, Domingo".
        /// </summary>
        private static string DiasDescanso(string opciones)
        {
            // The flags are read by position, so a null or wrong-length value prints nothing.
            if (opciones == null || opciones.Length != 8)
            {
                return "";
            }
            // When the first flag isn't S, the rest days vary by employee and the weekday flags
            // are not read.
            if (opciones[0] != 'S')
            {
                return "Por empleado";
            }
            string[] dias = { "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado", "Domingo" };
            List<string> descanso = new List<string>();
            for (int d = 0; d < 7; d++)
            {
                // Flag d+1 maps to dias[d], so position 1 is Monday and position 7 is Sunday.
                if (opciones[d + 1] == 'S')
                {
                    descanso.Add(dias[d]);
                }
            }
            // If no weekday flag is S, the result is an empty string.
            return String.Join(", ", descanso.ToArray());
        }

        /// <summary>
        /// Dias holds one 10-character slot per year of service whose first 9 characters are the
        /// days (the layout ClaseLaboral.DiasVAC reads). Years without days are left out, e.g.
        /// "1: 6   2: 8   3: 10".
        /// </summary>
        private static string TablaVacaciones(string dias)
        {
            if (dias == null)
            {
                return "";
            }
            List<string> anios = new List<string>();
            // A year is read only while its 9 day characters fit in the string. For 25 characters,
            // year 1 needs 9 and year 2 needs 19, but year 3 would need 29, so it stops at two
            // years.
            for (int anio = 1; (anio - 1) * 10 + 9 <= dias.Length; anio++)
            {
                int valor;
                // Blank, non-numeric, zero or negative slots are skipped, and the tenth character
                // of each slot is never read.
                if (int.TryParse(dias.Substring((anio - 1) * 10, 9).Trim(), out valor) && valor > 0)
                {
                    anios.Add(anio.ToString() + ": " + valor.ToString());
                }
            }
            // Entries are joined with three spaces, and a table with no days gives an empty
            // string.
            return String.Join("   ", anios.ToArray());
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
        private TextBox txtClave;
        private TextBox txtNombre;
        private TextBox txtTipo;
        private TextBox txtDescanso;
        private TextBox txtVacaciones;
        private Line line2;
        private Label lblTotal;
        private TextBox txtTotal;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the sections and then hooks up the FetchData handler. The footer's txtTotal
        /// counts Id over the whole report, giving the number of classes printed.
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
            this.txtClave = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtTipo = new DataDynamics.ActiveReports.TextBox();
            this.txtDescanso = new DataDynamics.ActiveReports.TextBox();
            this.txtVacaciones = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.lblTotal = new DataDynamics.ActiveReports.Label();
            this.txtTotal = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTipo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescanso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVacaciones)).BeginInit();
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
            this.label1.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label1.Text = "Clave";
            this.label1.Top = 0.03F;
            this.label1.Width = 0.5F;
            // 
            // label2
            // 
            this.label2.Height = 0.15F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.85F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label2.Text = "Nombre";
            this.label2.Top = 0.03F;
            this.label2.Width = 1.9F;
            // 
            // label3
            // 
            this.label3.Height = 0.15F;
            this.label3.HyperLink = null;
            this.label3.Left = 2.8F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label3.Text = "Tipo";
            this.label3.Top = 0.03F;
            this.label3.Width = 0.9F;
            // 
            // label4
            // 
            this.label4.Height = 0.15F;
            this.label4.HyperLink = null;
            this.label4.Left = 3.75F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label4.Text = "Días de descanso";
            this.label4.Top = 0.03F;
            this.label4.Width = 1.6F;
            // 
            // label5
            // 
            this.label5.Height = 0.15F;
            this.label5.HyperLink = null;
            this.label5.Left = 5.4F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Arial; font-size: 7pt; font-weight: bold; ddo-char-set: 0";
            this.label5.Text = "Vacaciones (año de antigüedad: días)";
            this.label5.Top = 0.03F;
            this.label5.Width = 2.85F;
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
            this.txtClave,
            this.txtNombre,
            this.txtTipo,
            this.txtDescanso,
            this.txtVacaciones});
            this.detail.Height = 0.18F;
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
            this.txtClave.Width = 0.5F;
            // 
            // txtNombre
            // 
            this.txtNombre.DataField = "Nombre";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 0.85F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.02F;
            this.txtNombre.Width = 1.9F;
            // 
            // txtTipo
            // 
            this.txtTipo.Height = 0.14F;
            this.txtTipo.Left = 2.8F;
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtTipo.Text = null;
            this.txtTipo.Top = 0.02F;
            this.txtTipo.Width = 0.9F;
            // 
            // txtDescanso
            // 
            this.txtDescanso.Height = 0.14F;
            this.txtDescanso.Left = 3.75F;
            this.txtDescanso.Name = "txtDescanso";
            this.txtDescanso.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtDescanso.Text = null;
            this.txtDescanso.Top = 0.02F;
            this.txtDescanso.Width = 1.6F;
            // 
            // txtVacaciones
            // 
            this.txtVacaciones.Height = 0.14F;
            this.txtVacaciones.Left = 5.4F;
            this.txtVacaciones.Name = "txtVacaciones";
            this.txtVacaciones.Style = "font-family: Arial; font-size: 7pt; ddo-char-set: 0";
            this.txtVacaciones.Text = null;
            this.txtVacaciones.Top = 0.02F;
            this.txtVacaciones.Width = 2.85F;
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
            // rptClasesLaborales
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
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptClasesLaborales_FetchData);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTipo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescanso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVacaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
