using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Data;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    /// <summary>
    /// Contract for database administration, reporting and CRM data access. Members taking a
    /// SqlTransaction run inside the caller's transaction; the caller owns it, commits or rolls it
    /// back, and must keep its connection open until the call returns.
    /// </summary>
    public partial interface IServiciosBaseDatos
    {

        //29-10-2017
        DataTable ObtenerUsuarios(string cadenaconexion);

        //23-12-2015
        object ExecuteScalar(SqlTransaction sqlTrans, string SQLQuery);

        //11-12-2015 Se ubica aqui porque se usa para el CRM Administrador
        Boolean MostrarArticuloRetencion(long idArticulo, SqlTransaction sqlTrans);

        //09-12-2015
        decimal ObtenerTipoCambioPorComprobanteSerieFolio(string serie, long folio, string currentDB);

        //25-11-2015
        DataTable ObtenerMonedaParaFactura(int idMoneda, SqlTransaction sqlTrans);
        /// <summary>
        /// tipo chooses between orders and quotes.
        /// </summary>
        DataTable ObtenerPedidosCotizacionesVigentes(int idEmpresa, int idSucursal, string cadenaConexion, int tipo);
        DataTable ObtenerComprobantesCancelarPorFinDeVigencia(string cadenaConexion);
        long BuscarIdArticulo(int idEmpresa, int idSucursal, string clave, SqlTransaction sqlTrans);
        /// <summary>
        /// The default idVenta of 0 is the value used when no particular sale is wanted.
        /// </summary>
        DataTable ObtenerNotasCreditoAutorizadas(int idEmpresa, int idSucursal, DateTime fechaInicio, DateTime fechaFin, string conn, long idVenta = 0);
        DataTable ObtenerUltimaUbicacion(string conn, string numCel);
        /// <summary>
        /// Has the same shape as MostrarArticuloRetencion; the two are separate members and may not
        /// return the same result.
        /// </summary>
        bool EsArticuloRetencion(long idArticulo, SqlTransaction sqlTrans);

        //17-11-2015
        void NoMostrarConsejoUsuario(string conn, int idUsuario);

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
        string ObtenerNombreEmpresa(string conn, int id);
        Boolean ExisteUltimoUsuarioLogin(string conn, string ip);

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
        /// Obtiene una base de datos por el nombre, si el nombre esta vacio retorna null
        /// </summary>
        BaseDatos ObtenerBaseDatosEntidad(string Conn);
        /// <summary>
        /// Returns the list of databases as XML, not as entities.
        /// </summary>
        XmlDocument ListaBasesDatos();
        void CrearTablas(BaseDatos entity, string ruta);
        void CrearVersion(BaseDatos entity);
        string ObtenerVersionBaseDatos(BaseDatos entity);
        String LeerArchivo(String archivo);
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
        /// entidad says whether the id is a company or a branch.
        /// </summary>
        void EliminarEmpresaSucursal(int id, SqlTransaction sqlTrans, string entidad);
        string EjecutarConsultaSql(string conn, string sqlText, out string columnas);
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
        /// The id is a long. Other members use strings for the database id.
        /// </summary>
        BaseDatos ObtenerBaseDatosXId(long idBaseDatos);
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
        /// Metodo que obtiene los tipos de poliza configurados
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con los tipos de poliza encontrados</returns>
        List<TipoPolizaImportacion> ObtenerTiposPoliza(string conn);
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
