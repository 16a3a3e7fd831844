// Fuera de la compilación (ver README): miembros de las piezas de ServiciosBaseDatos/BaseDatosDAO para el ERP
// (respaldos, CRM, CFD, contabilidad) que no vienen en este programa; nada en el kiosko los llama.
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using System.Collections;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    /// <summary>
    /// Raw ADO.NET access for database upkeep, ledger postings, sessions and configuration.
    /// </summary>
    public partial interface IBaseDatosDAO
    {
        /// <summary>
        /// Methods that take a SqlTransaction run inside the caller's transaction, so the caller
        /// commits or rolls back.
        /// </summary>
        void ActualizarDiferenciaDetalleMovimientoCXCAbono(long idMovimientoDetalle, decimal diferencia, SqlTransaction trans);
        string ObtenerNombreSucursal(string conn, int id);
        string ObtenerNombreUsuario(string conn, int id);

        //Para guardar el último usuario que se ha logueado en el sistema.
        void ActualizarUltimoUsuarioLogin(string conn, int idEmpresa, int idSucursal, string ip);
        /// <summary>
        /// Last-login records are keyed by client IP.
        /// </summary>
        void EliminarUltimoUsuarioLogin(string conn, string ip);
        string ObtenerVersionActualBaseDatos(BaseDatos entity);
        void CrearRelaciones(BaseDatos entity, string ruta);
        string ObtenerDirectorioFisicoSQL(BaseDatos entity);
        void RespaldarBaseDatos(BaseDatos entity);

        void RenombrarBaseDatos(BaseDatos entity, string NuevoNombre, string NombreAnterior);
        string CrearConexionServidor(BaseDatos entity);

        IList<BaseDatos> ObtenerListaBaseDatosServidor(string conn);

        string ObtenerNombreBaseDatos(string Conn);
        void RestaurarBaseDatos(BaseDatos entity, string rutaArchivo);

        /// <summary>
        /// Returns the entity with its active connections filled in.
        /// </summary>
        BaseDatos ObtenerConexionesActivas(BaseDatos entity);

        int ObtenerTotalParches(BaseDatos entity, string ruta, EnumTipoParche tipoParche);

        /// <summary>
        /// Applies patches from a folder and reports progress through cb; it returns the updated
        /// global percentage, so chained calls accumulate it.
        /// </summary>
        double EjecutarParches(BaseDatos entity, string ruta, EnumTipoParche tipoParche, double porcentajeGlobal, double porcentajeActividad, EventHandler cb = null);

        void AplicarFiltrosBaseDatos(BaseDatos entity, int iempresa, int isucursal, string scomando);

        Dictionary<string, object> ObtenerConfiguracionRespaldarInformacion(BaseDatos entity);

        Dictionary<string, object> ObtenerConfiguracionRutasRespaldarInformacion(BaseDatos entity);
        DataTable ObtenerListaTablasSql(string conn);

        bool RealizarTransferenciaArchivos(string conn);
        void ActualizaTransferenciaArchivos(string conn);

        /// <summary>
        /// Merges one table from a copy database using the column layout in columnasG.
        /// </summary>
        void UnirTabla(BaseDatos entity, BaseDatos entityCopia, string ruta, string nombreTabla, DataTable columnasG);

        void UnirTablaCFD_XML(BaseDatos entity_XML, BaseDatos entityCopia_XML, string ruta, string nombreTabla, DataTable columnasG);
        void UnirBaseDatosBitacora(BaseDatos entity, string ruta);

        DataTable ObtenertblUnirBDBitacoraTabla(string conn);

        /// <summary>
        /// Método para obtener las estructuras de cuentas contables
        /// </summary>
        /// <returns></returns>
        List<EstructuraCuentaContable> ObtenerEstrucutrasCuentaContable(string conn);

        /// <summary>
        /// Método para obtener la estructura de lineas de artículo
        /// </summary>
        /// <returns></returns>
        List<EstructuraLineaArticulo> ObtenerEstructuraLineas(string conn);

        /// <summary>
        /// Método para obtener la estructura de los centros de costo
        /// </summary>
        /// <returns></returns>
        List<EstructuraCentroCosto> ObtenerEstructuraCentroCosto(string conn);
    }
}
