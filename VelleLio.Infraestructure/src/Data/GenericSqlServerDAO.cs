/*
 * Data-access base class that runs raw SQL text against SQL Server and builds a configurable text
 * search over per-table script files. When a caller passes a transaction, each execute helper runs
 * on that transaction's connection and leaves it open; otherwise it opens and closes the shared
 * _conn itself. BusquedaGenerica fills placeholders in a script file using fragments from
 * ObtenerSelect and ObtenerFiltroLike. It then runs the script through ObtenerDataTable and
 * returns each row as an object array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using VelleLio.Base.Utils;

namespace VelleLio.Infraestructure.Data
{
	public abstract class GenericSqlServerDAO<T, Id>
	{
		/// <summary>
		/// Shared connection that the non-transaction overloads open and close around each call, so
		/// calls on one instance must not overlap.
		/// </summary>
		protected SqlConnection _conn;
		protected readonly string Conn;

		/// <summary>
		/// With a null or empty string, _conn and Conn stay null, so only the overloads that take
		/// their own connection string or a transaction can work.
		/// </summary>
		public GenericSqlServerDAO(string conn)
		{
			if (!string.IsNullOrEmpty(conn))
			{
				this._conn = new SqlConnection(conn);
				Conn = conn;
			}
		}

		public void ExecuteNonQuery(string SQLQuery, SqlTransaction sqlTrans = null)
		{
			SqlCommand tableCommand = null;
			// With a transaction, the command goes on the transaction's own connection, which the
			// caller opened and keeps owning, so the finally block leaves it alone.
			if (sqlTrans != null)
			{
				tableCommand = sqlTrans.Connection.CreateCommand();
				tableCommand.CommandTimeout = 900000;
				tableCommand.Transaction = sqlTrans;
				tableCommand.CommandText = SQLQuery;
			}
			else
			{
				tableCommand = new SqlCommand(SQLQuery, this._conn);
				tableCommand.CommandTimeout = 900000;
				this._conn.Open();
			}
			try
			{
				tableCommand.ExecuteNonQuery();
			}
			finally
			{
				if (sqlTrans == null)
				{
					tableCommand.Dispose();
					this._conn.Close();
				}
			}
		}

		/// <summary>
		/// A call with only the query binds to this overload rather than the one with an optional
		/// transaction, because C# prefers the candidate without optional parameters.
		/// </summary>
		public object ExecuteScalar(string SQLQuery)
		{
			SqlCommand tableCommand = new SqlCommand(SQLQuery, this._conn);
			tableCommand.CommandType = CommandType.Text;
			tableCommand.CommandTimeout = 900000;
			this._conn.Open();
			try
			{
				return tableCommand.ExecuteScalar();
			}
			finally
			{
				tableCommand.Dispose();
				this._conn.Close();
			}
		}

		public object ExecuteScalar(string SQLQuery, SqlTransaction sqlTrans = null)
		{
			SqlCommand tableCommand = null;
			if (sqlTrans != null)
			{
				tableCommand = sqlTrans.Connection.CreateCommand();
				tableCommand.CommandTimeout = 900000;
				tableCommand.Transaction = sqlTrans;
				tableCommand.CommandText = SQLQuery;
			}
			else
			{
				tableCommand = new SqlCommand(SQLQuery, this._conn);
				tableCommand.CommandTimeout = 900000;
				this._conn.Open();
			}
			try
			{
				return tableCommand.ExecuteScalar();
			}
			finally
			{
				if (sqlTrans == null)
				{
					tableCommand.Dispose();
					this._conn.Close();
				}
			}
		}

		/// <summary>
		/// Uses a separate connection built from the given string and never touches _conn.
		/// </summary>
		public object ExecuteScalar(string SQLQuery, string conn)
		{
			SqlConnection mySqlConnection = new SqlConnection(conn);
			SqlCommand tableCommand = new SqlCommand(SQLQuery, mySqlConnection);
			tableCommand.CommandType = CommandType.Text;
			tableCommand.CommandTimeout = 900000;
			mySqlConnection.Open();
			object obj = tableCommand.ExecuteScalar();
			tableCommand.Dispose();
			mySqlConnection.Close();

			return obj;
		}

		/// <summary>
		/// An empty connectionString means the shared _conn is used; SqlDataAdapter.Fill opens a
		/// closed connection and closes it again afterward, so no Open call is needed here.
		/// </summary>
		public DataSet ObtenerDataSet(string SQLQuery, string connectionString = "")
		{
			DataSet result = new DataSet();
			SqlConnection conexion = this._conn;
			if (connectionString != "")
			{
				conexion = new SqlConnection(connectionString);
			}
			SqlCommand selectCommand = new SqlCommand(SQLQuery, conexion);
			selectCommand.CommandType = CommandType.Text;
			selectCommand.CommandTimeout = 900000;
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand);
			sqlDataAdapter.Fill(result);
			return result;
		}

		/// <summary>
		/// Unlike the other transaction branches, this one sets no CommandTimeout, so the command
		/// keeps its default.
		/// </summary>
		public DataTable ObtenerDataTable(string SQLQuery, SqlTransaction sqlTrans = null)
		{
			var dtTabla = new DataTable("tabla");
			SqlCommand tableCommand = null;
			if (sqlTrans != null)
			{
				tableCommand = sqlTrans.Connection.CreateCommand();
				tableCommand.Transaction = sqlTrans;
				tableCommand.CommandText = SQLQuery;
			}
			else
			{
				tableCommand = new SqlCommand(SQLQuery, this._conn);
				tableCommand.CommandTimeout = 900000;
				this._conn.Open();
			}
			try
			{
				// DataTable.Load consumes the whole reader before the finally block disposes the
				// command and closes the connection.
				dtTabla.Load(tableCommand.ExecuteReader());
			}
			finally
			{
				if (sqlTrans == null)
				{
					tableCommand.Dispose();
					this._conn.Close();
				}
			}
			return dtTabla;
		}

		public DataTable ObtenerDataTable(string SQLQuery, string Conn)
		{
			var dtTabla = new DataTable("tabla");
			SqlConnection mySqlConnection = new SqlConnection(Conn);
			SqlCommand tableCommand = new SqlCommand(SQLQuery, mySqlConnection);
			tableCommand.CommandTimeout = 900000;
			mySqlConnection.Open();
			dtTabla.Load(tableCommand.ExecuteReader());
			tableCommand.Dispose();
			mySqlConnection.Close();

			return dtTabla;
		}

		/// <summary>
		///  Metodo para realizar busquedas en diferentes tablas
		/// </summary>
		/// <param name="textoBusqueda"></param>
		/// <param name="campos"></param>
		/// <param name="limite"></param>
		/// <param name="where"></param>
		/// <param name="nombreTabla"></param>
		/// <returns>Return object[] con las filas encontradas</returns>
		public Object BusquedaGenerica(string textoBusqueda, string campos, int limite, string where, string nombreTabla, SqlTransaction sqlTrans, int idUsuario, bool manejaExistencia = false, int idEmpresa = 0, int idSucursal = 0, int idCuentaInv = 0)
		{
			// Lowercases and strips acute accents so the search text compares with columns folded
			// the same way by ObtenerFiltroLike; for example, "Árbol" becomes "arbol".
			textoBusqueda = textoBusqueda.ToLower().Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ó", "o").Replace("ú", "u");
			
			var lstObjetos = new List<Object>();
			// The script file must contain the @@Select, "where @@Where" and @@Limite placeholders
			// that are replaced further down.
			var scriptSql = Tools.LeerArchivo(AppDomain.CurrentDomain.BaseDirectory.ToString() + "Scripts\\BusquedaGenerica\\" + nombreTabla + ".sql");
			var queryWhere = new StringBuilder(@"where " + ((textoBusqueda.Trim() != "") ? "( " : ""));
			var queryCampos = new StringBuilder();

			//Separamos los campos de busqueda
			foreach (var campo in campos.Split('|'))
			{
				//Separamos el campo y el tipo de dato
				var datosColumna = campo.Split(',');
				// Each campos entry is "column,type"; for example,
				// "tblA.nombre,string|tblA.activo,bool" produces two select fragments, each ending
				// in ", ".
				queryCampos.Append(ObtenerSelect(datosColumna[1].ToString(), datosColumna[0].ToString(), nombreTabla));
				//Si el campo no son estos no se anexan a los campos a buscar
				if (datosColumna[0].ToString() != "@@PrecioCliente" && datosColumna[0].ToString() != "@@PrecioSucursal" && datosColumna[0].ToString() != "@@PrecioEmpresa" && datosColumna[0].ToString() != "@@Precio" && datosColumna[0].ToString() != "SeleccionadoGrid")
				{
					// Bool columns are shown but never searched, and an empty search adds no
					// filters.
					if (datosColumna[1].ToString() != "bool" && textoBusqueda != "")
					{
						//Separamos el texto que se busca en los diferentes campos por columnas
						var palabrasBuscar = textoBusqueda.Split(' ');
						// With several words, every word must match the same column. For example,
						// "mesa roja" on tblA.nombre gives "(... Like '%mesa%' and ... Like
						// '%roja%')".
						if (palabrasBuscar.Length > 1)
						{
							queryWhere.Append("(");
							foreach (var palabra in palabrasBuscar)
							{
								queryWhere.Append(ObtenerFiltroLike(datosColumna[1].ToString(), datosColumna[0].ToString(), palabra, nombreTabla));
								queryWhere.Append("and ");
							}
							// Each filter ends in a space, so the last five characters are " and
							// ", and removing them leaves the final filter intact.
							queryWhere.Remove(queryWhere.Length - 5, 5);
							queryWhere.Append(")");
						}
						else
						{
							queryWhere.Append(ObtenerFiltroLike(datosColumna[1].ToString(), datosColumna[0].ToString(), palabrasBuscar[0].ToString(), nombreTabla));
						}

						// Different columns are alternatives, so any one column matching keeps the
						// row.
						queryWhere.Append(" or ");
					}
				}
			}

			// Drops the trailing ", " left by the last ObtenerSelect fragment.
			if (queryCampos.Length > 2)
				queryCampos.Remove(queryCampos.Length - 2, 2);

			// Drops the trailing " or "; the plain "where " prefix is six characters, so this only
			// trims once something was appended.
			if (queryWhere.Length > 6)
				queryWhere.Remove(queryWhere.Length - 4, 4);

			// Se agregan filtros adicionales
			queryWhere.Append(@") ");
			if (textoBusqueda.Trim() == "")
			{
				queryWhere = new StringBuilder(@" where ");
			}
			else
			{
				queryWhere.Append(@" and ");
			}

			// For every table but tblCFD, rows are limited to the branches linked to idUsuario in
			// tblUsuarioSucursales.
			if (nombreTabla != "tblCFD")
			{
				queryWhere.Append(@"Sucursal.id in (select idSucursal from tblUsuarioSucursales where idUsuario = " + idUsuario + ") ");
			}
			else
			{
				queryWhere.Append(@"cfdEnviado = 0 ");
			}

			// Only matches when an "Existencia" column follows another column, because the pattern
			// includes the preceding ", ". The plain column is swapped for the formatted sum of
			// cantidadCargo minus cantidadAbono for the given company, branch and inventory
			// account.
			queryCampos.Replace(", Existencia 'Existencia'", ", (" + string.Format(@"select FORMAT(sum(ac.cantidadCargo) - sum(ac.cantidadAbono),'#,##0.00') from tblArticuloCosteo as ac where ac.idEmpresa = {0} and ac.idSucursal = {1} and  ac.idCuentaInventario = {2} and ac.idArticuloServicio = tblA.id  ", idEmpresa, idSucursal, idCuentaInv) + ") 'Existencia'");
			//Reemplazamos partes de cadena en el script
			scriptSql = scriptSql.Replace(@"@@Select", queryCampos.ToString())
												.Replace(@"where @@Where", queryWhere.ToString()).Replace(@"@@Limite", "TOP " + limite);

			// For tblArticulos, the where argument is a '|'-separated list that needs at least
			// five parts: part 3 controls the base price and part 4 is appended to the script.
			if (nombreTabla == "tblArticulos" && !string.IsNullOrEmpty(where))
			{
				//dividimos el string por el caracter  '|'
				string[] valoresWhere = where.Split('|');

				string precioEmpresa = "";

				string precioBase = "";

				// Any value other than the exact text "True" adds the latest base price from the
				// history table with a start date before today.
				if (valoresWhere[3] != "True")
				{
					//Consultar precio base
					precioBase = "(select top 1 precioBase from tblArticulosHistoricosPreciosVentas where idArticulo = tblA.id and CONVERT(varchar,desde,112) < CONVERT(varchar,GETDATE(),112) order by desde desc) ";
				}

				//Realizamos los reemplazo de @@Precio
				scriptSql = scriptSql.Replace("@@PrecioCliente", "")
										.Replace("@@PrecioSucursal", "")
										.Replace("@@PrecioEmpresa", precioEmpresa)
										.Replace("@@Precio", precioBase);
				scriptSql = scriptSql + " " + valoresWhere[4];
				//ademas agregamos al where
			}
			else if (nombreTabla.ToLower() == "tblclientes" && !string.IsNullOrEmpty(where))
			{
				scriptSql = scriptSql + " " + where;
			}
			else if (nombreTabla.ToLower() == "tblproveedores" && !string.IsNullOrEmpty(where))
			{
				scriptSql = scriptSql + " " + where;
			}

			var consulta = ObtenerDataTable(scriptSql, sqlTrans);

			foreach (DataRow row in consulta.Rows)
			{
				var rows = new List<Object>();

				for (int i = 0; i < consulta.Columns.Count; i++)
				{
					// DBNull values become null so callers get plain nulls in each row array.
					if (DBNull.Value.Equals(row[consulta.Columns[i]]))
						rows.Add(null);
					else
						rows.Add(row[consulta.Columns[i]]);
				}

				lstObjetos.Add(rows.ToArray());
			}

			return lstObjetos.ToArray();
		}

		/// <summary>
		///  Nos devuelve la configuración de el campo para la busqueda like
		/// </summary>
		/// <param name="tipoDato"></param>
		/// <param name="campo"></param>
		/// <param name="textoBusqueda"></param>
		/// <param name="nombreTabla"></param>
		/// <returns>Return string</returns>
		private string ObtenerFiltroLike(string tipoDato, string campo, string textoBusqueda, string nombreTabla)
		{
			var query = "";

			// Doubling single quotes keeps the search word inside the SQL string literal.
			if (textoBusqueda != null)
				textoBusqueda = textoBusqueda.Replace("'", "''");

			var tabla = "";
			switch (nombreTabla)
			{
				case "tblClientes":
					tabla = "(select idContacto from tblContactosClientes where idCliente = Cliente.id )";
					break;
				case "tblProveedores":
					tabla = "(select idContacto from tblContactosProveedores where idProveedor = Proveedor.id )";
					break;
			}

			// Matches the nombre of the contact with the given orden among the contacts linked to
			// the current client or supplier row.
			var queryContacto = "(select top 1 @@CAMPOCONTACTO from tblContactos where orden = @@NUMEROCONTACTO and id in " + tabla + ")  Like '%" + textoBusqueda + "%' ";
			var queryContactoTemp = string.Format(@"( {0} )", queryContacto.Replace(@"@@CAMPOCONTACTO", "nombre"));

			switch (tipoDato)
			{
				case "string":
					switch (campo)
					{
						case "@@Contacto1":
							query = "" + string.Format(@"{0} ", queryContactoTemp.Replace("@@NUMEROCONTACTO", "1"));
							break;
						case "@@Contacto2":
							query = "" + string.Format(@"{0} ", queryContactoTemp.Replace("@@NUMEROCONTACTO", "2"));
							break;
						case "@@Contacto3":
							query = "" + string.Format(@"{0} ", queryContactoTemp.Replace("@@NUMEROCONTACTO", "3"));
							break;
						default:
							// Folds the same accents on the column side as BusquedaGenerica does
							// on the search text, so "arbol" finds "Árbol" under a
							// case-insensitive collation.
							query = "" + string.Format(@"REPLACE(REPLACE(REPLACE(REPLACE(REPLACE({0},'á','a'),'é','e'),'í','i'),'ó','o'),'ú','u') Like '%{1}%' ", campo, textoBusqueda);
							break;
					}
					break;
				case "int":
					// Converting to text allows partial digit matches; for example, "12" matches
					// 3124.
					query = "" + string.Format(@"CONVERT(nvarchar(max),{0}) Like '%{1}%' ", campo.ToString(), textoBusqueda);
					break;
				case "datetime":
					// Style 103 renders dd/mm/yyyy, so a search such as "05/2023" matches dates in
					// May 2023.
					query = "" + string.Format(@"convert(varchar(10),{0},103) Like '%{1}%' ", campo.ToString(), textoBusqueda);
					break;
			}

			return query;
		}

		/// <summary>
		///  Nos devuelve la configuración de el campo para el select
		/// </summary>
		/// <param name="tipoDato"></param>
		/// <param name="campo"></param>
		/// <param name="nombreTabla"></param>
		/// <returns>Return string</returns>
		private string ObtenerSelect(string tipoDato, string campo, string nombreTabla)
		{
			var query = "";

			var tabla = "";
			switch (nombreTabla)
			{
				case "tblClientes":
					tabla = "(select idContacto from tblContactosClientes where idCliente = Cliente.id )";
					break;
				case "tblProveedores":
					tabla = "(select idContacto from tblContactosProveedores where idProveedor = Proveedor.id )";
					break;
			}

			// Para operaciones comunes
			var dato = "isnull(( select top 1 RTRIM(Ltrim(isnull(nombre ,'') + ' '  + isnull(puesto ,'') + ' '  + isnull(correo ,'') + ' '  + (CASE WHEN enviarCF = 0 then 'No' else 'Si' end ) + ' ' + isnull(messenger ,'') + ' '  + isnull(telTrabajo ,'') + ' '  + isnull(telCasa ,'') + ' '  + isnull(celular ,'') + ' '  + isnull(nextel ,'') + ' '  + isnull(fax ,'') + ' '  + isnull(otros ,'') + ' '  + '')) from tblContactos where orden = @@NUMEROCONTACTO and id in " + tabla + "),'') 'Contacto@@NUMEROCONTACTO', ";
			switch (tipoDato)
			{
				case "string":
				case "int":
					switch (campo)
					{
						// Price placeholders are emitted unchanged with fixed aliases, so the
						// replacements in BusquedaGenerica can later swap them for a subquery or
						// nothing.
						case "@@PrecioCliente":
							query = "" + string.Format(@"{0} '{1}', ", campo, "Precio1");
							break;
						case "@@PrecioSucursal":
							query = "" + string.Format(@"{0} '{1}', ", campo, "Precio2");
							break;
						case "@@PrecioEmpresa":
							query = "" + string.Format(@"{0} '{1}', ", campo, "Precio3");
							break;
						case "@@Precio":
							query = "" + string.Format(@"{0} '{1}', ", campo, "Precio");
							break;
						case "@@Contacto1":
							query = ""+dato.Replace("@@NUMEROCONTACTO", "1");
							break;
						case "@@Contacto2":
							query = "" + dato.Replace("@@NUMEROCONTACTO", "2");
							break;
						case "@@Contacto3":
							query = "" + dato.Replace("@@NUMEROCONTACTO", "3");
							break;
						default:
							// The alias is the column name without dots; for example,
							// "tblA.nombre" gives "tblA.nombre 'tblAnombre', ".
							query = "" + string.Format(@"{0} '{1}', ", campo, campo.Replace(".", ""));
							break;
					}
					break;
				case "datetime":
					query = "" + string.Format(@"convert(varchar(10),{0},103) '{1}', ", campo, campo.Replace(".", ""));
					break;
				case "bool":
					query = "" + string.Format(@"(CASE {0} WHEN 1 THEN 'Si' ELSE 'No' END) '{1}', ", campo, campo.Replace(".", ""));
					break;
				case "check":
					// Adds a constant bit 0 column under the field's name, independent of any
					// table data.
					query = "" + string.Format(@"CAST(COALESCE(NULL,0) AS BIT) '{0}', ", campo.Replace(".", ""));
					break;
			}

			return query;
		}

	}
}
