/*
 * Gathers the XML and PDF files of a set of comprobantes into a temporary folder and emails them.
 * CopiarArchivosTemporal looks in each document's storage path for a _RAZONADO, cancelled (_C) or
 * plain file and copies it to the temp folder. When none of those can be used, it rebuilds the
 * file: XML from the stored text with the point-of-sale addenda removed, PDF by running
 * GeneradorPDF on one or two report templates and merging their pages. EnviarComprobantes checks
 * the recipient addresses, gets the file list from ObtenerRutaZipComprobantesFisicos, can zip it,
 * and passes it to EnviarCorreoComprobantes, which builds the subject from the serie and folio in
 * the XML files. The PDF set-up reads the ASP.NET session and the Spring context, so these methods
 * need a live HttpContext. The other members look up CFD ids and pass addenda and status calls on
 * to the DAOs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Data;
using System.Xml;
using VelleLio.CFD.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Infraestructure.Core;
using VelleLio.CFD.Documentos;
using VelleLio.CFD;
using System.Collections;
using System.Configuration;
using VelleLio.Base.Handlers;
using VelleLio.Base.Utils;
using VelleLio.CFD.Generadores;
using System.Text.RegularExpressions;
using VelleLio.Base.Excepciones;
using Spring.Context;
using Spring.Context.Support;
using System.Text;
using System.Data.SqlClient;
using VelleLio.Base.Data;
using VelleLio.CFDI.Core;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Document;
using VelleLio.CFD.TimbreFiscalLib;
using VelleLio.Base.View;

namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosCFD : IServiciosCFD
    {
        /// <summary>
        /// Copia de los archivos seleccionados en el grid a mostrar o a guardar al disco local
        /// </summary>
        /// <param name="listDownload">Documentos seleccionados</param>
        /// <param name="FisicPath">Ruta de salida de los archivos</param>
        /// <param name="SitePathTemp">Ruta del archivo temporal</param>
        /// <param name="tipoArchivo">Tipo de archivo a copiar</param>
        private void CopiarArchivosTemporal(IList<Comprobante> listDownload,
            IList<string> listaEmpSuc, String FisicPath, String SitePathTemp,
            EnumTipoArchivo tipoArchivo, IList<string> listaArchivos,
            Boolean esDescarga = false, Boolean imprimir24horas = false, Comprobante comprobante = null)
        {
            // Transaction of the current database named by sm.currentDataBase; it is fetched again
            // just before the text lookups in the PDF branch.
            SqlTransaction sqltran = NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase);
            // ServiciosBaseDatos is resolved by name from the Spring context and serves both the
            // cancellation query and the display-text lookups below.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos srvBaseDatos = ctx.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;

            // Lets callers pass either a list or a single comprobante: a lone comprobante is
            // wrapped in a one-item list so the loop handles both call shapes the same way.
            if (listDownload == null && comprobante != null)
            {
                listDownload = new List<Comprobante>();
                listDownload.Add(comprobante);
            }
            PathSettings pathSection = (PathSettings)
           ConfigurationManager.GetSection("pathSettings");
            // Index into listaEmpSuc that moves in step with the documents, but only for documents
            // not named CBB; with documents [A, CBB, B] and roots [p0, p1], A reads from p0 and B
            // from p1.
            int countEmpSuc = 0;
            foreach (Comprobante c in listDownload)
            {
                //Verificar si esta cancelada
                if (tipoArchivo.Equals(EnumTipoArchivo.PDF))
                {
                    // Matches on uuid, serie and folio with quotes doubled by EscaparSql; an empty
                    // serie becomes "serie is null", while serie "A" becomes "serie = 'A'".
                    var fechaCancelacion = srvBaseDatos.ExecuteScalar
                        (NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase), "select top 1 fechaCancelacion from tblcfd where uuid = '" + EscaparSql(c.UUID) + "' and serie " + (String.IsNullOrEmpty(c.Serie) ? "is null" : " =  '" + EscaparSql(c.Serie) + "'") + " and folio = '" + EscaparSql(c.Folio) + "' and fechaCancelacion is not null");
                    if (fechaCancelacion != null)
                    {
                        c.FechaCancelacion = (DateTime)fechaCancelacion;
                        c.Estatus = EstatusDoc.Cancelado;
                    }
                }

                // Documents whose file name is CBB are skipped entirely: nothing is copied and the
                // root index does not advance.
                if (c.NombreArchivo != "CBB")
                { 
                string pathArchivo = "", pathArchivoC = "";
                string pathArchivoPng = string.Empty;
                string pathArchivoRazonado = string.Empty;
                // Temp targets use the enum member name as extension, so for file F1 and PDF they
                // are F1.PDF, F1_C.PDF, F1_RAZONADO.PDF and F1.PNG; the uppercase ".PDF" is what
                // the PNG Replace below relies on.
                string pathArchivoInterno = SitePathTemp + c.NombreArchivo + "." + tipoArchivo.ToString();
                string pathArchivoCInterno = SitePathTemp + c.NombreArchivo + "_C." + tipoArchivo.ToString();
                string pathArchivoPngInterno = SitePathTemp + c.NombreArchivo + ".PNG";
                string pathArchivoRazonadoInterno = SitePathTemp + c.NombreArchivo + "_RAZONADO." + tipoArchivo.ToString();

                // Source root is FisicPath when no per-company roots are given; otherwise
                // listaEmpSuc must hold at least one entry per non-CBB document, or the indexer
                // throws.
                if (listaEmpSuc.Count == 0)
                {
                    pathArchivo = FisicPath + c.RutaFisica + c.NombreArchivo + "." + tipoArchivo.ToString();
                    pathArchivoRazonado = FisicPath + c.RutaFisica + c.NombreArchivo + "_RAZONADO." + tipoArchivo.ToString();
                    pathArchivoC = FisicPath + c.RutaFisica + c.NombreArchivo + "_C." + tipoArchivo.ToString();
                }
                else
                {
                    pathArchivo = listaEmpSuc[countEmpSuc] + c.RutaFisica + c.NombreArchivo + "." + tipoArchivo.ToString();
                    pathArchivoC = listaEmpSuc[countEmpSuc] + c.RutaFisica + c.NombreArchivo + "_C." + tipoArchivo.ToString();
                    pathArchivoRazonado = listaEmpSuc[countEmpSuc] + c.RutaFisica + c.NombreArchivo + "_RAZONADO." + tipoArchivo.ToString();
                }

                // Order of preference: the _RAZONADO file (PDF only, and not for downloads), then
                // the _C file, then the plain file if the document is not cancelled, and only then
                // regeneration.
                if ((File.Exists(pathArchivoRazonado) && tipoArchivo == EnumTipoArchivo.PDF && !esDescarga))
                {
                    File.Copy(pathArchivoRazonado, pathArchivoRazonadoInterno, true);
                    listaArchivos.Add(pathArchivoRazonadoInterno);
                }
                else
                {
                //Si existe el archivo cancelado, copiar ese archivo
                if (File.Exists(pathArchivoC))
                {
                    File.Copy(pathArchivoC, pathArchivoCInterno, true);
                    listaArchivos.Add(pathArchivoCInterno);
                }
                else
                    if (File.Exists(pathArchivo) && !c.FechaCancelacion.HasValue)
                    {
                        File.Copy(pathArchivo, pathArchivoInterno, true);
                        listaArchivos.Add(pathArchivoInterno);
                    }
                    else
                {

                    // With no file on disk, the XML is rebuilt from the text stored on the
                    // comprobante.
                    if (tipoArchivo.Equals(EnumTipoArchivo.XML))
                    {
                        using (StreamWriter newXML = File.CreateText(pathArchivoInterno))
                        {
                            newXML.Write(c.ArchivoXML);
                            // Close flushes the writer first; EliminarAddendaVelleLioXML loads the
                            // same path and would otherwise read an incomplete file.
                            newXML.Close();
                            // Removes only the point-of-sale node from the addenda and rewrites
                            // the temp file in place, so the list gets the cleaned copy.
                            EliminarAddendaVelleLioXML(pathArchivoInterno);
                            listaArchivos.Add(pathArchivoInterno);
                        }
                    }
                    else
                        if (tipoArchivo.Equals(EnumTipoArchivo.PDF))
                        {
                            String strImporteEstimado = "";
                            String strDescuento = "";
                            String strTotalBruto = "";
                            String strTotalNeto = "";
                            String textoTituloRetensiones = "";

                            //Obtener textos
                            sqltran = NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase);
                            // Each display text is read per company and branch from the ids in sm;
                            // int.Parse throws if either id is not numeric, and a missing value
                            // leaves the text empty.
                            Object otexto = srvBaseDatos.ObtenerDiversos(int.Parse(sm.idEmpresa), int.Parse(sm.idSucursal), "DiversosVentasTextoImporteEstimado", sqltran);
                            if (otexto != null)
                            {
                                strImporteEstimado = otexto.ToString();
                            }
                            otexto = srvBaseDatos.ObtenerDiversos(int.Parse(sm.idEmpresa), int.Parse(sm.idSucursal), "DiversosVentasTextoDescuento", sqltran);
                            if (otexto != null)
                            {
                                strDescuento = otexto.ToString();
                            }
                            otexto = srvBaseDatos.ObtenerDiversos(int.Parse(sm.idEmpresa), int.Parse(sm.idSucursal), "DiversosVentasTextoTotalBruto", sqltran);
                            if (otexto != null)
                            {
                                strTotalBruto = otexto.ToString();
                            }
                            otexto = srvBaseDatos.ObtenerDiversos(int.Parse(sm.idEmpresa), int.Parse(sm.idSucursal), "DiversosVentasTextoTotalNeto", sqltran);
                            if (otexto != null)
                            {
                                strTotalNeto = otexto.ToString();
                            }

                            otexto = srvBaseDatos.ObtenerDiversos(int.Parse(sm.idEmpresa), int.Parse(sm.idSucursal), "DiversosVentasTituloRetensiones", sqltran);
                            if (otexto != null)
                            {
                                textoTituloRetensiones = otexto.ToString();
                            }

                            // These keys are copied as they are into datosExternos for the report;
                            // note that the discount text travels under the key textoAmortizado.
                            Hashtable hconceptoTexto = new Hashtable();
                            hconceptoTexto.Add("IdComprobanteVenta", c.IdDocumento);
                            hconceptoTexto.Add("textoImporteEstimado", strImporteEstimado);
                            hconceptoTexto.Add("textoAmortizado", strDescuento);
                            hconceptoTexto.Add("textoTotalBruto", strTotalBruto);
                            hconceptoTexto.Add("textoTotalNeto", strTotalNeto);
                            hconceptoTexto.Add("textoTituloRetensiones", textoTituloRetensiones);
                                        

                            GeneradorPDF gen = new GeneradorPDF();
                            MemoryStream memStream = new MemoryStream();
                            DatosExternos datosExternos = new DatosExternos();
                            // The PNG path comes from the source PDF path by an exact,
                            // case-sensitive swap of ".PDF" for ".PNG".
                            pathArchivoPng = pathArchivo.Replace(".PDF", ".PNG");
                            if (File.Exists(pathArchivoPng))
                            {
                                if (datosExternos.ContainsKey("RutaCBB")) datosExternos.Remove("RutaCBB");
                                datosExternos.Add("RutaCBB", pathArchivoPng);
                            }
                                
                                // Addenda are stripped from the stored XML only when there is text
                                // and IdDocumento is 0; otherwise the XML is passed unchanged.
                                if (c.ArchivoXML != "" && c.IdDocumento == 0)
                                    datosExternos.Add("XmlAlmacenado", EliminarAddenda(c.ArchivoXML));
                                else
                                    datosExternos.Add("XmlAlmacenado", c.ArchivoXML);

                                if (hconceptoTexto != null)
                                {
                                    foreach (DictionaryEntry d in hconceptoTexto)
                                    {
                                        datosExternos.Add(d.Key, d.Value);
                                    }
                                }

                                // RutaAlmacen points the generator at the same temp folder the
                                // files are copied to.
                                datosExternos.Add("RutaAlmacen", SitePathTemp);
                                datosExternos.Add("EsInterfaz", false);

                                // Optional session values are passed to the report only when
                                // present, so a missing key simply leaves it out of datosExternos.
                                if (HttpContext.Current.Session["CadenaOriginalComplemento"] != null)
                                {
                                    datosExternos.Add("CadenaOriginalComplemento", HttpContext.Current.Session["CadenaOriginalComplemento"].ToString());
                                }

                                if (HttpContext.Current.Session["informacionMedica"] != null)
                                {
                                    datosExternos.Add("informacionMedica", HttpContext.Current.Session["informacionMedica"]);
                                }

                                if (HttpContext.Current.Session["EsAmortizacion"] != null)
                                {
                                    datosExternos.Add("EsAmortizacion", HttpContext.Current.Session["EsAmortizacion"]);
                                }


                                // Whatever RutaCBB held so far is replaced by the literal "png"
                                // before generation; fechaCancelacion is added even when it is
                                // null.
                                if (datosExternos.ContainsKey("RutaCBB"))
                                {
                                    datosExternos.Remove("RutaCBB");
                                }
                                datosExternos.Add("RutaCBB", "png");
                                datosExternos.Add("fechaCancelacion", c.FechaCancelacion);


                                // True gives a 24-hour pattern such as 2020-01-31T17:05:00; false
                                // gives day-first 12-hour text with AM/PM, such as 31/01/2020
                                // 05:05:00 PM.
                                datosExternos.Add("FormatoFecha", imprimir24horas ? "yyyy-MM-ddTHH:mm:ss" : "dd/MM/yyyy hh:mm:ss tt");

                                //Logotipo
                                datosExternos.Add("RutaLogotipoRpx", HttpContext.Current.Session["RutaLogotipoRpx"] == null ? "" : HttpContext.Current.Session["RutaLogotipoRpx"].ToString());


                                // A session rutaRpxRegenerar path wins; otherwise the template is
                                // cfdi.rpx when Version parses above 3 (for example "3.3") and
                                // cfd.rpx otherwise (for example "2.2").
                                string strPathRPX = HttpContext.Current.Session["rutaRpxRegenerar"] == null ? AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Reports\Especiales\Facturas\" + (Convert.ToDecimal(c.Version) > 3 ? "cfdi" : "cfd") + ".rpx" : HttpContext.Current.Session["rutaRpxRegenerar"].ToString();
                                // For documents with IdDocumento 0 the DAO names the template,
                                // normalised to lowercase with a single .rpx, so "FacturaX.RPX"
                                // becomes facturax.rpx.
                                if (c.IdDocumento == 0)
                                {
                                    strPathRPX = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Reports\Especiales\Facturas\" + _cfdDAO.obtenerRPXReeimprimir(c.TipoComprobanteEmitir).ToLower().Replace(".rpx", "") + ".rpx";
                                }
                                datosExternos.Add("RutaRpx", strPathRPX);

                                IList<Document> documents = new List<Document>();
                                MemoryStream streamEnviar = new MemoryStream();
                                object output = new object();
                                // Generar returns the report Document through the ref argument;
                                // only that object is kept, and memStream is closed right after.
                                gen.Generar(ref output, c, memStream, datosExternos, "", true);
                                memStream.Position = 0;
                                memStream.Flush();
                                documents.Add((Document)output);
                                memStream.Close();
                                memStream.Dispose();


                                //Si es material medico agregar el segundo rpx con los datos del paciente
                                if (HttpContext.Current.Session["strRutaSegundoRpx"] != null)
                                {
                                    if (!string.IsNullOrEmpty(HttpContext.Current.Session["strRutaSegundoRpx"].ToString()))
                                    {
                                        datosExternos.Remove("RutaRpx");
                                        datosExternos.Add("RutaRpx", HttpContext.Current.Session["strRutaSegundoRpx"].ToString());
                                        object outputSegundaHoja = new object();
                                        GeneradorPDF genSegundaHoja = new GeneradorPDF();
                                        MemoryStream memStreamSegundaHoja = new MemoryStream();
                                        datosExternos.Remove("XmlAlmacenado");
                                        datosExternos.Add("XmlAlmacenado", c.ArchivoXML);
                                        genSegundaHoja.Generar(ref outputSegundaHoja, c, memStreamSegundaHoja, datosExternos, "", true);
                                        documents.Add((Document)outputSegundaHoja);
                                        memStreamSegundaHoja.Close();
                                        memStreamSegundaHoja.Dispose();
                                    }
                                }

                                // The merged pages are exported once as a single PDF into
                                // streamEnviar.
                                if (documents.Count > 0)
                                {
                                    // Join documents...
                                    Document document = JoinDocuments(documents);
                                    // Export pdf 
                                    PdfExport export = new PdfExport();
                                    export.Export(document, streamEnviar);
                                    Stream outstream = null;
                                    // FileMode.Create overwrites any earlier temp file of the same
                                    // name; the same path string is then added to the list.
                                    outstream = File.Open(pathArchivoInterno.Replace(".xml", ""), FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                                    streamEnviar.WriteTo(outstream);
                                    streamEnviar.Close();
                                    streamEnviar.Dispose();
                                    outstream.Close();
                                    outstream.Dispose();
                                }
                                  listaArchivos.Add(pathArchivoInterno.Replace(".xml", ""));
                        }
                }

                    //Si existe el archivo png copiar
                    pathArchivoPng = pathArchivo.Replace(".PDF", ".PNG");
                    if (File.Exists(pathArchivoPng))
                    {
                        File.Copy(pathArchivoPng, pathArchivoPngInterno, true);
                    }
                }

                // Advanced only for non-CBB documents, keeping the root index aligned with the
                // documents that use it.
                countEmpSuc++;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for string literals in SQL, so O'Neil becomes O''Neil; null stays
        /// null and then joins a concatenation as an empty string.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds a new Document holding the pages of each input in list order; inputs of 2 and 1
        /// pages give 3 pages, first document first.
        /// </summary>
        private Document JoinDocuments(IList<Document> documents)
        {
            Document output = new Document();
            foreach (Document document in documents)
            {
                foreach (Page page in document.Pages)
                {
                    output.Pages.Add(page);
                }
            }
            return output;
        }

        /// <summary>
        /// Parses the stored XML, which throws on malformed text, replaces Emisor with a new empty
        /// Emisor and returns the same object it was given.
        /// </summary>
        private Comprobante llenarComprobanteDesdeXML(Comprobante com)
        {
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xml.XmlResolver = null;
            xml.LoadXml(com.ArchivoXML);

            String strBasePathComprobante = "*[local-name()='Comprobante']/*[local-name()='Emisor']";

            com.Emisor = new Emisor();

            return com;
        }

        /// <summary>
        /// Loads the file, removes the first InformacionAdicionalPuntoDeVenta child under
        /// Comprobante/Addenda, drops Addenda if that leaves it empty, and saves. The file is
        /// rewritten only when that node was found.
        /// </summary>
        private void EliminarAddendaVelleLioXML(string pathXML)
        {
            XmlDocument x = new XmlDocument();
            x.XmlResolver = null;
            // The XPath is relative to the document node and matches local names only, so the root
            // must be Comprobante in any namespace.
            String strBasePathAddenda = "*[local-name()='Comprobante']/*[local-name()='Addenda']";
            String strBasePathComprobante = "*[local-name()='InformacionAdicionalPuntoDeVenta']";
            x.Load(pathXML);
            XmlNode addenda = x.SelectSingleNode(strBasePathAddenda);
            if (addenda != null)
            {
                if (addenda.SelectSingleNode(strBasePathComprobante) != null)
                {
                    addenda.RemoveChild(addenda.SelectSingleNode(strBasePathComprobante));

                    //Checar si hay datos en addenda, si no eliminar nodo addenda
                    if (addenda.InnerXml == "")
                    {
                        x.SelectSingleNode("*[local-name()='Comprobante']").RemoveChild(x.SelectSingleNode(strBasePathAddenda));
                    }

                    //Guardar en disco XML
                    x.Save(pathXML);
                }
            }
        }

        /// <summary>
        /// Removes the whole Addenda element, whatever it holds, from the XML text and returns the
        /// resulting markup; XML without an Addenda comes back reserialised but otherwise
        /// unchanged.
        /// </summary>
        private string EliminarAddenda(string strXML)
        {
            XmlDocument x = new XmlDocument();
            x.XmlResolver = null;
            String strBasePathAddenda = "*[local-name()='Comprobante']/*[local-name()='Addenda']";
            x.LoadXml(strXML);
            if (x.SelectSingleNode(strBasePathAddenda) != null)
            {
                x.SelectSingleNode("*[local-name()='Comprobante']").RemoveChild(x.SelectSingleNode(strBasePathAddenda));
            }
            return x.InnerXml;
        }

        /// <summary>
        /// Limpiar las carpetas antiguas creadas
        /// </summary>
        /// <param name="rootFolder">Ruta raiz de las carpetas</param>
        private void LimpiarCarpeta(string rootFolder)
        {
            //Eliminar carpetas y archivos creados antes del día de hoy
            DateTime dt = Tools.ConvertirFechaSinHora(DateTime.Now);
            //Listado de las carpetas en la carpeta temporal
            string[] folders = Directory.GetDirectories(rootFolder);
            // Subfolders created before today's midnight are deleted with their contents; one
            // created yesterday at 23:59 goes, one created today at 00:01 stays. A folder that
            // fails to delete is skipped so the rest still go.
            foreach (string f in folders)
            {
                DateTime dtCarpeta = Directory.GetCreationTime(f);
                if (dtCarpeta < dt)
                {
                    try
                    {
                        Directory.Delete(f, true);
                    }
                    catch{}
                }
            }

            // Loose files in the root follow the same before-midnight rule, and delete failures
            // are skipped in the same way.
            string[] allFiles = Directory.GetFiles(rootFolder);
            foreach (string fi in allFiles)
            {
                DateTime dtArchivo = File.GetCreationTime(fi);
                if (dtArchivo < dt)
                {
                    try
                    {
                        File.Delete(fi);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Builds the subject from the XML files in listaArchivos, attaches the paths in
        /// rutaArchivos, and sends through CorreoElectronico.Enviar; the attachments and the
        /// subject sources can differ, for example a zip attached while its XML files feed the
        /// subject.
        /// </summary>
        public void EnviarCorreoComprobantes(string correoelectronico, string servidorSMTP, int puertoSMTP, bool SSL, string usuarioSMTP, string passwordSMTP, string[] para, List<string> rutaArchivos, string nombreEmpresa, string paginaDistribuidor,
            IList<string> listaArchivos = null, string cuerpoCorreoFactura = "")
        {
            // Any failure is logged and rethrown as VelleLioException with the original message
            // appended, so callers see one exception type.
            try
            {
                //Agregar los archivos adjuntos
                IList<System.Net.Mail.Attachment> adjuntos = new List<System.Net.Mail.Attachment>();
                string strIDsAutorizacion = "";
                XmlDocument x = new XmlDocument();
                x.XmlResolver = null;
                int cantArchivos = 0;

                String bSerie = "";
                String bFolio = "";
                if (listaArchivos != null)
                {
                    // Only paths containing .XML, in any case, are opened. Each Load replaces the
                    // previous content of the same XmlDocument, and serie+folio is appended with a
                    // trailing comma.
                    foreach (String s in listaArchivos)
                    {
                        // Only XML files give serie and folio for the subject; a missing folio
                        // attribute leaves the folio empty for that file.
                        if (s.ToUpper().IndexOf(".XML") != -1)
                        {
                            x.Load(s);
                            if (x.SelectSingleNode("*[local-name()='Comprobante']").Attributes["serie"] != null)
                            {
                                bSerie = x.SelectSingleNode("*[local-name()='Comprobante']").Attributes["serie"].Value;
                            }
                            bFolio = x.SelectSingleNode("*[local-name()='Comprobante']").Attributes["folio"] != null ? x.SelectSingleNode("*[local-name()='Comprobante']").Attributes["folio"].Value : "";
                            strIDsAutorizacion += bSerie + bFolio + ",";
                            cantArchivos++;
                        }
                    }
                }

                // One XML file gives the singular prefix and several give the plural; files A1 and
                // A2 give "Facturas No. A1,A2" once the trailing comma is cut.
                if (cantArchivos == 1)
                {
                    strIDsAutorizacion = "Factura No. " + strIDsAutorizacion;
                }
                else if (cantArchivos > 1)
                {
                    strIDsAutorizacion = "Facturas No. " + strIDsAutorizacion;
                }


                // The last comma is removed; with no XML files the text stays empty and the
                // subject is just the company name and a space.
                if (!String.IsNullOrEmpty(strIDsAutorizacion))
                {
                    strIDsAutorizacion = strIDsAutorizacion.Substring(0, strIDsAutorizacion.Length - 1);
                }
                string asuntoEnvio = nombreEmpresa + " " + strIDsAutorizacion;
                StringBuilder mensajeEnvio = new StringBuilder("");
                // Default HTML body with the company name in {0} and paginaDistribuidor placed in
                // the link; it is used only when cuerpoCorreoFactura is empty.
                mensajeEnvio.AppendFormat(
                "<html><head><title></title></head><body><p><span>Anexamos su Comprobante Fiscal Digital emitido por {0}.</span></p>" +
                "<p><span>En caso de no poder visualizar PDF descargue (downloads) Adobe Reader de <a href=\"http://www.adobe.com/\" target=\"_blank\">www.adobe.com</a> (gratuito).</span></p>" +
                                "<p><span>Le deseamos muy buen día.<br>Sistema integral <a href=\"" + paginaDistribuidor + "\" target=\"_blank\">SuperADMINISTRADOR</a></span></p></body></html>",
                nombreEmpresa);

                foreach (string rutaArchivo in rutaArchivos)
                {
                    adjuntos.Add(new System.Net.Mail.Attachment(rutaArchivo));
                }

                CorreoElectronico.Enviar(correoelectronico, servidorSMTP, puertoSMTP, SSL, usuarioSMTP, passwordSMTP, para,
                    asuntoEnvio, string.IsNullOrEmpty(cuerpoCorreoFactura) ? mensajeEnvio.ToString() : cuerpoCorreoFactura, adjuntos, nombreEmpresa);
            }
            catch (Exception ex)
            {
                // The logger is named after the request URL, so this path also needs a current
                // HTTP request.
                log4net.ILog log = log4net.LogManager.GetLogger(HttpContext.Current.Request.Url.ToString());
                log.Error(ex);

                throw new VelleLioException("No se pudo enviar el correo al destinatario, error del servidor: " + ex.Message + " Probables causas: El servidor de correo no esta esta disponible, la cuenta de correo esta mal configurada, revisar los datos de configuración de envio de correo.");
            }
        }

        /// <summary>
        /// Returns the argument unchanged in both branches, null included.
        /// </summary>
        public string DCI(string campo){
            if(campo==null){
            return campo;
            }else{
            return campo;}
        }

        /// <summary>
        /// Envía correo electrónico con el XML
        /// </summary>
        /// <param name="ids">IDs de las facturas, separados por |</param>
        /// <param name="correoelectronico">Correo del remitente</param>
        /// <param name="cuentaCorreo">Correo/s destino</param>
        public void EnviarComprobantes(string ids, string tipoBusqueda, string correoelectronico, string[] cuentaCorreo, string nombreEmpresa, string fisicPath,
            string servidorSMTP, int puertoSMTP, bool SSL, string usuarioSMTP, string password, 
            bool bEmpaquetar = true, SqlTransaction trans = null, string paginaDistribuidor = "http://www.distribuidor.example", string cuerpoCorreo="", bool imprimir24horas = false)
        {
            Regex reEmail = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            //Validar la compatibilidad de los correos
            for (int i = 0; i < cuentaCorreo.Length; i++)
            {
                String correo = cuentaCorreo[i].Trim();
                // The first invalid address throws before any file is looked up or generated.
                if (!reEmail.IsMatch(correo))
                {
                    throw new VelleLioException("El formato de la cuenta de Correo Electrónico " + correo + " no es válido.");
                }
            }

			String FisicPath, SitePathTemp = "";
			FisicPath = fisicPath;
			// Temp files and the zip go under CFD\Temp\ in the application base folder.
			SitePathTemp = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"CFD\Temp\";
            // Ids are pipe-separated, so "10|11" gives two documents.
            String[] idsFactura = ids.Split('|');

            // Enum.Parse throws when tipoBusqueda is not a member name of
            // EnumTipoBusquedaComprobante.
            EnumTipoBusquedaComprobante tipo = (EnumTipoBusquedaComprobante)
                            Enum.Parse(typeof(EnumTipoBusquedaComprobante), tipoBusqueda);

            EnumTipoArchivo lTipoDocCopiar = EnumTipoArchivo.PDF_XML;

            // PDF_XML requests both file kinds; an empty result stops the send with an exception.
            IList<string> lArchivos = ObtenerRutaZipComprobantesFisicos(idsFactura, tipo, lTipoDocCopiar, FisicPath, trans, true, imprimir24horas);
            if (lArchivos.Count == 0)
            {
                throw new VelleLioException("No se encontrarón los archivos a envíar y/o no se regenerarón.");
            }
            List<string> lstRutaZip;
            // When packing, all files go into one zip named Comprobantes_<tipo>s_<today's
            // name>.zip; otherwise each file is attached on its own.
            if (bEmpaquetar)
            {
                String AñoActual = Tools.ObtenerNombreArchivoHoy();
                String strNombreCarpeta = "Comprobantes_" + tipo.ToString() + "s_" + AñoActual + ".zip";
				String strRutaFinalArchivo = Tools.EmpaquetarZIP(lArchivos, SitePathTemp, strNombreCarpeta);

                lstRutaZip = new List<string>();
                lstRutaZip.Add(strRutaFinalArchivo);
            }
            else
            {
                lstRutaZip = lArchivos.ToList();
            }

            //Enviar el archivo por correo electrónico
            string cuerpo = cuerpoCorreo;
            // lArchivos is passed as well so the subject can be built from the XML files even when
            // the attachment is a zip.
            EnviarCorreoComprobantes(correoelectronico, servidorSMTP, puertoSMTP, SSL, usuarioSMTP, password, cuentaCorreo, lstRutaZip, nombreEmpresa, paginaDistribuidor,
                lArchivos, cuerpo);

        }

        public long ObtenerIdInternoCFD(long idDocto, string tipoBusqueda)
        {
          
           
            // The id is passed as the filter argument of ObtenerComprobantes, with the other
            // filters left at defaults or -1.
            long idCFD = idDocto;

            IList<Comprobante> list = ObtenerComprobantes("-1", "",null, null,
                default(TipoComprobante), "", 0, "", "", "", "", true,
                EstatusDoc.Todos, 0, 0, 0, 0, 0, idCFD, default(TipoCFD));

            // The result list is stored in the session under the tipoBusqueda key, replacing any
            // earlier list there.
            HttpContext.Current.Session[tipoBusqueda] = list;
            Comprobante com = null;
            int numReg = list.Count;
            // Exactly one match is required; zero or several results throw VelleLioException, so
            // the trailing 0 is not reached from here.
            if (numReg > 0 && numReg <= 1)
            {
                com = list[0];                
            }
            else
            {
                throw new VelleLioException("Ha ocurrido un error al consultar el CFD.");
            }

            return com != null ? com.Id : 0;
        }
        /// Se obtiene el idcfd apartir del id de la factura  */
        public long ObtenerIdCFD(long idComprobante, string conn)
        {
            // Returns the id of the oldest tblcfd row, by fecha, for the given document id, or 0
            // when there is none.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos srvBaseDatos = ctx.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;

            long Idcfd = 0;

            DataTable tblCFD = srvBaseDatos.ObtenerDataTable(conn, String.Format("select top 1 id from tblcfd where idDocumento = {0} order by fecha asc", idComprobante));
            if (tblCFD != null)
            {
                if (tblCFD.Rows.Count == 1)
                {
                    // The cast unboxes, so the id column must come back as a 64-bit integer.
                    Idcfd = (long)tblCFD.Rows[0][0];
                }
            }

            return Idcfd;
        }

        /// <summary>
        /// Obtiene la addenda por nombre
        /// </summary>
        /// <param name="nombreAddenda">Nombre de la addenda</param>
        /// <returns>Addenda</returns>
        public Addenda ObtenerAddenda(string nombreAddenda)
        {
            // Delegates to the addenda DAO by name.
            return _DAOAddenda.ObtenerAddenda(nombreAddenda);
        }

        /// <summary>
        /// Obtiene todas las addendas
        /// </summary>
        /// <returns>Lista de addendas</returns>
        public IList<Addenda> ObtenerAddendas()
        {
            // Delegates to the addenda DAO for the full list.
            return _DAOAddenda.ObtenerAddendas();
        }

        /// <summary>
        /// Cambiar estatus
        /// </summary>
        /// <param name="strEmiRfc">RFC</param>
        /// <param name="strFolio">Folio</param>
        /// <param name="iNoAprobacion">Número de aprobación</param>
        /// <param name="strSerie">Serie</param>
        /// <param name="iAnoAprobacion">Año aprobación</param>
        /// <param name="eEstatus">Estatus a cambiar</param>
        /// <param name="strComentario">Comentario del estatus</param>
        public void CambiarEstatus(string strEmiRfc, string strFolio, int iNoAprobacion, string strSerie,
            int iAnoAprobacion, EstatusDoc eEstatus, string strComentario)
        {
            // Delegates to the CFD DAO, which selects the document by issuer RFC, serie, folio and
            // approval number and year.
            _cfdDAO.CambiarEstatus(strEmiRfc, strFolio, iNoAprobacion, strSerie, iAnoAprobacion, eEstatus, strComentario);
        }

        /// <summary>
        /// Cambiar estatus
        /// </summary>
        /// <param name="id">Id de la compra o venta</param>
        /// <param name="eEstatus">Estatus a cambiar</param>
        /// <param name="strComentario">Comentario del estatus</param>
        public void CambiarEstatus(long id, EstatusDoc eEstatus, string strComentario, DateTime? fechaCancelacion = null)
        {
            // Passes the class-level _sqlTrans, so the change joins whatever transaction that
            // field holds; fechaCancelacion is optional and defaults to null.
            _cfdDAO.CambiarEstatus(id, eEstatus, strComentario, _sqlTrans, fechaCancelacion);
        }
    }
}
