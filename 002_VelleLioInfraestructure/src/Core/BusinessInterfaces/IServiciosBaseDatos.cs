using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using VelleLio.Configuracion;
using System.Xml;
using VelleLio.CFD.Core;
using System.Data;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    /// <summary>
    /// Contract for database administration, reporting and CRM data access. Members taking a
    /// SqlTransaction run inside the caller's transaction; the caller owns it, commits or rolls it
    /// back, and must keep its connection open until the call returns.
    /// </summary>
    public interface IServiciosBaseDatos
    {
        //17-11-2017
        void AuditoriaReCancelarCFDI(IList<Comprobante> comps, SqlTransaction sqltrans, string cadenaConexion, string idBaseDatos);

        //18-10-2017
        IList<Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion);

        //14-10-2017
        DataTable ObtenerEmpresasDescargaSAT(string cadenaConexion);

        //29-10-2017
        DataTable ObtenerUsuarios(string cadenaconexion);

        //25-09-2017        
        void ActualizarProveedores(SqlTransaction trans);

        /// <summary>
        /// Receives the database name and the connection string separately, so it is not assumed
        /// that one can be read from the other.
        /// </summary>
        void DescargaMasivaSATAutomatica(Parametros parametros, string nombreBaseDatos, string cadenaConexion);

        //22-08-2017
        void ActualizarBienvenidaUsuarioAsignacionXML(int idUsuario, string cadenaConexion);

        //10-08-2017
        Boolean DarBienvenidaUsuarioAsignacionXML(int idUsuario, string cadenaConexion);

        //26-07-2017
        DataTable ObtenerInformacionFactura(int idEmpresa, int idSucursal, int idDocto, string serie, long folio, string cadenaConexion);

        //03-07-2017
        long ObtenerIDVentaPorUUID(string uuid, string cadenaConexion);

        //12-06-2017
        bool ExisteComprobanteRegistrado(string uuid, SqlTransaction sqlTrans);

        //21-04-2017
        void ColocarEstatusProximoVencerOportunidad(SqlTransaction sqlTrans);

        //03-04-2017
        DataTable ObtenerCantidadesVentasNetasAcumuladas(DateTime fechaInicio, DateTime fechaFin, SqlTransaction trans, int idEmpresa = 0, int idSucursal = 0, int idArticulo = 0);

        //11-01-2017
        void ActualizarMostrarAyudaDescargaMasiva(int idUsuario, string cadenaConexion);
        /// <summary>
        /// Paired with ActualizarMostrarAyudaDescargaMasiva: read the flag with this method, and
        /// call the update once the user has seen the help.
        /// </summary>
        Boolean VerificarMostrarAyudaDescargaMasiva(int idUsuario, string cadenaConexion);

        //03-11-2016
        Boolean VerificarSeriePac(int idPac, int idEmpresa, string cadenaConexion);

        //20-09-2016
        void ActualizarNumeroGuia(long idVenta, string numeroguia, string cadenaConexion);

        //20-09-2016
        DataTable ObtenerClientes(string cadenaConexion, int idVendedor, bool esVendedor, string buscar);

        //06-09-2016
        DataTable ObtenerUUIDS(string fechaInicio, string fechaFin, string cadenaConexion);

        //16-08-2016
        DataTable BuscarFacturaPaqueteria(string cadenaConexion, string serie, long folio);

        //02-06-2016
        DataTable ObtenerArticulosDelDiaExistenciaCero(string cadenaConexion);

        //23-05-2016
        DataTable ObtenerConfiguracioNotificacionesInventario(string cadenaConexion);

        //03-03-2016
        void ActualizarDatosEntregaFactura(int idTipoEntrega, int idConductoEntrega, string fechaEntrega, long idComprobante, string cadenaconexion);

        //29-02-2016
        void MarcarComprobanteComoSurtido(string cadenaConexion, long idComprobante, int idUsuario, System.DateTime fechaCambio);

        //26-02-2016
        void ActualizarLlamadasRecordarPantalla(string cadenaConexion, int idUsuario);
        /// <summary>
        /// The Obtener and Actualizar RecordarPantalla pairs cover calls, tasks and meetings for
        /// one user. Whichever order a caller uses, reading again after the update can return
        /// different rows.
        /// </summary>
        DataTable ObtenerLlamadasRecordarPantalla(string cadenaConexion, int idUsuario);
        /// <summary>
        /// Looks the address up by the access key, not by the numeric user id.
        /// </summary>
        string ObtenerCorreoElectronicoPorUsuario(string cadenaConexion, string claveAccesoUsuario);
        DataTable ActualizaTareasRecordarPantalla(string cadenaConexion, int idUsuario);
        DataTable ObtenerTareasRecordarPantalla(string cadenaConexion, int idUsuario);
        void ActualizarReunionesRecordarPantalla(string cadenaConexion, int idUsuario);
        DataTable ObtenerReunionesRecordarPantalla(string cadenaConexion, int idUsuario);
        /// <summary>
        /// The RecordarCorreo queries take no user id, so each covers every user in the database.
        /// </summary>
        DataTable ObtenerTareasRecordarCorreo(string cadenaConexion);
        DataTable ObtenerLlamadasRecordarCorreo(string cadenaConexion);
        DataTable ObtenerConfiguracionSMTPActividades(string cadenaConexion);
        DataTable ObtenerReunionesRecordarCorreo(string cadenaConexion);

        //19-01-2016
        DataTable BuscarProspectoPorClave(SqlTransaction sqlTrans, int idempresa, int idsucursal, int clave);

        //18-01-2016
        DataTable ObtenerOportunidadPorEmpresaSucursal(SqlTransaction sqlTrans, int idempresa, int idsucursal, int clave);

        //11-01-2016
        DataTable ObtenerProspectoPorId(SqlTransaction sqlTrans, int idProspecto);

        //06-01-2016
        DataTable ObtenerVentasEXCEL(string where, SqlTransaction sqlTrans);

        //23-12-2015
        object ExecuteScalar(SqlTransaction sqlTrans, string SQLQuery);

        //11-12-2015 Se ubica aqui porque se usa para el CRM Administrador
        Boolean MostrarArticuloRetencion(long idArticulo, SqlTransaction sqlTrans);

        //10-12-2015
        DataTable ObtenerVentaAfectarCantidades(int idEmpresa, int idSucursal, int idTipoComp, string serie, long folio, SqlTransaction sqlTrans);

        //09-12-2015
        decimal ObtenerTipoCambioPorComprobanteSerieFolio(string serie, long folio, string currentDB);
        /// <summary>
        /// Desactivar methods take a connection string rather than a transaction, so they cannot
        /// join a transaction the caller has open.
        /// </summary>
        void DesactivarTarea(int idTarea, string cadenaConexion);
        DataTable ObtenerTareasPorUsuarioEmpresaSucursal(int idUsuario, int idEmpresa, int idSucursal, SqlTransaction sqlTrans);
        /// <summary>
        /// numeroDias is a count of days. The Habilitar and Deshabilitar calls take the same
        /// argument shape and both write through sqlTrans, so running them in one transaction lets
        /// them commit or roll back together.
        /// </summary>
        void HabilitarportunidadesConMovimientos(SqlTransaction sqlTrans, int numeroDias);
        void DesHabilitarportunidadesSinMovimientos(SqlTransaction sqlTrans, int numeroDias);

        //08-12-2015
        DataTable ObtenerNotasCreditoPorVendedorGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        /// <summary>
        /// The Grafica and Sucursal queries take their date range as strings, so the text must be
        /// in a format the database can convert. They are limited to one company through idEmpresa.
        /// </summary>
        DataTable ObtenerVentasPorVendedorGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorCategoriaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasCreditoPorCategoriaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasDeCreditoPorLineaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorLineaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorSucursal(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasCreditoPorSucursal(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        /// <summary>
        /// Rows are limited to one stage through claveEtapa.
        /// </summary>
        DataTable ObtenerCiclosPorEtapa(int claveEtapa, SqlTransaction sqlTrans);
        /// <summary>
        /// orden selects a stage within the opportunity. Together with idOportunidad it picks out
        /// the stage whose items are returned.
        /// </summary>
        DataTable ObtenerArchivosPorEtapaOportunidad(int idOportunidad, int orden, SqlTransaction sqlTrans);
        DataTable ObtenerRequisitosPorEtapa(int idEtapaVenta, SqlTransaction sqlTrans);
        DataTable ObtenerComprobantesPorEtapaOportunidad(int idOportunidad, int orden, SqlTransaction sqlTrans);
        DataTable ObtenerTareasPorEtapaOportunidad(int idOportunidad, int orden, SqlTransaction sqlTrans);
        DataTable ObtenerReunionesPorEtapaOportunidad(int idOportunidad, int orden, SqlTransaction sqlTrans);
        DataTable ObtenerLlamadasPorEtapaOportunidad(int idOportunidad, int orden, SqlTransaction sqlTrans);
        void DesactivarReunion(int idReunion, string cadenaConexion);
        DataTable ObtenerReunionesPorUsuarioEmpresaSucursal(int idUsuario, int idEmpresa, int idSucursal, SqlTransaction sqlTrans);
        DataTable ObtenerEtapasPorOportunidad(int idOportunidad, SqlTransaction sqlTrans);
        /// <summary>
        /// where is raw SQL text placed into the query. Callers build it and must escape any user
        /// input themselves.
        /// </summary>
        DataTable ObtenerMejoresOportunidadesPorUsuario(string where, SqlTransaction sqlTrans);
        DataTable ObtenerHistoricoMovimientosOportunidades(int idOportunidad, SqlTransaction sqlTrans);
        void DesactivarLlamada(int idLlamada, string cadenaConexion);
        DataTable ObtenerLlamadasPorUsuarioEmpresaSucursal(int idUsuario, int idEmpresa, int idSucursal, SqlTransaction sqlTrans);

        //30-11-2015
        Boolean ExisteSolicitudCompra(int idEmpresa, int idSucursal, int idTipoDocto, string serie, long folio, string cadenaConexion);

        //25-11-2015
        DataTable ObtenerMonedaParaFactura(int idMoneda, SqlTransaction sqlTrans);

        //23-11-2015
        DataTable ObtenerDatosGraficaVentas(string cadenaConexion, string where, int agrupado, int tipo, string fechaInicio, string fechaFin);

        //22-11-2015
        void CancelarPedidoSql(SqlTransaction trans, DateTime fechaCancelacion, int idUsuarioCancela, string observacionCancelacion, long idDocumento);
        /// <summary>
        /// tipo chooses between orders and quotes.
        /// </summary>
        DataTable ObtenerPedidosCotizacionesVigentes(int idEmpresa, int idSucursal, string cadenaConexion, int tipo);
        /// <summary>
        /// Works only with a connection string and takes no transaction, so it cannot join a
        /// transaction the caller already holds.
        /// </summary>
        void CancelarFacturasEnAutomatico(string cadenaConexion);
        DataTable ObtenerComprobantesCancelarPorFinDeVigencia(string cadenaConexion);
        long BuscarIdArticulo(int idEmpresa, int idSucursal, string clave, SqlTransaction sqlTrans);
        /// <summary>
        /// where and conn are passed through as SQL text and a connection string. Anything placed
        /// in where has to be escaped by the caller.
        /// </summary>
        DataTable ObtenerHistoricoComprobantes(string where, string conn);
        DataTable ObtenerHistoricoComprobantesCXP(string where, string conn);
        /// <summary>
        /// Both decimals are thresholds used when selecting bonuses; what scale they are on is not
        /// shown here.
        /// </summary>
        DataTable ObtenerBonificacionesProntoPagoNoAutorizadas(decimal porcentajeSaldoConsiderar, decimal margenInferiorSuperior, int idEmpresa, int idSucursal, string conn, int tipo);
        Boolean ComprobanteAfectadoEstaCancelado(string serie, long folio, SqlTransaction sqlTrans);
        void ActualizarDiferenciaDetalleMovimientoCXCAbono(long idMovimientoDetalle, decimal diferencia, SqlTransaction trans);
        /// <summary>
        /// The default idVenta of 0 is the value used when no particular sale is wanted.
        /// </summary>
        DataTable ObtenerNotasCreditoAutorizadas(int idEmpresa, int idSucursal, DateTime fechaInicio, DateTime fechaFin, string conn, long idVenta = 0);
        DataTable ObtenerNotasCreditoAutomaticas(int idEmpresa, int idSucursal, DateTime fechaInicio, DateTime fechaFin, int idCliente, string conn);
        decimal ObtenerPrecioBaseArticulo(long idArticulo, DateTime fecha, SqlTransaction sqlTrans);
        DataTable ObtenerUltimaUbicacion(string conn, string numCel);
        /// <summary>
        /// Has the same shape as MostrarArticuloRetencion; the two are separate members and may not
        /// return the same result.
        /// </summary>
        bool EsArticuloRetencion(long idArticulo, SqlTransaction sqlTrans);

        //17-11-2015
        void NoMostrarConsejoUsuario(string conn, int idUsuario);
        /// <summary>
        /// Paired with NoMostrarConsejoUsuario, which is the call that turns the tip off for the
        /// user.
        /// </summary>
        Boolean MostrarConsejoUsuario(string conn, int idUsuario);

        //13-11-2015
        Boolean EsBaseDatosDemo(string conn);

        //10-11-2015
        System.Collections.Hashtable ObtenerDiversos(int idEmp, int idSuc);

        //09-11-2015
        DateTime? BuscarFechaEmisionVentaPorEmpresaSucursal(SqlTransaction trans, int idEmp, int idSuc, int idTipoDoc, string serie, long folio);
        /// <summary>
        /// Looks the sale up by company, branch, document type, series and folio.
        /// BuscarFechaEmisionVentaPorEmpresaSucursal returns null when it finds no date.
        /// </summary>
        long BuscarIdVentaPorEmpresaSucursal(SqlTransaction trans, int idEmp, int idSuc, int idTipoDoc, string serie, long folio);
        /// <summary>
        /// Call this inside the same transaction that issued the folio, so the series counter rolls
        /// back together with the document.
        /// </summary>
        void ActualizarUltimoFolioEmitido(int idSerie, long folio, SqlTransaction sql);

        //27-10-2015
        System.Data.DataTable ObtenerDataTable(SqlTransaction sqlTrans, string query);
        /// <summary>
        /// Overload of the Hashtable version that reads a single setting by name inside a
        /// transaction.
        /// </summary>
        Object ObtenerDiversos(int idEmp, int idSuc, string nombre, SqlTransaction sqlTrans);
        void EnviarMensajeTodasSesiones(string mensaje, string conn);
        void EliminarSesionUSuario(int idUsuario, string conn);
        DataTable ObtenerTodasSesiones(string conn);

        //16-10-2015
        string ObtenerClaveAccesoUsuario(int idUsuario, string cadenaConexion);
        /// <summary>
        /// Overload that runs query on the transaction's connection. The one below it also takes a
        /// connection string and treats the transaction as optional.
        /// </summary>
        void ExecuteNonQuery(string query, SqlTransaction sqlTrans);
        void EliminarPolizaDetalle(int idPoliza, string currentDB);
        /// <summary>
        /// When sqlTrans is null the query runs without a transaction, using conn.
        /// </summary>
        void ExecuteNonQuery(string conn, string query, SqlTransaction sqlTrans = null);
        Object ExecuteScalar(string conn, string SQLQuery);
        void EliminarCBBTablaCFD(long idVenta, string currentDB);
        DataTable ObtenerDiario(SqlTransaction trans, string query);
        /// <summary>
        /// fechaCancelacion is nullable so that documents that are not cancelled can be stored.
        /// </summary>
        void InsertarCBBtablaCFD(long idVenta, DateTime fechaEmision, DateTime? fechaCancelacion, string serie, long folio, decimal total, decimal iva, string emiNombre, string emiRfc, string receNombre, string receRfc, string strMetodoPago, string currentDB);
        DataTable ObtenerDataTable(string conn, string query);
        /// <summary>
        /// The transactional overload limits the repair to one company, one branch and a date
        /// range. The conn overload below takes no such limits.
        /// </summary>
        void RepararSaldos(SqlTransaction trans, int idEmpresa, int idSucusal, string fechaInicio, string fechaFin);
        /// <summary>
        /// Parameter values arrive as a positional list of strings, so callers must keep the order
        /// the implementation expects.
        /// </summary>
        long InsertarDetalleMovimientoCXCAbono(List<string> parametros, SqlTransaction trans);
        long InsertarDetalleMovimientoCXPCargo(List<string> parametros, SqlTransaction trans);
        long InsertarDetalleMovimientoCXPCargoTeso(List<string> parametros, SqlTransaction trans);
        long InsertarDetalleMovimientoCXC(List<string> parametros, SqlTransaction trans);
        /// <summary>
        /// anio and mes place the header in its period. fecha is passed as a string.
        /// </summary>
        void InsertarCabeceraMovimientoCXC(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);
        void InsertarCabeceraMovimientoCXP(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);
        /// <summary>
        /// The meaning of each estado value is not given here.
        /// </summary>
        void CambiarEstadoBaseDatos(string conn, int estado);
        string[] ObtenerSucursalSQL(int idSucursal, string conn);

        /// <summary>
        /// Metodo que obtiene la cadena del id de las empresas existentes en la base de datos
        /// </summary>
        /// <param name="conn">cadena de conexion</param>
        /// <returns>Cadena del id de las empresas existentes en la base de datos </returns>
        string ObtenerIdsEmpresas(string conn);
        /// <summary>
        /// tipoComprobanteTipo defaults to 0 when no type is given.
        /// </summary>
        void EliminarMovCXPDetalle(long idCompra, string currentDB, int tipoComprobanteTipo = 0);
        void RepararSaldos(string conn);
        /// <summary>
        /// The column names come back through the out parameter.
        /// </summary>
        string EjecutarConsultaSqlSL(string conn, string sqlText, out string columnas);
        string ObtenerNombreSucursal(string conn, int id);
        string ObtenerNombreEmpresa(string conn, int id);
        string ObtenerNombreUsuario(string conn, int id);
        /// <summary>
        /// The record is keyed by client IP, so users who share an IP overwrite each other's last
        /// login.
        /// </summary>
        void ActualizarUltimoUsuarioLogin(string conn, int idEmpresa, int idSucursal, string ip);
        Boolean ExisteUltimoUsuarioLogin(string conn, string ip);

        /// <summary>
        /// Elimina el registo que tiene como llave la ip
        /// </summary>
        /// <param name="conn">cadena de conexion </param>
        /// <param name="ip">ip del computador</param>
        void EliminarUltimoUsuarioLogin(string conn, string ip);

        /// <summary>
        /// graba los ultimos datos capturados en login
        /// </summary>
        /// <param name="conn">cadena de conexion a la base de datos</param>
        /// <param name="ip">ip del computador</param>
        /// <param name="usuario">usuario capturado en login</param>
        /// <param name="contrasena">contraseña capturada en login</param>
        /// <param name="empresa">empresa </param>
        /// <param name="sucursal">sucursal</param>
        void GrabarUltimoUsuarioLogin(string conn, string ip, string usuario, string contrasena, int empresa, int sucursal);
        /// <summary>
        /// Returns the values written by GrabarUltimoUsuarioLogin for that IP.
        /// </summary>
        string[] ObtenerUltimoUsuarioLogin(string conn, string ip);
        /// <summary>
        /// file is a path on disk that the implementation reads.
        /// </summary>
        void TransferirMovimientos(string conn, string file);

        /// <summary>
        /// Obtiene la version de la base de datos actual
        /// </summary>
        /// <param name="conn">cadena de conexion </param>
        /// <returns>un boleando que indica si la version es la correcta o no </returns>
        Boolean EstadoBaseDatos(string conn);
        /// <summary>
        /// sql is run as written and only tells whether it returns a row.
        /// </summary>
        Boolean ExisteRegistroTabla(string sql, string cadenaConexion);
        /// <summary>
        /// Takes no connection argument, so it works on whatever database the implementation has
        /// configured.
        /// </summary>
        void RepararRelacionesBaseDatos();
        void ImportarCatalogo(String conn, string query);
        bool ExisteBaseDatos(BaseDatos entity);
        void EliminarBaseDatos(BaseDatos entity);
        bool VerificarAccesoServidor(BaseDatos entity);
        int ObtenerClaveMaximaCliente();

        /// <summary>
        /// Crear base de datos xml y sql
        /// </summary>
        /// <param name="entity">datos capturados en el formulario crear base de datos</param>
        void CrearBaseDatos(BaseDatos entity);
        /// <summary>
        /// Differs from ObtenerVersionBaseDatos only in name; the two may not return the same
        /// thing.
        /// </summary>
        string ObtenerVersionActualBaseDatos(BaseDatos entity);
        /// <summary>
        /// conn defaults to an empty string when the caller has none.
        /// </summary>
        void CrearBaseDatosXML(BaseDatos entity, string conn = "");
        void EliminarBaseDatosXML(BaseDatos entity);
        string CrearCadenaConexion(BaseDatos entity);
        /// <summary>
        /// By default files are moved. idUsuarioRepara 0 and a null menu document are the values
        /// used when no user or menu is supplied.
        /// </summary>
        void RepararBaseDatos(BaseDatos entity, Boolean moverArchivos = true, int idUsuarioRepara = 0, XmlDocument _xmlMenu = null);
        /// <summary>
        /// Takes four entities: the database and its XML record, then the copy and its XML record.
        /// </summary>
        void UnirBasesDatos(BaseDatos entity, BaseDatos entity_XML, BaseDatos entityCopia, BaseDatos entityCopia_XML);

        /// <summary>
        /// The BaseDatos overloads cover the whole database. RespaldarInformacion below can be
        /// limited to one company and branch and can include files.
        /// </summary>
        void RespaldarBaseDatos(BaseDatos entity);
        int ContadorBaseDatos();
        IList<BaseDatos> ObtenerListaBaseDatos(BaseDatos entity);
        string ObtenerNombreBaseDatos(string Conn);
        void RenombrarBaseDatos(BaseDatos entity, string NuevoNombre, string NombreAnterior);
        /// <summary>
        /// rutaArchivo is the path of the backup file to restore.
        /// </summary>
        void RestaurarBaseDatos(BaseDatos entity, string rutaArchivo);
        /// <summary>
        /// Obtiene una base de datos por el nombre, si el nombre esta vacio retorna null
        /// </summary>
        BaseDatos ObtenerBaseDatosEntidad(string Conn);
        /// <summary>
        /// Returns the list of databases as XML, not as entities.
        /// </summary>
        XmlDocument ListaBasesDatos();
        Boolean ExisteNombreEmpresaXML(string empresa);
        void CrearRelaciones(BaseDatos entity, string rutaArchivo);
        void CrearTablas(BaseDatos entity, string ruta);
        void CrearVersion(BaseDatos entity);
        string ObtenerVersionBaseDatos(BaseDatos entity);
        BaseDatos ObtenerConexionesActivas(BaseDatos entity);
        String LeerArchivo(String archivo);
        /// <summary>
        /// scomando is command text, and iempresa and isucursal choose the scope.
        /// </summary>
        void AplicarFiltrosBaseDatos(BaseDatos entity, int iempresa, int isucursal, string scomando);
        /// <summary>
        /// When overwrite is false, existing folders are left as they are. sqlTrans is optional.
        /// </summary>
        void CrearBaseDatosCarpetas(string conn, BaseDatos entity, int iEmpresa, int iSucursal, Boolean overwrite = false, SqlTransaction sqlTrans = null);
        void ObtenerSucursalesBaseDatos(BaseDatos entity, string conn, Boolean overwrite = false);
        void MoverLogosyCedulasEmpresaToSerieFolio(BaseDatos entity, string conn, Boolean overwrite = false);
        void GuardarBaseDatosId(BaseDatos entity);
        string ObtenerBaseDatosId(string conn);
        /// <summary>
        /// Returns company and branch as an array, in that order.
        /// </summary>
        int[] ObtenerEmpresaSucursalPorIdDocumento(string conn, long idDoc, SqlTransaction sqlTrans);
        void CambiarBaseDatosId(string conn, string id);

        /// <summary>
        /// Respalda la base de datossegun las opciones que se apsan por parametro
        /// </summary>  
        string RespaldarInformacion(string strRutaFisica, string strRutaLogica, string strNombreBaseDatos, string strConn, int iEmpresa, int iSucursal,
                                    string strRutaRespaldoBaseDatos, Boolean bRespaldarArchivos, string strRutaBase, string strIdBaseDatos, ref int iNumError, ref string strError,
                                    ref string strProcesoActivo);
        Dictionary<string, object> ObtenerConfiguracionRespaldarInformacion(BaseDatos entity);
        Dictionary<string, object> ObtenerConfiguracionRutasRespaldarInformacion(BaseDatos entity);
        /// <summary>
        /// Company, branch and document come back through the out parameters. trans is optional.
        /// </summary>
        void ObtenerDatosXMLComprobanteInterfaz(int tipo, string conn, long idDoc, string serie, long numApro, int anoApro, string rfcEmisor, out int iEmpresa, out int iSucursal, out int idocto, SqlTransaction trans =null);
        long InsertarDetalleMovimientoTesoreriaEgreso(List<string> parametros, SqlTransaction trans);
        DataTable ObtenerPagares(string Conexion, string where, string orderBy, String fInicio, String fFin);
        DataTable EmpresasExistentes(string Conexion);
        DataTable SucursalesExistentes(string conexion, string empresa);
        DataTable ObtenerUsuario(string conexion, string empresa, String sucursal);

        /// <summary>
        /// Obtiene informacion del deudor por id
        /// </summary>
        /// <param name="Conexion">cadena conexion</param>
        /// <param name="id">id del deudor</param>
        DataTable ObtenerDeudores(string Conexion, int id);

        /// <summary>
        /// Obtiene informacion del avalista por id
        /// </summary>
        /// <param name="Conexion">cadena conexion</param>
        /// <param name="id">id del avalista</param>
        DataTable ObtenerAvales(string Conexion, int id);
        /// <summary>
        /// query is raw SQL run on the caller's transaction. The same is true of the costing
        /// methods below.
        /// </summary>
        DataTable ObtenerArticuloEnListaPrecio(SqlTransaction trans, string query);
        DataTable ObtenerDetalleEnListaPrecio(SqlTransaction trans, string query);
        /// <summary>
        /// The error text comes back through mensaje.
        /// </summary>
        Boolean VerificarSintaxis(string conn, string sqlText, out string mensaje);
        /// <summary>
        /// entidad says whether the id is a company or a branch.
        /// </summary>
        void EliminarEmpresaSucursal(int id, SqlTransaction sqlTrans, string entidad);
        string EjecutarConsultaSql(string conn, string sqlText, out string columnas);

        /// <summary>
        /// Obtiene lista de tablas sistema de la base de datos.
        /// </summary>
        /// <param name="strConn">Cadena de conexión.</param>
        IList<TablaSistema> ObtenerListaTablasSql(string strConn);
        void PonerFechaInicioOperaciones(BaseDatos entity);
        /// <summary>
        /// empresas and sucursales are passed as strings, not lists.
        /// </summary>
        string ObtenerIdUsuarioConPermisoSucursales(string empresas, string sucursales, SqlTransaction trans, string conn);
        System.Data.DataTable ObtenerMovimientosArticuloCosteo(SqlTransaction conexion, string query);
        decimal ObtenerFieldArticuloCosteo(SqlTransaction trans, string query);
        /// <summary>
        /// Returns an int; what that number means is not shown here.
        /// </summary>
        int EjecutarAccionTablaPorQuery(SqlTransaction conexion, string query);
        void InsertarCabeceraMovimientoTesoreria(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);

        /// <summary>
        /// Obtiene el historial de actividad del proceso de unión de bases de datos.
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        DataTable ObtenertblUnirBDBitacoraTabla(string conn);

        /// <summary>
        /// The id is a long. Other members use strings for the database id.
        /// </summary>
        BaseDatos ObtenerBaseDatosXId(long idBaseDatos);

        /// <summary>
        /// Takes no arguments and works only on the database the implementation has configured.
        /// </summary>
        void CorregirCuentasVentaAlassa();
        /// <summary>
        /// Minutes before a session times out. The Guardar call writes the same value.
        /// </summary>
        int ObtenerMinutosSesionUsuario(string conn);
        void GuardarActualizarMinutosSesionUsuario(string conn, int minutos);
        /// <summary>
        /// Days for the password reminder. The Guardar call writes the same value.
        /// </summary>
        int ObtenerDiasRecordarContrasena(string conn);
        void GuardarActualizarDiasRecordarContrasena(string conn, int dias);
        void ActualizarSaldosMensuales(string conn);
        /// <summary>
        /// The default idEmpresa of 0 is the value used when no company is given.
        /// </summary>
        void RepararCuentasContables(string conn, int idEmpresa = 0);
        void RepararActivosFijos(string conn);
        void RepararLineas(string conn);
        /// <summary>
        /// Links a ticket to its invoice inside the caller's transaction.
        /// </summary>
        void ActualizarTicketIdFactura(long idTicket, long idFactura, SqlTransaction sqlTrans);

        //12-07-2013
        Boolean ExisteSesionSQL(int id, string appComputerId, string conn);
        /// <summary>
        /// A session is identified by the user together with the computer id. The Sesion methods
        /// below use the same pair.
        /// </summary>
        void ActualizarHoraFinSesion(DateTime fecha, int idUsuario, string appComputerId, string conn);
        void EliminarSesionesCaducas(string conn);
        string ObtenerMensajeSesionSQL(int id, string appComputerId, string conn);

        /// <summary>
        /// Clears the text returned by ObtenerMensajeSesionSQL.
        /// </summary>
        void LimpiarMensajeUsuarioSQL(int id, string appComputerId, string conn);
        /// <summary>
        /// Metodo que obtiene las estructuras de la cuentas contables 
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con las estructura encontradas</returns>
        List<EstructuraCuentaContable> ObtenerEstrucutrasCuentaContable(string conn);

        /// <summary>
        /// Metodo que obtiene los tipos de poliza configurados
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con los tipos de poliza encontrados</returns>
        List<TipoPolizaImportacion> ObtenerTiposPoliza(string conn);

        /// <summary>
        /// Metodo que obtiene las estructuras de las lineas configuradas
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con las estructura encontradas</returns>
        List<EstructuraLineaArticulo> ObtenerEstructuraLineas(string conn);

        /// <summary>
        /// Metodo que obtiene los centros de costo configurados
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con los centros de costo encontrados</returns>
        List<EstructuraCentroCosto> ObtenerEstructuraCentroCosto(string conn);
        /// <summary>
        /// The meaning of each estado value is not given here.
        /// </summary>
        void ActualizarEstadoProduccionComprobante(long idFactura, int estado, SqlTransaction sqlTrans);

        /// <summary>
        /// Metodo que obtiene las estructuras de los activos fijos
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con las estructura encontradas</returns>
        List<EstructuraActivoFijo> ObtenerEstrucutrasEstructuraActivoFijo(string conn);

        /// <summary>
        /// Key/value settings kept in the database. ConfigPut writes the value that ConfigGet reads
        /// back.
        /// </summary>
        string ConfigGet(string conn, string llave);
        void ConfigPut(string conn, string llave, string valor);
    }
}
