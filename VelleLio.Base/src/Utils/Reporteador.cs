/*
 * Loads an ActiveReports layout from an RPX file, binds the caller's data source, runs the report
 * and saves the result as a PDF file at the given path. Before the run, a DataInitialize handler
 * is attached: when the layout has a GroupHeaderCheque section and the first data item reports
 * EsVistaPrevia as false, it turns that section's background white and hides its fixed cheque
 * labels, lines and logo. If the layout file does not exist, a VelleLioException is thrown and no
 * file is written.
 */
using System;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using System.IO;
using System.Xml;

namespace VelleLio.Base.Utils
{
    public class Reporteador
    {
        public static void CargarReporte(string strRutaRpx, object dataSource, string strRutaNombreGrabarReporte)
        {
            // The template path must point to an existing file; this is the only precondition
            // checked here.
            if (File.Exists(strRutaRpx))
            {
                // Cargamos el documento
                XmlReader r = XmlReader.Create(strRutaRpx);

                ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();                        
                rpt.LoadLayout(r);                               
                // The data source is set before Run so that the DataInitialize handler can read it
                // back through the sender.
                rpt.DataSource = dataSource;

                if (rpt.Sections["GroupHeader1"] != null)
                    rpt.Sections["GroupHeader1"].BeforePrint += new EventHandler(Reporteador_BeforePrintCheque);
               
                // This handler has to be attached before Run, because Run raises DataInitialize
                // while it prepares the data.
                rpt.DataInitialize += new EventHandler(ar_DataInitialize);
                
                // Run fills rpt.Document with the generated pages, and the PDF export below reads
                // those pages.
                rpt.Run(false);

                //Exportar
                DataDynamics.ActiveReports.Export.Pdf.PdfExport pdf = new PdfExport();
                // The PDF is built entirely in memory first and then copied to disk in one step.
                MemoryStream s = new MemoryStream();
                pdf.Export(rpt.Document, s);
                s.Flush();
                s.Position = 0;

                // FileMode.Create replaces any existing file at this path, and FileShare.None
                // keeps other openers out while the bytes are written.
                Stream file = File.Open(strRutaNombreGrabarReporte, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                // WriteTo copies the whole buffer into the file whatever the stream's current
                // position is.
                s.WriteTo(file);
                s.Close();
                s.Dispose();

                file.Close();
                file.Dispose();
            }
            else
            {
                throw new Excepciones.VelleLioException("No existe la plantilla.", 0);
            }
        }

        private List<ARControl> controles = new List<ARControl>();

        private ARControl ExisteControlAR(DataDynamics.ActiveReports.ActiveReport rpt, string control)
        {
            if (controles.Count == 0)
            {
                foreach (Section sec in rpt.Sections)
                    foreach (ARControl ctrl in sec.Controls)
                        controles.Add(ctrl);
            }

            foreach (ARControl c in controles)
            {
                if (c.Name == control)
                {
                    return c;
                }
            }
            return null;
        }
        /// <summary>
        /// The sender is the running report. The data source is read as dynamic so that
        /// EsVistaPrevia can be looked up on whatever item type the caller bound.
        /// </summary>
        private static void ar_DataInitialize(object sender, EventArgs e)
        {
            dynamic r = ((DataDynamics.ActiveReports.ActiveReport)sender).DataSource;
            if(r != null && ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"] != null)
            {
                // When the data source is indexable with at least one item exposing EsVistaPrevia,
                // only the first item decides the mode for the whole report; otherwise the layout is left as is.
                bool esVistaPrevia = true;
                // The caught exceptions cover a source that cannot be indexed or whose item lacks
                // EsVistaPrevia (binder error), and an empty list or array (out of range). In each
                // of these cases the flag stays true.
                try
                {
                    esVistaPrevia = r[0].EsVistaPrevia;
                }
                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException) { }
                catch (ArgumentOutOfRangeException) { }
                catch (IndexOutOfRangeException) { }
                // For example, if the first item has EsVistaPrevia = false, the section is painted
                // white and the listed fixed elements are hidden, while any control not named
                // below stays visible.
                if(!esVistaPrevia)
                {
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].BackColor = System.Drawing.Color.White;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["txtNombreEmpresa"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["txtRFC"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["Logo"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblLogo"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblFecha"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lineaFecha"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["txtCuenta"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblCuenta"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["txtNumCheque"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblNumCheque"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblFirma"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lineaFirma"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["LineaCantidad"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblPeso"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblBeneficiario"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lblMoneda"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["lineaBeneficiario"].Visible = false;
                    ((DataDynamics.ActiveReports.ActiveReport)sender).Sections["GroupHeaderCheque"].Controls["linea2Beneficiario"].Visible = false;
                }
            }
        }
        private static void Reporteador_BeforePrintCheque(object sender, EventArgs e)
        {
        }
    }
}
