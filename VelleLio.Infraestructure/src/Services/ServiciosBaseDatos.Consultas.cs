/*
 * Runs queries and commands against the SQL Server sales and accounting database behind the
 * service. Some methods build SQL text and run it directly with ADO.NET, either opening their own
 * connection from a connection string or running inside a SqlTransaction the caller passes in.
 * Others hand the call straight to the data access object received by the constructor. Reads come
 * back as DataTables loaded from a data reader, as single scalars, or as small string or int
 * arrays taken from the first row. Writes that open their own connection commit their own
 * transaction, while writes given a transaction leave the commit to whoever owns it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Xsl;
using VelleLio.Base.Data;
using VelleLio.Base.Security;
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using log4net;
using NHibernate.Persister.Entity;
using NHibernate.Tuple;


namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosBaseDatos : IServiciosBaseDatos
    {
        /// <summary>
        /// Stores the data access object that the pass-through methods below delegate to. Also
        /// fixes the path of Config\BaseDatosCreadas.config under the application base directory,
        /// which ListaBasesDatos later reads and transforms.
        /// </summary>
        public ServiciosBaseDatos(IBaseDatosDAO dao)
        {
            _DAO = dao;
            path = AppDomain.CurrentDomain.BaseDirectory + "Config\\BaseDatosCreadas.config";
        }

        /// <summary>
        /// Pure delegation: the three out values are whatever the data access object assigns, and a
        /// null trans is passed on unchanged.
        /// </summary>
        public void ObtenerDatosXMLComprobanteInterfaz(int tipo, string conn, long idDoc, string serie, long numApro, int anoApro, string rfcEmisor, out int iEmpresa, out int iSucursal, out int idocto, SqlTransaction trans = null)
        {
            _DAO.ObtenerDatosXMLComprobanteInterfaz(tipo, conn, idDoc, serie, numApro, anoApro, rfcEmisor, out iEmpresa, out iSucursal, out idocto, trans);
        }

        /// <summary>
        /// Both branches return the same 13 unnamed columns in the same order, so callers must read
        /// them by position. Column 5 is the remaining validity in hours, which is horasVigencia
        /// minus the hours elapsed since emission. With tipo 1, only documents still in force are
        /// listed: horasVigencia 72 and 30 hours elapsed gives 42 and is included, while 72 hours
        /// elapsed gives 0 and is excluded. Documents already copied into another document of the
        /// same empresa and sucursal, matched by type, serie and folio, are also dropped. Any other
        /// tipo ignores validity and keeps documents that still have undelivered quantity.
        /// </summary>
        public DataTable ObtenerPedidosCotizacionesVigentes(int idEmpresa, int idSucursal, string cadenaConexion, int tipo)
        {
            var query = "";
            query = tipo == 1 ? string.Format(@" select
                                        doc.id,
                                        doc.fechaEmision,
                                        doc.idDocumentoVenta,
                                        isnull(doc.serie,''),
                                        doc.folio,
                                        (tcv.horasVigencia - cast(DATEDIFF(hour, doc.fechaemision, getdate()) as int)),
                                        tcv.nombre,
                                        doc.totalComprobante,
                                        doc.idCliente,
                                        doc.solicitarAutorizacionFacturar,
                                        cli.Clave,
                                        cli.Nombre,
                                        ISNULL((select sum(det2.cantidadEntregada) from tblDocumentosVentasEmitidosDetalle det2 where det2.idDocumentoVentaEmitido = doc.id),0)
                                        from tblDocumentosVentasEmitidos doc 
                                        inner join tblTiposComprobantesVentas tcv
                                        on tcv.id = doc.idDocumentoVenta
                                        inner join tblclientes cli on cli.id = doc.idcliente
                                        where (tcv.horasVigencia - cast(DATEDIFF(hour, doc.fechaemision, getdate()) as int))  > 0
                                        and doc.idEmpresa = {0}
                                        and doc.idSucursal = {1}
                                        and doc.fechaCancelacion is null
                                        and isnull(tcv.horasVigencia,0) >0
                                        and (tcv.idComprobanteTipo = 2 or tcv.idComprobanteTipo = 3)
                                        and not exists(select id from tblDocumentosVentasEmitidos e where e.idEmpresa= doc.idEmpresa and e.idSucursal = doc.idSucursal and e.idTipoComprobanteCopia = doc.idDocumentoVenta and e.serieDocumentoCopia = doc.serie and e.folioDocumentoCopia = doc.folio) order by doc.serie desc, doc.folio desc", idEmpresa, idSucursal) : string.Format(@"  select
                                        doc.id,
                                        doc.fechaEmision,
                                        doc.idDocumentoVenta,
                                        isnull(doc.serie,''),
                                        doc.folio,
                                        (tcv.horasVigencia - cast(DATEDIFF(hour, doc.fechaemision, getdate()) as int)),
                                        tcv.nombre,
                                        doc.totalComprobante,
                                        doc.idCliente,
                                        doc.solicitarAutorizacionFacturar,
                                        cli.Clave,
                                        cli.Nombre,
                                        ISNULL((select sum(det2.cantidadEntregada) from tblDocumentosVentasEmitidosDetalle det2 where det2.idDocumentoVentaEmitido = doc.id),0)
                                        from tblDocumentosVentasEmitidos doc 
                                        inner join tblTiposComprobantesVentas tcv
                                        on tcv.id = doc.idDocumentoVenta
                                        inner join tblclientes cli on cli.id = doc.idcliente
                                        where doc.idEmpresa = {0}
                                        and doc.idSucursal = {1}
                                        and doc.fechaCancelacion is null  
                                        and (tcv.idComprobanteTipo = 2 or tcv.idComprobanteTipo = 3)
                                        and (select sum(det.cantidad1- det.cantidadEntregada) from tblDocumentosVentasEmitidosDetalle det where det.idDocumentoVentaEmitido = doc.id) >0", idEmpresa, idSucursal);

            // The connection stays open while the reader is consumed. CommandTimeout is in
            // seconds, so 900000 lets the query run for days before ADO.NET gives up.
            var tabla = new DataTable("tabla");
            var connection = new SqlConnection(cadenaConexion);
            var sqlCommand = new SqlCommand(query, connection);
            sqlCommand.CommandTimeout = 900000;
            connection.Open();
            // DataTable.Load reads every row of the reader into the table before the command and
            // connection are closed on the next lines.
            tabla.Load(sqlCommand.ExecuteReader());
            sqlCommand.Dispose();
            connection.Close();
            return tabla;
        }

        /// <summary>
        /// Returns null, not an empty table, when tblTiposComprobantesVentas has no horasVigencia
        /// column. Callers must therefore tell "cannot check yet" (null) apart from "nothing
        /// expired" (zero rows).
        /// </summary>
        public DataTable ObtenerComprobantesCancelarPorFinDeVigencia(string cadenaConexion)
        {
            try
            {
                //Se checa que la columna "horasvigencia" exitsa ya que al actualizar por primera vez seguiremos teniendo problemas, la aplicacion marca error de conexion, etc, porque no se ha creado el campo "horasvigencia"
                //en tabla de tipos de comprobantes
                var connection = new SqlConnection(cadenaConexion);
                // ExecuteScalar returns the first column of the first row, or null when the schema
                // query finds no row, so valor is null exactly when the column is absent.
                var sqlCommand = new SqlCommand(@"select * FROM INFORMATION_SCHEMA.COLUMNS AS c1 where c1.column_name = 'horasVigencia' and c1.table_name = 'tblTiposComprobantesVentas'", connection);
                sqlCommand.CommandTimeout = 900000;
                connection.Open();
                var valor = sqlCommand.ExecuteScalar();
                sqlCommand.Dispose();
                connection.Close();
                if (valor != null)
                {
                    // Selects the complement of the tipo 1 listing in
                    // ObtenerPedidosCotizacionesVigentes: elapsed hours >= horasVigencia. With
                    // horasVigencia 72, a document 72 hours old shows up here and no longer shows
                    // up there. The copy check and the outer query are not limited by empresa or
                    // sucursal, so this covers every company in the database. WITH(NOLOCK) reads
                    // without taking shared locks, so rows written by transactions that have not
                    // committed yet can appear.
                    var query = @"select
                         doc.id
                      from tblDocumentosVentasEmitidos doc WITH(NOLOCK)
                      inner join tblTiposComprobantesVentas tcv WITH(NOLOCK)
                      on tcv.id = doc.idDocumentoVenta
                      where cast(DATEDIFF(hour, doc.fechaemision, getdate()) as int) >= tcv.horasVigencia
                      and doc.fechaCancelacion is null
                      and isnull(tcv.horasVigencia,0) >0
                      and (tcv.idComprobanteTipo = 2 or tcv.idComprobanteTipo = 3)
                      and not exists(select id from tblDocumentosVentasEmitidos e  WITH(NOLOCK) where e.idTipoComprobanteCopia = doc.idDocumentoVenta and e.serieDocumentoCopia = doc.serie and e.folioDocumentoCopia = doc.folio)";
                    var tabla = new DataTable("tabla");
                    var connection2 = new SqlConnection(cadenaConexion);
                    var sqlCommand2 = new SqlCommand(query, connection2);
                    sqlCommand2.CommandTimeout = 900000;
                    connection2.Open();
                    tabla.Load(sqlCommand2.ExecuteReader());
                    sqlCommand2.Dispose();
                    connection2.Close();
                    return tabla;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Looks for an article in the given empresa and sucursal whose clave, codigosExtras or
        /// codigoEspecialProveedor equals the key, and returns its id. A null key is searched as
        /// the empty string. With several matches, top 1 has no order by, so which id comes back is
        /// not fixed.
        /// </summary>
        public long BuscarIdArticulo(int idEmpresa, int idSucursal, string clave, SqlTransaction sqlTrans)
        {
            try
            {
                SqlCommand cmd = sqlTrans.Connection.CreateCommand();
                cmd.Transaction = sqlTrans;
                cmd.CommandText = string.Format("select top 1 isnull(id,0) from tblarticulos where idEmpresa = {0} and idsucursal = {1} and (clave = @clave or codigosExtras = @clave or codigoEspecialProveedor = @clave)", idEmpresa, idSucursal);
                cmd.Parameters.AddWithValue("@clave", clave ?? string.Empty);
                // With no matching row ExecuteScalar returns null and the cast to long throws. The
                // catch turns that, and any other failure, into 0, so callers get 0 for both "not
                // found" and "lookup failed".
                var idar = cmd.ExecuteScalar();
                return (long)idar;
            }

            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Lists each sale document once (distinct). To qualify, it needs a line whose promised
        /// discount exceeds the applied one, an authorized credit note not yet generated, and a
        /// document type clave of 30 or 31. Its receivables must also be partly paid: uncancelled
        /// CXC movements that reference its serie and folio, either as the affected document or as
        /// the document itself, must have abonos &gt; 0 and cargos minus abonos &gt; 0. For
        /// example, cargo 1000 and abono 400 gives saldo 600 and is included, while abono 0
        /// excludes it. Dates are compared as yyyyMMdd text, so both ends are inclusive whole days.
        /// An idVenta above 0 narrows the result to that one document.
        /// </summary>
        public DataTable ObtenerNotasCreditoAutorizadas(int idEmpresa, int idSucursal, DateTime fechaInicio, DateTime fechaFin, string conn, long idVenta = 0)
        {
            var query = @"select 
                       distinct ven.id, 
                       ven.Serie, 
                       ven.Folio, 
                       ven.FechaEmision, 
                       cliente.Clave,
                       cliente.nombre,
                       isnull((select sum(isnull(mcdet.importeCargo,0)) from tblMovimientosCXC mcxc inner join tblMovimientosCXCDetalle mcdet on mcdet.idMovimientoCXC = mcxc.id where mcdet.fechaCancelacion is null  and (mcdet.docuAfectaSerie = ven.Serie and mcdet.docuAfectaNumero = ven.Folio or mcdet.docuSerie = ven.Serie and mcdet.docuNumero = ven.Folio )),0) as cargo,
                       isnull((select sum(isnull(mcdet.importeCargo,0)) - sum(isnull(mcdet.importeAbono,0)) from tblMovimientosCXC mcxc inner join tblMovimientosCXCDetalle mcdet on mcdet.idMovimientoCXC = mcxc.id where mcdet.fechaCancelacion is null  and (mcdet.docuAfectaSerie = ven.Serie and mcdet.docuAfectaNumero = ven.Folio or mcdet.docuSerie = ven.Serie and mcdet.docuNumero = ven.Folio )),0) as saldo
                       from tblDocumentosVentasEmitidosDetalle det inner join tblDocumentosVentasEmitidos ven 
                       on ven.id = det.idDocumentoVentaEmitido inner join tblTiposComprobantesVentas tdv 
	                     on tdv.id = ven.idDocumentoVenta inner join tblTiposDocumentos td 
	                     on td.id = tdv.idComprobanteTipo inner join tblClientes cliente 
	                     on cliente.id = ven.idCliente inner join tblarticulos articulo 
	                     on articulo.id = det.idArticulo
	                     where det.porcentajeDescuentoPrometio > 0 and det.porcentajeDescuentoPrometio > det.descuentoUnidadMedida1
                       and ven.notaCreditoAutorizada = 1 and ven.notaCreditoAutorizadaGenerada = 0
	                     and (td.clave = 30 or td.clave = 31)
	                     and  isnull((select sum(isnull(mcdet.importeCargo,0)) - sum(isnull(mcdet.importeAbono,0)) from tblMovimientosCXC mcxc inner join tblMovimientosCXCDetalle mcdet on mcdet.idMovimientoCXC = mcxc.id where mcdet.fechaCancelacion is null  and (mcdet.docuAfectaSerie = ven.Serie and mcdet.docuAfectaNumero = ven.Folio or mcdet.docuSerie = ven.Serie and mcdet.docuNumero = ven.Folio )),0) > 0 
	                     and  isnull((select sum(isnull(mcdet.importeAbono,0)) from tblMovimientosCXC mcxc inner join tblMovimientosCXCDetalle mcdet on mcdet.idMovimientoCXC = mcxc.id where mcdet.fechaCancelacion is null  and (mcdet.docuAfectaSerie = ven.Serie and mcdet.docuAfectaNumero = ven.Folio or mcdet.docuSerie = ven.Serie and mcdet.docuNumero = ven.Folio )),0) > 0
	                     and ven.idEmpresa = " + idEmpresa + " and ven.idSucursal = " + idSucursal +
                        "  and CONVERT(varchar,ven.fechaEmision,112) between '" + fechaInicio.ToString("yyyyMMdd") +
                        "' and '" + fechaFin.ToString("yyyyMMdd") + "' " + (idVenta > 0 ? " and ven.id = " + idVenta : " ") +
                        @" order by ven.id asc ";

            var tabla = new DataTable("tabla");
            var connection = new SqlConnection(conn);
            var sqlCommand = new SqlCommand(query, connection);
            sqlCommand.CommandTimeout = 900000;
            connection.Open();
            tabla.Load(sqlCommand.ExecuteReader());
            sqlCommand.Dispose();
            connection.Close();
            return tabla;
        }
        /// <summary>
        /// Runs inside the caller's transaction and returns the listed currency columns for the id.
        /// The table is empty when no currency has that id.
        /// </summary>
        public DataTable ObtenerMonedaParaFactura(int idMoneda, SqlTransaction sqlTrans)
        {
            SqlCommand cmd = sqlTrans.Connection.CreateCommand();
            cmd.Transaction = sqlTrans;
            cmd.CommandText = string.Format("select Id,TipoMoneda,LeyendaCentavos,NombrePlural,Idioma,ClaveEstandarMoneda,Nombre,Nombresingular from tblmonedas where id = {0}", idMoneda);
            DataTable dt = new DataTable("tabla");
            dt.Load(cmd.ExecuteReader()); cmd.Dispose();
            return dt;
        }

        /// <summary>
        /// Returns false when the flag is NULL (DBNull). When no article row exists, ExecuteScalar
        /// yields null, the bool cast throws, and the catch also returns false, so false covers a
        /// null flag, a missing article and any query error.
        /// </summary>
        public bool EsArticuloRetencion(long idArticulo, SqlTransaction sqlTrans)
        {
            try
            {
                bool esRetencion = false;
                SqlCommand cmd = sqlTrans.Connection.CreateCommand();
                cmd.Transaction = sqlTrans;
                cmd.CommandText = string.Format("select esRetencionDevolucionGobierno from tblArticulos where id = {0}", idArticulo);
                var valor = cmd.ExecuteScalar();
                esRetencion = valor != DBNull.Value ? (bool)valor : false;
                return esRetencion;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Same pattern as EsArticuloRetencion, reading apareceEnTotales instead: a NULL flag, a
        /// missing article and any error all give false.
        /// </summary>
        public bool MostrarArticuloRetencion(long idArticulo, SqlTransaction sqlTrans)
        {
            try
            {
                bool mostrarRetencion = false;
                SqlCommand cmd = sqlTrans.Connection.CreateCommand();
                cmd.Transaction = sqlTrans;
                cmd.CommandText = string.Format("select apareceEnTotales from tblArticulos where id = {0}", idArticulo);
                var valor = cmd.ExecuteScalar();
                mostrarRetencion = valor != DBNull.Value ? (bool)valor : false;
                return mostrarRetencion;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Runs the update in its own transaction on a fresh connection. If ExecuteNonQuery throws,
        /// Commit is never reached, and disposing the connection at the end of the using block
        /// rolls the open transaction back.
        /// </summary>
        public void NoMostrarConsejoUsuario(string conn, int idUsuario)
        {
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                cnn.Open();
                SqlTransaction tran = cnn.BeginTransaction();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 900000;
                cmd.CommandText = string.Format("update tblUsuarios set mostrarConsejoDiario = 0 where id = {0}", idUsuario);
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
                cmd.Transaction.Commit();
            }
        }

        /// <summary>
        /// Returns at most one row: the most recent fechaHora reading for the device whose nombre
        /// equals numCel, with a null number searched as the empty string. The table is empty when
        /// that device has no readings.
        /// </summary>
        public DataTable ObtenerUltimaUbicacion(string conn, string numCel)
        {
            var tabla = new DataTable("tabla");
            var connection = new SqlConnection(conn);
            var sqlCommand = new SqlCommand("select top 1 nombre, latitud, longitud, velocidad, fechaHora from tblDispositivosGPS where nombre = @numCel order by fechaHora desc", connection);
            sqlCommand.Parameters.AddWithValue("@numCel", numCel ?? string.Empty);
            sqlCommand.CommandTimeout = 900000;
            connection.Open();
            tabla.Load(sqlCommand.ExecuteReader());
            sqlCommand.Dispose();
            connection.Close();
            return tabla;
        }

        /// <summary>
        /// Método para obtener los ids de las empresas existentes en el sistema
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public string ObtenerIdsEmpresas(string conn)
        {
            // Joins the first column of every row with commas and drops the trailing comma, so
            // rows 1, 2 and 5 give "1,2,5". No rows gives the empty string.
            var dt = _DAO.ObtenerIdsEmpresas(conn);

            var cadena = string.Empty;
            foreach (DataRow renglon in dt.Rows)
            {
                cadena += renglon[0] + ",";
            }

            if (!string.IsNullOrEmpty(cadena))
                cadena = cadena.Substring(0, cadena.Length - 1);

            return cadena;
        }

        /// <summary>
        /// Obtiene la  info del último usuario de  login
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public string[] ObtenerUltimoUsuarioLogin(string conn, string ip)
        {
            // The result is either empty (no data table or no row) or has exactly four entries in
            // this order: usuario, contrasena, idEmpresa, idSucursal, taken from the first row.
            // contrasena is the value as stored, which GrabarUltimoUsuarioLogin passes through
            // EncryptionHelper.Base64Encode before inserting.
            var dt = _DAO.ObtenerUltimoUsuarioLogin(conn, ip);

            if (dt == null)
            {
                return new string[0];
            }

            if (dt.Rows.Count == 0)
            {
                return new string[0];
            }
            else if (dt.Rows.Count > 0)
            {
                return new string[]{
                    dt.Rows[0]["usuario"].ToString(), 
                    dt.Rows[0]["contrasena"].ToString(), 
                    dt.Rows[0]["idEmpresa"].ToString(), 
                    dt.Rows[0]["idSucursal"].ToString()
                };
            }

            return new string[0];
        }

        /// <summary>
        /// Obtiene si existe última sesión para el login por sucursal
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public bool ExisteUltimoUsuarioLogin(string conn, string ip)
        {
            // True as soon as the data access object returns any row for the ip.
            // GrabarUltimoUsuarioLogin relies on this to store at most one login per ip.
            var dt = _DAO.ObtenerUltimoUsuarioLogin(conn, ip);

            if (dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Obtiene el valor de baja de la sucursal
        /// </summary>
        /// <param name="idSucursal"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public string[] ObtenerSucursalSQL(int idSucursal, string conn)
        {
            // The array always holds one entry: baja as text, or the empty string when no branch
            // has that id. A NULL baja also gives the empty string, because DBNull.ToString()
            // returns "". The transaction is never committed; for this read-only select, disposing
            // the connection simply ends it.
            var baja = string.Empty;
            using (var connection = new SqlConnection(conn))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                var sqlcommand = connection.CreateCommand();
                sqlcommand.Connection = connection;
                sqlcommand.CommandType = CommandType.Text;
                sqlcommand.CommandTimeout = 900000;
                sqlcommand.CommandText = string.Format("select baja from tblSucursales where id = {0}", idSucursal);
                sqlcommand.Transaction = transaction;

                var valor = sqlcommand.ExecuteScalar();

                if (valor != null) baja = valor.ToString();

            }
            return new string[] { baja };
        }

        /// <summary>
        /// Guarda o actualiza info del último usuario de login por direccion ip
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="ip"></param>
        /// <param name="usuario"></param>
        /// <param name="contrasena"></param>
        /// <param name="empresa"></param>
        /// <param name="sucursal"></param>
        public void GrabarUltimoUsuarioLogin(string conn, string ip, string usuario, string contrasena, int empresa, int sucursal)
        {
            // Rows are only inserted, never updated: when a row for the ip already exists, nothing
            // is written and the first stored login for that ip stays.
            if (!ExisteUltimoUsuarioLogin(conn, ip))
            {
                contrasena = EncryptionHelper.Base64Encode(contrasena);
                // Creates tblUsuariosIp through sp_executesql only when sys.objects has no user
                // table of that name, so the insert below always has a target table.
                var queryTableExist = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblUsuariosIp]') AND type in (N'U')) BEGIN EXEC dbo.sp_executesql @statement = N' CREATE TABLE [dbo].[tblUsuariosIp]( [ip] [varchar](50) NULL, [usuario] [varchar](100) NULL, [contrasena] [varchar](100) NULL, [idEmpresa] [int] NULL, [idSucursal] [int] NULL )' END;";
                _DAO.ExecuteNonQuery(conn, queryTableExist);
                // Text values are inlined in single-quoted literals after EscaparComillasSql
                // doubles their quotes. empresa and sucursal are ints and are formatted as plain
                // numbers.
                var query = string.Format("INSERT INTO tblUsuariosIp(ip,usuario,contrasena,idEmpresa,idSucursal)VALUES('{0}','{1}','{2}',{3},{4})", EscaparComillasSql(ip), EscaparComillasSql(usuario), EscaparComillasSql(contrasena), empresa, sucursal);
                // A failed insert is logged and swallowed, so the caller never learns that the
                // login was not stored. The logger name comes from the current HTTP request URL,
                // so this path needs HttpContext.Current to be set.
                try
                {
                    _DAO.GrabarUltimoUsuarioLogin(conn, query);
                }
                catch (Exception ex)
                {
                    var log = LogManager.GetLogger(HttpContext.Current.Request.Url.ToString());
                    log.Error(ex);
                }

            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a T-SQL string literal: O'Brien
        /// becomes O''Brien and is read back as O'Brien. null becomes the empty string.
        /// </summary>
        private static string EscaparComillasSql(string valor)
        {
            return valor == null ? string.Empty : valor.Replace("'", "''");
        }

        /// <summary>
        /// Muestra la estructura de la tabla xml de Bases de datos
        /// </summary>
        /// <returns></returns>
        public XmlDocument ListaBasesDatos()
        {
            // CrearBaseDatosCreadasXml is given the same path before the stylesheet reads it. The
            // transform writes UTF-8 into the memory stream, which is then rewound to position 0
            // so that XmlDocument.Load reads from the start rather than from the end of the
            // written data.
            CrearBaseDatosCreadasXml(path);
            var html = new StringBuilder();
            var ms = new System.IO.MemoryStream();
            var tw = new XmlTextWriter(ms, Encoding.UTF8);
            Stylesheet().Transform(path, tw);
            var docXml = new XmlDocument();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            docXml.Load(ms);
            return docXml;
        }

        /// <summary>
        /// Elimina empresa y todas las relaciones
        /// </summary>
        public void EliminarEmpresaSucursal(int id, SqlTransaction sqlTrans, string entidad)
        {
            // Disponible, PuestoDesempena and Usuario use EliminaRelacionesAnormales.sql, and
            // every other entity uses EliminaRelaciones.sql, both read from the application base
            // directory. The script text and the mapped table name are passed to the data access
            // object within the caller's transaction.
            try
            {
                var ruta = "";
                if (entidad == "Disponible" || entidad == "PuestoDesempena" || entidad == "Usuario")
                    ruta = AppDomain.CurrentDomain.BaseDirectory.ToString() + "EliminaRelacionesAnormales.sql";
                else
                    ruta = AppDomain.CurrentDomain.BaseDirectory.ToString() + "EliminaRelaciones.sql";

                var query = LeerArchivo(ruta);

                // Maps logical names to table names. PuestoDesempena and any unlisted value fall
                // through unchanged, so the data access object receives them as given.
                switch (entidad)
                {
                    case "Empresa":
                        entidad = "tblEmpresas";
                        break;
                    case "Sucursal":
                        entidad = "tblSucursales";
                        break;
                    case "Disponible":
                        entidad = "tblDisponibles";
                        break;
                    case "AreaEmpresa":
                        entidad = "tblAreasEmpresa";
                        break;
                    case "Usuario":
                        entidad = "tblUsuarios";
                        break;
                }

                _DAO.EliminarEmpresaSucursal(id, query, sqlTrans, entidad);

                // Only a company delete runs this cleanup, after the main delete and in the same
                // transaction, so both commit or roll back together.
                if (entidad == "tblEmpresas")
                {
                    // Each statement deletes rows whose parent row no longer exists, for example
                    // tax rows of detail lines that the company delete removed. The last statement
                    // keeps CXC detail rows with a null idVenta, which are not tied to a sale.
                    var sql = @" delete tbldocumentosventasemitidosdetalleimpuestos where idDocumentoVentaEmitidoDetalle not in(select id from tblDocumentosVentasEmitidosDetalle)
                               delete tblFolios where idSerieFolioDocumento not in(select id from tblSeriesFoliosDocumentos)
                               delete tblcsds where idSerieFolioDocumento not in(select id from tblSeriesFoliosDocumentos)
                               delete tblUsuarioSucursales where idSucursal not in(select id from tblsucursales)
                               delete tblArticulosHistoricosPreciosVentas where idArticulo not in(select id from tblarticulos)
                               delete tbldocumentosventasemitidospagos where idDocumentoVentaEmitido not in(select id from tblDocumentosVentasEmitidos)
                               delete tblMovimientosCXCDetalle where idVenta is not null and idventa not in(select id from tblDocumentosVentasEmitidos)";
                    ExecuteNonQuery(sql, sqlTrans);
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message,
                // without the inner exception or its type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Método para obtener los pagarés
        /// </summary>
        /// <param name="Conexion"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <param name="fInicio"></param>
        /// <param name="fFin"></param>
        /// <returns></returns>
        public DataTable ObtenerPagares(string Conexion, string where, string orderBy, string fInicio, string fFin)
        {
            var dt = _DAO.ObtenerPagares(Conexion, where, orderBy, fInicio, fFin);
            return dt;
        }

        /// <summary>
        /// Método para obtener las empresas existentes
        /// </summary>
        /// <param name="conexion"></param>
        /// <returns></returns>
        public DataTable EmpresasExistentes(string conexion)
        {
            var dt = _DAO.EmpresasExistentes(conexion);
            return dt;
        }

        /// <summary>
        /// Método para obtener las sucursales existentes
        /// </summary>
        /// <param name="conexion"></param>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public DataTable SucursalesExistentes(string conexion, string empresa)
        {
            var dt = _DAO.SucursalesExistentes(conexion, empresa);
            return dt;
        }

        public DataTable ObtenerUsuarios(string cadenaconexion)
        {
            // isnull(clave,0) gives 0 for cashier users without a clave.
            return _DAO.ObtenerDataTable(cadenaconexion, "select id, isnull(clave,0), nombre from tblUsuariosCajas");
        }

        /// <summary>
        /// Método para obtener el detalle del usuario
        /// </summary>
        /// <param name="conexion"></param>
        /// <param name="empresa"></param>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public DataTable ObtenerUsuario(string conexion, string empresa, string sucursal)
        {
            var dt = _DAO.ObtenerUsuario(conexion, empresa, sucursal);
            return dt;
        }

        /// <summary>
        /// Método para obtener el detalle del deudor
        /// </summary>
        /// <param name="Conexion"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable ObtenerDeudores(string Conexion, int id)
        {
            var dt = _DAO.ObtenerDeudores(Conexion, id);
            return dt;
        }

        /// <summary>
        /// Método para obtener el detalle del aval
        /// </summary>
        /// <param name="Conexion"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable ObtenerAvales(string Conexion, int id)
        {
            var dt = _DAO.ObtenerAvales(Conexion, id);
            return dt;
        }

        /// <summary>
        /// Método para verificar si existe una bd en el servidor
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool ExisteBaseDatos(BaseDatos entity)
        {
            return _DAO.ExisteBaseDatos(entity);
        }

        /// <summary>
        /// Método para eliminar la bd
        /// </summary>
        /// <param name="entity"></param>
        public void EliminarBaseDatos(BaseDatos entity)
        {
            _DAO.EliminarBaseDatos(entity);
        }

        /// <summary>
        /// Método para verificar si tiene acceso al servidor
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool VerificarAccesoServidor(BaseDatos entity)
        {
            return _DAO.VerificarAccesoServidor(entity);
        }

        /// <summary>
        /// Método para crear una bd, a partir de la llegada de los parámetros
        /// </summary>
        /// <param name="entity"></param>
        public void CrearBaseDatos(BaseDatos entity)
        {
            _DAO.CrearBaseDatos(entity);
        }

        /// <summary>
        /// Crea la tabla de version y su respectivo registro
        /// </summary>
        /// <param name="entity"></param>
        public void CrearVersion(BaseDatos entity)
        {
            _DAO.CrearVersion(entity);
        }

        /// <summary>
        /// Crea las tablas a partir del stored procedure enviado
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="ruta"></param>
        public void CrearTablas(BaseDatos entity, string ruta)
        {
            _DAO.CrearTablas(entity, ruta);
        }

        public void EliminarPolizaDetalle(int idPoliza, string currentDB)
        {
            // Runs on the transaction NHibernateHelper currently holds for currentDB, so the
            // delete commits or rolls back with that unit of work. A transaction must already be
            // open for that database.
            SqlTransaction sqlTrans = NHibernateHelper.Instance.GetCurrentTransaction(currentDB);
            SqlCommand cmd = sqlTrans.Connection.CreateCommand();
            cmd.Transaction = sqlTrans;
            cmd.CommandText = "delete tblAsientosContablePoliza where idPolizaGenerar = " + idPoliza;
            cmd.ExecuteNonQuery();
        }

        public void EliminarMovCXPDetalle(long idCompra, string currentDB, int tipoComprobanteTipo = 0)
        {
            SqlTransaction sqlTrans = NHibernateHelper.Instance.GetCurrentTransaction(currentDB);
            SqlCommand cmd = sqlTrans.Connection.CreateCommand();
            cmd.Transaction = sqlTrans;
            // tipoComprobanteTipo 50 deletes charge rows ('C') and any other value deletes credit
            // rows ('A'). For example, 50 and idCompra 7 give "cargoAbono = 'C' and idCompra = 7".
            cmd.CommandText = "delete tblMovimientosCXPDetalle where cargoAbono = " + (tipoComprobanteTipo == 50 ? "'C' " : "'A' ") + "and idCompra = " + idCompra;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// True only when the data access object reports a count above zero for the given SQL.
        /// </summary>
        public bool ExisteRegistroTabla(string sql, string cadenaConexion)
        {
            if (_DAO.ExisteRegistroTabla(sql, cadenaConexion) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This overload uses the connection of the caller's transaction and neither commits nor
        /// disposes. The call in EliminarEmpresaSucursal binds here because its second argument is
        /// a SqlTransaction.
        /// </summary>
        public void ExecuteNonQuery(string query, SqlTransaction sqlTrans)
        {
            SqlCommand cmd = sqlTrans.Connection.CreateCommand();
            cmd.Transaction = sqlTrans;
            cmd.CommandText = query;
            cmd.ExecuteNonQuery();
        }

        public DataTable ObtenerTodasSesiones(string conn)
        {
            // The inner joins drop any session whose empresa or sucursal row no longer exists. id
            // and nombre each appear twice, for empresa and sucursal, so columns are best read by
            // position.
            return ObtenerDataTable(conn, "select sesion.id, sesion.idUsuario, sesion.nombreUsuario, sesion.ip, sesion.appComputerId, sesion.claveAcceso, emp.id, emp.nombre, sucursal.id, sucursal.nombre,sesion.horainiciosesion  from tblSesionesUsuarios sesion inner join tblEmpresas emp on emp.id = sesion.idEmpresa inner join tblSucursales sucursal on sucursal.id = sesion.idSucursal");
        }

        public void EnviarMensajeTodasSesiones(string mensaje, string conn)
        {
            // The update has no where clause, so every session row gets the same message. This
            // binds to the connection-string overload because both arguments are strings.
            ExecuteNonQuery(conn, string.Format("update tblSesionesUsuarios set mensaje = '{0}'", EscaparComillasSql(mensaje)));
        }

        public void EliminarSesionUSuario(int idUsuario, string conn)
        {
            // A positive idUsuario removes only that user's sessions. Zero or a negative value
            // removes every session.
            if (idUsuario > 0)
            {
                ExecuteNonQuery(conn, "delete tblSesionesUsuarios where idUsuario = " + idUsuario);
            }
            else
            {
                ExecuteNonQuery(conn, "delete tblSesionesUsuarios");
            }
        }

        /// <summary>
        /// Opens its own connection and, when sqlTrans is null, begins and commits a transaction of
        /// its own. When a transaction is supplied, the commit is left to its owner.
        /// </summary>
        public void ExecuteNonQuery(string conn, string query, SqlTransaction sqlTrans = null)
        {
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                cnn.Open();
                SqlTransaction transaction = sqlTrans == null ? cnn.BeginTransaction() : sqlTrans;
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 900000;
                cmd.CommandText = query;
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
                if (sqlTrans == null)
                {
                    cmd.Transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Opens a short-lived connection without a transaction. Returns the first column of the
        /// first row, or null when the query returns no rows.
        /// </summary>
        public object ExecuteScalar(string conn, string SQLQuery)
        {
            object valor = null;
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                SqlCommand cmd = new SqlCommand(SQLQuery, cnn);
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 900000;
                cnn.Open();
                valor = cmd.ExecuteScalar();
                cmd.Dispose();
                cnn.Close();
            }
            return valor;
        }

        /// <summary>
        /// Runs inside the caller's transaction, and the connection stays open for its owner.
        /// Returns null when there are no rows.
        /// </summary>
        public object ExecuteScalar(SqlTransaction sqlTrans, string SQLQuery)
        {
            object valor = null;
            SqlCommand cmd = sqlTrans.Connection.CreateCommand();
            cmd.Transaction = sqlTrans;
            cmd.CommandText = SQLQuery;
            valor = cmd.ExecuteScalar();
            cmd.Dispose();

            return valor;
        }

        /// <summary>
        /// Gives RepararRelacionesBaseDatos and ObtenerClaveMaximaCliente the connection string
        /// they use. A new one is created with each service instance.
        /// </summary>
        private SessionManager sm = new SessionManager();

        /// <summary>
        /// The whole batch runs in one transaction. On a SqlException it is rolled back and
        /// rethrown as a plain Exception with the message only. Other exception types skip both
        /// Rollback and Commit, leaving the transaction to end when the connection is disposed.
        /// </summary>
        public void ImportarCatalogo(string conn, string query)
        {
            using (SqlConnection cnn = new SqlConnection(conn))
            {
                cnn.Open();
                SqlTransaction transaction = cnn.BeginTransaction();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 900000;
                cmd.CommandText = query;
                cmd.Transaction = transaction;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    transaction.Rollback();
                    throw new Exception(ex.Message);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Runs EliminaRelacionesAnormales.sql against the session's connection string. The error
        /// text returned through the out parameter is not checked.
        /// </summary>
        public void RepararRelacionesBaseDatos()
        {
            var error = "";
            var rutaQuery = AppDomain.CurrentDomain.BaseDirectory + "\\EliminaRelacionesAnormales.sql";
            var query = LeerArchivo(rutaQuery);

            EjecutarConsultaSql(sm.cadenaConexion.ToString(), query, out error);
        }

        public int ObtenerClaveMaximaCliente()
        {
            return _DAO.ObtenerClaveMaximaCliente(sm.cadenaConexion.ToString());
        }

        /// <summary>
        /// Obtiene el id de la empresa y sucursal conectada a partir de un id de documento
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="idDoc"></param>
        /// <param name="sqlTrans"></param>
        /// <returns></returns>
        public int[] ObtenerEmpresaSucursalPorIdDocumento(string conn, long idDoc, SqlTransaction sqlTrans)
        {
            // Element 0 is the empresa id and element 1 the sucursal id, parsed from the first two
            // columns of the first row. The document must exist: with no rows Rows[0] throws, and
            // a NULL value parses as "" and throws FormatException.
            var arr = new int[2];
            DataTable dt = _DAO.ObtenerEmpresaSucursalPorIdDocumento(conn, idDoc, sqlTrans);
            arr[0] = int.Parse(dt.Rows[0].ItemArray[0].ToString());
            arr[1] = int.Parse(dt.Rows[0].ItemArray[1].ToString());
            return arr;
        }
    }
}
