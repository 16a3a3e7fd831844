/*
 * Handles sales documents, the CXC, CXP and treasury entries, database upkeep and session settings
 * for ServiciosBaseDatos. Most public methods pass their arguments straight to _DAO. The rest
 * build SQL themselves and run it either on the caller's SqlTransaction or on the transaction
 * NHibernateHelper returns for a database name, so their work commits or rolls back with that
 * transaction. ObtenerBaseDatosXId reads the database catalogue XML from ListaBasesDatos. The
 * private helpers clean temporary folders, build the XSLT that orders that catalogue and push
 * progress messages to the client over a socket keyed by the HTTP session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Transform;
using System.IO;
using System.Web;

using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Base.Data;
using VelleLio.Base.Utils;
using VelleLio.Base.View;

using Spring.Context;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;

using VelleLio.Base.Security;
using VelleLio.Base.Sockets;
using System.Data.Common;
namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosBaseDatos : IServiciosBaseDatos
    {
        #region methods
        /// <summary>
        /// The CXC, Tesoreria and CXP header inserts in this group all go to _DAO with the caller's
        /// transaction, so they commit or roll back together with whatever else runs on it.
        /// </summary>
        public void InsertarCabeceraMovimientoCXC(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, String fecha, SqlTransaction trans)
        {
            this._DAO.InsertarCabeceraMovimientoCXC(idemp, idSuc, anio, mes, idTipoPoliza, clave, fecha, trans);
        }
        public void InsertarCabeceraMovimientoTesoreria(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, String fecha, SqlTransaction trans)
        {
            this._DAO.InsertarCabeceraMovimientoTesoreria(idemp, idSuc, anio, mes, idTipoPoliza, clave, fecha, trans);
        }
        /// <summary>
        /// Sets ultimoFolio of the series whose id is idSerie to folio, inside sql. The value is
        /// written as given, with no check that it is larger than the stored one.
        /// </summary>
        public void ActualizarUltimoFolioEmitido(int idSerie, long folio, SqlTransaction sql)
        {
            this.ExecuteNonQuery("update tblSeriesFoliosDocumentos set ultimoFolio = " + folio + " where id = " + idSerie, sql);
        }
        public void InsertarCabeceraMovimientoCXP(int idemp, int idSuc, int anio, int mes, int idTipoPoliza, int clave, String fecha, SqlTransaction trans)
        {
            this._DAO.InsertarCabeceraMovimientoCXP(idemp, idSuc, anio, mes, idTipoPoliza, clave, fecha, trans);
        }

        public int EjecutarAccionTablaPorQuery(SqlTransaction conexion, string query)
        {
            return this._DAO.EjecutarAccionTablaPorQuery(conexion, query);
        }

        public DataTable ObtenerMovimientosArticuloCosteo(SqlTransaction trans, string query)
        {
            return this._DAO.ObtenerMovimientosArticuloCosteo(trans, query);
        }

        /// <summary>
        /// Returns the emission date of the first matching sales document, or null when no row
        /// matches.
        /// </summary>
        public DateTime? BuscarFechaEmisionVentaPorEmpresaSucursal(SqlTransaction trans, int idEmp, int idSuc, int idTipoDoc, string serie, long folio)
        {
            // Rows with esCambioCuentaVenta of 0 or null are kept. A null or empty serie matches
            // only rows whose serie is SQL null; otherwise serie must equal @serie. idTipoDoc
            // above zero adds a document-type filter, and 0 or less accepts any type. Example:
            // idTipoDoc 0, serie "A", folio 15 searches serie 'A', folio 15 in any type. The
            // subquery sums the detail totals. A document with no detail rows sums to NULL and
            // fails '>= 0', so it is skipped.
            string queryFechaEmision = string.Format(@"select top 1
                        fechaEmision
                      from tblDocumentosVentasEmitidos doc where 
                      isnull(doc.esCambioCuentaVenta,0) = 0 and doc.idEmpresa = {0} and doc.idSucursal = {1} and doc.serie {2} and doc.folio = {3} {4} and (select SUM(isnull(d.total,0)) from tblDocumentosVentasEmitidosDetalle d where d.idDocumentoVentaEmitido = doc.id) >= 0 ", idEmp, idSuc, (string.IsNullOrEmpty(serie) ? "is null" : " = @serie"), folio, idTipoDoc > 0 ? " and doc.idDocumentoVenta = " + idTipoDoc : "");

            DataTable tabla = new DataTable("tabla");
            SqlCommand selCommand = trans.Connection.CreateCommand();
            // CommandTimeout is counted in seconds. The command runs inside trans, so it sees rows
            // that transaction has written but not yet committed.
            selCommand.CommandTimeout = 900000;
            selCommand.Transaction = trans;
            selCommand.CommandText = queryFechaEmision;
            // @serie is added in every case, including the 'is null' case where the query text
            // does not refer to it.
            selCommand.Parameters.AddWithValue("@serie", serie ?? "");

            object objeto2 = selCommand.ExecuteScalar();
            // ExecuteScalar returns null when the query yields no row, which is the case reported
            // as null here.
            if (objeto2 != null)
            {
                return (DateTime)objeto2;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as BuscarFechaEmisionVentaPorEmpresaSucursal, but it returns the document
        /// id, or 0 when nothing matches.
        /// </summary>
        public long BuscarIdVentaPorEmpresaSucursal(SqlTransaction trans, int idEmp, int idSuc, int idTipoDoc, string serie, long folio)
        {
            // The idSucursal condition sits after '--', a SQL line comment. {1} is formatted into
            // that comment, so the search covers every branch of the company. The other filters
            // match the emission-date lookup.
            string queryFechaEmision = string.Format(@"select top 1
                        id
                      from tblDocumentosVentasEmitidos doc where 
                      isnull(doc.esCambioCuentaVenta,0) = 0
                      and doc.idEmpresa = {0} 
                      --and doc.idSucursal = {1} 
                      and doc.serie {2} and doc.folio = {3} {4} 
                      and (select SUM(isnull(d.total,0)) from tblDocumentosVentasEmitidosDetalle d where d.idDocumentoVentaEmitido = doc.id) 
                      >= 0 ", idEmp, idSuc, (string.IsNullOrEmpty(serie) ? "is null" : " = @serie"), folio, idTipoDoc > 0 ? " and doc.idDocumentoVenta = " + idTipoDoc : "");

            DataTable tabla = new DataTable("tabla");
            SqlCommand selCommand = trans.Connection.CreateCommand();
            selCommand.CommandTimeout = 900000;
            selCommand.Transaction = trans;
            selCommand.CommandText = queryFechaEmision;
            selCommand.Parameters.AddWithValue("@serie", serie ?? "");

            object objeto2 = selCommand.ExecuteScalar();
            if (objeto2 != null)
            {
                // Unboxing to long requires the id column to come back as a bigint; any other
                // integer type makes this cast throw.
                return (long)objeto2;
            }
            return 0;
        }

        public Decimal ObtenerFieldArticuloCosteo(SqlTransaction trans, string query)
        {
            return this._DAO.ObtenerFieldArticuloCosteo(trans, query);           
        }
        /// <summary>
        /// ObtenerArticuloEnListaPrecio, ObtenerDetalleEnListaPrecio and ObtenerDiario all call the
        /// same generic _DAO.ObtenerDataTable, so what each returns depends only on the query text
        /// the caller passes.
        /// </summary>
        public DataTable ObtenerArticuloEnListaPrecio(SqlTransaction trans, string query)
        {
            return this._DAO.ObtenerDataTable(trans, query);
        }
        public DataTable ObtenerDetalleEnListaPrecio(SqlTransaction trans, string query)
        {
            return this._DAO.ObtenerDataTable(trans, query);
        }
        public DataTable ObtenerDiario(SqlTransaction trans, string query)
        {
            return this._DAO.ObtenerDataTable(trans, query);           
        }
        public String ObtenerIdUsuarioConPermisoSucursales(string empresas, string sucursales, SqlTransaction trans, string conn)
        {
            return this._DAO.ObtenerIdUsuarioConPermisoSucursales(empresas, sucursales, trans, conn);
        }
        public long InsertarDetalleMovimientoCXC(List<String> parametros, SqlTransaction trans)
        {
            return this._DAO.InsertarDetalleMovimientoCXC(parametros, trans);
        }
        public long InsertarDetalleMovimientoCXCAbono(List<String> parametros, SqlTransaction trans)
        {
            return this._DAO.InsertarDetalleMovimientoCXCAbono(parametros, trans);
        }
        public long InsertarDetalleMovimientoCXPCargo(List<String> parametros, SqlTransaction trans)
        {
            return this._DAO.InsertarDetalleMovimientoCXPCargo(parametros, trans);
        }
        public long InsertarDetalleMovimientoCXPCargoTeso(List<String> parametros, SqlTransaction trans)
        {
            return this._DAO.InsertarDetalleMovimientoCXPCargoTeso(parametros, trans);
        }
        public long InsertarDetalleMovimientoTesoreriaEgreso(List<String> parametros, SqlTransaction trans)
        {
            return this._DAO.InsertarDetalleMovimientoTesoreriaEgreso(parametros, trans);
        }
        /// <summary>
        /// There are two overloads: one works from a connection string, the other runs within an
        /// existing transaction.
        /// </summary>
        public DataTable ObtenerDataTable(string conn, string query)
        {
            return this._DAO.ObtenerDataTable(conn, query);
        }
        public DataTable ObtenerDataTable(SqlTransaction sqlTrans, string query)
        {
            return this._DAO.ObtenerDataTable(sqlTrans, query);
        }
        /// <summary>
        /// Reads tipoCambio of the first sales document with this serie and folio, in the current
        /// transaction of currentDB, with no company or branch filter. Returns 0 when no row
        /// matches or the column is null, so callers cannot tell a missing document from a null
        /// rate.
        /// </summary>
        public Decimal ObtenerTipoCambioPorComprobanteSerieFolio(String serie, long folio, string currentDB)
        {
            SqlTransaction trans = NHibernateHelper.Instance.GetCurrentTransaction(currentDB);
            SqlCommand selCommand = trans.Connection.CreateCommand();
            selCommand.Transaction = trans;
            // An empty or null serie is matched with 'is null' because '= @serie' never matches
            // SQL null.
            if (string.IsNullOrEmpty(serie))
            {
                selCommand.CommandText = "select top 1 tipoCambio from tblDocumentosVentasEmitidos where serie is null and folio =" + folio;
            }
            else
            {
                selCommand.CommandText = "select top 1 tipoCambio from tblDocumentosVentasEmitidos where serie = @serie and folio =" + folio;
                selCommand.Parameters.AddWithValue("@serie", serie);
            }
            object obj = selCommand.ExecuteScalar();
            if (obj != DBNull.Value && obj != null)
                return (decimal)obj;
            return 0;
        }
        /// <summary>
        /// Removes every tblCFD row for that idDocumento inside the current transaction of
        /// currentDB. InsertarCBBtablaCFD does not itself check for an existing row.
        /// </summary>
        public void EliminarCBBTablaCFD(long idVenta, string currentDB)
        {
            SqlTransaction trans = NHibernateHelper.Instance.GetCurrentTransaction(currentDB);

            SqlCommand selCommand = trans.Connection.CreateCommand();
            selCommand.Transaction = trans;

            selCommand.CommandText = "Delete tblCFD where idDocumento = " + idVenta;
            selCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes one tblCFD row for a sales document. Document data comes from the arguments and
        /// the remaining columns are fixed literals in the VALUES list. Text fields are sent as
        /// parameters, with null turned into "".
        /// </summary>
        public void InsertarCBBtablaCFD(long idVenta, DateTime fechaEmision, DateTime? fechaCancelacion, String serie, long folio, decimal total, decimal iva,
            String emiNombre, String emiRfc, String receNombre, String receRfc, String strMetodoPago, string currentDB)
        {
            SqlTransaction trans = NHibernateHelper.Instance.GetCurrentTransaction(currentDB);
            SqlCommand selCommand = trans.Connection.CreateCommand();

            StringBuilder builderQuery = new StringBuilder();
            builderQuery.Append("Insert Into tblCFD (idDocumento, fecha,serie, folio,tipoComprobante,metodoPago,emisorNombre,emisorRFC,receptorNombre,receptorRFC,totalImporte,cfdEnviado,rutaArchivo,nombreArchivo,noAprobacion,anoAprobacion,cadenaOriginalValida,certificadoValido,contenidoBasicoValido,encabezadoValido,codificacionValida,estructuraValida,fechaCertificadoValida,serieFolioValido,totalImporteIva,esquema, fechaCancelacion, estatus, estatusComentario) ");
            // Dates are written as 'yyyyMMdd HH:mm:ss', which SQL Server reads the same under any
            // language setting. Only an empty serie becomes SQL null; a null serie is sent as
            // @serie with the value "". total and iva are written with the invariant culture,
            // so the decimal separator is always a point whatever the thread culture.
            builderQuery.Append(string.Format(" VALUES({0}, '{1}',{2},{3},1,@metodoPago,@emisorNombre,@emisorRFC,@receptorNombre,@receptorRFC,{4},1,'','CBB',0,0,1,1,1,1,1,1,1,1,{5},90,{6},3,'comprobante CBB');", idVenta, fechaEmision.ToString("yyyyMMdd HH:mm:ss"), (serie == "" ? "null" : "@serie"), folio, total.ToString(System.Globalization.CultureInfo.InvariantCulture), iva.ToString(System.Globalization.CultureInfo.InvariantCulture), fechaCancelacion.HasValue ? "'" + fechaCancelacion.Value.ToString("yyyyMMdd HH:mm:ss") + "'" : "null"));
            // The command must be enlisted in the transaction, because SqlClient refuses to
            // execute a command on a connection that has a pending local transaction unless the
            // command is given it.
            selCommand.Transaction = trans;

            selCommand.CommandText = builderQuery.ToString();
            selCommand.Parameters.AddWithValue("@serie", serie ?? "");
            selCommand.Parameters.AddWithValue("@metodoPago", strMetodoPago ?? "");
            selCommand.Parameters.AddWithValue("@emisorNombre", emiNombre ?? "");
            selCommand.Parameters.AddWithValue("@emisorRFC", emiRfc ?? "");
            selCommand.Parameters.AddWithValue("@receptorNombre", receNombre ?? "");
            selCommand.Parameters.AddWithValue("@receptorRFC", receRfc ?? "");

            selCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds each BdNueva under every BdGrupo into a BaseDatos, in document order, and reads
        /// that entry's id from the database itself until one matches idBaseDatos. Returns null
        /// when none match.
        /// </summary>
        public BaseDatos ObtenerBaseDatosXId(long idBaseDatos)
        {
            BaseDatos bd = null;
            XmlNodeList nodos = this.ListaBasesDatos().GetElementsByTagName("BdGrupo");
            foreach (XmlNode nodo in nodos)
            {
                XmlNodeList nodosBd = nodo.SelectNodes("./BaseDatos/BdNueva");
                foreach (XmlNode nodoBD in nodosBd)
                {
                    BaseDatos baseDatos = new BaseDatos();
                    // Each child element name is taken as a BaseDatos property name. Its text is
                    // converted with Convert.ChangeType to the type Tools.ObtenerTipoPropiedad
                    // gives, so text that does not parse as that type throws.
                    foreach (XmlNode nodoProp in nodoBD.ChildNodes)
                    {
                        Type t = Tools.ObtenerTipoPropiedad(nodoProp.Name, baseDatos);
                        Tools.SetearValorPropiedad(nodoProp.Name, baseDatos, Convert.ChangeType(nodoProp.InnerText, t));
                    }
                    // The lower-case members filled from the XML are copied into the members used
                    // for connecting. Login and password are kept encoded in the file and go
                    // through EncryptionHelper.Base64Decode here.
                    baseDatos.Servidor = baseDatos.servidor;
                    baseDatos.NombreBaseDatos = baseDatos.nombre;
                    baseDatos.Login = EncryptionHelper.Base64Decode(baseDatos.login);
                    baseDatos.Password = EncryptionHelper.Base64Decode(baseDatos.password);
                    baseDatos.esServidorSQL = true;
                    
                    // The id is compared as text with what ObtenerBaseDatosId returns for this
                    // entry's connection string. That call runs once for each entry checked, so a
                    // miss costs one call for every entry in the file.
                    if (this.ObtenerBaseDatosId(this.CrearCadenaConexion(baseDatos)) == idBaseDatos.ToString())
                    {
                        bd = baseDatos;
                        return bd;
                    }
                }
            }
            return bd;
        }
        /// <summary>
        /// Runs one batch that changes data only when the first name read from tblEmpresas equals a
        /// fixed company name. In that case it reassigns idCuentaVenta for the listed
        /// idDocumentoVenta values. On any other database the IF is false and nothing is updated.
        /// Running it again writes the same values.
        /// </summary>
        public void CorregirCuentasVentaAlveria()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("IF (select top 1 nombre from tblEmpresas) = 'ALVERIA, S.A. DE C.V.' BEGIN ");
            sql.Append("  update tblDocumentosVentasEmitidos set idCuentaVenta = 7 where idDocumentoVenta in (9,12,13); ");
            sql.Append("  update tblDocumentosVentasEmitidos set idCuentaVenta = 6 where idDocumentoVenta in (8); ");
            sql.Append("  update tblDocumentosVentasEmitidos set idCuentaVenta = 8 where idDocumentoVenta in (1); ");
            sql.Append("END");
            ExecuteNonQuery(sm.cadenaConexion, sql.ToString(), null);
        }

        /// <summary>
        /// Runs SALimpiarBitacora.sql from the application folder after replacing every occurrence
        /// of the text FECHA_FIN with fechaFin. fechaFin is inserted as given, so it must already
        /// be in the form the script expects. When the file is missing, nothing runs and no error
        /// is raised.
        /// </summary>
        private void EliminarBitacora(string fechaFin, string conn)
        {
            string rutaQuerys = AppDomain.CurrentDomain.BaseDirectory;
            string archivo1 = rutaQuerys + "SALimpiarBitacora.sql";
            if (File.Exists(archivo1))
            {
                string query = this.LeerArchivo(archivo1);

                query = query.Replace("FECHA_FIN", fechaFin);

                this._DAO.ExecuteNonQuery(conn, query);
            }
        }

        private void EliminarCarpetasTemporales()
        {
            // Both folders are cleaned in one try block and every exception is discarded, so a
            // failure while cleaning the first folder leaves the second untouched.
            try
            {
                string directorioReportsTemp = AppDomain.CurrentDomain.BaseDirectory + "Reports\\DocumentosEmitidos";
                this.LimpiarDirectorio(directorioReportsTemp);
                directorioReportsTemp = AppDomain.CurrentDomain.BaseDirectory + "CFD\\Temp";
                this.LimpiarDirectorio(directorioReportsTemp);
            }
            catch
            { }

        }

        /// <summary>
        /// Deletes every subfolder, with its contents, and every file directly in rutaTemporales,
        /// but keeps files whose path ends with "thumb.db". The folder itself stays, and a missing
        /// folder is a no-op. The Exists checks skip entries that vanished after listing.
        /// Exceptions from deleting are not caught here.
        /// </summary>
        private void LimpiarDirectorio(string rutaTemporales)
        {
            if (Directory.Exists(rutaTemporales))
            {
                string[] directorios = Directory.GetDirectories(rutaTemporales);

                foreach (string directorio in directorios)
                {
                    if (Directory.Exists(directorio))
                    {
                        Directory.Delete(directorio, true);
                    }
                }
                directorios = Directory.GetFiles(rutaTemporales);
                foreach (string directorio in directorios)
                {
                    if (File.Exists(directorio))
                    {
                        if (!directorio.EndsWith("thumb.db"))
                        {
                            File.Delete(directorio);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a SocketMessage carrying the activity title held in _tituloActividadSocket,
        /// serialises it to JSON and hands it to CFSocketServer keyed by the current session id. It
        /// reads HttpContext.Current and its Session, so it needs a web request with session state.
        /// </summary>
        private void EnviarMensajeCliente(int IdUsuario, String nombreBaseDatos, String Mensaje, int Porcentage)
        {
            VelleLio.Base.Utils.SocketMessage obj = new VelleLio.Base.Utils.SocketMessage { IdUsuario = IdUsuario, Message = Mensaje, Porcentage = Porcentage, NombreBaseDatos = nombreBaseDatos, TituloActividad = this._tituloActividadSocket };
            CFSocketServer.EscribirSocket(JsonManager.ConvertObjectToJSON(obj, ""), HttpContext.Current.Session.SessionID);
        }

        /// <summary>
        /// Builds the XSLT that orders the catalogue. BdGrupo elements are sorted by NombreGrupo
        /// and, within each group, BdNueva entries by nombreEmpresa, both as ascending text, so
        /// "10" comes before "9". Each BdNueva is copied whole. Only NombreGrupo and
        /// BaseDatos/BdNueva are written back, so any other child of BD or BdGrupo is dropped.
        /// </summary>
        private System.Xml.Xsl.XslCompiledTransform Stylesheet()
        {
            string xslt = "<xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\">" +
                "<xsl:template match=\"BD\"><BD>" +
                "<xsl:apply-templates select = \"BdGrupo\" >" +
                "<xsl:sort select=\"NombreGrupo\" order=\"ascending\"/>" +
                "</xsl:apply-templates>" +
                "</BD>" +
                "</xsl:template>" +
                "<xsl:template match=\"BdGrupo\">" +
                "<BdGrupo><NombreGrupo><xsl:value-of select=\"NombreGrupo\"/></NombreGrupo>" +
                "<BaseDatos>" +
                "<xsl:apply-templates select=\"BaseDatos/BdNueva\">" +
                "<xsl:sort select=\"nombreEmpresa\" order=\"ascending\"/>" +
                "</xsl:apply-templates>" +
                "</BaseDatos></BdGrupo>" +
                "</xsl:template>" +
                "<xsl:template match=\"BaseDatos/BdNueva\">" +
                "<xsl:copy-of select=\".\" />" +
                "</xsl:template>" +
                "</xsl:stylesheet>";

            XmlReader xsltReader = XmlReader.Create(new StringReader(xslt));

            XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
            transform.Load(xsltReader);
            return transform;
        }

        /// <summary>
        /// Creates the catalogue file holding only an empty BD root when it does not exist yet. An
        /// existing file is left as it is.
        /// </summary>
        private void CrearBaseDatosCreadasXml(string pathBaseDatos)
        {
            if (!File.Exists(pathBaseDatos))
            {
                XmlDocument doc = new XmlDocument();
                doc.InnerXml = "<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?>" +
                "<BD></BD>";
                doc.Save(pathBaseDatos);
            }
        }

        /// <summary>
        /// Deletes the subfolders and files of rootFolder created before the cutoff
        /// Tools.ConvertirFechaSinHora gives for the current time. A root given as "c:\" or "c:" in
        /// any letter case is refused and nothing is deleted. The listing calls sit outside the try
        /// blocks, so a missing rootFolder throws. A failure on one entry is swallowed and the loop
        /// goes on.
        /// </summary>
        private void LimpiarCarpeta(string rootFolder)
        {
            if (!string.Equals(rootFolder, "c:\\", StringComparison.OrdinalIgnoreCase) && !string.Equals(rootFolder, "c:", StringComparison.OrdinalIgnoreCase))
            {
                DateTime hoy = Tools.ConvertirFechaSinHora(DateTime.Now);
                string[] directorios = Directory.GetDirectories(rootFolder);
                foreach (string directorio in directorios)
                {
                    DateTime fechaCreacion = Directory.GetCreationTime(directorio);
                    if (fechaCreacion < hoy)
                    {
                        try
                        {
                            Directory.Delete(directorio, true);
                        }
                        catch
                        { }
                    }
                }
                string[] archivos = Directory.GetFiles(rootFolder);
                foreach (string archivo in archivos)
                {
                    DateTime fechaCreacion = File.GetCreationTime(archivo);
                    if (fechaCreacion < hoy)
                    {
                        try
                        {
                            File.Delete(archivo);
                        }
                        catch
                        { }
                    }
                }
            }
        }

        /// <summary>
        /// Session-timeout minutes, password-reminder days and key/value settings are read and
        /// written through _DAO against the database that conn names.
        /// </summary>
        public int ObtenerMinutosSesionUsuario(string conn)
        {
            return this._DAO.ObtenerMinutosSesionUsuario(conn);
        }
        public void GuardarActualizarMinutosSesionUsuario(string conn, int minutos)
        {
            this._DAO.GuardarActualizarMinutosSesionUsuario(conn, minutos);
        }

        public string ConfigGet(string conn, string llave)
        {
            return this._DAO.ConfigGet(conn, llave);
        }

        public void ConfigPut(string conn, string llave, string valor)
        {
            this._DAO.ConfigPut(conn, llave, valor);
        }

        public int ObtenerDiasRecordarContrasena(string conn)
        {
            return this._DAO.ObtenerDiasRecordarContrasena(conn);
        }

        public void GuardarActualizarDiasRecordarContrasena(string conn, int dias)
        {
            this._DAO.GuardarActualizarDiasRecordarContrasena(conn, dias);
        }

        /// <summary>
        /// ActualizarSaldosMensuales and the Reparar methods run their work in _DAO on conn.
        /// RepararCuentasContables passes idEmpresa 0 when the caller leaves it out.
        /// </summary>
        public void ActualizarSaldosMensuales(string conn)
        {
            this._DAO.ActualizarSaldosMensuales(conn);
        }

        public void RepararCuentasContables(string conn, int idEmpresa = 0)
        {
            this._DAO.RepararCuentasContables(conn, idEmpresa);
        }

        public void RepararLineas(string conn)
        {
            this._DAO.RepararLineas(conn);
        }

        public void RepararActivosFijos(string conn)
        {
            this._DAO.RepararActivosFijos(conn);
        }
        public void ActualizarTicketIdFactura(long idTicket, long idFactura, SqlTransaction sqlTrans)
        {
            this._DAO.ActualizarTicketIdFactura(idTicket, idFactura, sqlTrans);
        }

        public List<VelleLio.Infraestructure.Core.EstructuraActivoFijo> ObtenerEstrucutrasEstructuraActivoFijo(string conn)
        {
            return this._DAO.ObtenerEstrucutrasActivoFijo(conn);
        }

        public List<VelleLio.Infraestructure.Core.TipoPolizaImportacion> ObtenerTiposPoliza(string conn)
        {
            return this._DAO.ObtenerTiposPoliza(conn);
        }

        /// <summary>
        /// These session methods identify a session by the user id together with appComputerId, in
        /// the database behind conn.
        /// </summary>
        public bool ExisteSesionSQL(int id, string appComputerId, string conn)
        {
            return this._DAO.ExisteSesionSQL(id, appComputerId, conn);
        }

        public void ActualizarHoraFinSesion(DateTime fecha, int idUsuario, string appComputerId, string conn)
        {
            this._DAO.ActualizarHoraFinSesion(fecha, idUsuario, appComputerId, conn);
        }

        public void EliminarSesionesCaducas(string conn)
        {
            this._DAO.EliminarSesionesCaducas(conn);
        }

        public string ObtenerMensajeSesionSQL(int id, string appComputerId, string conn)
        {
            return this._DAO.ObtenerMensajeSesionSQL(id, appComputerId, conn);
        }

        public void LimpiarMensajeUsuarioSQL(int id, string appComputerId, string conn)
        {
            this._DAO.LimpiarMensajeUsuarioSQL(id, appComputerId, conn);
        }

        /// <summary>
        /// Writes estado into noPermiteProducir of the sales document with id idFactura, within
        /// sqlTrans.
        /// </summary>
        public void ActualizarEstadoProduccionComprobante(long idFactura, int estado, SqlTransaction sqlTrans)
        {
            this.ExecuteNonQuery(string.Format(" update tblDocumentosVentasEmitidos set noPermiteProducir = {0} where id = {1}; ", estado, idFactura), sqlTrans);
        }

        #endregion
    }
}
