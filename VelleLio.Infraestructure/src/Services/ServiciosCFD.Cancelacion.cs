/*
 * Cancels fiscal documents, rebuilds their PDFs, looks up stored documents and PAC data, and
 * previews uploaded received XML or ZIP files. Cancelar and RegenerarPDF find the emitted record
 * through ConsultarCFD or ConsultarCFDPorUUID, which resolve the service registered as
 * ServiciosCFDWS in the Spring context. Each does its checks and database changes in a try block,
 * then does the CFDI cancellation and PDF work in finally, guarded by a flag so that this work is
 * skipped after a failure. The DAO, the shared SQL transaction, the session manager sm and the
 * HTTP session carry state between these calls.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Ionic.Zip;
using VelleLio.CFD;
using VelleLio.CFD.Core;
using VelleLio.CFD.Documentos;
using VelleLio.CFD.Generadores;
using VelleLio.CFD.Handlers;
using VelleLio.CFD.Models;
using VelleLio.CFD.Validadores;
using VelleLio.CFD.Validadores.Ver22;
using VelleLio.Base.Data;
using VelleLio.Base.Excepciones;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using System.Web;
using Spring.Context.Support;
using System.Collections;
using VelleLio.Infraestructure.Data;
using log4net;
using System.IO;
using System.Configuration;
using VelleLio.Base.Handlers;
using VelleLio.Base.Utils;
using System.Net.NetworkInformation;
using VelleLio.CFDI.Core;
using VelleLio.Base.View;
using Signer;
using System.Security.Cryptography.X509Certificates;
using VelleLio.Infraestructure.Core;
using VelleLio.WebService;
using VelleLio.DescargaSAT;


namespace VelleLio.Infraestructure.Services
{
    #region 7. Servicios CFD

    public partial class ServiciosCFD : IServiciosCFD
    {

        #endregion

        #region Statutus

        /// <summary>
        /// Re-renders an emitted document's PDF as canceled and overwrites the stored PDF. For
        /// documents on the CFDI path it first calls the document type's CancelarCFDI again with
        /// the given certificate and PAC credentials.
        /// </summary>
        public void RegenerarPDF(string strEmiRfc, string strFolio, long iNoAprobacion,
                      string strSerie, int iAnoAprobacion, string strComentario,
                      string strRutaRpx, string strLogotipoRpx, string strRutaAlmacen, string rutaCer = "", String rutaKey = "", String contrasenaCSD = "",
                      string PAC = "", string usuarioPAC = "", String contrasenaPAC = "", String razonCliente = "", string observacionesCancelacion = "", int numeroRegistrosPagina = 0)
        {
            var comprobantes = ObtenerComprobantes(strSerie, strFolio, null, null, 0, string.Empty, 0, strEmiRfc, string.Empty, string.Empty, string.Empty,
                                                  true, EstatusDoc.Cancelado, 0, 0, 0, iNoAprobacion, iAnoAprobacion, 0, 0, false, 0, string.Empty, string.Empty);
            int totalComprobantes = comprobantes.Count;
            Boolean yaCatcheteNoOk = false;

            // ConsultarCFD returns null unless exactly one emitted record matches; in that case
            // the finally block does nothing and the method returns without error.
            Comprobante nuevoComprobante = ConsultarCFD(strEmiRfc, strFolio, iNoAprobacion,
                                                        strSerie, iAnoAprobacion, EstatusDoc.Emitido);
            try
            {
                #region Cancelar
                // An empty template path skips this check. A nonempty path that does not exist
                // aborts the request before anything is rendered or written.
                if (!string.IsNullOrEmpty(strRutaRpx))
                {
                    if (!File.Exists(strRutaRpx))
                    {
                        throw new VelleLioException("Hubo un error al Regenerar el documento PDF del Comprobante Fiscal Digital. Probablemente la plantilla este mal diseñada, no exista en el Servidor o se esta usando una incorrecta. No se canceló el Comprobante.");
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The flag must be set before rethrowing. finally still runs while this exception
                // propagates, and the flag keeps it from rendering a PDF for a failed request.
                yaCatcheteNoOk = true;
                // The logger is named after the current request URL, so this needs a live HTTP
                // request.
                LogManager.GetLogger(HttpContext.Current.Request.Url.ToString()).Error(ex);

                string msgError = "Ha ocurrido un error al Regenerar el Comprobante Fiscal Digital.";
                // A VelleLioException keeps its message; any other exception is replaced by the
                // generic text, so callers only ever receive VelleLioException from here.
                if (ex is VelleLioException)
                    msgError = ex.Message;
                throw new VelleLioException(msgError);
            }
            finally
            {

                if (!yaCatcheteNoOk)
                {

                    #region Cancelacion
                    //Cancelar Pdf
                    if (nuevoComprobante != null)
                    {

                        var generadorPdf = new GeneradorPDF();
                        var datosExternosX = new DatosExternos();
                        // DatosExternos is a bag of named values that the PDF generator and
                        // CancelarCFDI read back by these key names.
                        datosExternosX.Add("numeroRegistrosPagina", numeroRegistrosPagina);
                        datosExternosX.Add("RutaRpx", strRutaRpx);
                        datosExternosX.Add("RutaLogotipoRpx", strLogotipoRpx);
                        datosExternosX.Add("XmlAlmacenado", nuevoComprobante.ArchivoXML);
                        datosExternosX.Add("EsInterfaz", false);

                        datosExternosX.Add("Razon", razonCliente);


                        // Zero approval year together with zero approval number selects the CFDI
                        // path, with PAC cancellation and stored-XML rendering. A document with
                        // approval data only gets its PDF re-rendered.
                        if (nuevoComprobante.AnoAprobacion == 0 && nuevoComprobante.NoAprobacion == 0)
                        {
                            int iTipo = 0;

                            // Maps the document type to the numeric key
                            // DocumentoConfig.ObtenerDocumento takes: Ingreso 1, Egreso 2,
                            // Traslado 3. Any other type leaves 0.
                            switch (nuevoComprobante.TipoDeComprobante)
                            {
                                case TipoComprobante.Ingreso:
                                    iTipo = 1;
                                    break;

                                case TipoComprobante.Egreso:
                                    iTipo = 2;
                                    break;

                                case TipoComprobante.Traslado:
                                    iTipo = 3;
                                    break;
                            }


                            datosExternosX.Add("RutaCer", rutaCer);
                            datosExternosX.Add("RutaKey", rutaKey);
                            datosExternosX.Add("ContrasenaCSD", contrasenaCSD);

                            datosExternosX.Add("usuarioPAC", usuarioPAC);
                            datosExternosX.Add("passwordPAC", contrasenaPAC);
                            datosExternosX.Add("PAC", PAC);
                            // Plain concatenation with no separator added. For example,
                            // "D:\Almacen\" + "Emisor\" + "F-15" gives D:\Almacen\Emisor\F-15.png,
                            // so the stored parts must already carry their separators.
                            datosExternosX.Add("RutaCBB", strRutaAlmacen + nuevoComprobante.RutaFisica + nuevoComprobante.NombreArchivo + ".png");

                            var documentoConfig = DocumentoConfig.ObtenerDocumento(iTipo);
                            var docBase = documentoConfig.CrearInstancia();
                            try
                            {
                                docBase.CancelarCFDI(datosExternosX, nuevoComprobante);
                            }
                            catch (Exception ex)
                            {
                                // Only the message survives the rewrap; the inner exception and
                                // its stack trace are not attached.
                                throw new VelleLioException(ex.Message);
                            }
                        }

                        var memoryStream = new MemoryStream();

                        // Only the in-memory object changes before Generar receives it; nothing in
                        // this method persists the status.
                        nuevoComprobante.Estatus = EstatusDoc.Cancelado;

                        // The CFDI path hands the stored XML to Generar; the approval-data path
                        // passes an empty string instead.
                        if (nuevoComprobante.AnoAprobacion == 0 && nuevoComprobante.NoAprobacion == 0)
                        {
                            object ser = new object();
                            generadorPdf.Generar(out ser, nuevoComprobante, memoryStream, datosExternosX, nuevoComprobante.ArchivoXML, true);
                        }
                        else
                        {
                            object ser = new object();
                            generadorPdf.Generar(out ser, nuevoComprobante, memoryStream, datosExternosX, string.Empty, true);
                        }

                        memoryStream.Position = 0;
                        memoryStream.Flush();

                        var ruta = strRutaAlmacen + nuevoComprobante.RutaFisica;
                        var nombre = nuevoComprobante.NombreArchivo;
                        // Creates the target folder on first use; CreateDirectory also creates any
                        // missing parent folders.
                        if (!Directory.Exists(ruta))
                        {
                            Directory.CreateDirectory(ruta);
                        }
                        // FileMode.Create replaces an existing PDF of the same name.
                        // FileShare.None makes the open fail while another handle holds the file.
                        var outStream = File.Open(ruta + "\\" + nombre + ".pdf", FileMode.Create, FileAccess.ReadWrite, FileShare.None);

                        //Ya esta el archivo
                        memoryStream.WriteTo(outStream);
                        memoryStream.Close();
                        memoryStream.Dispose();
                        outStream.Close();
                        outStream.Dispose();

                    }

                    #endregion
                }
            }
        }

        #endregion
        #region Cancelar

        /// <summary>
        /// Marks a document canceled in the database. For CFDI documents it then asks the document
        /// type to cancel with the PAC and stores the outcome on the record. A nonempty uuid
        /// switches the lookup from RFC, series, folio and approval data to UUID with any status.
        /// </summary>
        public void Cancelar(string strEmiRfc, string strFolio, long iNoAprobacion,
                                    string strSerie, int iAnoAprobacion, string strComentario,
                                    string strRutaRpx, string strLogotipoRpx, string strRutaAlmacen, string rutaCer = "", String rutaKey = "", String contrasenaCSD = "",
                                    string PAC = "", string usuarioPAC = "", String contrasenaPAC = "", String razonCliente = "", DateTime? fechaCancelacion = null, string observacionesCancelacion = "", int numeroRegistrosPagina = 0,
                                    Boolean noGenerarPdf = false, String uuid = "", Boolean noUsarCancelacionAsincrona = false)
        {
            long idComprobante = 0;

            // Looks for a record of this series, folio and RFC already in canceled status. If one
            // exists, it is updated below instead of the looked-up record being saved.
            var comprobantes = ObtenerComprobantes(strSerie, strFolio, null, null, 0, string.Empty, 0, strEmiRfc, string.Empty, string.Empty, string.Empty,
                                                   true, EstatusDoc.Cancelado, 0, 0, 0, iNoAprobacion, iAnoAprobacion, 0, 0, false, 0, string.Empty, string.Empty);
            int totalComprobantes = comprobantes.Count;
            Boolean existeComprobante = false;

            if (totalComprobantes > 0)
            {
                existeComprobante = true;
            }

            Boolean yaCatcheteNoOk = false;
            Comprobante nuevoComprobante = null;

            // Without a uuid only records in Emitido status are considered.
            if (string.IsNullOrEmpty(uuid))
            {
                nuevoComprobante = ConsultarCFD(strEmiRfc, strFolio, iNoAprobacion,
                                                            strSerie, iAnoAprobacion, EstatusDoc.Emitido);
            }
            else
            {
                nuevoComprobante = ConsultarCFDPorUUID(uuid, strSerie, strFolio);
            }
            //Cancelar Comprobante
            try
            {
                #region Cancelar
                if (!string.IsNullOrEmpty(strRutaRpx))
                {
                    if (!File.Exists(strRutaRpx))
                    {
                        throw new VelleLioException("Hubo un error al cancelar el documento PDF del Comprobante Fiscal Digital. Probablemente la plantilla este mal diseñada, no exista en el Servidor o se esta usando una incorrecta. No se canceló el Comprobante.");
                    }
                }

                // When no document was found, nothing changes and the method returns normally.
                if (nuevoComprobante != null)
                {
                    //aquí :  comprobante egreso                        ********
                    Comprobante comprobanteEgreso = null;
                    if (existeComprobante)
                    {
                        // fechaCancelacion.Value requires a date on this branch. A null date
                        // throws InvalidOperationException, which the catch turns into the generic
                        // cancellation message.
                        _cfdDAO.ActualizarFechaCancelacion(fechaCancelacion.Value.ToString("yyyyMMdd"), comprobantes[0].Id, _sqlTrans);
                        comprobanteEgreso = CambiarEstatus(comprobantes[0].Id, EstatusDoc.Cancelado, strComentario, fechaCancelacion);

                        // idComprobante points at the already-canceled record, so the PAC result
                        // in finally is stored on it.
                        idComprobante = comprobantes[0].Id;
                    }
                    else
                    {
                        // Save returns the stored record. Its Id, not the looked-up object's, is
                        // used for the status change and for storing the PAC result.
                        comprobanteEgreso = _cfdDAO.Save(nuevoComprobante, _sqlTrans);


                        CambiarEstatus(comprobanteEgreso.Id, EstatusDoc.Cancelado, strComentario, fechaCancelacion);

                        idComprobante = comprobanteEgreso.Id;
                    }
                    //fin comprobante egreso           ************
                }

                #endregion
            }
            catch (Exception ex)
            {
                yaCatcheteNoOk = true;
                LogManager.GetLogger(HttpContext.Current.Request.Url.ToString()).Error(ex);

                string msgError = "Ha ocurrido un error al cancelar el Comprobante Fiscal Digital.";
                if (ex is VelleLioException)
                    msgError = ex.Message;
                throw new VelleLioException(msgError);
            }
            finally
            {

                // Runs only when the database step succeeded. The record is therefore already
                // marked canceled locally before the PAC is contacted.
                if (!yaCatcheteNoOk)
                {

                    #region Cancelacion
                    //Cancelar Pdf
                    if (nuevoComprobante != null)
                    {

                        var generadorPdf = new GeneradorPDF();
                        var datosExternosX = new DatosExternos();
                        // The caller's NoGenerarPDF flag reaches CancelarCFDI only through this
                        // entry; this method writes no PDF file itself.
                        datosExternosX.Add("NoGenerarPDF", noGenerarPdf);
                        datosExternosX.Add("numeroRegistrosPagina", numeroRegistrosPagina);
                        datosExternosX.Add("RutaRpx", strRutaRpx);

                        // Convert.ToDateTime on a null date yields DateTime.MinValue, so without a
                        // date the text reads 01/01/0001. The formatted text and the DateTime
                        // value travel under separate keys.
                        datosExternosX.Add("fechaCancelacion", Convert.ToDateTime(fechaCancelacion).ToString("dd/MM/yyyy"));
                        datosExternosX.Add("fechaCancelacionCFDI", Convert.ToDateTime(fechaCancelacion));
                        datosExternosX.Add("RutaLogotipoRpx", strLogotipoRpx);
                        datosExternosX.Add("observacionesCancelacion", observacionesCancelacion);
                        datosExternosX.Add("XmlAlmacenado", nuevoComprobante.ArchivoXML);

                        datosExternosX.Add("noUsarCancelacionAsincrona", noUsarCancelacionAsincrona);


                        datosExternosX.Add("EsInterfaz", false);

                        datosExternosX.Add("Razon", razonCliente);


                        if (nuevoComprobante.AnoAprobacion == 0 && nuevoComprobante.NoAprobacion == 0)
                        {
                            int iTipo = 0;

                            switch (nuevoComprobante.TipoDeComprobante)
                            {
                                case TipoComprobante.Ingreso:
                                    iTipo = 1;
                                    break;

                                case TipoComprobante.Egreso:
                                    iTipo = 2;
                                    break;

                                case TipoComprobante.Traslado:
                                    iTipo = 3;
                                    break;
                            }


                            datosExternosX.Add("RutaCer", rutaCer);
                            datosExternosX.Add("RutaKey", rutaKey);
                            datosExternosX.Add("ContrasenaCSD", contrasenaCSD);

                            datosExternosX.Add("usuarioPAC", usuarioPAC);
                            datosExternosX.Add("passwordPAC", contrasenaPAC);
                            datosExternosX.Add("PAC", PAC);
                            datosExternosX.Add("RutaCBB", strRutaAlmacen + nuevoComprobante.RutaFisica + nuevoComprobante.NombreArchivo + ".png");

                            var documentoConfig = DocumentoConfig.ObtenerDocumento(iTipo);
                            var docBase = documentoConfig.CrearInstancia();
                            //Instanciamos transacción
                            var trans = NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase.ToString());
                            try
                            {
                                CFDIResultadoCancelacion cfdiResultadoCancelacion = docBase.CancelarCFDI(datosExternosX, nuevoComprobante);


                                // An empty IdCancelacionAsincrona is stored as "Cancelado en SAT"
                                // with the flag true. A returned id means the PAC took the request
                                // asynchronously, so the flag stays false and the id is saved with
                                // the record.
                                if (String.IsNullOrEmpty(cfdiResultadoCancelacion.IdCancelacionAsincrona))
                                {
                                    ActualizarDatosCancelacionCFDI(idComprobante, true, "Cancelado en SAT", "", trans, "");
                                }
                                else
                                {
                                    ActualizarDatosCancelacionCFDI(idComprobante, false, "Cancelado en PAC, ASINCRONO", "", trans, cfdiResultadoCancelacion.IdCancelacionAsincrona);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A PAC failure is stored on the record with flag false and the
                                // exception text before being rethrown. The canceled status set
                                // earlier in the try block is not reverted here.
                                ActualizarDatosCancelacionCFDI(idComprobante, false, ex.Message, "", trans);
                                throw new VelleLioException(ex.Message);
                            }
                        }
                    }

                    #endregion

                }
            }
        }
        #endregion

        #region Consultas
        /// <summary>
        /// Resolves the service from the Spring context and searches by series, folio, RFC,
        /// approval data, type and status. A nonzero iCom instead searches by record id alone,
        /// ignoring the other filters and passing a fixed series argument.
        /// </summary>
        public Comprobante ConsultarCFD(string strEmiRfc, string strFolio, long iNoAprobacion,
                                            string strSerie, int iAnoAprobacion,
                                            EstatusDoc estatus = EstatusDoc.Emitido, TipoComprobante enumTipoComprobante = 0, long iCom = 0)
        {
            var appContext = ContextRegistry.GetContext();
            var sc = appContext.GetObject("ServiciosCFDWS") as IServiciosCFD;
            IList<Comprobante> comprobantes;
            if (iCom == 0)
            {
                comprobantes = sc.ObtenerComprobantes(strSerie, strFolio, null, null, enumTipoComprobante, string.Empty, 0, strEmiRfc, string.Empty, string.Empty, string.Empty,
                                                      true, estatus, 0, 0, 0, iNoAprobacion, iAnoAprobacion, 0, 0, false, 0, string.Empty, string.Empty);
            }
            else
            {
                comprobantes = sc.ObtenerComprobantes("-1", string.Empty, null, null, 0, string.Empty, 0, string.Empty, string.Empty, string.Empty, string.Empty,
                                                      true, 0, 0, 0, iCom, 0, 0, 0, 0, false, 0, string.Empty, string.Empty, string.Empty);
            }
            // The full result list replaces whatever the HTTP session held under "Emitido", so
            // this call also needs a live request.
            HttpContext.Current.Session["Emitido"] = comprobantes;
            int totalComprobantes = comprobantes.Count;
            Comprobante nuevoComprobante = null;
            // The test means exactly one match. For example, three matching records return null
            // rather than the first.
            if (totalComprobantes > 0 && totalComprobantes <= 1)
            {
                nuevoComprobante = comprobantes[0];
            }
            return nuevoComprobante;
        }
        private Comprobante ConsultarCFDPorUUID(string uuid, string serie, string folio)
        {
            var appContext = ContextRegistry.GetContext();
            var sc = appContext.GetObject("ServiciosCFDWS") as IServiciosCFD;
            return sc.ObtenerComprobantes(serie, folio, null, null, 0, string.Empty, 0, string.Empty, string.Empty, string.Empty, string.Empty,
                                                   true, EstatusDoc.Todos, 0, 0, 0, 0, 0, 0, 0, false, 0, string.Empty, uuid, string.Empty).FirstOrDefault();
        }

        /// <summary>
        /// Reads the esquema column of tblCFD for the given id over the connection conn, and
        /// returns 60 when the query yields no table or no row.
        /// </summary>
        public int ObtenerEsquemaComprobante(long idComprobante, String conn)
        {
            var appContext = ContextRegistry.GetContext();
            var serviciosBaseDatos = appContext.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
            int esquemaComprobante = 60;

            DataTable tmpEsquema = serviciosBaseDatos.ObtenerDataTable(conn, "select esquema from tblCFD where id = " + idComprobante);

            if (tmpEsquema != null)
            {
                if (tmpEsquema.Rows.Count > 0)
                {
                    // The cell is unboxed straight to int, so a NULL value (DBNull) or a non-int
                    // column type throws InvalidCastException.
                    esquemaComprobante = (int)tmpEsquema.Rows[0][0];
                }

            }


            return esquemaComprobante;
        }

        /// <summary>
        /// Passes the caller's transaction, not _sqlTrans, straight to the DAO.
        /// </summary>
        public void ActualizarIdDocumento(SqlTransaction sqlTrans, long idDoc)
        {
            _cfdDAO.ActualizarIdDocumento(sqlTrans, idDoc);

        }

        #endregion

        #region Consultas CFDI

        /// <summary>
        /// Reports stamp counts for an RFC: the Ingreso document type calls the PAC and fills the
        /// three out values, which start at zero.
        /// </summary>
        public void ObtenerCFDIDisponibles(string PAC, string usuarioPac, string passwordPac, string rfcEmisor, out long usados, out long disponibles, out long contratados)
        {
            usados = 0;
            disponibles = 0;
            contratados = 0;
            //Asignamos los parámetros a un objeto de la información extra en base. Ya que este objeto se utiliza para llenar la información de conexión con el PAC.
            var datosExternos = new DatosExternos();
            datosExternos.Add("PAC", PAC);
            datosExternos.Add("usuarioPAC", usuarioPac);
            datosExternos.Add("passwordPAC", passwordPac);
            datosExternos.Add("rfcEmisor", rfcEmisor);

            // The document type is looked up by name here, unlike the numeric keys used on the
            // cancellation path.
            DocumentoConfig documentoConfig = DocumentoConfig.ObtenerDocumento("Ingreso");
            var docBase = documentoConfig.CrearInstancia();
            docBase.ObtenerCFDIDisponibles(datosExternos, out usados, out disponibles, out contratados);
        }
        /// <summary>
        /// Creates a new ServiciosPAC per call and returns its response unchanged.
        /// </summary>
        public CFDIResponseBuscar ObtenerCFDIsTimbrados(CFDIParametrosBuscar parametros)
        {
            var servicioPAC = new ServiciosPAC();
            var respuesta = servicioPAC.ObtenerCFDIsTimbrados(parametros);
            return respuesta;
        }

        public DateTime ObtenerFechaServidorPac(string pac)
        {
            DocumentoConfig documentoConfig = DocumentoConfig.ObtenerDocumento("Ingreso");
            var docBase = documentoConfig.CrearInstancia();
            // DateTime.Today is only an initial value; the out argument of ObtenerFechaServidorPAC
            // replaces it before return.
            var fechaServidorPAC = DateTime.Today;
            DatosExternos datosExternos = new DatosExternos();
            datosExternos.Add("PAC", pac);
            docBase.ObtenerFechaServidorPAC(datosExternos, out fechaServidorPAC);
            return fechaServidorPAC;
        }
        #endregion

        #region Recibidos Efectivo

        public void ExtensionXmlValida(PostedFile postedFile)
        {
            String archivo = String.Empty;

            if (postedFile != null)
            {
                // Takes the text after the last backslash and then after the last dot, lowercased.
                // For example, C:\docs\Factura.XML gives Factura.XML and xml, which passes; a name
                // with no dot such as factura yields factura as its extension and is rejected.
                archivo = postedFile.FileName.Split('\\')[postedFile.FileName.Split('\\').Length - 1];
                String extension = archivo.Split('.')[archivo.Split('.').Length - 1].ToLower();
                extension = extension.ToLower();

                // A null file and an empty name both pass; otherwise only xml and zip are
                // accepted.
                if (archivo != "" & !extension.Equals("xml") && !extension.Equals("zip"))
                {
                    throw new VelleLioException("El XML no es válido.");
                }
            }
        }

        /// <summary>
        /// Saves an uploaded XML or ZIP under a temporary folder per database, company and branch.
        /// It parses each XML into a Comprobante and returns the list with its count and the sum of
        /// their Total values.
        /// </summary>
        public IList<Comprobante> VistaPreviaXmlRecividos(PostedFile postedFile, out int totalComprobantes, out decimal montoComprobantes)
        {
            try
            {
                totalComprobantes = 0;
                montoComprobantes = 0;
                String serv = AppDomain.CurrentDomain.BaseDirectory.ToString();
                string ruta = serv;
                PathSettings pathConfig = (PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
                String URI = string.Empty;

                Boolean esZIP = false;
                String archivo = "";
                IList<Comprobante> comprobantes = new List<Comprobante>();

                // The application base directory is followed by RutaRaiz and the session ids.
                // RutaRaiz is joined without an added separator, so its own slashes decide the
                // result.
                ruta = ruta + pathConfig.RutaRaiz + sm.idBaseDatos.ToString() + "\\" + sm.idEmpresa.ToString() + "\\" + sm.idSucursal.ToString() + "\\XmlRecibir_TEMP\\";
                String nombreArchivo = String.Empty;

                if (postedFile != null)
                {
                    nombreArchivo = postedFile.FileName.Split('\\')[postedFile.FileName.Split('\\').Length - 1];
                    String extension = nombreArchivo.Split('.')[nombreArchivo.Split('.').Length - 1].ToLower();

                    // Only zip selects the ZIP path. Any other extension, or a null file, stays on
                    // the XML path because esZIP starts false.
                    switch (extension)
                    {

                        case "xml":
                            esZIP = false;

                            break;

                        case "zip":
                            esZIP = true;
                            break;
                    }
                }

                if (!Directory.Exists(ruta))
                {
                    Directory.CreateDirectory(ruta);
                }

                // Folder and file names come from Tools.ObtenerNombreArchivoHoy. Two uploads that
                // receive the same name write to the same paths.
                String carpeta = "Recibidos_" + Tools.ObtenerNombreArchivoHoy();

                if (esZIP == false)
                {
                    if (!Directory.Exists(ruta + carpeta + "\\"))
                    {
                        Directory.CreateDirectory(ruta + carpeta + "\\");
                    }
                    // A null postedFile reaches here because the XML branch is the default, and
                    // SaveAs then throws; the outer catch rewraps that as VelleLioException.
                    postedFile.SaveAs(ruta + carpeta + "\\" + carpeta + ".xml");
                    Comprobante compNormal = XmlToComprobante(ruta + carpeta + "\\" + carpeta + ".xml", true);
                    comprobantes.Add(compNormal);

                    // A single XML counts as one document, and its Total is the whole amount.
                    totalComprobantes++;
                    montoComprobantes = montoComprobantes + compNormal.Total;


                }
                else
                {
                    try
                    {
                        // A failed save is tried once more with the same arguments; a second
                        // failure reaches the outer catch.
                        postedFile.SaveAs(ruta + carpeta + ".zip");
                    }
                    catch (Exception)
                    {
                        postedFile.SaveAs(ruta + carpeta + ".zip");
                    }

                    Tools.ExtraerXMLsZIP(ruta + carpeta + ".zip", ruta + carpeta + "\\");

                    // GetFiles lists only files directly inside the folder; subfolders are not
                    // searched.
                    string[] filelist = Directory.GetFiles(ruta + carpeta);

                    foreach (string file in filelist)
                    {
                        // SetAttributes to Normal clears every other attribute of the file along
                        // with read-only.
                        if ((File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            File.SetAttributes(file, FileAttributes.Normal);
                        }
                        archivo = file.Split('\\')[file.Split('\\').Length - 1];
                        if (archivo.Split('.')[archivo.Split('.').Length - 1].ToLower().Equals("xml"))
                        {
                            try
                            {
                                Comprobante compNormal = XmlToComprobante(file, true);
                                // For ZIP entries, RutaFisica is overwritten with the extracted
                                // file's full path; a single XML upload keeps whatever
                                // XmlToComprobante set.
                                compNormal.RutaFisica = file;
                                comprobantes.Add(compNormal);

                                totalComprobantes++;
                                montoComprobantes = montoComprobantes + compNormal.Total;
                            }
                            catch (Exception ex)
                            {
                                // A file that fails to parse is reported through
                                // Tools.ErrorRecibirArchivo and skipped, so one bad XML does not
                                // stop the rest.
                                Tools.ErrorRecibirArchivo(archivo, ex.Message);
                            }
                        }
                    }
                    // The count is zero both for archives without XML files and for archives whose
                    // XMLs all failed to parse.
                    if (comprobantes.Count.Equals(0))
                    {
                        throw new VelleLioException("El archivo .ZIP indicado no contiene ningún .XML");
                    }
                }
                return comprobantes;

            }
            catch (Exception ex)
            {
                // On any failure the upload is disposed and the error is rethrown as a new
                // VelleLioException that carries only the message. A VelleLioException raised
                // inside is wrapped again with its own text.
                if (postedFile != null)
                {
                    postedFile.Dispose();
                }
                throw new VelleLioException(ex.Message);
            }

        }

        #endregion

    }
    #endregion
}
