/*
 * Turns stored CFDI comprobantes into report rows and updates their SAT cancellation status, as
 * part of the ServiciosCFD service class. XmlNominaToComprobante parses a stamped payroll XML into
 * a flat list of ReciboNomina rows. Each row pairs one perception with one deduction, and the
 * header and stamp data are copied onto every row. ActualizarDatosCancelacionCFDI writes the
 * cancellation flag and message for a tblCFD record, either through a connection string or through
 * a transaction the caller opened. ObtenerDiarioCF loads comprobantes through ObtenerComprobantes,
 * then normalizes, filters and sorts them, and expands each one into ComprobanteFiscal rows built
 * by ObtenerComprobanteFiscal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

using Spring.Context;
using Spring.Context.Support;

using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.CFD;
using VelleLio.CFD.Core;

using VelleLio.Infraestructure.Data;
using VelleLio.Base.Data;

using Ionic.Zip;

using System.Xml.Serialization;

using System.Xml;
using VelleLio.Base.View;
using VelleLio.Base.Utils;

using VelleLio.Infraestructure.Core;
using VelleLio.Base.Sockets;
using VelleLio.CFDI.Core;
using log4net;

using VelleLio.CFD.Documentos;
using NHibernate;
using VelleLio.Patrones;
using System.Windows.Forms;

using VelleLio.Base.Servicios;

using VelleLio.CFDI.Documentos;
using System.Data;
using VelleLio.DescargaSAT;

namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosCFD : IServiciosCFD
    {
        /// <summary>
        /// Entrega una lista de objeto recibonomina para sacar el comp nom
        /// </summary>
        /// <param name="strXML"></param>
        /// <returns></returns>

        public IList<ReciboNomina> XmlNominaToComprobante(string strXML)
        {
            // Holds the result rows. A single row can carry one perception and one deduction side
            // by side, so the row count is the larger of the distinct perception and distinct
            // deduction counts.
            IList<ReciboNomina> listRecibo = new List<ReciboNomina>();
            XmlDocument Documento = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the document
            // references.
            Documento.XmlResolver = null;

            Documento.LoadXml(strXML);
            // These keep the values of the last Nomina node visited, and that single CURP and
            // employee number is later stamped on every row.
            string CURP = "";
            string NumEmpleado = "";
            decimal sueldobase = 0;

            // Matching on local-name() ignores namespace prefixes, so the cfdi and nomina elements
            // are found without an XmlNamespaceManager.
            XmlNode nodoComprobante = Documento.SelectSingleNode("*[local-name()='Comprobante']");
            XmlNodeList Nodes = Documento.SelectNodes("*[local-name()='Comprobante']/*[local-name()='Complemento']/*[local-name()='Nomina']");

            foreach (XmlNode Nodo in Nodes)
            {
                // The indexer returns null for a missing attribute, so a Nomina node without CURP
                // or NumEmpleado throws NullReferenceException here.
                CURP = Nodo.Attributes["CURP"].Value;
                NumEmpleado = Nodo.Attributes["NumEmpleado"].Value;
                XmlNodeList Nodes2 = Nodo.SelectNodes("*[local-name()='Percepciones']");
                
                foreach (XmlNode Nodo2 in Nodes2)
                {                    
                    XmlNodeList Nodes3 = Nodo2.SelectNodes("*[local-name()='Percepcion']");

                    foreach (XmlNode Nodo3 in Nodes3)
                    {

                        ReciboNomina recibo;
                        string clave = Nodo3.Attributes["Clave"].Value.ToString();
                        string concepto = Nodo3.Attributes["Concepto"].Value.ToString();
                        // The amount is the taxed part plus the exempt part. For example,
                        // ImporteGravado 1000.00 and ImporteExento 250.50 give 1250.50.
                        // decimal.Parse uses the current culture.
                        decimal importe = decimal.Parse(Nodo3.Attributes["ImporteGravado"].Value.ToString()) + decimal.Parse(Nodo3.Attributes["ImporteExento"].Value.ToString());


                        // Every perception with clave 001, across all Nomina nodes, adds to the
                        // base salary. Two entries of 5000 and 3000 give 8000.
                        if (clave == "001" )
                        {
                            sueldobase = sueldobase + importe;
                        }
                        // Perceptions that share a clave are merged into the first row holding
                        // that clave, and that row keeps the concept text of the first occurrence.
                        if (listRecibo.Where(f => f.ClavePersepcion == clave).Count() > 0)
                        {
                            foreach (ReciboNomina item in listRecibo)
                            {
                                recibo = item;
                                if (recibo.ClavePersepcion == clave)
                                {
                                    recibo.ImportePersepcion += importe;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            listRecibo.Add(new ReciboNomina
                            {
                                ClavePersepcion = clave,
                                ConeptoPersepcion = concepto,
                                ImportePersepcion = importe
                            });

                        }

                    }

                }
            }


            // Deductions are processed only after all perceptions, so they fill the empty
            // deduction slots of perception rows before any new row is added.
            foreach (XmlNode Nodo in Nodes)
            {
                XmlNodeList Nodes2 = Nodo.SelectNodes("*[local-name()='Deducciones']");
                
                foreach (XmlNode Nodo2 in Nodes2)
                {

                    XmlNodeList Nodes3 = Nodo2.SelectNodes("*[local-name()='Deduccion']");

                    foreach (XmlNode Nodo3 in Nodes3)
                    {
                        bool flag = false;
                        ReciboNomina recibo;
                        string clave = Nodo3.Attributes["Clave"].Value.ToString();
                        string concepto = Nodo3.Attributes["Concepto"].Value.ToString();
                        decimal importe = decimal.Parse(Nodo3.Attributes["ImporteGravado"].Value.ToString()) + decimal.Parse(Nodo3.Attributes["ImporteExento"].Value.ToString());
                        

                        // A deduction whose clave already has a row is summed into that row, just
                        // as repeated perceptions are.
                        if ( listRecibo.Where (f => f.ClaveDeduccion == clave).Count() >0)
                        {
                            foreach (ReciboNomina item in listRecibo)
                            {
                                recibo = item;
                                if (recibo.ClaveDeduccion == clave)
                                {
                                    recibo.ImporteDeduccion += importe;
                                    break;
                                }
                            }
                        }
                        else
                        {

                            // Otherwise the deduction goes into the first row with no deduction
                            // yet. For example, with 3 perception rows and 4 distinct deductions,
                            // deductions 1 to 3 fill rows 1 to 3.
                            foreach (ReciboNomina item in listRecibo)
                            {
                                recibo = item;
                                if (string.IsNullOrEmpty(recibo.ClaveDeduccion))
                                {
                                    recibo.ClaveDeduccion = clave;
                                    recibo.ImporteDeduccion = importe;
                                    recibo.ConeptoDeduccion = concepto;
                                    flag = true;
                                    break;
                                }
                            }

                            // No free slot is left, so a row holding only deduction data is
                            // appended. In the same example, this is where the 4th deduction goes.
                            if (!flag)
                            {
                                listRecibo.Add(new ReciboNomina
                                {
                                    ClaveDeduccion = clave,
                                    ConeptoDeduccion  = concepto,
                                    ImporteDeduccion = importe
                                });
                            }
                        }


                    }

                }
            }


            // Every row receives identical header, emitter, receiver and stamp values. If no
            // perceptions or deductions were found, the list is empty and is returned without
            // header data.
            foreach (ReciboNomina item in listRecibo)
            {
                ReciboNomina recibo;
                recibo = item;
                recibo.Curp = CURP;
                recibo.NumEmpleado = NumEmpleado;
                // The TimbreFiscalDigital node must exist; it is looked up again for each stamp
                // field below.
                recibo.CertificadoSAT = nodoComprobante.SelectSingleNode("*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']").Attributes["noCertificadoSAT"].Value;
                recibo.CertificadoEmisor = nodoComprobante.Attributes["noCertificado"].Value;
                recibo.EmisorNombre = nodoComprobante.SelectSingleNode("*[local-name()='Emisor']").Attributes["nombre"].Value;
                recibo.EmisorRegimen = nodoComprobante.SelectSingleNode("*[local-name()='Emisor']/*[local-name()='RegimenFiscal']").Attributes["Regimen"].Value;
                recibo.EmisorRFC = nodoComprobante.SelectSingleNode("*[local-name()='Emisor']").Attributes["rfc"].Value;
                recibo.FechaEmision = nodoComprobante.Attributes["fecha"].Value;
                // Folio is the only optional header attribute here, and it becomes an empty string
                // when absent. Every other attribute read in this loop must be present.
                recibo.Folio = nodoComprobante.Attributes["folio"] != null ? nodoComprobante.Attributes["folio"].Value : "";
                recibo.LugarExpedicion = nodoComprobante.Attributes["LugarExpedicion"].Value;
                recibo.MetodoDePago = nodoComprobante.Attributes["metodoDePago"].Value;
                recibo.Periodo = "";
                recibo.FechaCertificacion = nodoComprobante.SelectSingleNode("*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']").Attributes["FechaTimbrado"].Value;
                recibo.SelloEmisor = nodoComprobante.Attributes["sello"].Value;
                recibo.SelloSAT = nodoComprobante.SelectSingleNode("*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']").Attributes["selloSAT"].Value;
                recibo.ReceptorNombre = nodoComprobante.SelectSingleNode("*[local-name()='Receptor']").Attributes["nombre"].Value;
                recibo.RfcReceptor = nodoComprobante.SelectSingleNode("*[local-name()='Receptor']").Attributes["rfc"].Value;
                // The format gives thousands grouping and two decimals using the current culture's
                // separators. For example, 8000 becomes "8,000.00".
                recibo.SueldoBase = sueldobase.ToString("#,##0.00");
                recibo.Uuid = nodoComprobante.SelectSingleNode("*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']").Attributes["UUID"].Value;
                recibo.TotalPagado = decimal.Parse(nodoComprobante.Attributes["total"].Value);
                // The amount in words is built from the comprobante total, not from the sum of the
                // rows.
                recibo.TotalLetra = new ConvertirImporteALetras().Espanol( recibo.TotalPagado);


                string cadenaOriginal ="";
                DateTime? fechaCertificacionSAT = null;
                // The original string is built from the stamp XML alone and returned through the
                // ref parameter. Only cadenaOriginal is kept on the row.
                ComprobanteFiscalBase.GenerarCadenaOriginal(nodoComprobante.SelectSingleNode("*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']").OuterXml, ref cadenaOriginal,
                                                            ref fechaCertificacionSAT, EnumTipoComprobanteEmitir.Nomina, true);
              
                recibo.CadenaOriginal = cadenaOriginal;


                }


            return listRecibo;

        }


        #region Actualización de estados de cancelación

        /// <summary>
        /// A non-empty cadenaConexion takes precedence. Otherwise the update runs on sqltran, which
        /// the caller must commit or roll back. When both are missing, nothing is executed.
        /// </summary>
        public void ActualizarDatosCancelacionCFDI(long idCfdi, bool sincronizadoSAT, string mensaje, string cadenaConexion, SqlTransaction sqltran = null, string idCancelacionAsincrona="")
        {
            try
            {
                // The database service is resolved by name from the Spring context on every call.
                var _appContext = ContextRegistry.GetContext();
                var srvBD = _appContext.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
                StringBuilder query = new StringBuilder();

                query.Append("update tblCFD ");
                // The PAC cancellation identifier column is written only when an asynchronous
                // cancellation id is supplied.
                if (!string.IsNullOrEmpty( idCancelacionAsincrona))
                {
                    // Single quotes are doubled so the text stays inside its SQL literal, and a
                    // null message becomes empty. For example, O'K is written as 'O''K'. The id
                    // also has its double quotes removed.
                    query.Append(string.Format(" set canceladoSAT = {0}, mensajeCancelacionSAt = '{1}', uuidCancelaciónPac = '{2}' ",sincronizadoSAT ? "1" : "0", (mensaje ?? "").Replace("'", "''"),  idCancelacionAsincrona.Replace("\"","").Replace("'", "''")));
                }
                else
                {
                    query.Append(string.Format(" set canceladoSAT = {0}, mensajeCancelacionSAt = '{1}' ", sincronizadoSAT ? "1" : "0", (mensaje ?? "").Replace("'", "''")));
                }
                

                // idCfdi is a long, so it is appended to the query as a plain number.
                query.Append(" where id = " + idCfdi);
                

                if (!string.IsNullOrEmpty(cadenaConexion))
                {
                    srvBD.ExecuteNonQuery(cadenaConexion, query.ToString(), null);
                }
                else
                {
                    if(sqltran != null)
                    {
                        // The command is created on the transaction's own connection and enlisted
                        // in that transaction, so the update is part of the caller's unit of work.
                        SqlCommand cmd = sqltran.Connection.CreateCommand();
                        cmd.Transaction = sqltran;
                        cmd.CommandText = query.ToString();
                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                // The logger is named after the current HTTP request URL, so this handler depends
                // on HttpContext.Current.
                ILog log4net = LogManager.GetLogger(System.Web.HttpContext.Current.Request.Url.ToString());
                log4net.Error("Error al actualizar estatus de cancelación: " + idCancelacionAsincrona);
                // The error is rethrown after logging, so the caller still sees the failure.
                throw ex;
            }


        }
        #endregion
        #region Reporte: Diario de CF

        /// <summary>
        /// Filtra comprobantes fiscales según los criterios seleccionados en los parámetros del reporte
        /// </summary>
        /// <param name="rptParametros">Parámetros del reporte</param>
        /// <returns>Listado de comprobantes fiscales</returns>
        public IList<object> ObtenerDiarioCF(rptDiarioCFUI rptParametros)
        {
            List<object> lRetorno = new List<object>();

            // The range covers whole days. The start date is moved to 00:00:00 and the end date to
            // 23:59:59, whatever times the parameters held.
            DateTime? dFechaI = new DateTime(rptParametros.FechaInicio.Year, rptParametros.FechaInicio.Month, rptParametros.FechaInicio.Day, 0, 0, 0);
            DateTime? dFechaF = new DateTime(rptParametros.FechaFin.Year, rptParametros.FechaFin.Month, rptParametros.FechaFin.Day, 23, 59, 59);
            bool bEmitido = rptParametros.TipoReporte == enumTipoReporteDiarioCF.Emitido;
            // An empty Serie is passed to ObtenerComprobantes as "-1", and a null Folio is passed
            // as an empty string.
            string sSerie = string.IsNullOrEmpty(rptParametros.Serie) ? "-1" : rptParametros.Serie;
            string sFolioI = rptParametros.Folio == null ? "" : rptParametros.Folio;
            // Only TipoComprobante values 1 to 3 are kept; any other value, such as 5, becomes 0.
            TipoComprobante tipocomprobante = (TipoComprobante)((rptParametros.TipoComprobante > 0 && rptParametros.TipoComprobante < 4) ? rptParametros.TipoComprobante : 0);
            // The query is narrowed to cancelled documents only when EstadoSAT asks for cancelled;
            // every other choice passes default(EstatusDoc).
            EstatusDoc estatusdoc = rptParametros.EstadoSAT == (int)enumEstatusCancelacionSAT.Cancelado ? EstatusDoc.Cancelado : default(EstatusDoc);
            IList<Comprobante> lComprobantes = ObtenerComprobantes(sSerie, sFolioI, dFechaI, dFechaF, tipocomprobante, "", 0, "", "", "", "", bEmitido, estatusdoc, 0, 0, 0, 0, 0, 0, 0, false,0,"","", ""); 
            foreach (Comprobante comp in lComprobantes)
            {
                // Any status other than Cancelado is normalized to Vigente. After this, the filter
                // below and the EstadoSAT text only ever see these two values.
                if (comp.Estatus != EstatusDoc.Cancelado)
                    comp.Estatus = EstatusDoc.Vigente;
                // Names and RFCs are uppercased and trimmed before sorting. A null value would
                // throw here.
                comp.Emisor.Rfc = comp.Emisor.Rfc.ToUpper().Trim();
                comp.Emisor.Nombre = comp.Emisor.Nombre.ToUpper().Trim();
                comp.Receptor.Rfc = comp.Receptor.Rfc.ToUpper().Trim();
                comp.Receptor.Nombre = comp.Receptor.Nombre.ToUpper().Trim();
            }
            // Any other EstadoSAT value keeps all loaded comprobantes.
            switch (rptParametros.EstadoSAT)
            {
                case (int)enumEstatusCancelacionSAT.Vigente:
                    lComprobantes = lComprobantes.Where(f => f.Estatus == EstatusDoc.Vigente).ToList();                       
                    break;

                case (int)enumEstatusCancelacionSAT.Cancelado:
                    lComprobantes = lComprobantes.Where(f => f.Estatus == EstatusDoc.Cancelado).ToList();                       
                    break;
            }
            // The rows are sorted again at the end. This earlier sort still matters, because LINQ
            // OrderBy is stable, so rows with equal final keys keep this order.
            switch (rptParametros.OrdenadoPor)
            {
                case (int)enumOrdenadoPorDiarioCF.TipoFecha:
                    lComprobantes = lComprobantes.OrderBy(f => f.TipoDeComprobante).ThenBy(f => f.Fecha).ThenBy(f => f.Estatus).ThenBy(f => f.Serie != null ? f.Serie : "").ThenBy(f => f.Folio).ToList();
                    break;
                case (int)enumOrdenadoPorDiarioCF.Cliente:
                    if (rptParametros.TipoReporte == enumTipoReporteDiarioCF.Emitido)
                    {
                        lComprobantes = lComprobantes.OrderBy(f => f.Receptor.Nombre.ToUpper().Trim()).ToList();
                    }
                    else
                    {
                        lComprobantes = lComprobantes.OrderBy(f => f.Emisor.Nombre.ToUpper().Trim()).ToList();
                    }
                    break;
            }

            // Each concept becomes its own row that repeats the comprobante totals. A null
            // Conceptos list yields one row without concept data, while an empty list yields no
            // rows.
            foreach (Comprobante comp in lComprobantes)
            {
                if (comp.Conceptos != null)
                {
                    foreach (Concepto concepto in comp.Conceptos)
                    {
                       
                        // A fresh ComprobanteFiscal is built for every concept, so each row is
                        // negated exactly once below.
                        var comprobanteFiscal = ObtenerComprobanteFiscal(comp, rptParametros.TipoReporte);
                        comprobanteFiscal.IdConcepto = concepto.Id;
                        comprobanteFiscal.NoIdentificacion = concepto.NoIdentificacion;
                        comprobanteFiscal.Descripcion = concepto.Descripcion;
                        comprobanteFiscal.Cantidad = concepto.Cantidad;
                        comprobanteFiscal.Unidad = concepto.Unidad;
                        comprobanteFiscal.ValorUnitario = concepto.ValorUnitario;
                        comprobanteFiscal.Importe = concepto.Importe;
                        // Cancelled documents show negative Subtotal, IVA and Total, so they
                        // subtract in report sums. For example, 1000 becomes -1000. IEPS and
                        // retained taxes keep their sign.
                        if (comp.Estatus == EstatusDoc.Cancelado)
                        {
                            comprobanteFiscal.Subtotal = comprobanteFiscal.Subtotal * -1;
                            comprobanteFiscal.IVA = comprobanteFiscal.IVA * -1;
                            comprobanteFiscal.Total = comprobanteFiscal.Total * -1;
                        }
                        lRetorno.Add(comprobanteFiscal);
                    }                        
                }
                else
                {
                    ComprobanteFiscal comprobanteFiscal = ObtenerComprobanteFiscal(comp, rptParametros.TipoReporte);
                    if (comp.Estatus == EstatusDoc.Cancelado)
                    {
                        comprobanteFiscal.Subtotal = comprobanteFiscal.Subtotal * -1;
                        comprobanteFiscal.IVA = comprobanteFiscal.IVA * -1;
                        comprobanteFiscal.Total = comprobanteFiscal.Total * -1;
                    }
                    lRetorno.Add(comprobanteFiscal);
                }
            }
            
            switch (rptParametros.OrdenadoPor)
            {
                case (int)enumOrdenadoPorDiarioCF.TipoFecha:
                    // The final order works on the report rows. SerieFolio sorts as text, so folio
                    // "10" comes before "9".
                    lRetorno = lRetorno.OrderBy(f => ((ComprobanteFiscal)f).TipoComprobanteNombre).ThenBy(f => ((ComprobanteFiscal)f).Fecha).ThenBy(f => ((ComprobanteFiscal)f).EstadoSAT).ThenBy(f => ((ComprobanteFiscal)f).SerieFolio).ToList();
                    break;
                case (int)enumOrdenadoPorDiarioCF.Cliente:
                    // In the Cliente order, rows are sorted by the displayed counterpart name and
                    // then by SerieFolio.
                    lRetorno = lRetorno.OrderBy(f => ((ComprobanteFiscal)f).ClienteNombre.ToUpper().Trim()).ThenBy(f => ((ComprobanteFiscal)f).SerieFolio).ToList();
                    break;
            }

            return lRetorno;
        }

        /// <summary>
        /// Maps one comprobante to a report row. For received reports, the Cliente fields take the
        /// emitter's RFC and name instead of the receiver's.
        /// </summary>
        private ComprobanteFiscal ObtenerComprobanteFiscal(Comprobante _comprobante, enumTipoReporteDiarioCF _tipoReporte)
        {
            // Fecha drops the time of day. Subtotal is net of discount: SubTotal 1000 with
            // Descuento 100 gives 900. SerieFolio joins serie and folio and marks cancellation:
            // serie A, folio 15, cancelled gives A15C.
            ComprobanteFiscal comprobanteFiscal = new ComprobanteFiscal()
            {
                Id = _comprobante.Id,
                TipoComprobanteNombre = _comprobante.TipoDeComprobante.ToString().ToUpper(),
                Fecha = new DateTime(_comprobante.Fecha.Year, _comprobante.Fecha.Month, _comprobante.Fecha.Day),
                EstadoSAT = _comprobante.Estatus.ToString(),
                EmisorRFC = _comprobante.Emisor.Rfc.Trim(),
                ClienteRFC = _tipoReporte == enumTipoReporteDiarioCF.Emitido ? _comprobante.Receptor.Rfc.Trim() : _comprobante.Emisor.Rfc.Trim(),
                ClienteNombre = _tipoReporte == enumTipoReporteDiarioCF.Emitido ? _comprobante.Receptor.Nombre.Trim() : _comprobante.Emisor.Nombre.Trim(),
                SerieFolio = string.Format("{0}{1}{2}", _comprobante.Serie, _comprobante.Folio, _comprobante.Estatus == EstatusDoc.Cancelado ? "C" : ""),
                Subtotal = _comprobante.SubTotal - _comprobante.Descuento,
                IVA = _comprobante.TotalImporteIva,
                IEPS = _comprobante.TotalImporteIEPS,
                ISRRetenido = _comprobante.TotalImporteISRRetenido,
                IVARetenido = _comprobante.TotalImporteIVARetenido,
                ImpLocTrasladado = _comprobante.TotalImporteImpLocTrasladado,
                ImpLocRetenido = _comprobante.TotalImporteImpLocRetenido,
                Total = _comprobante.Total,
                UUID = _comprobante.UUID
            };            
            return comprobanteFiscal;            
        }
        #endregion

        #region Búsqueda genérica

        public object BusquedaGenericaSQL(string textoBusqueda, string campos, int limite, string @where)
        {
            // The search runs inside the current NHibernate transaction for sm.currentDataBase,
            // and sm.idUsuario is converted to int for the DAO call.
            return _cfdDAO.BusquedaGenericaSQL(textoBusqueda, campos, limite, @where
                , NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase),Convert.ToInt32(sm.idUsuario));
        }
        #endregion
    }
}
