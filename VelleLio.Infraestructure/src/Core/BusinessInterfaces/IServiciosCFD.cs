using System.Collections.Generic;
using VelleLio.CFD.Core;
using VelleLio.CFD.Documentos;
using VelleLio.CFDI.Core;
using System.Data.SqlClient;
using System.Collections;
using System;
using VelleLio.Infraestructure.ReporteMensualCFD.ImportarXML;
using VelleLio.Complemento.Core;
using VelleLio.DescargaSAT.Core;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    /// <summary>
    /// Interfaz para la implementacion de los metodos pertinentes
    /// a la entidad de CFD
    /// </summary>
    public interface IServiciosCFD
    {
        /// <summary>
        /// Returns comprobantes cancelled between the two dates, using the given connection string;
        /// the dates arrive as strings, so their format must match what the implementation parses.
        /// </summary>
        IList<Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion, bool ejecutarSockets);

        

        /// <summary>
        /// Parses one XML string into payroll receipts, so a single call can yield several
        /// ReciboNomina entries.
        /// </summary>
        IList<ReciboNomina> XmlNominaToComprobante(string strXML);

        /// <summary>
        /// Verifica la existencia de un cfdi en el SAT comprobando que su estatus sea diferente de cancelado
        /// </summary>
        /// <param name="rfcEmisor">Rfc emisor del cfdi que se quiere verificar</param>
        /// <param name="rfcReceptor">Rfc receptor del cfdi que se quiere verificar</param>
        /// <param name="total">Total del cfdi que se quiere verificar</param>
        /// <param name="uuid">Uuid del cfdi que se quiere verificar</param>
        /// <returns></returns>
        int VerificaExistenciaCFDISAT(string rfcEmisor, string rfcReceptor, decimal total, string uuid);

        /// <summary>
        /// Obtiene el xml de un documento por ID
        /// </summary>
        /// <param name="id">Id del cfd</param>
        /// <param name="emitido">
        /// emitido = true significa emitido, false significa recibido
        /// </param>
        /// <returns></returns>
        string ConsultarXMLPorId(long id, bool emitido);
        
        /// <summary>
        /// Lists comprobantes that can be used for replacement, filtered by supplier, total, UUID
        /// and receiving RFC; mostrarAsignados also includes the ones already assigned.
        /// </summary>
        IList<Comprobante> ObtenerComprobantesReposicion(DateTime fechaInicio, DateTime fechaFin, string rfcProveedor, string nombreProveedor, decimal total, string uuid, bool mostrarAsignados, string rfcreceptor);

        /// <summary>
        /// Verifica el estado del cfdi en el SAT
        /// </summary>
        /// <param name="rfcEmisor">Rfc emisor del cfdi que se quiere verificar</param>
        /// <param name="rfcReceptor">Rfc receptor del cfdi que se quiere verificar</param>
        /// <param name="total">Total del cfdi que se quiere verificar</param>
        /// <param name="uuid">Uuid del cfdi que se quiere verificar</param>
        /// <param name="serie">Serie del cfdi</param>
        /// <param name="folio">Folio del cfdi que se quiere verificar</param>
        /// <returns></returns>
        bool VerificaEstadoCFDIenSAT(string rfcEmisor, string rfcReceptor, decimal total, string uuid, string serie, string folio);

        /// <summary>
        /// Consulta los comprobantes electronicos dadon ciertos parametros
        /// </summary>
        /// <param name="serie">Serie del comprobante</param>
        /// <param name="folio">Folio del comprobante</param>
        /// <param name="fechaInicio">Fecha de inicio</param>
        /// <param name="fechaFin">Fecha fin</param>
        /// <param name="tipoComprobante">Tipo de comprobante Ingeso, egreso, etc</param>
        /// <param name="metodoPago">Metodo de pago</param>
        /// <param name="importe">Importe del comprobante</param>
        /// <param name="emisorRFC">Rfc emisor</param>
        /// <param name="emisorNombre">Nombre entisor</param>
        /// <param name="receptorRFC">Rfc receptor</param>
        /// <param name="receptorNombre">Nombre receptor</param>
        /// <param name="emitidos">Emitidos</param>
        /// <param name="estatusDocumento">Estatus del documento del comprobante</param>
        /// <param name="iPageIndex">Indice de numero de pagina actual</param>
        /// <param name="iPageSize">Numero de pagina actual</param>
        /// <param name="iId"></param>
        /// <param name="iNoAprobacion"></param>
        /// <param name="anoAprobacion"></param>
        /// <returns></returns>
        IList<Comprobante> ObtenerComprobantesXML(string serie = "-1", string folio = "", DateTime? fechaInicio = null, DateTime? fechaFin = null, TipoComprobante tipoComprobante = TipoComprobante.INGRESO, string metodoPago = "", decimal importe = 0, string emisorRFC = "", string emisorNombre = "", string receptorRFC = "", string receptorNombre = "", bool emitidos = true, EstatusDoc estatusDocumento = default(EstatusDoc), int iPageIndex = 0, int iPageSize = 0, long iId = 0, long iNoAprobacion = 0, int iAnoAprobacion = 0, long iIdDocto = 0, TipoCFD tipoCFD = TipoCFD.NONE, bool sinSerie = false, int iEsquema = 0, string ids = "");

        /// <summary>
        /// Runs a bulk download with the given Parametros and returns the comprobantes it obtained.
        /// </summary>
        IList<Comprobante> DescargaMasivaSAT(Parametros parametros);

        /// <summary>
        /// With guardar false the import only reports what it would do; configArticulo and
        /// configCliente are typed object, so the implementation has to cast them.
        /// </summary>
        ResultadoImportacion MigrarCatalogosDesdeXML(string path, bool guardar, string rfcEmisor, int idEmpresa, int idSucursal, object configArticulo, object configCliente);

        /// <summary>
        /// Records the SAT sync result of a cancellation; when sqltran is passed the update can
        /// join the caller's transaction, and idCancelacionAsincrona defaults to empty.
        /// </summary>
        void ActualizarDatosCancelacionCFDI(long idCfdi, bool sincronizadoSAT, string mensaje, string cadenaConexion, SqlTransaction sqltran = null, string idCancelacionAsincrona = "");

        /// <summary>
        /// Maps an internal comprobante id to its CFD id through an explicit connection string.
        /// </summary>
        long ObtenerIdCFD(long idComprobante, string conn);
        
        /// <summary>
        /// Se retorna el comprobante a eliminar.
        /// </summary>              
        IList<Comprobante> ObtenerComprobanteEliminar(SqlTransaction sqlTrans, long idDocumento);

        /// <summary>
        /// Returns the schema number stored for the comprobante, read through the given connection.
        /// </summary>
        int ObtenerEsquemaComprobante(long idComprobante, string conn);

        /// <summary>
        /// Rebuilds the PDF of an existing comprobante, which is identified by issuer RFC, folio,
        /// serie and approval number and year; the CSD and PAC credentials are optional and default
        /// to empty.
        /// </summary>
        void RegenerarPDF(string strEmiRfc, string strFolio, long iNoAprobacion, string strSerie, int iAnoAprobacion,
            string strComentario, string strRutaRpx, string strLogotipoRpx, string strRutaAlmacen, string rutaCer = "",
            string rutaKey = "", string contrasenaCSD = "", string PAC = "", string usuarioPAC = "",
            string contrasenaPAC = "", string razonCliente = "", string observacionesCancelacion = "", int numeroRegistrosPagina = 0);
        /// <summary>
        /// Regresa el total de comprobantes, aplicando filtros
        /// </summary>
        /// <param name="serie">Serie del comprobante</param>
        /// <param name="folio">Folio del comprobante</param>
        /// <param name="fechaInicio">Fecha de inicio</param>
        /// <param name="fechaFin">Fecha fin</param>
        /// <param name="tipoComprobante">Tipo de comprobante Ingeso, egreso, etc</param>
        /// <param name="metodoPago">Metodo de pago</param>
        /// <param name="importe">Importe del comprobante</param>
        /// <param name="emisorRFC">Rfc emisor</param>
        /// <param name="emisorNombre">Nombre entisor</param>
        /// <param name="receptorRFC">Rfc receptor</param>
        /// <param name="receptorNombre">Nombre receptor</param>
        /// <param name="emitidos">Emitidos</param>
        /// <param name="estatusDocumento">Estatus del documento del comprobante</param>
        /// <param name="iPageIndex">Indice de numero de pagina actual</param>
        /// <param name="iPageSize">Numero de pagina actual</param>
        /// <param name="iId"></param>
        /// <param name="iNoAprobacion"></param>
        /// <param name="anoAprobacion"></param>
        /// <returns></returns>
        long ObtenerTotalComprobantes(string serie = "-1", long folio = 0, DateTime? fechaInicio = null, DateTime? fechaFin = null, TipoComprobante tipoComprobante = TipoComprobante.INGRESO,
            string metodoPago = "", decimal importe = 0, string emisorRFC = "", string emisorNombre = "", string receptorRFC = "",
            string receptorNombre = "", bool emitidos = true, EstatusDoc estatusDocumento = default(EstatusDoc),
            int iPageIndex = 0, int iPageSize = 0, long iId = 0, int iNoAprobacion = 0, int iAnoAprobacion = 0, long iIdDocto = 0,
            TipoCFD tipoCFD = TipoCFD.NONE, bool sinSerie = false, string filtroExtra = "");
        /// <summary>
        /// Guardar CFD
        /// </summary>
        /// <param name="strFolio"></param>
        /// <param name="dtFecha"></param>
        /// <param name="iNoAprobacion"></param>
        /// <param name="iAnoAprobacion"></param>
        /// <param name="strFormaDePago"></param>
        /// <param name="dSubtotal"></param>
        /// <param name="dTotal"></param>
        /// <param name="iTipoComprobante"></param>
        /// <param name="iIdDoc"></param>
        /// <param name="strSerie"></param>
        /// <param name="strCondPago"></param>
        /// <param name="dDescuento"></param>
        /// <param name="strMotDscto"></param>
        /// <param name="strMetodoDePago"></param>
        /// <param name="strEmiRfc"></param>
        /// <param name="strEmiNombre"></param>
        /// <param name="strEmiCalle"></param>
        /// <param name="strEmiMunicipio"></param>
        /// <param name="strEmiEstado"></param>
        /// <param name="strEmiPais"></param>
        /// <param name="iEmiCodigoPostal"></param>
        /// <param name="strEmiNoExterior"></param>
        /// <param name="strEmiNoInterior"></param>
        /// <param name="strEmiColonia"></param>
        /// <param name="strEmiLocalidad"></param>
        /// <param name="strEmiReferencia"></param>
        /// <param name="bMismoDomicilioExpedicion"></param>
        /// <param name="strExpPais"></param>
        /// <param name="strExpCalle"></param>
        /// <param name="strExpNoExterior"></param>
        /// <param name="strExpNoInterior"></param>
        /// <param name="strExpColonia"></param>
        /// <param name="iExpCodigoPostal"></param>
        /// <param name="strExpMunicipio"></param>
        /// <param name="strExpEstado"></param>
        /// <param name="strExpLocalidad"></param>
        /// <param name="strExpReferencia"></param>
        /// <param name="strRecRfc"></param>
        /// <param name="strRecPais"></param>
        /// <param name="strRecNombre"></param>
        /// <param name="strRecCalle"></param>
        /// <param name="strRecNoExterior"></param>
        /// <param name="strRecNoInterior"></param>
        /// <param name="strRecColonia"></param>
        /// <param name="iRecCodigoPostal"></param>
        /// <param name="strRecMunicipio"></param>
        /// <param name="strRecEstado"></param>
        /// <param name="strRecLocalidad"></param>
        /// <param name="strRecReferencia"></param>
        /// <param name="strRutaCertificado"></param>
        /// <param name="strRutaLlave"></param>
        /// <param name="strContrasenaLlave"></param>
        /// <param name="htImpTrasl"></param>
        /// <param name="htConceptos"></param>
        /// <param name="strRutaRpx"></param>
        /// <param name="strRutaAlmacen"></param>
        /// <param name="strAddenda"></param>
        /// <param name="strLogotipoRpx"></param>
        /// <param name="strRetIeps"></param>
        /// <param name="dRetIsr"></param>
        /// <param name="dRetIva"></param>
        /// <param name="bValidarCSD"></param>
        /// <param name="bGuardarComprobante"></param>
        void Guardar(string strFolio, DateTime dtFecha, long iNoAprobacion,
            int iAnoAprobacion, string strFormaDePago, decimal dSubtotal, decimal dTotal,
            int iTipoComprobante, long iIdDoc, string strSerie, string strCondPago, decimal dDescuento, string strMotDscto,
            string strMetodoDePago, string strEmiRfc, string strEmiNombre,
            string strEmiCalle, string strEmiMunicipio, string strEmiEstado,
            string strEmiPais, string iEmiCodigoPostal, string strEmiNoExterior,
            string strEmiNoInterior, string strEmiColonia, string strEmiLocalidad,
            string strEmiReferencia, bool bMismoDomicilioExpedicion,
            string strExpPais, string strExpCalle, string strExpNoExterior,
            string strExpNoInterior, string strExpColonia, string iExpCodigoPostal,
            string strExpMunicipio, string strExpEstado, string strExpLocalidad,
            string strExpReferencia, string strRecRfc,
            string strRecPais, string strRecNombre, string strRecCalle,
            string strRecNoExterior, string strRecNoInterior, string strRecColonia,
            string iRecCodigoPostal, string strRecMunicipio, string strRecEstado,
            string strRecLocalidad, string strRecReferencia, string strRutaCertificado, string strRutaLlave,
            string strContrasenaLlave, List<string[]> htImpTrasl, List<string[]> htImpRet, List<string[]> htConceptos,
            string strRutaRpx, string strRutaAlmacen, string strAddenda,
            string strLogotipoRpx, bool bValidarCSD, string rutaPAC, string usuarioPAC, string passwordPAC,
            long iComp = 0, string TipoCambio = "", string Moneda = "", EnumTipoComprobanteEmitir tipoComprobanteEmitir = EnumTipoComprobanteEmitir.IMPRESO,
            int tipoAddenda = 0, int idEmpresa = 0, bool esInterfaz = false,
            string razones = "", string etiquetaIVA = "", string etiquetaISR = "", string etiquetaIVARetenido = "", string etiquetaIEPS = "", string razonCliente = "",
            string[] etiquetasExtras = null, bool esVistaPrevia = false, string observacionesCancelacion = "", string strXMLComplemento = "", int tipoComplemento = 0,
            IList<string> regimenesFiscales = null, int numeroRegistrosPagina = 0, string etiquetaRetencionLocal = "", List<string[]> impRetLocal = null, string nombreImpuestoRetencionLocal = "",
            List<string[]> htImpLoc = null, string nombreImpuestoTrasladadoLocal = "",
            string regimenFiscal = "", string numeroCuenta = "", string horaVistaPrevia = "", bool permiteActualizar = false, bool imprimir24Horas = false,
            DateTime? fechaCancelacion = null, string etiquetaILT = "", bool noGenerarPDF = false, bool bEsAmortizacion = false, int idSucursal = 0,
            decimal montoFolioFiscalOriginal = 0, DateTime? fechaFolioFiscalOriginal = null, string folioFiscalOriginal = "", string retencionDevolucionArticulo = "", 
            string strFormatoCantidad = "", decimal totalSincargos = 0,
            Hashtable datoscartaporte = null,Hashtable textosSubtotales = null,bool mostrarRetencionDevolucionArticulo=false,
            object inforMedica = null,string leyendaReguardo = "", int numeroHojaLeyendaResguardo = 0, bool esPruebaCFDI = false, List<string[]> listaInformacionAduanera = null);

        /// <summary>
        /// Receives an XML string, validates it and stores files under strRutaAlmacen; the result
        /// comes back as a string rather than an exception.
        /// </summary>
        string RecibirValidarCFD(string strXml, string strRutaAlmacen);
        
        /// Funcion que regresa el páginado de los comprobantes:
        IList<Comprobante> CFDConsultaRecibidos(string estatus, int pageIndex, int pageSize, out int totalCount);
        
        /// <summary>
        /// Unlike ObtenerComprobantesXML this overload also filters by UUID and by a raw
        /// filtroExtra clause; serie "-1" is the default, and iPageSize 0 is the default for
        /// paging.
        /// </summary>
        IList<Comprobante> ObtenerComprobantes(string serie = "-1", string folio = "", DateTime? fechaInicio = null, DateTime? fechaFin = null, TipoComprobante tipoComprobante = TipoComprobante.INGRESO, string metodoPago = "", decimal importe = 0, string emisorRFC = "", string emisorNombre = "", string receptorRFC = "", string receptorNombre = "", bool emitidos = true, EstatusDoc estatusDocumento = default(EstatusDoc), int iPageIndex = 0, int iPageSize = 0, long iId = 0, long iNoAprobacion = 0, int iAnoAprobacion = 0, long iIdDocto = 0, TipoCFD tipoCFD = TipoCFD.NONE, bool sinSerie = false, int iEsquema = 0, string ids = "", string UUID = "", string filtroExtra = "");

        /// <summary>
        /// Builds a zip for a single comprobante under the physical path and returns its path.
        /// </summary>
        string ObtenerRutaZipComprobantesFisicos(Comprobante com, string FisicPath);
        
        /// <summary>
        /// Batch version: strIds is read according to tipoBusqueda, and tipoArchivo selects which
        /// files are packed; one path is returned per result.
        /// </summary>
        IList<string> ObtenerRutaZipComprobantesFisicos(string[] strIds, EnumTipoBusquedaComprobante tipoBusqueda, EnumTipoArchivo tipoArchivo, string FisicPath, SqlTransaction trans = null, bool esDescarga = false, bool imprimir24horas = false);

        /// <summary>
        /// Envía correo a los clientesc on la factura
        /// </summary>
        /// <param name="correoelectronico"></param>
        /// <param name="servidorSMTP"></param>
        /// <param name="puertoSMTP"></param>
        /// <param name="SSL"></param>
        /// <param name="usuarioSMTP"></param>
        /// <param name="passwordSMTP"></param>
        /// <param name="para"></param>
        /// <param name="rutaArchivos"></param>
        /// <param name="nombreEmpresa"></param>
        void EnviarCorreoComprobantes(string correoelectronico, string servidorSMTP, int puertoSMTP, bool SSL, string usuarioSMTP, string passwordSMTP, string[] para, List<string> rutaArchivos, string nombreEmpresa, string paginaDistribuidor, IList<string> listaArchivos = null, string cuerpoCorreoFactura = "");

        /// <summary>
        /// Regresa el xml del CFD
        /// </summary>
        /// <param name="iIdDocto"></param>
        /// <returns></returns>
        string ConsultarXML(long iIdDocto);

        /// <summary>
        /// Obtener el total de un reporte mensual CFD
        /// </summary>
        /// <param name="rfc"></param>
        /// <param name="anio"></param>
        /// <param name="mes"></param>
        /// <param name="esquema"></param>
        /// <returns></returns>
        string ObtenerTotalesReporteMensualCFD(string rfc, int anio, int mes, int esquema, out IList<string> listaErrores, out decimal importeSinIVA, bool insertarEnTabla = false, PostedFile archivoAnexar = null);

        /// <summary>
        /// Metodo temporal, solo para eliminar comprobantes del mes
        /// </summary>
        /// <param name="rfc"></param>
        /// <param name="anio"></param>
        /// <param name="mes"></param>
        /// <param name="esquema"></param>
        void EliminarComprobantesReporteMensualCFD(string rfc, int anio, int mes, int esquema);

        /// <summary>
        /// Método para adicionar los comprobantes exportados a una tabla
        /// </summary>
        /// <param name="comprobantes"></param>
        /// <returns></returns>
        void InsertarComprobantesTablaReporteMensualCFD(IList<Comprobante> comprobantes, string rfc, int anio, int mes, int esquema);

        /// <summary>
        /// para verificar si los comportantes generados estan en la tabla reporte mensual CFD
        /// </summary>
        /// <param name="idComprobantes"></param>
        /// <param name="anio"></param>
        /// <param name="mes"></param>
        /// <returns></returns>
        bool ExistenComprobantesInsertadosCFD(string rfc, int anio, int mes, int esquema);

        /// <summary>
        /// Obtiene todos los comprobantes de la tabla registro reporte mensual CFD
        /// </summary>
        /// <param name="anio"></param>
        /// <param name="mes"></param>
        /// <returns></returns>
        System.Data.DataTable ObtenerComprobantesTablaReporteMensualCFD(
            string rfcReceptor = "",
            string rfcEmisor = "",
            string serie = "",
            string folio = "",
            int anio = -1,
            int noAprobacion = -1,
            string fechaExpedicionInicio = "",
            string fechaExpedicionFin = "",
            string horaExpedicionInicio = "",
            string horaExpedicionFin = "",
            decimal montoTotalOperacionInicio = -1,
            decimal montoTotalOperacionFin = -1,
            decimal montoTotalIvaInicio = -1,
            decimal montoTotalIvaFin = -1,
            int tipoIva = -1,
            int estatusDoc = -1,
            string tipoDoc = "",
            int numeroPedAduanal = -1,
            string fechaPedAduaneroInicio = "",
            string fechaPedAduaneroFin = "",
            string nombreAduana = "",
            int ordenarPor = -1,
            int anioGenerado = -1,
                int mesGenerado = -1,
                int esquema = 1
            );
        
        /// <summary>
        /// The many out parameters give the totals before and after the export, split into vigente
        /// and cancelado amounts, taxes and counts; numeroComplementaria picks the complementary
        /// report.
        /// </summary>
        IList<string> ExportarComprobantes(int anio, int mes, string rfcEmisor, int idEmpresa, int esquema, out int numRegistrosAnterior, out int numRegistrosAdicionado, out decimal importeAnterior, out decimal importeAdicionado, out decimal totalVigente, out decimal totalCancelado, out decimal totalImpuestoVigente, out decimal totalImpuestoCancelado, out int totalComVig, out int totalComCan, out int totalComCanAnt, out int totalComVigAnt, out decimal totalVigenteAnterior, out decimal totalCanceladoAnterior, out decimal totalImpuestoVigenteAnterior, out decimal totalImpuestoCanceladoAnterior, int numeroComplementaria);

        /// <summary>
        /// Returns a validation text for strVal according to the kind given in strTipoVal.
        /// </summary>
        string TextoValidacionParse(string strTipoVal, string strVal);
        
        /// <summary>
        /// tipoBusqueda tells how idDocto is read before it is mapped to the internal CFD id.
        /// </summary>
        long ObtenerIdInternoCFD(long idDocto, string tipoBusqueda);
        
        /// <summary>
        /// Envía por correo los comprobantes indicados
        /// </summary>
        void EnviarComprobantes(string ids, string tipoBusqueda, string correoelectronico, string[] cuentaCorreo, string nombreEmpresa, string fisicPath,
            string servidorSMTP, int puertoSMTP, bool SSL, string usuarioSMTP, string password, bool bEmpaquetar = true, SqlTransaction trans = null,
            string paginaDistribuidor = "http://www.distribuidor.example", string cuerpoCorreo = "", bool imprimir24horas = false);
        
        /// <summary>
        /// regresa la addenda registrada en el sistema con el nombre indicado
        /// </summary>
        /// <returns></returns>
        Addenda ObtenerAddenda(string nombreAddenda);

        /// <summary>
        /// regresa el listado de addendas (id, Descripcion, nombre) disponibles registradas en el sistema
        /// </summary>
        /// <returns></returns>
        IList<Addenda> ObtenerAddendas();

        /// <summary>
        /// Cancelar Comprobante Electronico
        /// <param name="strEmiRfc">rfc del emisor del comprobante a cancelar</param>
        /// <param name="strFolio">folio del comprobante a cancelar</param>
        /// <param name="iNoAprobacion">numero de aporbacion del comprobante a cancelar</param>
        /// <param name="strSerie">serie del comprobante a cancelar</param>
        /// <param name="iAnoAprobacion">año de aprobacion del comprobante a cancelar</param>
        /// <param name="eEstatus">estatus del comprobante a cancelar (normalmente tiene estado CANCELADO = 4)</param>
        /// <param name="strComentario">comentario de cancelacion del comprobante a cancelar</param>
        /// </summary>
        void CambiarEstatus(string strEmiRfc, string strFolio, int iNoAprobacion, string strSerie,
            int iAnoAprobacion, EstatusDoc eEstatus, string strComentario);

        /// <summary>
        /// Método centralizado de cancelación de comprobantes electrónicos
        /// </summary>
        /// <param name="id"></param>
        /// <param name="eEstatus"></param>
        /// <param name="strComentario"></param>
        /// <param name="fechaCancelacion"></param>
        void CambiarEstatus(long id, EstatusDoc eEstatus, string strComentario, DateTime? fechaCancelacion = null);

        /// <summary>
        /// Cancelar Comprobante Electronico
        /// <param name="strEmiRfc">rfc del emisor del comprobante a cancelar</param>
        /// <param name="strFolio">folio del comprobante a cancelar</param>
        /// <param name="iNoAprobacion">numero de aporbacion del comprobante a cancelar</param>
        /// <param name="strSerie">serie del comprobante a cancelar</param>
        /// <param name="iAnoAprobacion">año de aprobacion del comprobante a cancelar</param>
        /// <param name="strComentario">comentario de cancelacion del comprobante a cancelar</param>
        /// <param name="strRutaRpx">ruta del reporte rpx a utilizar de forma manual</param>
        /// <param name="strLogotipoRpx">logotipo del rpx a utilizar en caso de ser manual</param>
        /// <param name="strRutaAlmacen">ruta del almacen de archivos fisico a utilizar</param>
        /// <param name="rutaCer">ruta del certificado a utilizar</param>
        /// <param name="rutaKey">ruta de la llave a utilizar</param>
        /// <param name="contrasenaCSD">contraseña de csd a utilizar</param>
        /// <param name="PAC">pac a utilizar</param>
        /// <param name="usuarioPAC">usuario del pac</param>
        /// <param name="contrasenaPAC">contraseña del usuario del pac</param>
        /// <param name="razonCliente">razon del cliente, si no se utiliza el predeterminado cfd</param>
        /// </summary>
        void Cancelar(string strEmiRfc, string strFolio, long iNoAprobacion, string strSerie,
            int iAnoAprobacion, string strComentario, string strRutaRpx, string strLogotipoRpx, string strRutaAlmacen, string rutaCer = "", string rutaKey = "",
            string contrasenaCSD = "", string PAC = "", string usuarioPAC = "", string contrasenaPAC = "", 
            string razonCliente = "", DateTime? fechaCancelacion = null, string observacionesCancelacion = "", int numeroRegistrosPagina = 0, bool noGenerarPdf = false, string uuid = "", bool noUsarCancelacionAsincrona = false);

        /// <summary>
        /// Updates the document id inside the caller's transaction, so it commits or rolls back
        /// with the rest of that work.
        /// </summary>
        void ActualizarIdDocumento(SqlTransaction sqlTrans, long idDoc);        

        /// <summary>
        /// Regresa el comprobante gabado en la base de datos
        /// </summary>
        Comprobante ConsultarCFD(string strEmiRfc, string strFolio, long iNoAprobacion, string strSerie, 
            int iAnoAprobacion, EstatusDoc estatus = EstatusDoc.ENFIRME, TipoComprobante enumTipoComprobante = TipoComprobante.INGRESO, long iCom = 0);

        /// <summary>
        /// Eliminar un elemento de una lista
        /// </summary>
        /// <param name="iId">id del comprobante</param>
        /// <param name="strRutaArchivo">ruta del archivo electronico</param>
        /// <param name="strNombreArchivo">nombre del archivo electronico</param>
        /// <param name="emitido">Comprobante emitido o recibido?</param>
        void Eliminar(long iId, string strRutaArchivo = "", string strNombreArchivo = "", bool emitido = true, SqlTransaction sqlTrans = null);

        /// <summary>
        /// Overload used inside an existing transaction; it always works on the emitido side
        /// because it has no emitido flag.
        /// </summary>
        void Eliminar(SqlTransaction sqlTrans, long iId, string strRutaArchivo = "", string strNombreArchivo = "");

        /// <summary>
        /// Obtiene la cantidad de cfdis disponibles por cuenta del pac
        /// </summary>
        /// <param name="PAC"></param>
        /// <param name="usuarioPAC"></param>
        /// <param name="passwordPAC"></param>
        /// <param name="rfcEmisor"></param>
        /// <param name="usados"></param>
        /// <param name="disponibles"></param>
        /// <param name="contratados"></param>
        void ObtenerCFDIDisponibles(string PAC, string usuarioPac, string passwordPac, string rfcEmisor, out long usados, out long disponibles, out long contratados);

        /// <summary>
        /// Returns the PAC server clock.
        /// </summary>
        DateTime ObtenerFechaServidorPac(string pac);

        /// <summary>
        /// Checks that the uploaded file has an XML extension; it returns nothing, so the check
        /// cannot report failure through a return value.
        /// </summary>
        void ExtensionXmlValida(PostedFile postedFile);
        
        /// <summary>
        /// metodo para mostrar la vistaprevia de los xml
        /// recibidos de proveedores una vez que son
        /// seleccionados del filepath
        /// </summary>
        /// <param name="postedFile"></param>
        /// <param name="totalComprobantes"></param>
        /// <param name="montoComprobantes"></param>
        /// <returns></returns>
        IList<Comprobante> VistaPreviaXmlRecividos(PostedFile postedFile, out int totalComprobantes, out decimal montoComprobantes);
        /// <summary>
        /// Stores an array of received XMLs and returns the new ids; esMigracion marks bulk
        /// migration loads.
        /// </summary>
        List<long> AlmacenarCFDRecibidos(Array xmls, bool emitido = false, int idEmpresa=0, int idSucursal = 0, bool esMigracion = false);

        /// <summary>
        /// Returns one validation result per id passed.
        /// </summary>
        IList<CFDResultadoValidacion> ValidarComprobante(Array ids);

        /// <summary>
        /// Validates a paper invoice using its approval data and certificate number; the folio is
        /// numeric here.
        /// </summary>
        string CFDValidarPapel(string rfcEmisor, string serie, long folio, string noAprobacion, int anioAprobacion,
            DateTime fechaEmision, string noCertificado);

        /// <summary>
        /// Searches stamped CFDIs; the criteria and the results are both wrapped in request and
        /// response objects.
        /// </summary>
        CFDIResponseBuscar ObtenerCFDIsTimbrados(CFDIParametrosBuscar parametros);

        /// <summary>
        /// Feeds the daily CF report; the element type is object, so callers cast the rows.
        /// </summary>
        IList<Object> ObtenerDiarioCF(rptDiarioCFUI rptParametros);
    }
}
