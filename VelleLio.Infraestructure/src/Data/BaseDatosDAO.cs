/*
 * Talks to SQL Server through plain ADO.NET. It builds connection strings from a BaseDatos entity,
 * tests whether the server or a database can be reached, creates or drops databases, and runs a
 * folder of .sql scripts. It also reads and writes text settings kept as campo/valor rows in
 * tblConfiguracionGlobal. Server-level work (access check, create, drop) connects to master, while
 * the rest uses entity.NombreBaseDatos or a connection string the caller passes in. Most methods
 * open and dispose their own connection per call through the private helpers Ejecutar, Escalar and
 * Llenar, so no connection state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Acceso directo (ADO.NET) a las bases de datos del servidor SQL: existencia, versión, creación de tablas,
    /// configuración (tblConfiguracionGlobal) y último usuario por equipo. Las operaciones del ERP (cartera,
    /// pólizas, comprobantes, sesiones) no forman parte de este programa y responden NotSupportedException.
    /// </summary>
    public class BaseDatosDAO : IBaseDatosDAO
    {
        /// <summary>
        /// Values of the campo column in tblConfiguracionGlobal; renaming one makes reads return ""
        /// for rows already stored under the old key.
        /// </summary>
        private const string LlaveVersion = "version";
        private const string LlaveMinutosSesion = "minutosSesion";
        private const string LlaveDiasRecordarContrasena = "diasRecordarContrasena";

        #region Conexiones
        public string CrearConexionBaseDatos(BaseDatos entity)
        {
            // Uses the entity's own database; the private overload lets server-level operations
            // pass "master" instead.
            return CrearConexion(entity, entity.NombreBaseDatos);
        }

        private static string CrearConexion(BaseDatos entity, string baseDatos)
        {
            SqlConnectionStringBuilder cadena = new SqlConnectionStringBuilder();
            cadena.DataSource = entity.Servidor;
            cadena.InitialCatalog = baseDatos;
            // Null Login or Password is replaced by "", so the builder never receives null.
            cadena.UserID = entity.Login ?? "";
            cadena.Password = entity.Password ?? "";
            return cadena.ConnectionString;
        }

        public BaseDatos ObtenerBaseDatosEntidad(string Conn)
        {
            // Null or empty gives null rather than an entity with blank fields; the builder
            // constructor throws on a malformed string.
            if (String.IsNullOrEmpty(Conn))
                return null;
            SqlConnectionStringBuilder cadena = new SqlConnectionStringBuilder(Conn);
            // Servidor and servidor get the same DataSource, and NombreBaseDatos and nombre the
            // same InitialCatalog, so both property sets hold the parsed values.
            return new BaseDatos
            {
                Servidor = cadena.DataSource,
                servidor = cadena.DataSource,
                NombreBaseDatos = cadena.InitialCatalog,
                nombre = cadena.InitialCatalog,
                Login = cadena.UserID,
                Password = cadena.Password,
                esServidorSQL = true
            };
        }

        public void LimpiarPoolConexiones()
        {
            // Clears every SqlClient pool in the process, not only the pool for one database.
            SqlConnection.ClearAllPools();
        }
        #endregion

        #region Base de datos
        public bool VerificarAccesoServidor(BaseDatos entity)
        {
            // Connecting to master tests the server and credentials without needing the target
            // database to exist.
            return PuedeConectar(CrearConexion(entity, "master"));
        }

        public bool ExisteBaseDatos(BaseDatos entity)
        {
            // Existence is inferred from a successful open, so any SqlException, including bad
            // credentials or an unreachable server, reads as "does not exist".
            return PuedeConectar(CrearConexionBaseDatos(entity));
        }

        private static bool PuedeConectar(string conn)
        {
            // Only SqlException is caught; other exceptions, such as from a malformed connection
            // string, propagate. Opening and disposing at once is enough to prove reachability.
            try
            {
                using (SqlConnection cnn = new SqlConnection(conn))
                    cnn.Open();
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        public void CrearBaseDatos(BaseDatos entity)
        {
            // A database name cannot be a command parameter, so it is bracket-quoted with each "]"
            // doubled; for example a]b becomes [a]]b].
            ExecuteNonQuery(CrearConexion(entity, "master"), "CREATE DATABASE [" + entity.NombreBaseDatos.Replace("]", "]]") + "]");
        }

        public void EliminarBaseDatos(BaseDatos entity)
        {
            // Clearing pools first closes idle pooled connections to this database, which would
            // otherwise keep it in use and make DROP DATABASE fail.
            LimpiarPoolConexiones();
            ExecuteNonQuery(CrearConexion(entity, "master"), "DROP DATABASE [" + entity.NombreBaseDatos.Replace("]", "]]") + "]");
        }

        /// <summary>
        /// Ejecuta, en orden de nombre, los scripts .sql de la carpeta ruta.
        /// </summary>
        public void CrearTablas(BaseDatos entity, string ruta)
        {
            string conn = CrearConexionBaseDatos(entity);
            List<string> scripts = new List<string>(Directory.GetFiles(ruta, "*.sql"));
            // Ordinal order compares characters by code: 01_tablas.sql runs before 10_datos.sql,
            // but 2.sql runs after 10.sql, and B.sql before a.sql.
            scripts.Sort(StringComparer.Ordinal);
            // Each file is sent as one command on a fresh connection, so it must not contain GO
            // separators; a failing script stops the loop with the earlier scripts already
            // applied.
            foreach (string script in scripts)
                ExecuteNonQuery(conn, File.ReadAllText(script));
        }

        /// <summary>
        /// Registra como versión de la base de datos la del programa, que llega en entity.VersionActual.
        /// </summary>
        public void CrearVersion(BaseDatos entity)
        {
            // ConfigPut updates or inserts, so calling this again overwrites the stored version.
            ConfigPut(CrearConexionBaseDatos(entity), LlaveVersion, entity.VersionActual);
        }

        /// <summary>
        /// La versión registrada; "0" cuando la base de datos todavía no tiene las tablas del programa.
        /// </summary>
        public string ObtenerVersionBaseDatos(BaseDatos entity)
        {
            string conn = CrearConexionBaseDatos(entity);
            // The database itself must exist, otherwise opening the connection throws; a missing
            // table, or an empty or NULL value, reads as "0".
            if (!ExisteTabla(conn, "tblConfiguracionGlobal"))
                return "0";
            string version = ConfigGet(conn, LlaveVersion);
            return String.IsNullOrEmpty(version) ? "0" : version;
        }

        public bool ExisteTabla(string conn, string nombreTabla)
        {
            // Matches the name in any schema, and views as well, since INFORMATION_SCHEMA.TABLES
            // also lists views.
            return Convert.ToInt32(Escalar(conn, "select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tabla",
                new SqlParameter("@tabla", nombreTabla))) > 0;
        }

        public int ExisteRegistroTabla(string sql, string cadenaConexion)
        {
            // Runs the caller's SQL as given; no rows makes Escalar return null, which
            // Convert.ToInt32 turns into 0.
            return Convert.ToInt32(Escalar(cadenaConexion, sql));
        }

        public string ObtenerBaseDatosId(string conn)
        {
            // Convert.ToString turns an empty table (null) and a NULL id (DBNull) into "".
            return Convert.ToString(Escalar(conn, "select top 1 idBaseDatos from tblBaseDatos"));
        }

        public void GuardarBaseDatosId(string id, string conn)
        {
            // Inserts only when the table is empty, so an existing id is kept; CambiarBaseDatosId
            // replaces it. The count and the insert run on separate connections with no
            // transaction between them.
            if (Convert.ToInt32(Escalar(conn, "select count(*) from tblBaseDatos")) == 0)
                Ejecutar(conn, "insert into tblBaseDatos (idBaseDatos, statusBaseDatos) values (@id, 1)", new SqlParameter("@id", id));
        }

        public void CambiarBaseDatosId(string conn, string id)
        {
            // With no WHERE clause, every row of tblBaseDatos gets the id.
            Ejecutar(conn, "update tblBaseDatos set idBaseDatos = @id", new SqlParameter("@id", id));
        }

        public object EstadoBaseDatos(string conn)
        {
            object valor = Escalar(conn, "select top 1 statusBaseDatos from tblBaseDatos");
            // No row or a NULL status gives ""; otherwise the provider's value is returned as is,
            // for example the 1 that GuardarBaseDatosId inserts.
            return valor == null || valor == DBNull.Value ? "" : valor;
        }
        #endregion

        #region Consultas
        public void ExecuteNonQuery(string Conn, string SQLQuery)
        {
            // Public wrapper over Ejecutar with no parameters.
            Ejecutar(Conn, SQLQuery);
        }

        public DataTable ObtenerDataTable(string Conn, string SQLQuery)
        {
            using (SqlConnection cnn = new SqlConnection(Conn))
            {
                cnn.Open();
                // Fill reads every row before the using closes the connection, so the returned
                // DataTable stays usable afterwards.
                return Llenar(new SqlCommand(SQLQuery, cnn));
            }
        }

        public DataTable ObtenerDataTable(SqlTransaction trans, string query)
        {
            // Runs on the caller's connection and transaction, which the caller owns and must keep
            // open; neither is closed here.
            return Llenar(new SqlCommand(query, trans.Connection, trans));
        }

        private static DataTable Llenar(SqlCommand cmd)
        {
            DataTable dt = new DataTable();
            // Disposes the command and the adapter once Fill has buffered all rows.
            using (cmd)
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                adapter.Fill(dt);
            return dt;
        }

        private static void Ejecutar(string conn, string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection cnn = new SqlConnection(conn))
            using (SqlCommand cmd = new SqlCommand(sql, cnn))
            {
                // With params and no arguments the array is empty and nothing is added.
                cmd.Parameters.AddRange(parametros);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static object Escalar(string conn, string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection cnn = new SqlConnection(conn))
            using (SqlCommand cmd = new SqlCommand(sql, cnn))
            {
                cmd.Parameters.AddRange(parametros);
                cnn.Open();
                // ExecuteScalar gives null when there are no rows and DBNull.Value when the first
                // column is NULL; the callers test both.
                return cmd.ExecuteScalar();
            }
        }
        #endregion

        #region Configuración
        /// <summary>
        /// El valor guardado en tblConfiguracionGlobal para la llave; "" cuando no hay.
        /// </summary>
        public string ConfigGet(string conn, string p_sLlave)
        {
            // If several rows share the campo, the first row returned wins.
            object valor = Escalar(conn, "select valor from tblConfiguracionGlobal where campo = @campo", new SqlParameter("@campo", p_sLlave));
            return valor == null || valor == DBNull.Value ? "" : valor.ToString();
        }

        public void ConfigPut(string conn, string p_sLlave, string p_sValor)
        {
            SqlParameter campo = new SqlParameter("@campo", p_sLlave);
            // A null value is stored as SQL NULL, which ConfigGet later reads back as "".
            SqlParameter valor = new SqlParameter("@valor", (object)p_sValor ?? DBNull.Value);
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                cnn.Open();
                // Update and insert commit together; if either throws, the transaction is disposed
                // uncommitted and rolled back.
                using (SqlTransaction trans = cnn.BeginTransaction())
                using (SqlCommand cmd = new SqlCommand("update tblConfiguracionGlobal set valor = @valor where campo = @campo", cnn, trans))
                {
                    cmd.Parameters.Add(campo);
                    cmd.Parameters.Add(valor);
                    // Zero affected rows means the key is absent; the insert then reuses the same
                    // two parameters with the new CommandText. For example, the first ConfigPut of
                    // "version" inserts and the next one updates.
                    if (cmd.ExecuteNonQuery() == 0)
                    {
                        cmd.CommandText = "insert into tblConfiguracionGlobal (campo, valor) values (@campo, @valor)";
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
            }
        }

        public int ObtenerMinutosSesionUsuario(string conn)
        {
            int minutos;
            // A missing or non-numeric value gives 0: "30" becomes 30, while "" or "abc" become 0.
            return int.TryParse(ConfigGet(conn, LlaveMinutosSesion), out minutos) ? minutos : 0;
        }

        public void GuardarActualizarMinutosSesionUsuario(string conn, int minutos)
        {
            // Stored as text and parsed back with int.TryParse by ObtenerMinutosSesionUsuario.
            ConfigPut(conn, LlaveMinutosSesion, minutos.ToString());
        }

        public int ObtenerDiasRecordarContrasena(string conn)
        {
            int dias;
            // Like the session minutes: a missing or non-numeric value gives 0.
            return int.TryParse(ConfigGet(conn, LlaveDiasRecordarContrasena), out dias) ? dias : 0;
        }

        public void GuardarActualizarDiasRecordarContrasena(string conn, int dias)
        {
            ConfigPut(conn, LlaveDiasRecordarContrasena, dias.ToString());
        }
        #endregion

        #region Último usuario por equipo
        public DataTable ObtenerUltimoUsuarioLogin(string conn, string ip)
        {
            // Returns null, not an empty table, when tblUsuariosIp does not exist; an existing
            // table with no matching ip gives an empty DataTable.
            if (!ExisteTabla(conn, "tblUsuariosIp"))
                return null;
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand("select usuario, contrasena, idEmpresa, idSucursal from tblUsuariosIp where ip = @ip", cnn);
                // A null ip is matched as "".
                cmd.Parameters.AddWithValue("@ip", ip ?? "");
                return Llenar(cmd);
            }
        }

        public void GrabarUltimoUsuarioLogin(string conn, string query)
        {
            // Runs the caller's SQL text as given, with no parameters.
            Ejecutar(conn, query);
        }
        #endregion

        #region Del ERP, fuera de este programa
        /// <summary>
        /// One factory gives every unsupported ERP member the same message; each caller throws the
        /// returned exception itself.
        /// </summary>
        private static NotSupportedException NoIncluido()
        {
            return new NotSupportedException("Esta operación es del ERP y no forma parte de este programa.");
        }

        /// <summary>
        /// Each member from here to the end keeps the interface's signature and throws
        /// NotSupportedException on any call, whatever its arguments or defaults.
        /// </summary>
        public string ObtenerNombreEmpresa(string conn, int id) { throw NoIncluido(); }
        public string ObtenerNombreEmpresa(SqlTransaction trans, int id) { throw NoIncluido(); }
        public string ObtenerNombreSucursal(string conn, int id) { throw NoIncluido(); }
        public void GrabarBitacora(string conn, Bitacora b, bool usarTransaccion = true) { throw NoIncluido(); }
        public DataTable ObtenerListaBitacora(string conn, string sql) { throw NoIncluido(); }
        public DataTable ObtenerCatalogosBitacora() { throw NoIncluido(); }
        public string ObtenerClaveAccesoUsuario(int idUsuario, string cadenaConexion) { throw NoIncluido(); }
        public long InsertarDetalleMovimientoCXCAbono(List<string> pm, SqlTransaction trans) { throw NoIncluido(); }
        public long InsertarDetalleMovimientoCXPCargo(List<string> pm, SqlTransaction trans) { throw NoIncluido(); }
        public long InsertarDetalleMovimientoCXPCargoTeso(List<string> pm, SqlTransaction trans) { throw NoIncluido(); }
        public long InsertarDetalleMovimientoTesoreriaEgreso(List<string> pm, SqlTransaction trans) { throw NoIncluido(); }
        public long InsertarDetalleMovimientoCXC(List<string> pm, SqlTransaction trans) { throw NoIncluido(); }
        public void InsertarCabeceraMovimientoCXC(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans) { throw NoIncluido(); }
        public void InsertarCabeceraMovimientoCXP(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans) { throw NoIncluido(); }
        public void InsertarCabeceraMovimientoTesoreria(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, string fecha, SqlTransaction trans) { throw NoIncluido(); }
        public DataTable ObtenerIdsEmpresas(string conn) { throw NoIncluido(); }
        public int ObtenerClaveMaximaCliente(string conn) { throw NoIncluido(); }
        public void EliminarEmpresaSucursal(int id, string sqlEliminaRelaciones, SqlTransaction sqlTrans, string entidad) { throw NoIncluido(); }
        public DataTable ObtenerSucursalesBaseDatos(BaseDatos entity, string conn) { throw NoIncluido(); }
        public DataTable ObtenerSeriesBaseDatos(BaseDatos entity, string conn, int tipo = 1) { throw NoIncluido(); }
        public DataTable ObtenerCfdsEmpresaSucursal(string conn, int empresa, int sucursal, int tipoCfd, SqlTransaction sqlTans) { throw NoIncluido(); }
        public DataTable ObtenerEmpresaSucursalPorIdDocumento(string conn, long idDoc, SqlTransaction sqlTrans) { throw NoIncluido(); }
        public void ObtenerDatosXMLComprobanteInterfaz(int tipo, string conn, long idDoc, string serie, long numApro, int anoApro, string rfcEmisor, out int iEmpresa, out int iSucursal, out int idocto, SqlTransaction trans = null) { throw NoIncluido(); }
        public DataTable ObtenerPagares(string conexion, string @where, string orderBy, string fInicio, string fFin) { throw NoIncluido(); }
        public DataTable EmpresasExistentes(string conexion) { throw NoIncluido(); }
        public DataTable SucursalesExistentes(string conexion, string empresa) { throw NoIncluido(); }
        public DataTable ObtenerUsuario(string conexion, string empresa, string sucursal) { throw NoIncluido(); }
        public DataTable ObtenerDeudores(string conexion, int id) { throw NoIncluido(); }
        public DataTable ObtenerAvales(string conexion, int id) { throw NoIncluido(); }
        public string ObtenerIdUsuarioConPermisoSucursales(string empresas, string sucursales, SqlTransaction trans, string conn) { throw NoIncluido(); }
        public DataTable ObtenerMovimientosArticuloCosteo(SqlTransaction conexion, string query) { throw NoIncluido(); }
        public decimal ObtenerFieldArticuloCosteo(SqlTransaction trans, string query) { throw NoIncluido(); }
        public int EjecutarAccionTablaPorQuery(SqlTransaction trans, string query) { throw NoIncluido(); }
        public void ActualizarSaldosMensuales(string conn) { throw NoIncluido(); }
        public void RepararCuentasContables(string conn, int idEmpresa = 0) { throw NoIncluido(); }
        public void RepararActivosFijos(string conn) { throw NoIncluido(); }
        public void RepararLineas(string conn) { throw NoIncluido(); }
        public void ActualizarTicketIdFactura(long idTicket, long idFactura, SqlTransaction sqlTrans) { throw NoIncluido(); }
        /// <summary>
        /// The session members throw too, so nothing in this class tracks SQL sessions.
        /// </summary>
        public bool ExisteSesionSQL(int id, string appComputerId, string conn) { throw NoIncluido(); }
        public void ActualizarHoraFinSesion(DateTime fecha, int idUsuario, string appComputerId, string conn) { throw NoIncluido(); }
        public void EliminarSesionesCaducas(string conn) { throw NoIncluido(); }
        public string ObtenerMensajeSesionSQL(int id, string appComputerId, string conn) { throw NoIncluido(); }
        public void LimpiarMensajeUsuarioSQL(int id, string appComputerId, string conn) { throw NoIncluido(); }
        public List<TipoPolizaImportacion> ObtenerTiposPoliza(string conn) { throw NoIncluido(); }
        public List<EstructuraActivoFijo> ObtenerEstrucutrasActivoFijo(string conn) { throw NoIncluido(); }
        #endregion
    }
}
