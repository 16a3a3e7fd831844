/*
 * Builds, saves and reads back fiscal receipts of the CFD and CFDI kinds. Guardar first looks for
 * an already emitted record with the same issuer, folio and series, and either rejects it or
 * deletes it. It then fills a Comprobante with the issuer, receiver, taxes and line items taken
 * from string arrays. It collects the print and signing settings in a DatosExternos bag and passes
 * both to a document class chosen by receipt type, which saves them inside the transaction taken
 * at construction. ConsultarXML and ConsultarXMLPorId look up stored records through
 * ObtenerComprobantes and return the stored XML as text or as a saved file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Xml;
using VelleLio.Base.Data;
using VelleLio.Base.Excepciones;
using VelleLio.Base.Utils;
using VelleLio.Base.View;
using VelleLio.CFD;
using VelleLio.CFD.Core;
using VelleLio.CFD.Core.Complementos;
using VelleLio.CFD.Documentos;
using VelleLio.CFD.Handlers;
using VelleLio.CFD.ValueObjects;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Infraestructure.ValueObjects;
using Spring.Context;
using Spring.Context.Support;
using EntityFilter=VelleLio.CFD.Documentos.EntityFilter;
using HmacSha1=VelleLio.Base.Utils.HmacSha1;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Clase que contiene los metodos del core de comprobante fiscales
    /// </summary>
    public partial class ServiciosCFD : IServiciosCFD
    {
        /// <summary>
        /// Taken once from the session name in the constructor, then shared by Eliminar and
        /// GuardarCFD inside Guardar. Deleting a replaced CFD and saving the new one therefore run
        /// on the same transaction.
        /// </summary>
        private readonly SqlTransaction _sqlTrans;
        private CFDDAO _cfdDAO;
        /// <summary>
        /// Assigned only by the three-argument constructor; the two-argument constructor leaves it
        /// null.
        /// </summary>
        private IAddendaDAO _DAOAddenda;
        private SessionManager sm = new SessionManager();

        #region Constructores

        /// <summary>
        /// Both constructors resolve the current transaction from the session name before storing
        /// the DAOs.
        /// </summary>
        public ServiciosCFD(string sesion, CFDDAO _CFDDAO, IAddendaDAO daoAddenda)
        {
            //Se obtiene la conexión actual
            _sqlTrans = NHibernateHelper.Instance.GetCurrentTransaction(sesion);

            _cfdDAO = _CFDDAO;
            _DAOAddenda = daoAddenda;
        }

        /// <summary>
        /// Same as the constructor above, except that _DAOAddenda stays null.
        /// </summary>
        public ServiciosCFD(string sesion, CFDDAO _CFDDAO)
        {
            //Se obtiene la conexión actual
            _sqlTrans = NHibernateHelper.Instance.GetCurrentTransaction(sesion);

            _cfdDAO = _CFDDAO;
        }

        #endregion

        /// <summary>
        /// Each call saves one receipt: it checks for a duplicate, builds a Comprobante in several
        /// steps, gathers DatosExternos, then calls GuardarCFD. Tax and line item lists arrive as
        /// positional string arrays, and the loops below parse them. Several optional arguments
        /// change control flow: permiteActualizar, fechaCancelacion and tipoComplemento.
        /// tipoComplemento is overwritten with 2 whenever a local tax row has an amount above zero.
        /// </summary>
        public void Guardar(string strFolio, DateTime dtFecha, long iNoAprobacion, int iAnoAprobacion,
                            string strFormaDePago,
                            decimal dSubtotal, decimal dTotal, int iTipoComprobante, long iIdDoc, string strSerie,
                            string strCondPago, decimal dDescuento, string strMotDscto, string strMetodoDePago,
                            string strEmiRfc, string strEmiNombre, string strEmiCalle, string strEmiMunicipio,
                            string strEmiEstado, string strEmiPais, string iEmiCodigoPostal, string strEmiNoExterior,
                            string strEmiNoInterior, string strEmiColonia, string strEmiLocalidad, string strEmiReferencia,
                            bool bMismoDomicilioExpedicion, string strExpPais, string strExpCalle, string strExpNoExterior,
                            string strExpNoInterior, string strExpColonia, string iExpCodigoPostal, string strExpMunicipio,
                            string strExpEstado, string strExpLocalidad, string strExpReferencia, string strRecRfc,
                            string strRecPais, string strRecNombre, string strRecCalle, string strRecNoExterior,
                            string strRecNoInterior, string strRecColonia, string iRecCodigoPostal,
                            string strRecMunicipio, string strRecEstado, string strRecLocalidad, string strRecReferencia,
                            string strRutaCertificado, string strRutaLlave, string strContrasenaLlave,
                            List<String[]> htImpTrasl, List<String[]> htImpRet, List<String[]> htConceptos,
                            string strRutaRpx, string strRutaAlmacen, string strXMLAddenda, string strLogotipoRpx,
                            bool bValidarCSD, string rutaPAC, string usuarioPAC, string passwordPAC,
                            long iComp = 0, string tipoCambio = "",
                            string moneda = "", EnumTipoComprobanteEmitir tipoComprobanteEmitir = EnumTipoComprobanteEmitir.CFD,
                            int tipoAddenda = 0, int idEmpresa = 0, bool esInterfaz = false, string razones = "", string etiquetaIVA = "",
                            string etiquetaISR = "", string etiquetaIVARetenido = "", string etiquetaIEPS = "",
                            string razonCliente = "", string[] etiquetasExtras = null,bool esVistaPrevia=false,string observacionesCancelacion="",
                            string strXMLComplemento="",int tipoComplemento=0, IList<string> regimenesFiscales=null, int numeroRegistrosPagina=0,
                            string etiquetaRetencionLocal="",List<string[]> impRetLocal=null, string nombreImpuestoRetencionLocal="",List<string[]> htImpLoc=null,
                            string nombreImpuestoTrasladadoLocal="",string regimenFiscal="",string numeroCuenta="",string horaVistaPrevia="",
                            bool permiteActualizar=false,bool imprimir24Horas=false,DateTime? fechaCancelacion=null,
                            string etiquetaILT="", bool noGenerarPDF=false, bool bEsAmortizacion = false, int idSucursal = 0, decimal montoFolioFiscalOriginal = 0,
                            DateTime? fechaFolioFiscalOriginal = null, string folioFiscalOriginal = "",string retencionDevolucionArticulo="",
                            string strFormatoCantidad="",decimal totalSincargos=0,Hashtable datoscartaporte=null,Hashtable textosSubtotales=null,
                            bool mostrarRetencionDevolucionArticulo=false,object inforMedica=null, string leyendaReguardo="",
                            int numeroHojaLeyendaResguardo=0, bool esPruebaCFDI=false, List<string[]> listaInformacionAduanera = null)
        {
            decimal importeAdicional = 0;
            // Filled below by ConsultarCFD with any emitted record that matches the issuer RFC,
            // folio, approval number, series and approval year.
            Comprobante comprobante = null;

            //Se invoca al metodo para obtener el CFD del Docto, con el metodo servicio 
            comprobante = ConsultarCFD(strEmiRfc, strFolio, iNoAprobacion, strSerie, iAnoAprobacion,
                                        EstatusDoc.Emitido, 0, iComp);

            // The postal code service is resolved by name from the Spring context. The receiver
            // country is looked up by its name; a null result only means no TextoCP entry is added
            // further down.
            var appContext = ContextRegistry.GetContext();
            var catalogosCP = (IServiciosCodigoPostal)appContext.GetObject("ServiciosCodigoPostal");
            VelleLio.Infraestructure.Core.Pais paisConsulato = catalogosCP.ObtenerPaisPorNombre(strRecPais);

            // An existing record is checked only when no cancellation date is given; with
            // fechaCancelacion set, the new record is saved without touching the old one.
            if (comprobante != null && !fechaCancelacion.HasValue)
            {
                switch (tipoComprobanteEmitir)
                {
                    // A CFD can be replaced only when permiteActualizar is true; the old record is
                    // deleted by Id on the shared transaction before the new one is built.
                    case EnumTipoComprobanteEmitir.CFD:
                        if (!permiteActualizar) throw new VelleLioException("El CFD ya se registró anteriormente.");
                        Eliminar(comprobante.Id, "", "", true, _sqlTrans);
                        break;
                    // A CFDI that already exists is always rejected, whatever permiteActualizar
                    // says.
                    case EnumTipoComprobanteEmitir.CFDI:
                        throw new VelleLioException("El CFDI ya se registró anteriormente.");
                }
            }

            DateTime dtFechaFormat = dtFecha;
            Comprobante _cfd = null;
            // The CFD constructor takes the approval number and year, while the CFDI constructor
            // takes tipoCambio, moneda and idSucursal instead. The code below needs one of these
            // two enum values, because with any other value _cfd stays null.
            switch (tipoComprobanteEmitir)
            {
                case EnumTipoComprobanteEmitir.CFD:
                    string regimenFiscalCfd = regimenFiscal;
                    string numeroCuentaCfd = numeroCuenta;
                    _cfd = new Comprobante(strFolio, dtFechaFormat, iNoAprobacion, iAnoAprobacion, strFormaDePago, dSubtotal, dTotal, (TipoComprobante)iTipoComprobante, iIdDoc, strSerie, strCondPago, dDescuento, strMotDscto, strMetodoDePago, (int)iTipoComprobante, idEmpresa, 60, regimenFiscalCfd, numeroCuentaCfd,0,"");
                    break;
                case EnumTipoComprobanteEmitir.CFDI:
                    string regimenFiscalCfdi = regimenFiscal;
                    string numeroCuentaCfdi = numeroCuenta;
                    int idempresa = idEmpresa;
                    int idsucursal = idSucursal;
                    _cfd = new Comprobante(strFolio, dtFechaFormat, strFormaDePago, dSubtotal, dTotal, (TipoComprobante)iTipoComprobante, iIdDoc, strSerie, strCondPago, dDescuento, strMotDscto, strMetodoDePago, (int)iTipoComprobante, tipoCambio, moneda, regimenFiscalCfdi, numeroCuentaCfdi, idempresa, idsucursal);
                    break;
            }

            // The original folio data is copied for both receipt kinds, even when left at the
            // defaults of 0, null and empty.
            _cfd.MontoFolioFiscalOriginal = montoFolioFiscalOriginal;
            _cfd.FechaFolioFiscalOriginal = fechaFolioFiscalOriginal;
            _cfd.FolioFiscalOriginal = folioFiscalOriginal;
            
            // The issuer postal code and exterior and interior numbers are passed without DCI,
            // unlike the other issuer fields.
            _cfd.AgregarEmisor(DCI(strEmiRfc), DCI(strEmiNombre), DCI(strEmiCalle), DCI(strEmiMunicipio), DCI(strEmiEstado),
                            DCI(strEmiPais), iEmiCodigoPostal.ToString(), strEmiNoExterior, strEmiNoInterior, DCI(strEmiColonia),
                            DCI(strEmiLocalidad), DCI(strEmiReferencia), bMismoDomicilioExpedicion);

            // A separate place of issue is added only when the caller says it differs from the
            // issuer address.
            if (!bMismoDomicilioExpedicion)
            {
                _cfd.AgregarExpedicion(DCI(strExpPais), DCI(strExpCalle), DCI(strExpNoExterior), DCI(strExpNoInterior),
                                   DCI(strExpColonia), iExpCodigoPostal.ToString(),
                                   DCI(strExpMunicipio), DCI(strExpEstado), DCI(strExpLocalidad), DCI(strExpReferencia));
            }

            _cfd.AgregarReceptor(DCI(strRecRfc), DCI(strRecPais), DCI(strRecNombre), DCI(strRecCalle), DCI(strRecNoExterior),
                                DCI(strRecNoInterior), DCI(strRecColonia), DCI(iRecCodigoPostal.ToString()),
                                DCI(strRecMunicipio), DCI(strRecEstado), DCI(strRecLocalidad), DCI(strRecReferencia));

            #region Impuestos Trasladados/Retenidos
            // Each row holds [0] tax name, [1] amount and [2] rate; an empty amount or rate is
            // read as 0. Only the exact, case-sensitive names "IVA" and "IEPS" are added, so a row
            // {"IVA","16.00","16"} adds an IVA transfer of 16.00 at rate 16, and other names are
            // skipped.
            foreach (string[] impTrasl in htImpTrasl)
            {
                string[] impTraslado = impTrasl;
                string validaNombre = impTraslado.GetValue(0).ToString();
                decimal importeTraslado =
                    decimal.Parse(string.IsNullOrEmpty(impTraslado.GetValue(1).ToString())
                                      ? "0"
                                      : impTraslado.GetValue(1).ToString());
                decimal tasaTraslado =
                    decimal.Parse(string.IsNullOrEmpty(impTraslado.GetValue(2).ToString())
                                      ? "0"
                                      : impTraslado.GetValue(2).ToString());
                if (validaNombre.Equals("IVA"))
                {
                    _cfd.AgregarImpuestoTraslado(TipoImpuestoTraslado.IVA, importeTraslado, tasaTraslado);
                }
                else if (validaNombre.Equals("IEPS"))
                {
                    _cfd.AgregarImpuestoTraslado(TipoImpuestoTraslado.IEPS, importeTraslado, tasaTraslado);
                }
            }

            // Local withholding rows use the same layout. Only rows with an amount above zero are
            // added to the totals, and each such row forces tipoComplemento to 2, whatever the
            // caller passed.
            if (impRetLocal != null)
            {
                foreach (string[] impRetl in impRetLocal)
                {
                    string[] impLocal = impRetl;
                    var importeRetLocal = decimal.Parse(string.IsNullOrEmpty(impLocal.GetValue(1).ToString()) ? "0" : impLocal.GetValue(1).ToString());
                    var tasaRetLocal = decimal.Parse(string.IsNullOrEmpty(impLocal.GetValue(2).ToString()) ? "0" : impLocal.GetValue(2).ToString());

                    if (importeRetLocal > 0)
                    {
                        _cfd.AgregarImpuestoRetencionLocal(importeRetLocal,tasaRetLocal);
                        tipoComplemento = 2;
                    }

                }
            }

            // Local transfer rows follow the same rule: an amount above zero adds the tax and
            // forces tipoComplemento to 2.
            if (htImpLoc != null)
            {
                foreach (string[] impTrasl in htImpLoc)
                {
                    string[] impLocal = impTrasl;
                    var importeTrasLocal = decimal.Parse(string.IsNullOrEmpty(impLocal.GetValue(1).ToString()) ? "0" : impLocal.GetValue(1).ToString());
                    var tasaTrasLocal = decimal.Parse(string.IsNullOrEmpty(impLocal.GetValue(2).ToString()) ? "0" : impLocal.GetValue(2).ToString());

                    if (importeTrasLocal > 0)
                    {
                        _cfd.AgregarImpuestoTrasladoLocal(importeTrasLocal, tasaTrasLocal);
                        tipoComplemento = 2;
                    }
                }
            }

            // With tipoComplemento 2, the ImpuestosLocales complement is built and replaces any
            // strXMLComplemento passed in. Totals are formatted with two decimals, so 150.5
            // becomes "150.50".
            if (tipoComplemento == 2)
            {
                VelleLio.CFD.Core.Complementos.ImpuestosLocales IMPLOC = new ImpuestosLocales();
                IMPLOC.TotaldeRetenciones = _cfd.Impuesto.ImporteRetenidoLocal.ToString("0.00");
                IMPLOC.TotaldeTraslados = _cfd.Impuesto.ImporteTrasladoLocal.ToString("0.00");
                IMPLOC.Version = "1.0";

                // Every row of impRetLocal becomes an entry here, including rows with a zero
                // amount that were skipped above. Column [3] is read as the tax name, so each row
                // needs at least four elements.
                if (impRetLocal != null && impRetLocal.Count > 0)
                {
                    IMPLOC.RetencionesLocales = new List<VelleLio.CFD.Core.Complementos.RetencionesLocales>();

                    foreach (string[] impRetl in impRetLocal)
                    {
                        IMPLOC.RetencionesLocales.Add(new VelleLio.CFD.Core.Complementos.RetencionesLocales
                                                          {
                                                              Importe = impRetl[1],
                                                              TasadeRetencion = impRetl[2],
                                                              ImpLocRetenido = impRetl[3]
                                                          });
                    }
                }
                // Only one transfer entry is written, however many rows htImpLoc has. It uses the
                // overall local transfer total, the rate kept in _cfd.Impuesto and the single name
                // argument.
                if (htImpLoc != null)
               {
                   if (htImpLoc.Count > 0)
                   {
                       IMPLOC.TrasladosLocales = new List<VelleLio.CFD.Core.Complementos.TrasladosLocales>();

                       IMPLOC.TrasladosLocales.Add(new VelleLio.CFD.Core.Complementos.TrasladosLocales
                       {
                           Importe = IMPLOC.TotaldeTraslados,
                           TasaDeTraslado = _cfd.Impuesto.TasaImpTrasLoc.ToString("0.00"),
                           ImpLocTrasladado = nombreImpuestoTrasladadoLocal
                       });

                   }
               }
                // After serialization, every literal open and close tag of the two list elements
                // is removed from the text. A tag written with attributes or with another prefix
                // would not match and would remain.
                strXMLComplemento = IMPLOC.SerializeObject();
                strXMLComplemento = strXMLComplemento.Replace("<implocal:RetencionesLocales>", "").Replace("</implocal:RetencionesLocales>", "")
                .Replace("<implocal:TrasladosLocales>", "").Replace("</implocal:TrasladosLocales>", "");

            }

            // Withholding rows hold [0] name and [1] amount; no rate is read. Only "IVA" and "ISR"
            // are added, and an empty amount is read as 0.
            foreach (String[] impRet in htImpRet)
            {
                string[] impRetenido = impRet;
                string validaNombre = impRetenido.GetValue(0).ToString();
                decimal importeRetenido =
                    decimal.Parse(string.IsNullOrEmpty(impRetenido.GetValue(1).ToString())
                                      ? "0"
                                      : impRetenido.GetValue(1).ToString());
                if (validaNombre.Equals("IVA"))
                {
                    _cfd.AgregarImpuestoRetencion(TipoImpuestoRetencion.IVA, importeRetenido);
                }
                else if (validaNombre.Equals("ISR"))
                {
                    _cfd.AgregarImpuestoRetencion(TipoImpuestoRetencion.ISR, importeRetenido);
                }
            }
            #endregion

            #region Conceptos

            // Line item columns: 0 quantity, 1 description, 2 unit value, 3 amount, 4 SAT unit, 5
            // SAT key, 6 item number, 7 pedimento, 8 pedimento date, 9 customs office, 10 property
            // account. Columns 11 to 16 are optional. Numeric columns read an empty string as 0,
            // and decimal.Parse uses the current culture.
            foreach (string[] conceptos in htConceptos)
            {
                string[] concepto = conceptos;
                decimal cant = decimal.Parse(string.IsNullOrEmpty(concepto.GetValue(0).ToString()) ? "0" : concepto.GetValue(0).ToString());
                string des = concepto.GetValue(1).ToString();
                string valorUnitario = "";
                string importe = "";
                string noIdentificador = "";
                string unidad = "";
                decimal valunit = decimal.Parse(string.IsNullOrEmpty(concepto.GetValue(2).ToString()) ? "0" : concepto.GetValue(2).ToString());
                decimal impor = decimal.Parse(string.IsNullOrEmpty(concepto.GetValue(3).ToString()) ? "0" : concepto.GetValue(3).ToString());
                // Every item amount is added up here.
                importeAdicional += impor;
                string unidadSAT = concepto.GetValue(4).ToString();
                string claveSAT = concepto.GetValue(5).ToString();
                string cuentaPredial = string.Empty;
                Int32 noconcepto = int.Parse(string.IsNullOrEmpty(concepto.GetValue(6).ToString()) ? "0" : concepto.GetValue(6).ToString());
                bool valorDesGJ = false;

                // Columns 11 to 16 are read only when the row is long enough; shorter rows keep an
                // empty string or false for them.
                if (concepto.Length >= 12)
                {
                    // An empty column 11 means false. Any other text goes to bool.Parse, which
                    // accepts "True" or "False" in any letter case and throws on other values.
                    // When true, the SAT key is cleared below.
                    valorDesGJ = bool.Parse(concepto.GetValue(11).ToString() == "" ? "False" : (concepto.GetValue(11).ToString()));
                }

                if (concepto.Length >= 13)
                {
                    valorUnitario = concepto.GetValue(12).ToString();
                }
                if (concepto.Length >= 14)
                {
                    importe = concepto.GetValue(13).ToString();
                }
                if (concepto.Length >= 15)
                {
                    noIdentificador = concepto.GetValue(14).ToString();
                }
                if (concepto.Length >= 16)
                {
                    unidad = concepto.GetValue(15).ToString();
                }
                if (concepto.Length >= 17)
                {
                    cuentaPredial = concepto.GetValue(16).ToString();
                }
                
                // Columns 7, 9 and 10 are read on every row, so each row needs at least 11
                // elements. Only column 8 is checked for null before it is converted with the
                // current culture.
                string numpedimento = concepto.GetValue(7).ToString();
                DateTime? fechapedimento = null;
                if (concepto.GetValue(8) != null) fechapedimento =  Convert.ToDateTime(concepto.GetValue(8).ToString());
                string aduana = concepto.GetValue(9).ToString();
                if (valorDesGJ)
                {
                    claveSAT = "";
                }

                // AgregarConcepto returns the added item, so customs data and the property account
                // can be attached to that item.
                var con=_cfd.AgregarConcepto(cant, DCI(des), valunit, impor, unidadSAT, claveSAT, noconcepto, valorUnitario, importe, noIdentificador, unidad, cuentaPredial);

                var num=concepto.GetValue(10).ToString();

                // Customs data from the row's own columns wins. The shared
                // listaInformacionAduanera is consulted only when the pedimento, the date and the
                // customs office are all empty.
                bool TieneInfAduanera = !string.IsNullOrEmpty(numpedimento) || fechapedimento != null || !string.IsNullOrEmpty(aduana);
                if (TieneInfAduanera)
                {
                    con.AgregarInformacionAduanera(DCI(numpedimento), fechapedimento,aduana, noconcepto);
                }
                else
                {
                    
                    if (listaInformacionAduanera != null)
                    {
                        if (listaInformacionAduanera.Count > 0)
                        {
                            // Each shared row holds [0] pedimento, [1] date, [2] customs office
                            // and [3] item number. Every row whose item number equals this item's
                            // number adds an entry, so several matches add several entries.
                            foreach (string[] infAd in listaInformacionAduanera)
                                {
                                string numPedCon = infAd.GetValue(0).ToString();
                                string fechaPedCon = infAd.GetValue(1).ToString();
                                string adu = infAd.GetValue(2).ToString();
                                int idConcepto = int.Parse(infAd.GetValue(3).ToString());

                                if (idConcepto == noconcepto)
                                {
                                    // The date text is split on '/' and read as day, month and
                                    // year from parts 0, 1 and 2; any other layout throws.
                                    con.AgregarInformacionAduanera(DCI(numPedCon), new DateTime(int.Parse(fechaPedCon.Split('/')[2]), int.Parse(fechaPedCon.Split('/')[1]), int.Parse(fechaPedCon.Split('/')[0])), adu, noconcepto);
                                }
                            }

                        }
                    }
                }


                // Column 10 goes through DCI, and the property account is added only if the result
                // is not empty.
                bool TieneCuentaPredial = !string.IsNullOrEmpty(DCI(num));
                if (TieneCuentaPredial) con.AgregarCuentaPredial(DCI(num), noconcepto);
            }

            #endregion

            // Settings for saving and printing are collected under string keys for GuardarCFD.
            // Most keys are always added. TextoCP, FormatoFecha, horaVistaPrevia and the label
            // keys are added only under the conditions tested here.
            DatosExternos datosExternos = new DatosExternos();
            if (paisConsulato != null)
            {
                datosExternos.Add("TextoCP", paisConsulato.AbreviacionCP);
            }
            if (imprimir24Horas)
            {
                datosExternos.Add("FormatoFecha", "yyyy-MM-ddTHH:mm:ss");
            }

            if (textosSubtotales != null)
            {
                // The caller's subtotal texts are copied with their own keys and values,
                // unchanged.
                foreach (DictionaryEntry text in textosSubtotales)
                {
                    datosExternos.Add(text.Key, text.Value);
                }
            }

            datosExternos.Add("pruebaCFDI", esPruebaCFDI);
            datosExternos.Add("RetencionDevolucionArticulo", retencionDevolucionArticulo);
            datosExternos.Add("MostrarRetencionDevolucionArticulo", mostrarRetencionDevolucionArticulo);
            datosExternos.Add("ImpuestosIEPS",htImpTrasl);
            datosExternos.Add("NoGenerarPDF",noGenerarPDF);
            datosExternos.Add("totalSinCargos", totalSincargos);
            datosExternos.Add("DatosCartaPorte",datoscartaporte);
            datosExternos.Add("FormatoCantidad", strFormatoCantidad);
            datosExternos.Add("numeroRegistrosPagina", numeroRegistrosPagina);
            datosExternos.Add("EtiquetasExtras", etiquetasExtras);

            datosExternos.Add("EsAmortizacion", bEsAmortizacion);

            datosExternos.Add("Addenda", strXMLAddenda);
            datosExternos.Add("nombreImpuestoRetencionLocal", nombreImpuestoRetencionLocal);
            datosExternos.Add("nombreImpuestoTrasladoLocal", nombreImpuestoTrasladadoLocal);
            datosExternos.Add("etiquetaRetencionLocal", etiquetaRetencionLocal);
            datosExternos.Add("NumeroHojaLeyendaResguardo", numeroHojaLeyendaResguardo);
            datosExternos.Add("observacionesCancelacion", observacionesCancelacion);
            datosExternos.Add("etiquetaTrasladoLocal", etiquetaILT);
            datosExternos.Add("Complemento", strXMLComplemento);
            datosExternos.Add("TipoComplemento", tipoComplemento);
            datosExternos.Add("RutaCertificado", strRutaCertificado);
            datosExternos.Add("esVistaPrevia", esVistaPrevia);
            datosExternos.Add("informacionMedica", inforMedica);
            if (esVistaPrevia)
            {
                datosExternos.Add("horaVistaPrevia", horaVistaPrevia);    
            }
            datosExternos.Add("RegimenesFiscales",regimenesFiscales);
            datosExternos.Add("RutaLlavePrivada", strRutaLlave);
            datosExternos.Add("ContrasenaLlavePrivada", strContrasenaLlave);
            datosExternos.Add("RutaRpx", strRutaRpx);
            datosExternos.Add("RutaAlmacen", strRutaAlmacen);
            datosExternos.Add("RutaLogotipoRpx", strLogotipoRpx);
            datosExternos.Add("ValidarCSD", bValidarCSD);
            datosExternos.Add("usuarioPAC", usuarioPAC);
            datosExternos.Add("passwordPAC", passwordPAC);
            datosExternos.Add("TipoAddenda", tipoAddenda);
            datosExternos.Add("EsInterfaz", esInterfaz);
            // The reasons are split on commas; the default empty string gives an array with one
            // empty element.
            datosExternos.Add("Razones", razones.Split(','));
            datosExternos.Add("PAC", rutaPAC);
            datosExternos.Add("Razon", razonCliente);
            // The four tax labels and usarEtiquetas are added only when the IVA label is not
            // empty; otherwise the ISR, IVA withheld and IEPS labels are dropped.
            if (etiquetaIVA != "")
            {
                datosExternos.Add("usarEtiquetas", true);
                datosExternos.Add("EtiquetaIVA", etiquetaIVA);
                datosExternos.Add("EtiquetaISR", etiquetaISR);
                datosExternos.Add("EtiquetaIVARetenido", etiquetaIVARetenido);
                datosExternos.Add("EtiquetaIEPS", etiquetaIEPS);
            }
            
            // The document class is chosen by the numeric receipt type, not by the CFD or CFDI
            // choice; both branches below call GuardarCFD the same way.
            DocumentoConfig documentoCFD = DocumentoConfig.ObtenerDocumento(iTipoComprobante);
            VelleLio.CFD.Documentos.DocumentoBase docCFD = documentoCFD.CrearInstancia();
            try
            {
                if (tipoComprobanteEmitir == EnumTipoComprobanteEmitir.CFD)
                    docCFD.GuardarCFD(_sqlTrans, datosExternos, _cfd);
                else if (tipoComprobanteEmitir == EnumTipoComprobanteEmitir.CFDI)
                    docCFD.GuardarCFD(_sqlTrans, datosExternos, _cfd);
            }
            catch (CFDException ex)
            {
                 // The new exception keeps only the message and the error number; the original
                 // stack trace is not attached.
                 throw new CFDException(ex.Message, ex.NumeroError);
            }
        }

        /// <summary>
        /// Finds the emitted record linked to a document id and returns its XML text without the
        /// root namespace. Anything other than exactly one match throws VelleLioException.
        /// </summary>
        public string ConsultarXML(long iIdDocto)
        {
            IList<Comprobante> comprobantes = ObtenerComprobantes("-1", "", null, null, 0, "", 0, "", "", "", "", true, EstatusDoc.Emitido, 0, 0, 0, 0, 0, iIdDocto,TipoCFD.Ninguno);
            int totalComprobantes = comprobantes.Count;
            Comprobante respCFD = null;

            // Together these tests mean exactly one result.
            if ((totalComprobantes > 0) && (totalComprobantes <= 1))
            {
                respCFD = comprobantes[0];
            }
            else
            {
                throw new VelleLioException("Ha ocurrido un error al consultar el CFD para el Documento.");
            }

            string strXML = respCFD.ArchivoXML;
            var xmlCFD = new XmlDocument();
            // If the parsed document has no root element, the stored string is returned unchanged.
            xmlCFD = Tools.StringToXMLParse(respCFD.ArchivoXML);
            if (xmlCFD.DocumentElement != null)
            {
                // Replace removes every occurrence of the namespace URI text in the root's outer
                // XML, not only the declaration. For example, xmlns="uri" becomes xmlns="".
                if (!string.IsNullOrEmpty(xmlCFD.DocumentElement.NamespaceURI))
                    strXML = xmlCFD.DocumentElement.OuterXml.Replace(xmlCFD.DocumentElement.NamespaceURI, "");
                else
                    strXML = xmlCFD.DocumentElement.OuterXml;
            }
            xmlCFD = null;
                           
            return strXML;
        }

        /// <summary>
        /// Writes the stored XML of the record with the given Id to a file and returns the file's
        /// path relative to the application. The emitido flag selects issued or received records,
        /// and any status is accepted.
        /// </summary>
        public string ConsultarXMLPorId(long id, bool emitido)
        {
            // The folder sits directly under the application base directory and is created on
            // first use.
            string xmlConsultas = AppDomain.CurrentDomain.BaseDirectory+ "XmlsConsultas";
            if (!System.IO.Directory.Exists(xmlConsultas))
            {
                System.IO.Directory.CreateDirectory(xmlConsultas);
            }
            IList<Comprobante> comprobantes = ObtenerComprobantes("-1", "", null, null, 0, "", 0, "", "", "", "", emitido, EstatusDoc.CUALQUIERA, 0, 0, id, 0, 0, 0, TipoCFD.Ninguno);
            // Only the first match is used; no match throws a plain Exception.
            Comprobante respCFD = comprobantes.FirstOrDefault();
            if (respCFD == null)
            {
                throw new Exception("No se encontró el XML.");
            }
            string strXML = respCFD.ArchivoXML;
            var xmlCFD = new XmlDocument();
            xmlCFD = Tools.StringToXMLParse(respCFD.ArchivoXML);
            // The file is named after the record Id, so record 42 is written as
            // XmlsConsultas\42.xml.
            var ruta = xmlConsultas + "\\" + respCFD.Id + ".xml";
            // An earlier file for the same Id is deleted, so the saved copy always reflects the
            // current stored XML.
            if (System.IO.File.Exists(ruta))
            {
                System.IO.File.Delete(ruta);
            }

            xmlCFD.Save(ruta);
            // A forward-slash path is returned; for record 42 that is "XmlsConsultas/42.xml".
            return "XmlsConsultas/" + respCFD.Id + ".xml";
        }
    }
}
