// Fuera de la compilación (ver README): miembros de las piezas de ServiciosBaseDatos/BaseDatosDAO para el ERP
// (respaldos, CRM, CFD, contabilidad) que no vienen en este programa; nada en el kiosko los llama.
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
    public partial interface IServiciosBaseDatos
    {
        //17-11-2017
        void AuditoriaReCancelarCFDI(IList<Comprobante> comps, SqlTransaction sqltrans, string cadenaConexion, string idBaseDatos);

        //18-10-2017
        IList<Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion);

        //14-10-2017
        DataTable ObtenerEmpresasDescargaSAT(string cadenaConexion);

        //25-09-2017        
        void ActualizarProveedores(SqlTransaction trans);

        /// <summary>
        /// Takes a Parametros object plus both the database name and its connection string. It
        /// returns nothing, so its outcome reaches the caller only through exceptions or the data
        /// it leaves behind.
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
        /// Pairs with ActualizarMostrarAyudaDescargaMasiva for the same idUsuario. A caller that
        /// checks and then updates makes two separate calls, each opening from its own connection
        /// string, so nothing in these signatures keeps the read and the write in one transaction.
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
        /// The RecordarPantalla reads and updates are keyed by idUsuario within one connection
        /// string. Each Obtener has a matching Actualizar for llamadas, tareas and reuniones.
        /// </summary>
        DataTable ObtenerLlamadasRecordarPantalla(string cadenaConexion, int idUsuario);
        /// <summary>
        /// Unlike its neighbours, this method looks the user up by the string claveAccesoUsuario
        /// rather than by the numeric idUsuario.
        /// </summary>
        string ObtenerCorreoElectronicoPorUsuario(string cadenaConexion, string claveAccesoUsuario);
        /// <summary>
        /// Unlike the void Actualizar methods for llamadas and reuniones, the tareas update returns
        /// a DataTable.
        /// </summary>
        DataTable ActualizaTareasRecordarPantalla(string cadenaConexion, int idUsuario);
        DataTable ObtenerTareasRecordarPantalla(string cadenaConexion, int idUsuario);
        void ActualizarReunionesRecordarPantalla(string cadenaConexion, int idUsuario);
        DataTable ObtenerReunionesRecordarPantalla(string cadenaConexion, int idUsuario);
        /// <summary>
        /// The RecordarCorreo reads take only a connection string and no idUsuario, so the caller
        /// cannot narrow their rows to one user.
        /// </summary>
        DataTable ObtenerTareasRecordarCorreo(string cadenaConexion);
        DataTable ObtenerLlamadasRecordarCorreo(string cadenaConexion);
        /// <summary>
        /// Takes nothing but the connection string, so the SMTP settings it returns are per
        /// database, not per user.
        /// </summary>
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

        //10-12-2015
        DataTable ObtenerVentaAfectarCantidades(int idEmpresa, int idSucursal, int idTipoComp, string serie, long folio, SqlTransaction sqlTrans);
        /// <summary>
        /// Deactivating a task opens its own connection from a string, while the task query just
        /// below runs inside the caller's SqlTransaction.
        /// </summary>
        void DesactivarTarea(int idTarea, string cadenaConexion);
        DataTable ObtenerTareasPorUsuarioEmpresaSucursal(int idUsuario, int idEmpresa, int idSucursal, SqlTransaction sqlTrans);
        /// <summary>
        /// Both methods share the shape (SqlTransaction, int numeroDias), so a caller can run them
        /// back to back in one transaction. The signature puts no range on numeroDias.
        /// </summary>
        void HabilitarportunidadesConMovimientos(SqlTransaction sqlTrans, int numeroDias);
        void DesHabilitarportunidadesSinMovimientos(SqlTransaction sqlTrans, int numeroDias);

        //08-12-2015
        DataTable ObtenerNotasCreditoPorVendedorGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        /// <summary>
        /// Each CRM chart query takes the period as two strings plus idEmpresa and a transaction.
        /// The date format is settled between caller and implementation, not by the parameter type.
        /// </summary>
        DataTable ObtenerVentasPorVendedorGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorCategoriaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasCreditoPorCategoriaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasDeCreditoPorLineaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorLineaGraficaCRM(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerVentasPorSucursal(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerNotasCreditoPorSucursal(string fechaInicio, string fechaFin, SqlTransaction sqlTrans, int idEmpresa);
        DataTable ObtenerCiclosPorEtapa(int claveEtapa, SqlTransaction sqlTrans);
        /// <summary>
        /// These six methods share the key (idOportunidad, orden, sqlTrans). One caller can
        /// therefore fetch files, comprobantes, tareas, reuniones and llamadas for the same pair
        /// inside a single transaction.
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
        /// Takes a where string instead of typed filters, so the caller composes the condition text
        /// that the query receives.
        /// </summary>
        DataTable ObtenerMejoresOportunidadesPorUsuario(string where, SqlTransaction sqlTrans);
        DataTable ObtenerHistoricoMovimientosOportunidades(int idOportunidad, SqlTransaction sqlTrans);
        void DesactivarLlamada(int idLlamada, string cadenaConexion);
        DataTable ObtenerLlamadasPorUsuarioEmpresaSucursal(int idUsuario, int idEmpresa, int idSucursal, SqlTransaction sqlTrans);

        //30-11-2015
        Boolean ExisteSolicitudCompra(int idEmpresa, int idSucursal, int idTipoDocto, string serie, long folio, string cadenaConexion);

        //23-11-2015
        DataTable ObtenerDatosGraficaVentas(string cadenaConexion, string where, int agrupado, int tipo, string fechaInicio, string fechaFin);

        //22-11-2015
        void CancelarPedidoSql(SqlTransaction trans, DateTime fechaCancelacion, int idUsuarioCancela, string observacionCancelacion, long idDocumento);
        void CancelarFacturasEnAutomatico(string cadenaConexion);
        /// <summary>
        /// Both history queries take a caller-built where string and a connection string. They
        /// differ only in the CXP suffix.
        /// </summary>
        DataTable ObtenerHistoricoComprobantes(string where, string conn);
        DataTable ObtenerHistoricoComprobantesCXP(string where, string conn);
        /// <summary>
        /// The two decimal arguments and the int tipo are passed through as given. The signature
        /// fixes no unit or range for the percentages.
        /// </summary>
        DataTable ObtenerBonificacionesProntoPagoNoAutorizadas(decimal porcentajeSaldoConsiderar, decimal margenInferiorSuperior, int idEmpresa, int idSucursal, string conn, int tipo);
        Boolean ComprobanteAfectadoEstaCancelado(string serie, long folio, SqlTransaction sqlTrans);
        void ActualizarDiferenciaDetalleMovimientoCXCAbono(long idMovimientoDetalle, decimal diferencia, SqlTransaction trans);
        /// <summary>
        /// Unlike the CRM queries, this one takes DateTime values for its period rather than
        /// strings.
        /// </summary>
        DataTable ObtenerNotasCreditoAutomaticas(int idEmpresa, int idSucursal, DateTime fechaInicio, DateTime fechaFin, int idCliente, string conn);
        decimal ObtenerPrecioBaseArticulo(long idArticulo, DateTime fecha, SqlTransaction sqlTrans);
        Boolean MostrarConsejoUsuario(string conn, int idUsuario);

        //13-11-2015
        Boolean EsBaseDatosDemo(string conn);

        //10-11-2015
        System.Collections.Hashtable ObtenerDiversos(int idEmp, int idSuc);
        /// <summary>
        /// The other ObtenerDiversos overload returns a Hashtable from the two ids alone. This one
        /// adds a nombre and a transaction and returns a single Object, which the caller must cast.
        /// </summary>
        Object ObtenerDiversos(int idEmp, int idSuc, string nombre, SqlTransaction sqlTrans);
        /// <summary>
        /// The first RepararSaldos overload works within the caller's transaction for one company,
        /// branch and string period. The second receives only a connection string.
        /// </summary>
        void RepararSaldos(SqlTransaction trans, int idEmpresa, int idSucusal, string fechaInicio, string fechaFin);
        void RepararSaldos(string conn);
        /// <summary>
        /// Returns a string and also fills the out parameter columnas. By the language rules, every
        /// implementation must assign columnas before returning normally.
        /// </summary>
        string EjecutarConsultaSqlSL(string conn, string sqlText, out string columnas);
        string ObtenerNombreSucursal(string conn, int id);
        string ObtenerNombreUsuario(string conn, int id);
        /// <summary>
        /// Updating is keyed by ip together with company and branch, while
        /// EliminarUltimoUsuarioLogin needs only the ip.
        /// </summary>
        void ActualizarUltimoUsuarioLogin(string conn, int idEmpresa, int idSucursal, string ip);

        /// <summary>
        /// Elimina el registo que tiene como llave la ip
        /// </summary>
        /// <param name="conn">cadena de conexion </param>
        /// <param name="ip">ip del computador</param>
        void EliminarUltimoUsuarioLogin(string conn, string ip);
        void TransferirMovimientos(string conn, string file);
        string ObtenerVersionActualBaseDatos(BaseDatos entity);
        /// <summary>
        /// Takes four BaseDatos objects: the target and the copy, each paired with its _XML
        /// counterpart. Passing them in the wrong order swaps source and target.
        /// </summary>
        void UnirBasesDatos(BaseDatos entity, BaseDatos entity_XML, BaseDatos entityCopia, BaseDatos entityCopia_XML);

        /// <summary>
        /// From here on, most members take a BaseDatos instead of a connection string, so server,
        /// login and name come from that object.
        /// </summary>
        void RespaldarBaseDatos(BaseDatos entity);
        /// <summary>
        /// Takes no arguments at all, so the count it returns does not depend on any entity or
        /// connection the caller supplies.
        /// </summary>
        int ContadorBaseDatos();
        IList<BaseDatos> ObtenerListaBaseDatos(BaseDatos entity);
        string ObtenerNombreBaseDatos(string Conn);
        /// <summary>
        /// The new name comes before the old one in this signature, so swapping the two string
        /// arguments still compiles.
        /// </summary>
        void RenombrarBaseDatos(BaseDatos entity, string NuevoNombre, string NombreAnterior);
        void RestaurarBaseDatos(BaseDatos entity, string rutaArchivo);
        Boolean ExisteNombreEmpresaXML(string empresa);
        void CrearRelaciones(BaseDatos entity, string rutaArchivo);
        /// <summary>
        /// Returns a BaseDatos rather than a count or list, so the result arrives in the same shape
        /// the caller passed in.
        /// </summary>
        BaseDatos ObtenerConexionesActivas(BaseDatos entity);
        void AplicarFiltrosBaseDatos(BaseDatos entity, int iempresa, int isucursal, string scomando);
        /// <summary>
        /// Both configuration reads return Dictionary&lt;string, object&gt;, so callers must know
        /// each key and cast its value.
        /// </summary>
        Dictionary<string, object> ObtenerConfiguracionRespaldarInformacion(BaseDatos entity);
        Dictionary<string, object> ObtenerConfiguracionRutasRespaldarInformacion(BaseDatos entity);
        /// <summary>
        /// Returns whether the text passed and reports through the out parameter mensaje, which
        /// implementations must assign before returning.
        /// </summary>
        Boolean VerificarSintaxis(string conn, string sqlText, out string mensaje);

        /// <summary>
        /// Obtiene lista de tablas sistema de la base de datos.
        /// </summary>
        /// <param name="strConn">Cadena de conexión.</param>
        IList<TablaSistema> ObtenerListaTablasSql(string strConn);

        /// <summary>
        /// Obtiene el historial de actividad del proceso de unión de bases de datos.
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        DataTable ObtenertblUnirBDBitacoraTabla(string conn);

        /// <summary>
        /// Takes no connection, transaction or BaseDatos, so the caller cannot choose through this
        /// signature which database it acts on.
        /// </summary>
        void CorregirCuentasVentaAlassa();
        /// <summary>
        /// Metodo que obtiene las estructuras de la cuentas contables 
        /// </summary>
        /// <param name="conn">Cadena de conexión.</param>
        /// <returns>Una lista con las estructura encontradas</returns>
        List<EstructuraCuentaContable> ObtenerEstrucutrasCuentaContable(string conn);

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
        /// Respalda la base de datossegun las opciones que se apsan por parametro
        /// </summary>  
        string RespaldarInformacion(string strRutaFisica, string strRutaLogica, string strNombreBaseDatos, string strConn, int iEmpresa, int iSucursal,
                                    string strRutaRespaldoBaseDatos, Boolean bRespaldarArchivos, string strRutaBase, string strIdBaseDatos, ref int iNumError, ref string strError,
                                    ref string strProcesoActivo);
    }
}
