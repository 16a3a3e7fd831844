/*
 * Declares low-level database access: header and detail inserts for receivables, payables and
 * treasury movements, database creation and versioning, raw SQL execution, session bookkeeping,
 * maintenance repairs and key-value configuration. Most methods take either a connection string or
 * an open SqlTransaction. The transaction form lets several calls run in one transaction that the
 * caller opened and must commit or roll back. Several members accept SQL text, WHERE fragments or
 * ORDER BY text written by the caller, so the caller decides the query text. Because the interface
 * is partial, its declaration can be split across several source files.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using System.Collections;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    public partial interface IBaseDatosDAO
    {
        string ObtenerClaveAccesoUsuario(int idUsuario, string cadenaConexion);
        /// <summary>
        /// Each detail insert gets its values as a positional list of strings, so entries must be
        /// in the order the implementation expects. It returns a long.
        /// </summary>
        long InsertarDetalleMovimientoCXCAbono(List<string> pm, SqlTransaction trans);
        long InsertarDetalleMovimientoCXPCargo(List<string> pm, SqlTransaction trans);
        long InsertarDetalleMovimientoCXPCargoTeso(List<string> pm, SqlTransaction trans);
        long InsertarDetalleMovimientoTesoreriaEgreso(List<string> pm, SqlTransaction trans);
        long InsertarDetalleMovimientoCXC(List<string> pm, SqlTransaction trans);
        /// <summary>
        /// Header inserts are keyed by company, branch, year, month, policy type and clave, take
        /// the date as a string and return nothing.
        /// </summary>
        void InsertarCabeceraMovimientoCXC(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);
        void InsertarCabeceraMovimientoCXP(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);
        void InsertarCabeceraMovimientoTesoreria(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans);

        DataTable ObtenerIdsEmpresas(string conn);

        DataTable ObtenerListaBitacora(string conn, string sql);
        DataTable ObtenerCatalogosBitacora();

        /// <summary>
        /// usarTransaccion defaults to true, so a caller must pass false explicitly to opt out.
        /// </summary>
        void GrabarBitacora(string conn, Bitacora b, bool usarTransaccion = true);

        string ObtenerNombreEmpresa(string conn, int id);
        void GrabarUltimoUsuarioLogin(string conn, string query);
        DataTable ObtenerUltimoUsuarioLogin(string conn, string ip);

        object EstadoBaseDatos(string conn);

        int ExisteRegistroTabla(string sql, string cadenaConexion);

        int ObtenerClaveMaximaCliente(string conn);

        void EliminarEmpresaSucursal(int id, string sqlEliminaRelaciones, SqlTransaction sqlTrans, string entidad);

        /// <summary>
        /// ExisteBaseDatos, EliminarBaseDatos, VerificarAccesoServidor, CrearBaseDatos, CrearTablas
        /// and CrearVersion all work from the same BaseDatos entity. CrearTablas also takes a ruta
        /// string.
        /// </summary>
        bool ExisteBaseDatos(BaseDatos entity);
        void EliminarBaseDatos(BaseDatos entity);
        bool VerificarAccesoServidor(BaseDatos entity);
        void CrearBaseDatos(BaseDatos entity);
        void CrearTablas(BaseDatos entity, string ruta);
        void CrearVersion(BaseDatos entity);

        /// <summary>
        /// These run caller-written SQL: one form uses a connection string, the other uses an
        /// existing transaction.
        /// </summary>
        void ExecuteNonQuery(string Conn, string SQLQuery);
        DataTable ObtenerDataTable(string Conn, string SQLQuery);
        DataTable ObtenerDataTable(SqlTransaction trans, string query);

        string CrearConexionBaseDatos(BaseDatos entity);

        void LimpiarPoolConexiones();

        BaseDatos ObtenerBaseDatosEntidad(string Conn);
        string ObtenerVersionBaseDatos(BaseDatos entity);

        DataTable ObtenerSucursalesBaseDatos(BaseDatos entity, string conn);

        /// <summary>
        /// tipo defaults to 1 when it is omitted.
        /// </summary>
        DataTable ObtenerSeriesBaseDatos(BaseDatos entity, string conn, int tipo = 1);

        void GuardarBaseDatosId(string id, string conn);

        string ObtenerBaseDatosId(string conn);

        DataTable ObtenerCfdsEmpresaSucursal(string conn, int empresa, int sucursal, int tipoCfd, SqlTransaction sqlTans);

        bool ExisteTabla(string conn, string nombreTabla);

        DataTable ObtenerEmpresaSucursalPorIdDocumento(string conn, long idDoc, SqlTransaction sqlTrans);
        void CambiarBaseDatosId(string conn, string id);

        /// <summary>
        /// Company, branch and document numbers come back through out parameters. trans is optional
        /// and defaults to null.
        /// </summary>
        void ObtenerDatosXMLComprobanteInterfaz(int tipo, string conn, long idDoc, string serie, long numApro, int anoApro, string rfcEmisor, out int iEmpresa, out int iSucursal, out int idocto, SqlTransaction trans = null);
        DataTable ObtenerPagares(string conexion, string @where, string orderBy, string fInicio, string fFin);
        DataTable EmpresasExistentes(string conexion);
        DataTable SucursalesExistentes(string conexion, string empresa);
        DataTable ObtenerUsuario(string conexion, string empresa, string sucursal);
        DataTable ObtenerDeudores(string conexion, int id);
        DataTable ObtenerAvales(string conexion, int id);
        
        string ObtenerIdUsuarioConPermisoSucursales(string empresas, string sucursales, SqlTransaction trans, string conn);

        DataTable ObtenerMovimientosArticuloCosteo(SqlTransaction conexion, string query);
        decimal ObtenerFieldArticuloCosteo(SqlTransaction trans, string query);

        /// <summary>
        /// Runs query text written by the caller inside the given transaction and returns an int.
        /// </summary>
        int EjecutarAccionTablaPorQuery(SqlTransaction trans, string query);

        void ActualizarSaldosMensuales(string conn);
        void RepararCuentasContables(string conn, int idEmpresa = 0);
        void RepararActivosFijos(string conn);
        void RepararLineas(string conn);
    
        /// <summary>
        /// Session timeout minutes and password reminder days each have a getter and a single
        /// save-or-update setter, both addressed by connection string.
        /// </summary>
        int ObtenerMinutosSesionUsuario(string conn);
        void GuardarActualizarMinutosSesionUsuario(string conn, int minutos);

        int ObtenerDiasRecordarContrasena(string conn);
        void GuardarActualizarDiasRecordarContrasena(string conn, int dias);

        void ActualizarTicketIdFactura(long idTicket, long idFactura, SqlTransaction sqlTrans);

        /// <summary>
        /// Session members identify a session by user id together with appComputerId.
        /// </summary>
        bool ExisteSesionSQL(int id, string appComputerId, string conn);
        void ActualizarHoraFinSesion(DateTime fecha, int idUsuario, string appComputerId, string conn);
        void EliminarSesionesCaducas(string conn);
        string ObtenerMensajeSesionSQL(int id, string appComputerId, string conn);
        void LimpiarMensajeUsuarioSQL(int id, string appComputerId, string conn);

        /// <summary>
        /// Método para obtener los tipos de poliza
        /// </summary>
        /// <returns></returns>
        List<TipoPolizaImportacion> ObtenerTiposPoliza(string conn);

        /// <summary>
        /// Metodo para obtener las estructuras de activo fijo
        /// </summary>
        /// <returns></returns>
        List<EstructuraActivoFijo> ObtenerEstrucutrasActivoFijo(string conn);

        /// <summary>
        /// Obtiene el valor de una configuración
        /// </summary>
        /// <param name="p_sLlave"></param>
        string ConfigGet(string conn, string p_sLlave);
                
        /// <summary>
        /// Método para guardar el valor de una configuración
        /// </summary>
        /// <param name="p_sLlave"></param>
        /// <param name="p_sValor"></param>                
        void ConfigPut(string conn, string p_sLlave, string p_sValor);
    }
}
