/*
 * Validates fiscal receipts (CFD) and deletes stored ones. Paper-receipt data and zipped batches
 * of stored receipt XML are handed to a document object built from a DocumentoConfig, which runs
 * the external check. Batch results are then matched back to receipts by file name and written as
 * status changes. Incoming XML is parsed, checked against existing sent records, saved and turned
 * into a text report of "Key:Si/No" lines, which TextoValidacionParse can turn into sentences.
 * Eliminar removes a record, its received counterpart and its files under the storage root,
 * guarded by EstaDentroDeRuta; ObtenerAuditoriaCfdiCancelados re-checks cancelled CFDI and flags
 * some of them in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using Ionic.Zip;
using VelleLio.Base.Sockets;
using Spring.Context;
using Spring.Context.Support;
using VelleLio.CFD;
using VelleLio.CFD.Core;
using VelleLio.CFD.Documentos;
using VelleLio.CFD.Handlers;
using VelleLio.Base.Utils;
using VelleLio.Base.Excepciones;
using log4net;

namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosCFD:IServiciosCFD
    {
        /// <summary>
        /// Packs the paper receipt's fields into DatosExternos and lets the document object check
        /// them. Any error text it writes into mensajeError through the ref argument is what the
        /// method returns.
        /// </summary>
        public string CFDValidarPapel(string rfcEmisor, string serie, long folio, string noAprobacion, int anioAprobacion, DateTime fechaEmision, string noCertificado)
        {
            // Configuration id 1 chooses the document implementation, and the batch check below
            // uses the same id. Incoming XML uses id 100 instead.
            DocumentoConfig config = DocumentoConfig.ObtenerDocumento(1);
            DocumentoBase doc = config.CrearInstancia();
            string mensajeError = "";
            // Convert.ToInt64 throws FormatException on a non-numeric certificate number. The
            // format string pads the number back to 20 digits, so "123" becomes
            // "00000000000000000123".
            long noCert = Convert.ToInt64(noCertificado);

            DatosExternos datos = new DatosExternos
            {
                {"Usuario", "usuario@validacion.example"},
                {"Contrasena", "<CONTRASENA_VALIDACION>"},
                {"RfcEmisor", rfcEmisor},
                {"Serie", serie},
                {"Folio", folio},
                {"NumeroAprobacion", noAprobacion},
                {"AnioAprobacion", anioAprobacion},
                {"FechaEmision", fechaEmision},
                {"NumeroCertificado", noCert.ToString("0000000000000000000#")}
            };

            doc.ValidarComprobantePapel(datos, ref mensajeError);

            return mensajeError;
        }

        /// <summary>
        /// Each id is looked up as a receipt, the found XML files are written to a per-user folder
        /// and zipped, and the zip is validated in one call. Each result is then mapped back to its
        /// receipt, whose status is set to VALIDO or INVALIDO. Only a CFDException is rewrapped;
        /// any other exception propagates unchanged.
        /// </summary>
        public IList<CFDResultadoValidacion> ValidarComprobante(Array ids)
        {
            try
            {
                IList<Comprobante> cfdi = new List<Comprobante>();
                IList<CFDResultadoValidacion> resultadocfdi = new List<CFDResultadoValidacion>();
                ZipFile zipFile = new ZipFile();

                string rutaTempOrigen = String.Empty;
                string rutaTempDestino = String.Empty;
                string nombreArchivo = "";
                bool existeRecibido = false;

                VelleLio.Base.Handlers.PathSettings spSettings = (VelleLio.Base.Handlers.PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
                string rutaBase = spSettings.SystemUrl + spSettings.RutaRaizEmpresaSucursal + spSettings.RutaAlmacen;

                // Every element of ids must be a string or the loop throws InvalidCastException,
                // and long.Parse throws on non-numeric text.
                foreach (string id in ids)
                {
                    long iIdLong = long.Parse(id);
                    bool Recibido = false;
                    // The lookup runs first with the Recibido flag false and, only if nothing
                    // comes back, again with it true. An id found by neither query is skipped
                    // silently and gets no result.
                    Comprobante cfd = ObtenerComprobantes("-1", "", null, null, TipoComprobante.CFD, "", 0, "", "", "", "", Recibido, EstatusDoc.TODOS, 0, 0, iIdLong, 0, 0, 0, TipoCFD.Cfd, false, 0, "", "", "").FirstOrDefault();
                    if (cfd != null)
                        cfdi.Add(cfd);
                    else
                    {
                        iIdLong = long.Parse(id);
                        Recibido = true;
                        cfd = ObtenerComprobantes("-1", "", null, null, TipoComprobante.CFD, "", 0, "", "", "", "", Recibido, EstatusDoc.TODOS, 0, 0, iIdLong, 0, 0, 0, TipoCFD.Cfd, false, 0, "", "", "").FirstOrDefault();
                        if (cfd != null)
                            cfdi.Add(cfd);
                    }
                }
                //guardar los docs para mandar al SAT
                // inicio
                string ruta = "";
                string rutaUser = "";
                // The working folder sits under the application base directory, with one subfolder
                // per sm.idUsuario.
                ruta = AppDomain.CurrentDomain.BaseDirectory + "ValidacionRecibidos";
                rutaUser = ruta + "\\" + sm.idUsuario;
                if (System.IO.Directory.Exists(rutaUser))
                {

                    // Only this user's subfolder of ValidacionRecibidos is deleted and recreated
                    // on each call. This clears files left over from this user's earlier run.
                    System.IO.Directory.Delete(rutaUser, true);
                }
                if (!System.IO.Directory.Exists(ruta))
                {
                    System.IO.Directory.CreateDirectory(ruta);
                }

                // If creating the user folder fails it is tried once more, and a second failure
                // propagates.
                if (!System.IO.Directory.Exists(rutaUser))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(rutaUser);
                    }
                    catch
                    {
                        System.IO.Directory.CreateDirectory(rutaUser);
                    }
                }
                // Receipts with empty ArchivoXML are skipped, so they never reach the zip and can
                // receive no result.
                foreach (var Item in cfdi)
                {
                    if (Item != null)
                    {
                        if (!string.IsNullOrEmpty(Item.ArchivoXML))
                        {
                            // The name is lowercased and ".xml" is added when missing, so
                            // "ABC_A15" becomes "abc_a15.xml". Two receipts with the same name
                            // write to the same path.
                            nombreArchivo = Item.NombreArchivo.ToLower();
                            if (!(nombreArchivo.EndsWith(".xml")))
                                nombreArchivo = nombreArchivo + ".xml";

                            XmlDocument xmlDoc = new XmlDocument();
                            // With XmlResolver null, no external entities or DTDs are fetched
                            // while parsing. Malformed XML throws XmlException, which is not a
                            // CFDException and escapes the outer catch.
                            xmlDoc.XmlResolver = null;
                            xmlDoc.LoadXml(Item.ArchivoXML);
                            xmlDoc.Save(rutaUser + "\\" + nombreArchivo);
                            existeRecibido = true;

                            try
                            {
                                // An empty directory argument puts the entry at the zip root. If
                                // AddFile throws, for example on a repeated entry name, the error
                                // is swallowed and the zip keeps the entry it already had.
                                zipFile.AddFile(rutaUser + "\\" + nombreArchivo, "");
                            }
                            catch (Exception)
                            { }
                        }
                    }
                }

                //fin
                if (existeRecibido)
                {
                    //guardar zip
                    rutaTempOrigen = spSettings.SystemUrl + "CFD\\Temp" + "\\" + sm.idEmpresa.ToString() + sm.idSucursal.ToString() + "TempValidacion.zip";
                    // The zip name joins idEmpresa and idSucursal, so 1 and 2 give
                    // "12TempValidacion.zip". Any older file at that path is removed before
                    // saving.
                    if (File.Exists(rutaTempOrigen))
                        File.Delete(rutaTempOrigen);
                    zipFile.Save(rutaTempOrigen);

                    // The saved zip is read back as bytes and sent under the "Zip" key.
                    byte[] miZip = VelleLio.Base.Utils.Tools.FileToByte(rutaTempOrigen);
                    //metodo para consultar varios
                    DocumentoConfig config = DocumentoConfig.ObtenerDocumento(1);
                    DocumentoBase doc = config.CrearInstancia();
                    DatosExternos datos = new DatosExternos();
                    datos.Add("Zip", miZip);
                    datos.Add("Usuario", "usuario@validacion.example");
                    datos.Add("Contrasena", "<CONTRASENA_VALIDACION>");

                    // The external check fills resultadocfdi through ref. When no XML was written
                    // this block is skipped, the list stays empty and no status changes.
                    doc.ValidarComprobante(datos, ref resultadocfdi);
                    try
                    {
                        // The user folder is removed only after a batch was sent. A failed delete
                        // is tried once more before the exception propagates.
                        Directory.Delete(rutaUser, true);
                    }
                    catch
                    {
                        Directory.Delete(rutaUser, true);
                    }
                }


                // A result is matched when its lowercased Archivo contains rfc_seriefolio.xml,
                // rfc_serie_folio.xml or rfc_folio.xml. For Rfc "AAA010101AAA", Serie "A" and
                // Folio "15" these are "aaa010101aaa_a15.xml", "aaa010101aaa_a_15.xml" and
                // "aaa010101aaa_15.xml". The keys come from Emisor, Serie and Folio, not
                // NombreArchivo, and a null Serie throws NullReferenceException.
                foreach (CFDResultadoValidacion res in resultadocfdi)
                {
                    Comprobante cfd = cfdi.Where(c => res.Archivo.ToLower().Contains(c.Emisor.Rfc.ToLower() + "_" + c.Serie.ToLower() + c.Folio.ToLower() + ".xml")
                                                                     || res.Archivo.ToLower().Contains(c.Emisor.Rfc.ToLower() + "_" + c.Serie.ToLower() + "_" + c.Folio.ToLower() + ".xml")
                                                                     || res.Archivo.ToLower().Contains(c.Emisor.Rfc.ToLower() + "_" + c.Folio.ToLower() + ".xml")).FirstOrDefault();
                    if (cfd != null)
                    {
                        // Only receipts with a positive Id get a status change.
                        if (cfd.Id > 0)
                        {
                            // The comparison with "OK" is exact and case-sensitive.
                            if (res.Status == "OK")
                                CambiarEstatus(cfd.Id, EstatusDoc.VALIDO, "Comprobante valido, ha sido validado por SuperADMINISTRADOR.");
                            else
                            {
                                // Counts the detail entries whose Status is false.
                                int noValidados = 0;
                                foreach (var valRes in res.DetalleValidacion)
                                {
                                    if (!valRes.Status)
                                    {
                                        noValidados++;
                                    }

                                }
                                if (res.RfcEmisor.Length == 13 && noValidados == 2) //para validar si el Rfc Emisor es de Persona fisica el sat marca inválido el complemento concepto del CFDi, así que se asume como válido si en Cadena y XSD son validos
                                {
                                    // The returned result is also rewritten to "OK", so callers
                                    // see the override. Any other count, such as 1 or 3, or any
                                    // other RFC length marks the receipt INVALIDO.
                                    res.Status = "OK";
                                    CambiarEstatus(cfd.Id, EstatusDoc.VALIDO, "Comprobante valido, ha sido validado por SuperADMINISTRADOR.");
                                }
                                else
                                {
                                    CambiarEstatus(cfd.Id, EstatusDoc.INVALIDO, "Comprobante invalido, ha sido validado por SuperADMINISTRADOR.");
                                }
                            }

                        }
                    }

                }
                return resultadocfdi;
            }
            catch (CFDException cfde)
            {
                // Only the message of the CFDException is carried into the new exception.
                throw new VelleLioException(cfde.Message);
            }
        }

        /// <summary>
        /// Delegates to the string overload. On a CFDException it logs under a logger named after
        /// the current request URL, so it relies on a live HttpContext.
        /// </summary>
        public string RecibirValidarCFD(string strXml, string strRutaAlmacen)
        {
            try
            {
                string msgRes = RecibirValidarCFDExterno(strXml, strRutaAlmacen);

                return msgRes;

            }
            catch (CFDException cfde)
            {
                ILog log = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                log.Error(cfde);
                throw new VelleLioException(cfde.Message);
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8 into a MemoryStream, rewinds it and passes it to the stream
        /// overload. Closing the stream afterwards cannot change the result unless Close throws, in
        /// which case a fixed failure message replaces it.
        /// </summary>
        private string RecibirValidarCFDExterno(string strXML, string strRutaAlmacen)
        {
            string msgRes = string.Empty;
            System.IO.MemoryStream moXML = new System.IO.MemoryStream();
            byte[] moArray = System.Text.Encoding.UTF8.GetBytes(strXML);
            moXML.Write(moArray, 0, moArray.Length);
            moXML.Position = 0;

            msgRes = RecibirValidarCFDExterno(moXML, strRutaAlmacen);
            try
            {
                moXML.Close();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                log.Error(ex);
                msgRes = "No se pudo recibir el Comprobante Fiscal Digital";
            }

            return msgRes;
        }

        /// <summary>
        /// Reads the first root element and processes it only when its local name is Comprobante. A
        /// receipt already stored once as ENVIADO is reported as already registered; otherwise it
        /// is saved with GuardarCFD and the validation flags are written as the report. Any other
        /// root yields just two newlines.
        /// </summary>
        private string RecibirValidarCFDExterno(MemoryStream moXML, string strRutaAlmacen)
        {
            try
            {
                string xmlConLeyenda = string.Empty;
                // posicion is incremented only once, so the report line always reads position 1.
                int posicion = 0;
                StringBuilder xmlSalida = new StringBuilder("");

                // The stream is rewound before each reader because the StreamReader leaves it at
                // the end.
                moXML.Position = 0;
                StreamReader sr = new StreamReader(moXML);
                string myStr = sr.ReadToEnd().ToString();

                moXML.Position = 0;
                XmlTextReader xtr = new XmlTextReader(moXML);
                xtr.XmlResolver = null;
                // MoveToContent skips the XML declaration, whitespace and comments to reach the
                // first element.
                xtr.MoveToContent();

                try
                {
                    if (!xtr.EOF)
                    {
                        // LocalName ignores the namespace prefix, so a prefixed Comprobante root
                        // also matches. ReadOuterXml returns that element's markup without the
                        // declaration.
                        if (xtr.LocalName.Equals("Comprobante"))
                            xmlConLeyenda = xtr.ReadOuterXml();
                        else
                            xmlConLeyenda = "";
                    }

                    if (!string.IsNullOrEmpty(xmlConLeyenda))
                    {
                        posicion++;
                        xmlSalida.Append("Posicion de CFD en archivo: " + posicion.ToString() + Environment.NewLine);
                        myStr = xmlConLeyenda;
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(myStr);


                        DocumentoConfig config = DocumentoConfig.ObtenerDocumento(100);
                        // Attribute names are lowercase (rfc, fecha, folio, anoAprobacion,
                        // noAprobacion). A missing node or required attribute throws
                        // NullReferenceException, which ends in the generic error line; only serie
                        // is optional and defaults to "".
                        string strEmisorRFC = doc.SelectSingleNode("*[local-name()='Comprobante']/*[local-name()='Emisor']").Attributes["rfc"].Value;
                        string strReceptorRFC = doc.SelectSingleNode("*[local-name()='Comprobante']/*[local-name()='Receptor']").Attributes["rfc"].Value;
                        // DateTime.Parse uses the current culture, and a FormatException here is
                        // reported by the generic catch.
                        DateTime dFechaEmision = DateTime.Parse(doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["fecha"].Value);

                        string folio = doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["folio"].Value;
                        string aprobacion = doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["anoAprobacion"].Value;
                        string noAprobacion = doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["noAprobacion"].Value;
                        string serie = doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["serie"] != null ? doc.SelectSingleNode("*[local-name()='Comprobante']").Attributes["serie"].Value : "";
                        doc = null;

                        //Verifica si el registro existe

                        IList<Comprobante> lcfd = ObtenerComprobantes(serie, folio, null, null, TipoComprobante.TODOS, "", 0, strEmisorRFC, "", "", "", false, EstatusDoc.ENVIADO, 0, 0, 0, int.Parse(noAprobacion), int.Parse(aprobacion), 0, TipoCFD.Cfd, false, 0, "", "", "");
                        long id = 0;
                        // id is set only when exactly one record matches. With 0 or 2 matches it
                        // stays 0, and the receipt is saved again.
                        if (lcfd.Count > 0 && lcfd.Count <= 1) id = lcfd[0].Id;

                        if (id.Equals(0))
                        {
                            DocumentoBase dco = config.CrearInstancia();

                            DatosExternos datos = new DatosExternos
                                {
                                {"RutaAlmacen", strRutaAlmacen},
                                {"XMLRecibido", myStr},
                            };

                            // The save uses the shared _sqlTrans field and leaves the validation
                            // flags on datos.
                            dco.GuardarCFD(_sqlTrans, datos, null);

                            // Each line has the form "Key:Si" or "Key:No", and the last line has
                            // no newline. These keys are the ones TextoValidacionParse recognises.
                            if (datos.EsCFDValido())
                            {
                                xmlSalida.Append("EstructuraValida:" + "Si" + "" + Environment.NewLine);
                                xmlSalida.Append("SerieFolioValido:" + "Si" + "" + Environment.NewLine);
                                xmlSalida.Append("FechaCertificadoValida:" + "Si" + "" + Environment.NewLine);
                                xmlSalida.Append("CertificadoValido:" + "Si" + "" + Environment.NewLine);
                                xmlSalida.Append("CadenaOriginalValida:" + "Si");

                            }
                            else
                            {
                                string strEDV = "";
                                strEDV = (datos.TieneEstructuraValida) ? "Si" : "No";
                                xmlSalida.Append("EstructuraValida:" + strEDV + "" + Environment.NewLine);
                                strEDV = (datos.TieneSerieFolioValido) ? "Si" : "No";
                                xmlSalida.Append("SerieFolioValido:" + strEDV + "" + Environment.NewLine);
                                strEDV = (datos.TieneFechaCertificadoValida) ? "Si" : "No";
                                xmlSalida.Append("FechaCertificadoValida:" + strEDV + "" + Environment.NewLine);
                                strEDV = (datos.TieneCertificadoValido) ? "Si" : "No";
                                xmlSalida.Append("CertificadoValido:" + strEDV + "" + Environment.NewLine);
                                strEDV = (datos.TieneCadenaOriginalValida) ? "Si" : "No";
                                xmlSalida.Append("CadenaOriginalValida:" + strEDV);
                            }
                        }
                        else
                        {
                            xmlSalida.Append("Resultado de procesamiento: Ya se habia registrado el CFD anteriormente.");
                        }
                    }
                }
                catch (XmlException xe)
                {
                    ILog log = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                    log.Error(xe);
                    xmlSalida.Append("Resultado de procesamiento: " + xe.Message);
                }
                catch (Exception ex)
                {
                    ILog log = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                    log.Error(ex);
                    xmlSalida.Append("Resultado de procesamiento: Ocurrió un error al procesar el CFD.");
                }
                moXML.Close();
                xtr.Close();
                xtr = null;

                // The report always ends with two newlines.
                return xmlSalida.ToString() + Environment.NewLine + Environment.NewLine;

            }
            catch(Exception e)
            {
                if(moXML != null)
                    moXML.Close();

                ILog log = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                log.Error(e);
                return "No se pudo procesar el archivo.";
            }

        }

        /// <summary>
        /// Turns one report key and its value into a sentence. Any value other than exactly "Si"
        /// gives the negative sentence; for example, "CertificadoValido" with "No" gives the
        /// not-issued text. An unknown key is returned unchanged, and a null strVal with a known
        /// key throws NullReferenceException.
        /// </summary>
        public string TextoValidacionParse(string strTipoVal, string strVal)
        {
            switch (strTipoVal)
            {
                case "EstructuraValida":
                    if (strVal.Equals("Si"))
                        strTipoVal = "El CFD cumple con la estructura definida en el esquema XSD del SAT.";
                    else
                        strTipoVal = "El CFD no cumple con la estructura definida en el esquema XSD del SAT.";
                    break;
                case "SerieFolioValido":
                    if (strVal.Equals("Si"))
                        strTipoVal = "El folio y la serie del CFD fueron autorizados por el SAT para el emisor del CFD.";
                    else
                        strTipoVal = "El folio y la serie del CFD no fueron autorizados por el SAT para el emisor del CFD.";
                    break;
                case "FechaCertificadoValida":
                    if (strVal.Equals("Si"))
                        strTipoVal = "La fecha del CFD se encuentra dentro del rango de fechas de validez del certificado del emisor del CFD, al encontrarse en el listado de certificados publicado por el SAT.";
                    else
                        strTipoVal = "La fecha del CFD se encuentra fuera del rango de fechas de validez del certificado del emisor del CFD, al no encontrarse en el listado de certificados publicado por el SAT.";
                    break;
                case "CertificadoValido":
                    if (strVal.Equals("Si"))
                        strTipoVal = "El certificado fue emitido por SAT.";
                    else
                        strTipoVal = "El certificado no fue emitido por SAT, esta revocado o no esta vigente.";
                    break;
                case "CadenaOriginalValida":
                    if (strVal.Equals("Si"))
                        strTipoVal = "Se puede extraer una cadena original del contenido del CFD, la cual se usa para generar el sello digital.";
                    else
                        strTipoVal = "No se pudo extraer la cadena original, la cual se usa para generar el sello digital.";
                    break;
            }
            return strTipoVal;
        }

        /// <summary>
        /// Deletes the record by id inside the caller's transaction, then any RECIBIDO record with
        /// the same emitter RFC, folio, serie and approval data. It then removes the matching .xml
        /// and .pdf files.
        /// </summary>
        public void Eliminar(SqlTransaction sqlTrans, long iId, string strRutaArchivo = "", string strNombreArchivo = "")
        {
            VelleLio.Base.Handlers.PathSettings spSettings = (VelleLio.Base.Handlers.PathSettings)ConfigurationManager.GetSection("pathSettings");
            string strEmisorRfc;
            string strFolio;
            string strSerie;
            long iNoAprobacion;
            int iAnioAprobacion;
            string strRutaEliminar = string.Empty;
            int[] id = new int[0];
            IApplicationContext contexto = ContextRegistry.GetContext();
            IServiciosBaseDatos servicioBaseDatos = contexto.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;


            // The lookup runs with the flag set to true and with no other filter than iId.
            Comprobante cfd = ObtenerComprobantes("-1", "", null, null, TipoComprobante.TODOS, "", 0, "", "", "", "", true, EstatusDoc.TODOS, 0, 0, iId, 0, 0, 0, TipoCFD.Cfd, false, 0, "", "", "").FirstOrDefault();

            long idDocumento = cfd != null ? cfd.IdDocumento : 0;
            // A receipt not found, or one without IdDocumento, uses the configured
            // RutaRaizEmpresaSucursal as the storage root.
            if (idDocumento.Equals(0))
            {
                strRutaEliminar = spSettings.RutaRaizEmpresaSucursal;
            }
            else
            {
                // The returned array supplies empresa at index 0 and sucursal at index 1. RutaRaiz
                // "C:\R\", idBaseDatos 4 and {7, 2} give "C:\R\4\7\2\". This lookup passes null
                // rather than sqlTrans.
                id = servicioBaseDatos.ObtenerEmpresaSucursalPorIdDocumento(sm.cadenaConexion.ToString(), cfd.IdDocumento, null);
                strRutaEliminar = spSettings.RutaRaiz + sm.idBaseDatos.ToString() + "\\" + id.GetValue(0) + "\\" + id.GetValue(1) + "\\";
            }

            if (cfd != null)
            {
                strEmisorRfc = cfd.Emisor.Rfc;
                strFolio = cfd.Folio;
                strSerie = cfd.Serie;
                iNoAprobacion = cfd.NoAprobacion;
                iAnioAprobacion = cfd.AnoAprobacion;
            }
            else
            {
                strEmisorRfc = string.Empty;
                strFolio = string.Empty;
                strSerie = string.Empty;
                iNoAprobacion = 0;
                iAnioAprobacion = 0;
            }

            // The record is deleted even when the lookup above found nothing.
            _cfdDAO.MakeTransient(new Comprobante { Id = iId }, sqlTrans);
            Comprobante cfdR = ConsultarCFD(strEmisorRfc, strFolio, iNoAprobacion, strSerie, iAnioAprobacion, EstatusDoc.RECIBIDO);
            if (cfdR != null)
                _cfdDAO.MakeTransient(new Comprobante { Id = cfdR.Id }, sqlTrans);

            //Elimina los archivos de acuerdo al endpoint

            string rutaBase = spSettings.SystemUrl + strRutaEliminar + spSettings.RutaAlmacen;
            // The pieces are joined without separators, so strRutaArchivo must end with one.
            // "Facturas\" plus name "A15" yields "...Facturas\A15.xml" and "...Facturas\A15.pdf".
            string ruta = rutaBase + strRutaArchivo;
            if (Directory.Exists(ruta))
            {
                string fileXML = ruta + strNombreArchivo + ".xml";
                string filePDF = ruta + strNombreArchivo + ".pdf";
                string[] archivosAEliminar = new string[2] { fileXML, filePDF };
                foreach (string archivoAEliminar in archivosAEliminar)
                {
                    // A file is deleted only if it resolves inside rutaBase, so ".." segments in
                    // the arguments cannot reach files outside it.
                    if (EstaDentroDeRuta(rutaBase, archivoAEliminar) && File.Exists(archivoAEliminar)) File.Delete(archivoAEliminar);
                }
            }
        }

        /// <summary>
        /// Works like the transactional overload, but emitido chooses which lookup flag is used. It
        /// also deletes a third file ending in "_C.pdf". When sqlTrans is null, every step runs
        /// without a transaction.
        /// </summary>
        public void Eliminar(long iId, string strRutaArchivo = "", string strNombreArchivo = "", bool emitido = true, SqlTransaction sqlTrans = null)
        {
            VelleLio.Base.Handlers.PathSettings spSettings = (VelleLio.Base.Handlers.PathSettings)ConfigurationManager.GetSection("pathSettings");
            string strEmisorRfc;
            string strFolio;
            string strSerie;
            long iNoAprobacion;
            int iAnioAprobacion;
            string strRutaEliminar = string.Empty;
            int[] id = new int[0];

            IApplicationContext contexto = ContextRegistry.GetContext();
            IServiciosBaseDatos servicioBaseDatos = contexto.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;

            Comprobante cfd = ObtenerComprobantes("-1", "", null, null, TipoComprobante.TODOS, "", 0, "", "", "", "", emitido, EstatusDoc.TODOS, 0, 0, iId, 0, 0, 0, TipoCFD.Cfd, false, 0, "", "", "").FirstOrDefault();

            long idDocumento = cfd != null ? cfd.IdDocumento : 0;
            if (idDocumento.Equals(0))
            {
                strRutaEliminar = spSettings.RutaRaizEmpresaSucursal;
            }
            else
            {
                // Unlike the other overload, the caller's transaction (possibly null) is passed to
                // this lookup.
                id = servicioBaseDatos.ObtenerEmpresaSucursalPorIdDocumento(sm.cadenaConexion.ToString(), cfd.IdDocumento, sqlTrans);
                strRutaEliminar = spSettings.RutaRaiz + sm.idBaseDatos.ToString() + "\\" + id.GetValue(0) + "\\" + id.GetValue(1) + "\\";
            }

            if (cfd != null)
            {
                strEmisorRfc = cfd.Emisor.Rfc;
                strFolio = cfd.Folio;
                strSerie = cfd.Serie;
                iNoAprobacion = cfd.NoAprobacion;
                iAnioAprobacion = cfd.AnoAprobacion;
            }
            else
            {
                strEmisorRfc = string.Empty;
                strFolio = string.Empty;
                strSerie = string.Empty;
                iNoAprobacion = 0;
                iAnioAprobacion = 0;
            }
            // The DAO is called with or without the transaction depending on whether one was
            // supplied.
            if (sqlTrans != null)
                _cfdDAO.MakeTransient(new Comprobante { Id = iId }, sqlTrans);
            else
                _cfdDAO.MakeTransient(new Comprobante { Id = iId });

            Comprobante cfdR = ConsultarCFD(strEmisorRfc, strFolio, iNoAprobacion, strSerie, iAnioAprobacion, EstatusDoc.RECIBIDO);
            if (cfdR != null)
                if (sqlTrans != null)
                    _cfdDAO.MakeTransient(new Comprobante { Id = cfdR.Id }, sqlTrans);
                else
                    _cfdDAO.MakeTransient(new Comprobante { Id = cfdR.Id });

            //Elimina los archivos de acuerdo al endpoint

            string rutaBase = spSettings.SystemUrl + strRutaEliminar + spSettings.RutaAlmacen;
            string ruta = rutaBase + strRutaArchivo;
            if (Directory.Exists(ruta))
            {
                string fileXML = ruta + strNombreArchivo + ".xml";
                string filePDF = ruta + strNombreArchivo + ".pdf";
                string fileCCP = ruta + strNombreArchivo + "_C.pdf";
                string[] archivosAEliminar = new string[3] { fileXML, filePDF, fileCCP };
                foreach (string archivoAEliminar in archivosAEliminar)
                {
                    if (EstaDentroDeRuta(rutaBase, archivoAEliminar) && File.Exists(archivoAEliminar)) File.Delete(archivoAEliminar);
                }
            }
        }

        /// <summary>
        /// Returns true when ruta resolves to a location under rutaBase. Both are normalised with
        /// GetFullPath and compared case-insensitively. A trailing separator is added so that base
        /// "C:\data" does not accept "C:\data2\x.xml". An empty base means the current directory,
        /// and any path error gives false.
        /// </summary>
        private static bool EstaDentroDeRuta(string rutaBase, string ruta)
        {
            try
            {
                string baseCompleta = string.IsNullOrEmpty(rutaBase) ? Directory.GetCurrentDirectory() : Path.GetFullPath(rutaBase);
                if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseCompleta += Path.DirectorySeparatorChar;
                return Path.GetFullPath(ruta).StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads sent, not-yet-flagged CFDI with a UUID whose cancellation date falls in the range
        /// and checks each with VerificaEstadoCFDIenSAT. Rows for which the check returns true are
        /// returned; the others get cfdiCanceladoEnSat = 1. All updates commit together at the end.
        /// </summary>
        public IList<Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion, bool ejecutarSockets)
        {
            IApplicationContext contexto = ContextRegistry.GetContext();
            IServiciosBaseDatos servicioBaseDatos = contexto.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
            IList<Comprobante> cfd = new List<Comprobante>();

            // Style 112 formats the cancellation date as yyyymmdd, so both bounds must be in that
            // form for the string comparison. Single quotes in them are doubled.
            string strQuery = "select id, emisorRFC, receptorRFC, serie, folio, fecha, fechaCancelacion, totalImporte,isnull(uuid,'') from tblCFD with(nolock) where isnull(cfdiCanceladoEnSat,0) = 0 and isnull(uuid,'') != '' and cfdEnviado = 1 and convert(varchar,fechaCancelacion,112) between '" + (fechaInicio ?? "").Replace("'", "''") + "' and '" + (fechaFin ?? "").Replace("'", "''") + "'";

            SqlConnection sc = new SqlConnection(cadenaConexion);
            try
            {
                sc.Open();

                SqlTransaction sqlTrans = sc.BeginTransaction();
                SqlCommand cmd = sc.CreateCommand();
                cmd.Connection = sc;
                cmd.CommandType = System.Data.CommandType.Text;
                // CommandTimeout is measured in seconds.
                cmd.CommandTimeout = 900000;
                cmd.Transaction = sqlTrans;

                try
                {
                    // The read goes through servicioBaseDatos on its own connection, outside
                    // sqlTrans; only the updates below run in the transaction.
                    DataTable dtrR = servicioBaseDatos.ObtenerDataTable(cadenaConexion, strQuery);

                    int pos = 0;
                    int totalReg = 0;

                    if (dtrR != null)
                    {
                        foreach (DataRow dr in dtrR.Rows)
                        {
                            totalReg = dtrR.Rows.Count;

                            // Columns are read by position in the SELECT order. A NULL fecha,
                            // fechaCancelacion or totalImporte, or a non-bigint id, fails the cast
                            // and rolls back every update.
                            Comprobante cfdi = new Comprobante
                            {
                                Id = (long)dr[0],   //Id del CFDi en la Base de datos
                                Emisor = new Emisor
                                {
                                    Rfc = dr[1].ToString(),
                                },
                                Receptor = new Receptor
                                {
                                    Rfc = dr[2].ToString(),
                                },
                                Serie = (dr[3] != DBNull.Value) ? dr[3].ToString() : null,
                                Folio = dr[4].ToString(),
                                Fecha = (DateTime)dr[5],
                                FechaCancelacion = (DateTime)dr[6],
                                Total = (decimal)dr[7],
                                UUID = dr[8].ToString()
                            };

                            // Sends progress such as "Revisando 3 de 10" to the socket of the
                            // current session.
                            if (ejecutarSockets) CFSocketServer.EscribirSocket(string.Format("Revisando {0} de {1}", ++pos, totalReg), System.Web.HttpContext.Current.Session.SessionID);
                            if (VerificaEstadoCFDIenSAT(cfdi.Emisor.Rfc, cfdi.Receptor.Rfc, cfdi.Total, cfdi.UUID, cfdi.Serie, cfdi.Folio))
                                cfd.Add(cfdi);
                            else
                            {
                                // The update joins the transaction, so any later exception rolls
                                // it back together with all earlier flags.
                                cmd.CommandText = "update tblcfd set cfdiCanceladoEnSat = 1 where id = " + cfdi.Id;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    sqlTrans.Rollback();
                    throw ex;
                }
                // Committed only after every row was checked.
                sqlTrans.Commit();
            }
            finally
            {
                // Disposing the connection also closes it, whether or not an exception occurred.
                if (sc != null) sc.Dispose();
            }

            return cfd;
        }
    }
}
