/*
 * Generic NHibernate-backed services for the entity type T. Nearly every method assembles HQL or
 * criteria at runtime from T's class name and caller-supplied strings, then runs it through the
 * injected generic DAO or through a session opened from sm.currentDataBase.
 * ObtenerHQLBusquedaGenerica only builds search text; BusquedaGenericaSL pages that text and
 * BusquedaGenericaTotalRegistrosSL counts it, and both first pass it through CorregirHQL. Saving
 * runs GuardarEntidadGenerica → ObtenerPropiedadesValor, which writes C# source that
 * Evaluador.Eval compiles and runs, → ExisteEntidadPorClave for new rows → DAO Save. The
 * duplicate-key checks throw ClaveExistenteException carrying a key suggested by
 * BuscarClaveSiguiente.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core;
using VelleLio.Base.Utils;
using VelleLio.Base.Excepciones;
using Iesi.Collections.Generic;
using VelleLio.Base.Data;
using NHibernate;
using VelleLio.Base.View;
using System.Reflection;
using NHibernate.Criterion;
using System.Data;
using VelleLio.Base;
using NHibernate.Metadata;
using NHibernate.SqlCommand;
using Iesi.Collections;
using VelleLio.Infraestructure.Core;
using NHibernate.Type;
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using System.Security.Cryptography;


namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Abstract base: each concrete service passes in its DAO. typeof(T).Name is pasted into HQL as
    /// the entity name and matched against literal names in many switch statements, so T's class
    /// name must equal its mapped HQL entity name.
    /// </summary>
    public abstract class ServiciosBarraBotones<T, Id> : IBarraBotones<T, Id>
    {
        /// <summary>
        /// The only path for HQL execution and for Save/Update. It is assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly IGenericDAO<T, Id> IDAO;
				/// <summary>
				/// Per-instance session context. currentDataBase selects which NHibernate session
				/// NHibernateHelper hands out, and idEmpresa feeds the company filter in
				/// BuscarEntidadPorCriterio.
				/// </summary>
				private SessionManager sm = new SessionManager();
        public ServiciosBarraBotones(object dao)
        {
            // The DAO arrives as object and is cast here. A DAO for a different entity or key type
            // therefore fails with InvalidCastException at construction rather than at the first
            // query.
            IDAO = (IGenericDAO<T, Id>)dao;
        }

        /// <summary>
        /// Looks up the first row of entity entidad whose Nombre matches nombre. The pattern goes
        /// to like without added wildcards, so it is an exact match unless the caller includes %.
        /// Single quotes are doubled, and a null nombre becomes an empty pattern.
        /// </summary>
        public string[] BuscarNombreRepetido(String entidad, string nombre)
        {
            ArrayList resultados = (ArrayList)IDAO.FindObjectsByQuery("select o.Id, o.Clave, o.Nombre from " + entidad + " o where o.Nombre like '" + (nombre ?? "").Replace("'", "''") + "'");
            // Returns Id, Clave and Nombre of the first row as strings, or an empty array when
            // nothing matches. No order by is given, so with several matches the database decides
            // which row comes first.
            if (resultados.Count == 0) return new String[] { }; else return new String[] { ((Object[])resultados[0])[0].ToString(), ((Object[])resultados[0])[1].ToString(), ((Object[])resultados[0])[2].ToString() };
        }
        
		/// <summary>
		/// Counts rows of T. filtro is appended after 'where entidad.', so it must begin with a
		/// property path: 'Activo = 1' yields '... where entidad.Activo = 1'. An empty filtro
		/// counts every row; a null one throws on Length.
		/// </summary>
		public int TotalCount(string filtro)
		{
			IApplicationContext ctx = ContextRegistry.GetContext();
			var ServiciosUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario"); 
			string hql = typeof(T).Name;
			string query = "";
			string joins = "";
            if (filtro.Length == 0)
            {
                query = "select count(entidad) from " + hql + " as entidad " + joins;
            }
            else
            {
                query = "select count(entidad) from " + hql + " as entidad " + joins + " where entidad." + filtro;
            }
			// The count is the single element of the result list. Convert.ToInt32 accepts whatever
			// numeric type the count comes back as, but throws if the value exceeds int range.
			return Convert.ToInt32(IDAO.FindObjectsByQuery(query)[0]);
		}

        public bool BuscarNombreExistente(string campoNombre, string nombre, string entidad, long idActual)
        {
            return true;
        }

		/// <summary>
		/// Computes the next alphanumeric key after the current maximum. entidades[0] is the entity
		/// name and each later element is a raw condition on alias entidad.
		/// ['Cliente','Empresa.Id=3'] with filtroClave 'Clave' gives 'select max(entidad.Clave)
		/// from Cliente as entidad where entidad.Empresa.Id=3'. The maximum is then incremented as
		/// text, not as a number.
		/// </summary>
		public string BuscarClaveSiguienteCad(string[] entidades, string filtroClave) {
			string SiSigue = "0";
			string sSiguiente;
			string sUltimoNumero;
			int i = 0;
			int j;
			string st;
			StringBuilder sbConsulta = new StringBuilder();
			
			// i tracks the clause state: 0 before the FROM part, 1 before the first condition
			// (which needs ' where'), and 2 afterwards (which needs ' and').
			for (j = 0; j < entidades.Length; j++)
			{
				st = entidades[j];
				if (i == 0)
				{
					sbConsulta.Append("select max(entidad." + filtroClave + ") from ");
					sbConsulta.Append(st);
					sbConsulta.Append(" as entidad");

					i = 1;
				} else {
					if (i == 1) {
						sbConsulta.Append(" where");
						i += 1;
					} else {
						sbConsulta.Append(" and");
					}
					sbConsulta.Append(" entidad.");
					sbConsulta.Append(st);
				}
			}
			
			IList lista = IDAO.FindObjectsByQuery(sbConsulta.ToString());
			// With no matching rows the max is null and SiSigue stays '0', which the digit branch
			// below turns into '1'.
			if (lista[0] != null)
			{
				SiSigue = lista[0].ToString();
			}
         // The trailing run of digits is found by growing a suffix one character at a time. Growth
         // stops when the suffix no longer parses as int or would exceed the string's length.
         sUltimoNumero = SiSigue.Substring(SiSigue.Length - 1, 1);
         int j1, i1;
         i1 = 1;
         bool si = false;
         bool esenteronumerico = int.TryParse(sUltimoNumero, out j1);

         // Trace for 'AB12': '2' parses, then i1 = 2 reads '12', which parses, then i1 = 3 reads
         // 'B12', which fails, so the run is the last i1 - 1 = 2 characters. For an all-digit key
         // such as '41' the loop stops because i1 = 3 exceeds the length.
         while (esenteronumerico == true)
         {                
            i1++;
            // Once i1 passes the length, the suffix is left as is and the condition turns false,
            // so Substring never receives a negative start.
            sUltimoNumero = i1 <= SiSigue.Length ? SiSigue.Substring(SiSigue.Length - i1, i1) : sUltimoNumero;
            esenteronumerico = i1 <= SiSigue.Length && int.TryParse(sUltimoNumero, out j1);
            si = true;
         }

         // At least the last character was a digit, so the run of i1 - 1 digits is replaced by its
         // value plus one: 'AB12' becomes 'AB13', '41' becomes '42' and '0' becomes '1'. Leading
         // zeros are not kept, so 'A09' and 'A009' both become 'A10'. A run too long for int makes
         // int.Parse throw.
         if (si)
         {
             sUltimoNumero = SiSigue.Substring(SiSigue.Length - i1 + 1, i1 - 1);
             int nuevonum = int.Parse(sUltimoNumero.ToString()) + 1;
             SiSigue = SiSigue.Substring(0, SiSigue.Length - i1 + 1) + nuevonum.ToString();
         }
         else if (Convert.ToInt32(sUltimoNumero[0]) != 90 && Convert.ToInt32(sUltimoNumero[0]) != 122)
         {
             sSiguiente = Convert.ToString(Convert.ToChar(Convert.ToInt32(sUltimoNumero[0]) + 1));
             SiSigue = SiSigue.Substring(0, SiSigue.Length - 1) + sSiguiente;
         }
         else 
         {
             // For codes 90 and 122 the second-to-last character is advanced instead and the last
             // character is replaced by 'A'. A digit becomes its value plus one, so '9' becomes
             // '10'; any other character takes the next code. A one-character key reaching this
             // branch hits Substring(-1) and throws.
             sUltimoNumero = SiSigue.Substring(SiSigue.Length - 2, 1);
             sSiguiente = int.TryParse(sUltimoNumero, out j1) ? Convert.ToString(j1 + 1) : Convert.ToString(Convert.ToChar(Convert.ToInt32(sUltimoNumero[0]) + 1));
             SiSigue = SiSigue.Substring(0, SiSigue.Length - 2) + sSiguiente + 'A';
         }
			return SiSigue;
		}



        /// <summary>
        /// Returns, as text, the largest key of the unbroken run starting at 1; callers add 1 to
        /// get the first free key. It returns '0' when no row matches, when the smallest key is
        /// above 1, or for ExistenciaRegistroPuntual and ArticuloProveedor. entidades uses the same
        /// layout as in BuscarClaveSiguienteCad: entity name first, then raw conditions on alias
        /// entidad.
        /// </summary>
        public string BuscarClaveSiguiente(string[] entidades, string filtroClave)
        {
			string SiSigue = "";
			string ultimoNumero = "";
			int i = 0;
			int j;
			string st;
            StringBuilder sbConsulta = new StringBuilder();

			for (j = 0; j < entidades.Length; j++)
            {
                st = entidades[j];
				if (i == 0) {
					sbConsulta.Append("select min(entidad." + filtroClave + ") from ");
					sbConsulta.Append(st);
					sbConsulta.Append(" as entidad");

					i = 1;
				} else {
					if (i == 1) {
						sbConsulta.Append(" where");
						i += 1;
					} else {
						sbConsulta.Append(" and");
					}
					sbConsulta.Append(" entidad.");
					sbConsulta.Append(st);
				}
            }
            IList lista;
            // ExistenciaRegistroPuntual never queries and always yields '0', so its callers always
            // end up proposing 1.
            if (entidades[0] != "ExistenciaRegistroPuntual")
            {
				lista = IDAO.FindObjectsByQuery(sbConsulta.ToString());
				if (lista[0] != null)
				{
					ultimoNumero = lista[0].ToString();
				}
				else
				{
					return "0";
				}
            }
            else
            {
                return "0";
            }

            // Evaluador.Eval compiles and runs a C# snippet that instantiates entidades[0] and
            // returns the PropertyInfo of filtroClave. The name must resolve to a class the
            // evaluator can construct, and filtroClave must be a public property of it. Otherwise
            // info is null and the switch throws.
            PropertyInfo info = (PropertyInfo)VelleLio.Base.Evaluador.Eval(entidades[0] + " ent = new " + entidades[0] + "(); return ent.GetType().GetProperty(\"" + filtroClave + "\");");

			
            // Only integer key types, matched by CLR type name (Int32, Int64, Int16), get the
            // low-end check; a minimum above 1 means slot 1 is free. Example: keys 2 and 3 give a
            // minimum of 2, the method returns '0', and the caller's +1 proposes 1. Other key
            // types go straight to the gap search.
            switch (info.PropertyType.Name)
            {
                case "int":
                case "Int":
                case "Int32":
					if (Convert.ToInt32(ultimoNumero) > 1)
					{
						return "0";
					}
                    break;
                case "Int64":
					if (Convert.ToInt64(ultimoNumero) > 1)
                    {
                        return "0";
                    }
                    break;
                case "Int16":
					if (Convert.ToInt16(ultimoNumero) > 1)
                        {
                        return "0";
                    }
                    break;
            }// fin de switch


			// The second query is rebuilt from the same entidades, so the clause counter and the
			// builder are reset before reuse.
			i = 0;
			sbConsulta.Length = 0;
			StringBuilder nbSubQuery = new StringBuilder();
			for (j = 0; j < entidades.Length; j++)
            {
                st = entidades[j];
				if (i == 0) {
					sbConsulta.Append(" select min(entidad." + filtroClave + ") from ");
					sbConsulta.Append(st);
					sbConsulta.Append(" as entidad");

					// nbSubQuery is the correlated subquery on alias entidad2. It repeats every
					// condition, so a successor is looked for only inside the same filtered set.
					nbSubQuery.Append(" select entidad2." + filtroClave + " from ");
					nbSubQuery.Append(st);
					nbSubQuery.Append(" as entidad2");

					i = 1;
				} else {
					if (i == 1) {
						sbConsulta.Append(" where");
						nbSubQuery.Append(" where");

						i += 1;
					} else {
						sbConsulta.Append(" and");
						nbSubQuery.Append(" and");
					}
					sbConsulta.Append(" entidad.");
					nbSubQuery.Append(" entidad2.");
					sbConsulta.Append(st);
					nbSubQuery.Append(st);
				}
            }//fin de for

			// After the loop, i is 1 only when entidades held just the entity name; then the not
			// exists test opens the where clause. Otherwise the test is chained with ' and'.
			if (i == 1) {
				nbSubQuery.Append(" where");
				sbConsulta.Append(" where");
			} else {
				sbConsulta.Append(" and");
				nbSubQuery.Append(" and");
			}
			// The ')' here closes the ' not exists (' appended next. For
			// ['Cliente','Empresa.Id=3'] the full text is 'select min(entidad.Clave) from Cliente
			// as entidad where entidad.Empresa.Id=3 and not exists ( select entidad2.Clave from
			// Cliente as entidad2 where entidad2.Empresa.Id=3 and entidad2.Clave = entidad.Clave +
			// 1)'.
			nbSubQuery.Append(" entidad2." + filtroClave + " = entidad." + filtroClave + " + 1)");
			sbConsulta.Append(" not exists (");
			sbConsulta.Append(nbSubQuery.ToString());
            IList lista2;
            if (entidades[0] != "ArticuloProveedor" && entidades[0] != "ExistenciaRegistroPuntual")
            {
				lista2 = IDAO.FindObjectsByQuery(sbConsulta.ToString());
                // Keys 1, 2, 3 and 5 give 3, the smallest key without a successor. The first query
                // already found rows, and the largest key never has a successor, so the minimum
                // here is not null.
                SiSigue = lista2[0].ToString();
            }
            else
            {
                return "0";
            }
			return SiSigue;
        }


        /// <summary>
        /// Calcula la siguiente clave
        /// </summary>
        /// <returns>Siguiente clave</returns>
        public string BuscarSiguienteClave()
        {
			// Runs the same gap search as BuscarClaveSiguiente, limited to T's Clave with no
			// conditions; Clave must be convertible to int. Returns '0' when the table is empty or
			// its smallest Clave is above 1. Otherwise it returns the last key before the first
			// gap: keys 1, 2 and 4 give '2'.
			string hql = typeof(T).Name;
			string SiSigue = "";
			string ultimoNumero = "";
			string query = "";

            query = "select min(entidad.Clave) from " + hql + " as entidad";
			IList lista = IDAO.FindObjectsByQuery(query);
			// A null list and a null minimum (empty table) both return '0'.
			if (lista != null && lista[0] != null)
			{
                ultimoNumero = lista[0].ToString();
			}
			else
			{
				return "0";
			}
			if (Convert.ToInt32(ultimoNumero) > 1) {
				return "0";
			}
            query = "select min(entidad.Clave) from " + hql + " as entidad where not exists ";
            query += "(select entidad2.Clave from ";
			query += hql + " as entidad2";
			query += " where entidad2.Clave = entidad.Clave + 1)";
			IList listasi = IDAO.FindObjectsByQuery(query);
			SiSigue = listasi[0].ToString();            
			return SiSigue;
        }

       
		/// <summary>
		/// Convierte una lista en combo sencillo, Regresa Id, Clave y Nombre 
		/// </summary>
		/// <param name="id">id[0]->Nombre de la entidad</param>
		/// <returns>Combo a usar en Sencha</returns>
        public IList<ConsultaGenerica> ComboTextSL(System.Array id, int idUsuario)
        {
            // Builds combo rows for the entity named in id[0]. id[1] is the width handed to the
            // padding helpers and id[2] is the filter. id[4], when present and not '0' or empty,
            // is a comma-separated list of extra properties whose values are joined into one text
            // column.
            IApplicationContext ctx = ContextRegistry.GetContext();
			var ServiciosUsuario = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");            

            var parametros = (System.Array)id;

            string filtro = "";

            string joins = "";

            // id must hold at least three elements, since index 2 is read unconditionally.
            // 'nothing' and '' mean no filter; anything else is appended after ' and ' verbatim,
            // so it must refer to alias entidad.
            filtro = parametros.GetValue(2).ToString();
                        
            string extra = "";
            bool tieneextra = false;
            IList<ConsultaGenerica> combo = new List<ConsultaGenerica>();

            bool esEmpleado = false;
            string relacionInterfazEntidadXCelda = "";

            // The Length check comes first, so arrays of three or four elements skip the extras
            // without an index error.
            if (parametros.Length >= 5 && parametros.GetValue(4).ToString() != "0" && parametros.GetValue(4).ToString() != "")
            {
                String[] extras = parametros.GetValue(4).ToString().Split(',');
                if (extras.Length > 0)
                {
					tieneextra = true;
                    for (int i = 0; i < extras.Length; i++)
                    {
                        // Each extra becomes 'isNull(cast(entidad.X, string),'') + ' ' +', so for
                        // 'A,B' the values are concatenated with spaces. After ',' is prefixed,
                        // the final '+' is dropped. What remains is one selected column whose
                        // value ends in a space.
                        extra = extra + "isNull(cast(entidad." + extras.GetValue(i).ToString() + ", string),'')" + " + ' ' +";
                        if (extras.GetValue(i).ToString().IndexOf('.') != -1)
                        {
                            // A dotted extra such as 'Empresa.Nombre' adds a left join on its
                            // first segment, aliased entidad plus i + 2, so each join alias is
                            // distinct.
                            joins = joins + " left join entidad." + extras.GetValue(i).ToString().Substring(0, extras.GetValue(i).ToString().IndexOf('.')) + " as entidad" + (i + 2).ToString();
                        }
                    }
					extra = "," + extra;
					extra = extra.Substring(0, extra.Length - 1);
					relacionInterfazEntidadXCelda = extra;
                }
            }

            //si existe la propiedad InformacionGenerica se consulta la fecha de baja
            if (typeof(T).GetProperty("InformacionGenerica") != null)
            {
                // The check is made on T, not on the entity named in id[0]. The Baja column is
                // appended after the extras, so it is always the last column of each row; the
                // EstaBaja test below relies on that.
                esEmpleado = true;
                extra += ", entidad.InformacionGenerica.Baja";
            }
            // Column order is Id, Clave, Nombre, then the extras expression, then Baja. 'where
            // 1=1' lets the optional filter always start with ' and '.
            string consulta = "Select entidad.Id,entidad.Clave,entidad.Nombre " + extra + " from " + parametros.GetValue(0).ToString() + " as entidad " + joins + " where 1=1";
			
			bool ok = true;

			if (filtro != "nothing" && filtro != "") {
				consulta = consulta + " and " + filtro;
			}
			if (ok) {
				// Default ordering is by Clave. Disponible sorts by Nombre, and Etiqueta gets no
				// order by.
				if (parametros.GetValue(0).ToString() != "Etiqueta" && parametros.GetValue(0).ToString() != "Disponible")
					consulta += " order by entidad.Clave asc";
                else if(parametros.GetValue(0).ToString() == "Disponible")
                    consulta += " order by entidad.Nombre asc";
            }

            // The entity-specific rewrites below are plain text replacements over the whole query,
            // so they also hit the caller's filter and the extras expression. For CatalogoPeriodos
            // the ordering is rewritten first, then every entidad.Clave becomes entidad.Id, so the
            // second column carries the Id.
            if (parametros.GetValue(0).ToString() == "CatalogoPeriodos")
            {
                consulta = consulta.Replace("order by entidad.Clave", "order by entidad.Id");
                consulta = consulta.Replace("entidad.Clave", "entidad.Id");
            }

            if (parametros.GetValue(0).ToString() == "Mes")
            {
                consulta = consulta.Replace("order by entidad.Clave", "order by entidad.Id");
            }

            if (parametros.GetValue(0).ToString() == "SerieFolioDocumento")
            {
                // SerieFolioDocumento shows Serie in the key column. It also renames
                // TipoComprobanteVenta to TipoComprobante wherever it appears, including in
                // filters.
                consulta = consulta.Replace("entidad.Clave", "entidad.Serie").Replace("TipoComprobanteVenta", "TipoComprobante");
            }

            if (parametros.GetValue(0).ToString() == "ObservacionCancelacion")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Nombre");
            }

            if (parametros.GetValue(0).ToString() == "SerieFolioComprobanteCompra")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Serie");
            }
            if (parametros.GetValue(0).ToString() == "SerieFolioComprobanteCompra")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Serie");
            }
            if(parametros.GetValue(0).ToString()== "EmpleadoKiosko")
            {
                // The name column becomes ApellidoPaterno, ApellidoMaterno and Nombre joined with
                // single spaces. An entidad.Nombre in the filter is expanded the same way.
                consulta = consulta.Replace("entidad.Nombre", "entidad.ApellidoPaterno  + ' ' + entidad.ApellidoMaterno  + ' ' + entidad.Nombre");
            }
            if (parametros.GetValue(0).ToString() == "Pagare")
            {
                // Clave is rewritten to Folio before ',entidad.Nombre' is removed. Only Id and
                // Folio remain, so Pagare rows take the two-column branch below.
                consulta = consulta.Replace("entidad.Clave", "entidad.Folio");
                consulta = consulta.Replace(",entidad.Nombre", " ");
            }
            if (parametros.GetValue(0).ToString() == "PostProduccion")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Folio");
            }
            if (parametros.GetValue(0).ToString() == "ProduccionUnitaria")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Folio");
            }
            if (parametros.GetValue(0).ToString() == "LotesdeInventario")
            {
                consulta = consulta.Replace("entidad.Clave", "entidad.Identificador");
            }
            if (parametros.GetValue(0).ToString() == "Etiqueta" || parametros.GetValue(0).ToString() == "Disponible")
            {
                // Dropping the Clave column and its ordering leaves rows of Id and Nombre, which
                // the two-column branch handles.
                consulta = consulta.Replace(",entidad.Clave", "");
                consulta = consulta.Replace("order by entidad.Clave asc", " ");
            }
            if (parametros.GetValue(0).ToString() == "PolizaGenerar")
            {
                consulta = consulta.Replace("order by entidad.Clave asc", "order by entidad.Nombre asc");
            }
            if (parametros.GetValue(0).ToString() == "PolizaGenerar")
            {
                consulta = consulta.Replace("order by entidad.Clave asc", "order by entidad.Nombre asc");
            }

            if (parametros.GetValue(0).ToString() == "EtapaVenta")
            {
                // EtapaVenta sorts by Orden and CodigoAgrupadorSATCuentaContable by Id. These
                // replacements only match when the default Clave ordering was added above.
                consulta = consulta.Replace("order by entidad.Clave asc", "order by entidad.Orden asc");
            }

            if (parametros.GetValue(0).ToString() == "CodigoAgrupadorSATCuentaContable")
            {
                consulta = consulta.Replace("order by entidad.Clave asc", "order by entidad.Id asc");
            }


            // Each row comes back as an object array; dynamic lets the loop index columns and read
            // Length without casts.
            IList<dynamic> dyn = IDAO.FindObjectsByQuery(consulta).Cast<dynamic>().ToList();
            
			for (int i = 0; i < dyn.Count; i++) {
				ConsultaGenerica p = new ConsultaGenerica();
				// Column 0 must be convertible to int. A null Clave becomes an empty string.
				p.Id = Convert.ToInt32(dyn[i][0]);
				p.Clave = dyn[i][1] != null ? dyn[i][1].ToString() : "";
				// Rows with three or more columns have Nombre at index 2. A key that parses as
				// long goes into ClaveNumero and is shown through Tools.RellenaCeros with width
				// id[1]. Any other key is followed by Tools.PadLeft output of that width. A
				// numeric key above int range passes the long test but makes int.Parse throw.
				if (dyn[i].Length > 2) {
					if (dyn[i][2] != null)
						p.Nombre = dyn[i][2].ToString();
					long esEntero = 0;
					bool esentero = long.TryParse(p.Clave, out esEntero);
					if (!tieneextra) {
						if (!esentero)
							p.ClaveNombre = p.Clave + Tools.PadLeft(Convert.ToInt32(parametros.GetValue(1)), " ") + " " + p.Nombre;
						else {
							p.ClaveNumero = int.Parse(p.Clave);
							p.ClaveNombre = Tools.RellenaCeros(p.Clave, Convert.ToInt32(parametros.GetValue(1))) + " " + p.Nombre;
						}
					} else {
						if (esentero) {
							p.ClaveNumero = int.Parse(p.Clave);
							p.ClaveNombre = Tools.RellenaCeros(p.Clave, Convert.ToInt32(parametros.GetValue(1))) + " " + p.Nombre;
						} else
							p.ClaveNombre = p.Clave + Tools.PadLeft(Convert.ToInt32(parametros.GetValue(1)), " ") + " " + p.Nombre;
					}
				} else {
					// Two-column rows (Pagare, Etiqueta, Disponible) carry their display text at
					// index 1, so that value becomes Nombre as well as Clave.
					p.Nombre = dyn[i][1].ToString();
				}

                if (relacionInterfazEntidadXCelda != "")
                {
                    // The extras expression is at index 3 and ends in the separator space, which
                    // is trimmed off here.
                    p.Extra += dyn[i][3] != null ? dyn[i][3].ToString() : "";
                    if (p.Extra.Length > 0)
                        p.Extra = p.Extra.Substring(0, p.Extra.Length - 1);
                }

                //validar si esta baja el empleado
                if (esEmpleado)
                {
                    bool esbaja = false;
                    // Baja is the last column. The employee counts as dismissed when Baja is set
                    // and falls on or before today; a null Baja leaves EstaBaja false.
                    if ((dyn[i][dyn[i].Length - 1] != null && Convert.ToDateTime(dyn[i][dyn[i].Length - 1]) <= DateTime.Today))
                    {
                        esbaja = true;
                    }
                    p.EstaBaja = esbaja;
                }

                combo.Add(p);
            }
            return combo;
        }

        /// <summary>
        /// Finds other rows of T whose property equals valor, with single quotes doubled. filtro is
        /// inserted right after the quoted value and before ' and entidad.Id &lt;&gt; id', so it
        /// must be empty or begin with ' and '. Passing the current record's id excludes that
        /// record from the result.
        /// </summary>
        public IList<object> BuscarRFCoCURP(string propiedad, string valor, string filtro, int id)
        {
            IList<object> resultado = IDAO.FindObjectsByQuery(String.Format("from {0} as entidad where entidad.{1} = '{2}'{3} and entidad.Id <> {4}", typeof(T).Name, propiedad, valor.ToString().Replace("'", "''"), filtro, id)).Cast<object>().ToList();
            return resultado;
        }

        /// <summary>
        /// Buscar la ultima entidad creada
        /// </summary>
        /// <returns>Entidad generica</returns>
        public IList<object> BuscarUltimaEntidad(int idEmpresa, int idSucursal)
        {
            // Returns the rows holding T's highest Clave, or for the entities listed below the
            // highest value of another column. Every row tying on that value comes back, so the
            // list may hold several entities or none.
            string hql = typeof(T).Name;
            string queryString = string.Empty;

            queryString = "from " + hql + " as entidad where entidad.Clave = (select max(entidad2.Clave) from " + hql + " as entidad2) ";
			switch (hql) {
				case "TipoCambio":
					// TipoCambio is selected by its latest Fecha instead of Clave.
					queryString = "from " + hql + " as entidad where entidad.Fecha = (select max(entidad2.Fecha) from " + hql + " as entidad2) ";
					break;
				case "Sucursal":
					// Sucursal: rows of the company with the greatest Empresa.Id among branches,
					// limited to the greatest Clave within that company.
					queryString = "from " + hql + " as entidad where entidad.Empresa.Id = (select max(entidad2.Empresa.Id) from " + hql + " as entidad2) " +
					"and entidad.Clave = (select max(entidad3.Clave) from " + hql + " as entidad3 where entidad3.Empresa.Id = entidad.Empresa.Id)";
					break;
                 case "MovimientosInventarioFisico":
                    // Scoped to the given company and branch and to non-automatic movements. The
                    // max(Clave) subquery covers the whole company, so only rows of this branch
                    // carrying that company-wide maximum come back.
                    queryString = "from " + hql + " as entidad where entidad.EsAutomaticoGlobal = false and entidad.Empresa.Id=" + idEmpresa + " and entidad.Sucursal.Id=" + idSucursal
                    + " " +
                    "and entidad.Clave = (select max(entidad3.Clave) from " + hql + " as entidad3 where entidad3.Empresa.Id = entidad.Empresa.Id)";
                    break;
				case "Cliente":
				case "Proveedor":
				case "Usuario":
					// Cliente, Proveedor and Usuario nest five subqueries. First comes the
					// greatest Empresa Clave among companies with rows of T, then the greatest
					// Empresa Id with that Clave. Next comes the greatest Sucursal Clave in that
					// company among branches with rows of T, then the greatest Sucursal Id with
					// that Clave that has rows of T. Every row of T in that branch is returned,
					// highest Clave first.
					queryString = " from " + hql + "  as entidad where entidad.Sucursal.Id = (select max(entidad2.id) from Sucursal as entidad2 where entidad2.Clave = (Select max(entidad3.Clave) from Sucursal " +
					" as entidad3 where entidad3.Empresa.Id =(Select max(entidad4.id) from Empresa as entidad4 where entidad4.Clave =(select max(entidad5.Clave) from Empresa as entidad5 where exists ( select entidad6.Id from "+ hql +" as entidad6 where entidad6.Empresa.Id = entidad5.Id ))) and exists ( select entidad7.id from "+ hql +" as entidad7 where entidad7.Sucursal.Id = entidad3.Id)) and exists ( select entidad8.id from "+ hql +" as entidad8 where entidad8.Sucursal.Id = entidad2.Id))  order by entidad.Clave desc";
					break;
                case "ConfiguracionGlobal":
                    // Uses idEmpresa and idSucursal directly. Apart from
                    // MovimientosInventarioFisico, the other cases do not read either parameter.
                    queryString = "from " + hql + " as entidad where entidad.Empresa.Id=" + idEmpresa + " and entidad.Sucursal.Id=" + idSucursal;
                    break;
                case "Pagare":
                    // Pagare, PostProduccion and ProduccionUnitaria key on Folio and
                    // LotesdeInventario on Identificador, matching the column swaps in
                    // ComboTextSL.
                    queryString = "from " + hql + " as entidad where entidad.Folio = (select max(entidad2.Folio) from " + hql + " as entidad2) ";
                    break;
                case "PostProduccion":
                    queryString = "from " + hql + " as entidad where entidad.Folio = (select max(entidad2.Folio) from " + hql + " as entidad2) ";
                    break;
                case "ProduccionUnitaria":
                    queryString = "from " + hql + " as entidad where entidad.Folio = (select max(entidad2.Folio) from " + hql + " as entidad2) ";
                    break;
                case "LotesdeInventario":
                    queryString = "from " + hql + " as entidad where entidad.Identificador = (select max(entidad2.Identificador) from " + hql + " as entidad2) ";
                    break;
			}
            IList<object> resultado = IDAO.FindObjectsByQuery(queryString).Cast<object>().ToList();
            return resultado;
        }
        /// <summary>
        /// Mediante parametros recibidos crea un Query HQL de cualquiera entidad
        /// </summary>
        /// <param name="query">cadena a buscar coincidencias</param>
        /// <param name="fields">Arreglo de campos a buscar la cadena</param>
        /// <param name="sort">Arreglo de campos a ordenar</param>
        /// <param name="dirSort">Direccion de Ordenamiento</param>
        /// <param name="filtro">Parametros adicionales</param>
        /// <returns>Query HQL listo para usarse</returns>
        public string ObtenerHQLBusquedaGenerica(int idUsuario, int empresa, int sucursal, int start, int limit, string query, System.Array fields, System.Array sort, string dirSort, string filtro)
        {
            // Builds, but does not run, a search HQL over T with alias obj that always selects obj
            // itself. With a search text, each entry of fields is 'Property,type,FkEntity' and
            // contributes one OR alternative. Without one, only filtro and the ordering apply. The
            // output shape ('select obj', 'left join fetch obj.') is what
            // BusquedaGenericaTotalRegistrosSL rewrites into a count.
            string hql = typeof(T).Name;
            IApplicationContext ctx = ContextRegistry.GetContext();
            NHibernateHelper nh = NHibernateHelper.Instance;
            StringBuilder queryBuilder = new StringBuilder();
            String cadenaSelect = string.Empty;
            StringBuilder innerJoin = new StringBuilder();
            StringBuilder filtroBuilder = new StringBuilder();
            StringBuilder filtroOrderBy = new StringBuilder();
            string strhql = string.Empty;
            if (!string.IsNullOrEmpty(query))
            {
                // Quotes are doubled before the text is pasted into like patterns. Every 'where'
                // substring is blanked out of filtro, so callers may pass it with or without a
                // leading where; a property or value containing that word is altered too.
                query = query.Replace("'", "''");
                filtro = filtro.Replace("where", " ");
                queryBuilder.Append("select obj ");
                innerJoin.Append("from " + hql + " as obj ");
                // The alternatives sit inside 'where ('. When filtro exists they also sit inside a
                // second '(' after 'filtro and', so filtro is ANDed with the OR of all
                // alternatives. Both groups are closed after the loop.
                filtroBuilder.Append("where (");
                if (filtro.Length > 0)
                {
                    filtroBuilder.Append(filtro + " and (");
                }
                    
                string nombrePropiedadAnterior = string.Empty;
                // T's mapping metadata decides whether a dotted field is an association, which is
                // joined, or a component, which is reached through the property path without a
                // join.
                var session = nh.GetSessionFrom(sm.currentDataBase.ToString());
                IClassMetadata metadata = session.SessionFactory.GetClassMetadata(typeof(T));
                List<IType> propertyTypes = metadata.PropertyTypes.ToList();
                 foreach (var field in fields)
                 {
                     string[] campos = field.ToString().Split('.');

                     if (campos.Length > 1)//si es el campo es anidado
                     {
                         // The first segment must be a mapped property of T. Otherwise IndexOf
                         // returns -1 and indexing propertyTypes with it throws.
                         if (propertyTypes[metadata.PropertyNames.ToList().IndexOf(campos[0])].ToString() != "NHibernate.Type.ComponentType")
                         {
                             string prefijo = string.Empty;
                             for (int i = 0; i < campos.Length - 1; i++)
                             {
                                 // Only the root of the most recent nested field is remembered, so
                                 // a join is skipped only when consecutive nested fields share
                                 // their first segment. Deeper segments are joined through
                                 // prefijo: 'Empresa.Pais.Nombre' joins 'obj.Empresa' and then
                                 // 'obj.Empresa.Pais'.
                                 if (campos[i] != nombrePropiedadAnterior)
                                 {
                                     innerJoin.Append("left join fetch " + "obj." + prefijo + campos[i] + " ");
                                     prefijo = campos[i].ToString() + ".";
                                     cadenaSelect = cadenaSelect + " " + "obj." + field.ToString().Split(',')[0] + ",";
                                 }
                                 else
                                 {
                                     prefijo = nombrePropiedadAnterior + ".";
                                 }
                             }

                             nombrePropiedadAnterior = campos[0].ToString();
                         }
                     }
                     else
                     {
                         cadenaSelect = cadenaSelect + field.ToString().Split(',')[0] + ",";
                     }
                     //indica si se hacen busquedas por un Id o nombre, funciona para fk's
                     string[] campo = field.ToString().Split(',');
                     // campo[2] names a foreign-key entity; when empty, the property itself is
                     // searched according to campo[1]. Every field must contain at least two
                     // commas, or reading campo[2] throws.
                     if (string.IsNullOrEmpty(campo[2].ToString()))
                     {
                         if (campo[1] == "int" || campo[1] == "decimal")
                         {
                             // Numbers are searched as text. With query '12', Cast(obj.Clave as
                             // string) like '%12%' also matches 112 and 120.
                             filtroBuilder.Append(" Cast(obj." + campo[0] + " as string) like '%" + query + "%' or");
                         
                         }
                         else if (campo[1] == "string" || string.IsNullOrEmpty(campo[1]))
                         {
                             // Text fields require every space-separated word. 'ana lopez' gives
                             // '( obj.Nombre like '%ana%' AND obj.Nombre like '%lopez%' AND) or',
                             // and the Replace turns the dangling 'AND)' into ')'. The Replace
                             // runs over the whole builder, which is why the lowercase ' and ('
                             // around filtro is untouched.
                             filtroBuilder.Append("(");
                             String[] palabras = query.Split(' ');
                             foreach (var palabra in palabras)
                             {
                                 if (!String.IsNullOrEmpty(palabra))
                                 {
                                     filtroBuilder.Append(" obj." + campo[0] + " like '%" + palabra + "%' AND");
                                 }
                             }
                             filtroBuilder.Append(") or");
                             string auxr=filtroBuilder.ToString();
                             filtroBuilder.Clear();
                             filtroBuilder.Append(auxr.ToString().Replace("AND)", ")"));
                         }
                         else if (campo[1] == "date")
                         {
                             // Dates are compared as text through SQL Server's Convert with style
                             // 103, so this alternative depends on that dialect function.
                             filtroBuilder.Append(String.Format(" Convert(varchar,obj.{0},103) like '%{1}%' or", campo[0], query));
                         }
                     }
                     else
                     {
                         // A foreign key matches when the related row's Nombre contains the text;
                         // obj.X must hold the related Id.
                         filtroBuilder.Append(" obj." + campo[0] + " in " +
                             "(select obj2.Id from " + campo[2] + " as obj2 where " +
                              "obj2.Nombre like '%" + query + "%' and obj2.Id = obj." + campo[0] + ") or");
                     }
                 }

                 filtroBuilder = filtroBuilder.Remove(filtroBuilder.Length - 3, 3);
                 cadenaSelect = cadenaSelect.Substring(0, cadenaSelect.Length - 1);
                 strhql = queryBuilder.ToString() + innerJoin.ToString() + filtroBuilder.ToString();
                 // filtroBuilder always holds at least 'where (' here, so the ') ' is always
                 // added, and the extra ')' closes the group opened after filtro. With filtro
                 // 'obj.Activo = 1' and one text field, the clause reads 'where (obj.Activo = 1
                 // and (( obj.Nombre like '%ana%' )) )'.
                 if (!string.IsNullOrEmpty(filtroBuilder.ToString()))
                 {
                    strhql +=  ") ";
                 }
                 if (filtro.Length > 0)
                 {
                     strhql +=  ")";
                 }
                 
             }
             else
             {
                 // Without search text, a filtro containing 'where' is appended verbatim, so it
                 // must start with a space and use alias obj itself. Otherwise it is prefixed with
                 // ' where obj.'. This is the opposite of the search branch, where 'where' is
                 // stripped.
                 strhql = "select obj from " + hql + " as obj";
                 if (filtro.IndexOf("where") >= 0)
                 {
                     if (filtro.Length > 0)
                     {
                         strhql = strhql + filtro;
                     }
                 }
                 
                 else if (filtro.Length > 0)
                 {
                     strhql = strhql + " where obj." + filtro;
                 }
                 
             }
            // Each non-empty sort entry adds ' obj.X,'. dirSort is appended once, so in HQL it
            // applies only to the last sort field and earlier fields keep ascending order.
            foreach (var field in sort)//se generan las ordenaciones
            {

                if ((string)field != "")
                {
                    filtroOrderBy.Append(" obj." + field.ToString() + ",");//campos a ordenar
                }
            }

            if (filtroOrderBy.Length > 0)
            {
                // Chequera and PolizaGenerar ignore the requested fields and sort by Orden and
                // Nombre respectively, still honouring dirSort.
                if (hql != "PolizaGenerar" && hql != "Chequera")
                {
                    filtroOrderBy.Remove(filtroOrderBy.Length - 1, 1);
                    strhql = strhql + " order by" + filtroOrderBy.ToString() + " " + dirSort;
                }
                else if (hql == "Chequera")
                {
                    strhql = strhql + " order by obj.Orden " + dirSort;
                }
                else if (hql == "PolizaGenerar")
                {
                    strhql = strhql + " order by obj.Nombre " + dirSort; 
                }
            }

            // These entities always get extra trailing sort keys, even when no sort field was
            // requested. A comma continues an existing order by; otherwise a new one is opened.
            if (hql == "CuentaContable" || hql == "ActivoFijo")
            {
                strhql = strhql + (filtroOrderBy.Length > 0 ? "," : " order by") + " obj.Empresa.Id, obj.Sucursal.Id, obj.LineaImpresion, length(obj.LineaImpresion) " ;
            }

            if (hql == "CentroCosto" || hql == "Linea" || hql == "ConceptoGasto")
			{
				strhql = strhql + (filtroOrderBy.Length > 0 ? "," : " order by") + " obj.LineaImpresion, length(obj.LineaImpresion)";
			}
            return strhql;
        }
        /// <summary>
        /// Funcion que ejecuta un Query
        /// </summary>
        /// <param name="hql">Query de hql</param>
        /// <param name="start">Start</param>
        /// <param name="limit">Limit </param>
        /// <returns>Entidades</returns>
        public IList BusquedaGenericaSL(string hql, int start, int limit)
        {
            // Pages the HQL, with start as the first row and limit as the page size. CorregirHQL
            // first moves any condition trailing the order by back into the where part.
            IList resultado = IDAO.FindByQueryFiltered(this.CorregirHQL(hql), start, limit).ToList();             
                        
            return resultado;
        }

        /// <summary>
        /// Funcion que ejecuta un Query y obtiene El Total de Registros
        /// </summary>
        /// <param name="hql">Query de hql</param>
        /// <returns>Total</returns>
        public string BusquedaGenericaTotalRegistrosSL(string hql)
        {
            // Turns the search HQL into a count: 'select obj' becomes 'select count(obj)'. Fetch
            // joins become plain joins because HQL rejects join fetch when the fetched owner is
            // not in the select list, as in a count.
            hql = this.CorregirHQL(hql);
            hql = hql.Replace("select obj","select count(obj)");
            hql = hql.Replace("left join fetch obj.","left join obj.");

			//string para eliminar el order by
			if (hql.ToLower().IndexOf("order by") > 0) {
				// The order by and everything after it is cut, since ordering does not change a
				// count. CorregirHQL ran first, so conditions written after the order by were
				// moved before it and survive the cut. A query that starts with 'order by' (index
				// 0) is left whole.
				hql = hql.Substring(0, hql.ToLower().IndexOf("order by"));
			}
            // The count arrives as one object and is returned as text.
            object resultado = IDAO.FindObjectByQuery(hql, new string[] { }, new object[] { });
            string t = resultado.ToString();
            return t;
        }
        /// <summary>
        /// Reorders 'where A order by X and B' into 'where A and B order by X', for callers that
        /// append conditions after the ordering. The first ' and ' after the first 'order ' is the
        /// split point, and everything from it onward is treated as condition.
        /// </summary>
        private string CorregirHQL(string hql) {
            if (hql.ToLower().Contains("order ") && hql.Substring(hql.ToLower().IndexOf("order ")).ToLower().Contains(" and ")) {
                string sinordenamiento = "";
                string ordenamiento = "";
                string filtro = "";

                // The search is case-insensitive through ToLower, and the indexes are applied to
                // the original text. Trace: '... where obj.A=1 order by obj.Clave asc and obj.B=2'
                // gives sinordenamiento '... where obj.A=1', filtro ' and obj.B=2' and
                // ordenamiento 'order by obj.Clave asc'. They are joined as '... where obj.A=1
                // and obj.B=2 order by obj.Clave asc', so a where clause must already exist.
                sinordenamiento = hql.Substring(0, hql.ToLower().IndexOf("order ")-1);
                ordenamiento = hql.Substring(hql.ToLower().IndexOf("order "));
                filtro = ordenamiento.Substring(ordenamiento.ToLower().IndexOf(" and "));
                ordenamiento = ordenamiento.Substring(0, ordenamiento.ToLower().IndexOf(" and "));
                

                hql = string.Format("{0} {1} {2}", sinordenamiento, filtro, ordenamiento);
            }
            return hql;
        }
        /// <summary>
        /// Busqueda de entidades generica, regresa IList con objetos de tipo T y aplica paginado
        /// </summary>
        /// <param name="usuario">Usuario</param>
        /// <param name="empresa">Empresa</param>
        /// <param name="sucursal">Sucursal</param>
        /// <param name="start">Inicio del paginado</param>
        /// <param name="limit">Limite del paginado</param>
        /// <param name="query">Filtro de busqueda</param>
        /// <param name="fields">Campos por los cuales se hara la busqueda</param>
        /// <param name="sort">Campos a ordenar</param>
        /// <param name="dirSort">Direccion en la que se ordena</param>
        /// <param name="filtro">Filtro extra de busqueda</param>
        /// <returns>Entidades encontradas en IList y con paginado</returns>
        public IList BusquedaGenerica(Usuario usuario, int empresa, int sucursal, int start, int limit, string query, System.Array fields, System.Array sort, string dirSort, string filtro)
        {
            // Runs the search directly instead of returning HQL. Unlike
            // ObtenerHQLBusquedaGenerica, fields use '|' as separator ('Property|type|FkEntity')
            // and filtro is always prefixed with 'obj.'. CuentaContable also skips the join step,
            // and CorregirHQL is not applied.
            string hql = typeof(T).Name;
            IList resultado = null;
            NHibernateHelper nh = NHibernateHelper.Instance;
            StringBuilder queryBuilder = new StringBuilder();
            StringBuilder queryInnerJoin = new StringBuilder();
            StringBuilder filtroBuilder = new StringBuilder();
            StringBuilder filtroOrderBy = new StringBuilder();
            string strhql = string.Empty;
            if (!string.IsNullOrEmpty(query))
            {
                query = query.Replace("'", "''");
                queryBuilder.Append("select obj ");
                queryInnerJoin.Append("from " + hql + " as obj ");
                // Without filtro the alternatives follow 'where ' ungrouped. With filtro they are
                // wrapped in '(' after 'obj.filtro and', and that group is closed after the loop.
                filtroBuilder.Append("where ");
                if (filtro.Length > 0)
                {
                    filtroBuilder.Append("obj." + filtro);
                    filtroBuilder.Append(" and (");
                }
                
                string nombrePropiedadAnterior = string.Empty;
                
                foreach (var field in fields)
                {
                    string[] campos = field.ToString().Split('.');
                    // Nested-field detection splits on '.', so the type and FK parts after '|'
                    // stay attached to the last segment; only the leading segments become joins.
                    if (hql != "CuentaContable")
                    {
                        if (campos.Length > 1)//si es el campo es anidado
                        {
                            // Metadata is fetched through the current database's session. The
                            // first segment must be a mapped property of T, or the index lookup
                            // throws.
                            if (nh.GetSessionFrom(sm.currentDataBase.ToString()).SessionFactory.GetClassMetadata(typeof(T)).PropertyTypes.ToList()[nh.GetSessionFrom(sm.currentDataBase.ToString()).SessionFactory.GetClassMetadata(typeof(T)).PropertyNames.ToList().IndexOf(campos[0])].ToString() != "NHibernate.Type.ComponentType")
                            {
                                string prefijo = string.Empty;
                                for (int i = 0; i < campos.Length - 1; i++)
                                {
                                    if (campos[i] != nombrePropiedadAnterior)
                                    {
                                        queryInnerJoin.Append("left join fetch " + "obj." + prefijo + campos[i] + " ");
                                        prefijo = campos[i].ToString() + ".";
                                    }
                                    else
                                    {
                                        prefijo = nombrePropiedadAnterior + ".";
                                    }
                                }

                                nombrePropiedadAnterior = campos[0].ToString();
                            }
                        }
                    }
                    //indica si se hacen busquedas por un Id o nombre, funciona para fk's
                    string[] campo = field.ToString().Split('|');
                    if (string.IsNullOrEmpty(campo[2].ToString()))
                    {
                        if(campo[1] == "int")
                        {
                            // An 'int' field is compared with like and no wildcards, so it matches
                            // only the whole value. Every other type gets a contains-style
                            // '%text%' pattern, and the text is not split into words here.
                            filtroBuilder.Append(" obj." + campo[0] + " like '" + query + "' or");
                        }
                        else
                        {
                            filtroBuilder.Append(" obj." + campo[0] + " like '%" + query + "%' or");
                        }
                        
                    }
                    else
                    {
                        filtroBuilder.Append(" obj." + campo[0] + " in " +
                            "(select obj2.Id from " + campo[2] + " as obj2 where " +
                             "obj2.Nombre like '%" + query + "%' and obj2.Id = obj." + campo[0] + ") or");
                    }
                }

                // Drops the last ' or'. With filtro 'Activo = 1' and field 'Nombre||', the HQL
                // reads 'select obj from T as obj where obj.Activo = 1 and ( obj.Nombre like
                // '%ana%')'.
                filtroBuilder = filtroBuilder.Remove(filtroBuilder.Length - 3, 3);
                strhql = queryBuilder.ToString() + queryInnerJoin.ToString() + filtroBuilder.ToString();
                if (filtro.Length > 0)
                {
                    strhql +=  ")";
                }

            }
            else
            {
                // Without search text, only filtro (prefixed with obj.) restricts the rows.
                strhql = "select obj from " + hql + " as obj";
                if (filtro.Length > 0)
                {
                    strhql = strhql + " where obj." + filtro;
                }
            }

            IApplicationContext ctx = ContextRegistry.GetContext();
            foreach (var field in sort)//se generan las ordenaciones
            {
                if ((string)field != "")
                {
                    filtroOrderBy.Append(" obj." + field.ToString() + ",");//campos a ordenar
                }
            }

            // Same ordering rule as the HQL builder: one dirSort for the last field. There are no
            // entity-specific overrides here.
            if (filtroOrderBy.Length > 0)
            {
                filtroOrderBy.Remove(filtroOrderBy.Length - 1, 1);
                strhql = strhql + " order by" + filtroOrderBy.ToString() + " " + dirSort;
            }



            // start and limit page the result inside the DAO.
            resultado = IDAO.FindByQueryFiltered(strhql, start, limit).ToList();

            return resultado;
        }

        public object GuardarEntidadGenerica(System.Array propiedades, System.Array valores, int idUsuario)
        {
            // Creates or updates a T from parallel arrays of property paths and values; both must
            // really be string[] because each element is cast to String[]. An Id value ending in
            // '|', such as '15|', means a new row whose Clave is the number before it: Id is
            // recorded as 0 and Clave as 15.
            string TiClaEnt = typeof(T).Name;
            IApplicationContext ctx = ContextRegistry.GetContext();
            var ServiciosUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            
            int Clave = 0;
            Hashtable HashClaves = new Hashtable();
            #region Ajustar Propiedades Y Valores
            //Ajustar Propiedades
            for (int i = 0; i < propiedades.Length; i++)
            {
                if (((String[])propiedades)[i].ToString() == "Id")
                {
                    if (((String[])valores)[i].ToString().IndexOf('|') != -1)
                    {
                        // Only the final character is removed, so '|' must be the last character
                        // and the rest must parse as int.
                        Clave = Convert.ToInt32(((String[])valores)[i].Substring(0, ((String[])valores)[i].Length - 1));
                        // Hashtable.Add throws ArgumentException on a duplicate key. A request
                        // that sends Clave alongside an 'n|' Id fails here, as does any repeated
                        // property name.
                        HashClaves.Add("Id", 0);
                        HashClaves.Add("Clave", Clave);
                    }
                    else
                    {
                        HashClaves.Add(((String[])propiedades)[i], ((String[])valores)[i]);
                    }
                }
                else
                {
                    HashClaves.Add(((String[])propiedades)[i], ((String[])valores)[i]);
                }
            }
            #endregion

            StringBuilder Strbld3 = new StringBuilder();

            // The generated source starts with the declaration of ent. It is loaded by Id from the
            // current database's session when Id is positive, or created fresh when Id is 0 or
            // less. An Id entry with a non-empty value is required; without one no declaration is
            // written and the later assignments to ent cannot compile.
            foreach (DictionaryEntry Pareja in HashClaves)
            {
                if (Pareja.Key.ToString() == "Id" && Pareja.Value.ToString() != "")
                {
                    if (Convert.ToInt32(Pareja.Value) > 0)
                    {
                        Strbld3.Append(TiClaEnt + " ent = new " + TiClaEnt + "();\n ent = (" + TiClaEnt + ")NHibernateHelper.Instance.GetSessionFrom(\"" + sm.currentDataBase + "\")." +
                            "CreateCriteria(Evaluador.ConvertStringToObject(\"" + TiClaEnt + "\").GetType()).Add(Expression.Eq(\"Id\", Convert.ToInt32(" + Convert.ToInt32(Pareja.Value).ToString() + "))).UniqueResult();\n");
                        break;
                    }
                    else
                    {
                        Strbld3.Append(TiClaEnt + " ent = new " + TiClaEnt + "();\n");
                        break;
                    }
                }

            }

            // ObtenerPropiedadesValor adds one assignment per Hashtable entry, Id included. Eval
            // compiles the declaration, the assignments and 'return ent;' as one snippet and
            // returns the populated entity.
            StringBuilder Strbld = ObtenerPropiedadesValor(HashClaves, TiClaEnt);
            object Variable = VelleLio.Base.Evaluador.Eval(Strbld3.ToString() + Strbld.ToString() + " \n return ent;");
            // A positive Id after assignment updates the existing row. Otherwise
            // ExisteEntidadPorClave runs first and throws ClaveExistenteException with a suggested
            // key if the Clave is taken, so Save is reached only for a free key. T must then
            // expose an int-convertible Clave.
            if (Convert.ToInt32(Variable.GetType().GetProperty("Id").GetValue(Variable, null)) > 0)
            {
                String assembly = "KioskoSuperNOMINA.Core";
                String ClassName = "InformacionGenerica";
                var infoGenerica = VelleLio.Base.Utils.Tools.ConvertStringToObject(assembly, ClassName);
                IDAO.Update((T)Variable);
            }
            else
            {
                string[] nomClaves = { "Clave" };
                ExisteEntidadPorClave(nomClaves, new Object[] { Convert.ToInt32(Variable.GetType().GetProperty("Clave").GetValue(Variable, null)) });
                IDAO.Save((T)Variable);
            }
            return Variable;
        }

        /// <summary>
        /// Busca la entidad deseada por el criterio
        /// </summary>
        /// <param name="criterio">criterio</param>
        /// <param name="id">id del registro actual</param>
        /// <param name="subclaves">nombres de las subClaves</param>
        /// <param name="filtroClave">nombre del campo Clave (s/n)</param>
        /// <returns>Entidad encontrada</returns>
        public T BuscarEntidadPorCriterio(int criterio, int id, System.Array subclaves, string filtroClave, String[] filtro, int idUsuario, int emp, int suc, int art)
        {
            // Navigates records of T relative to id: criterio 1 returns the first, 4 the last, 2
            // the previous and 3 the next. subclaves are property paths that order records ahead
            // of filtroClave, and filtro entries are 'Property[<|>],value' restrictions. The
            // result is null when nothing matches, for criterio 2 or 3 with id 0, and for any
            // other criterio value.
            Object ent = null;
            string TiClaEnt = typeof(T).Name;
            IApplicationContext ctx = ContextRegistry.GetContext();
            var ServiciosUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            ISession ss = VelleLio.Base.Data.NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase.ToString());
            
            Type t = typeof(T);
            string type = t.GetProperty("Id").PropertyType.FullName;
            // id is converted to the exact type of T's Id property so the boxed value compares
            // equal to entries of the Ids list in cases 2 and 3; a boxed Int32 never equals a
            // boxed Int64.
            object oId = Convert.ChangeType(id, Type.GetType(type));
            
            ICriteria cr = ss.CreateCriteria(t);
            
            switch (criterio)
            {
                case 1:
                case 4:
					ICriteria orderBy = ss.CreateCriteria(t);
					// Entries '0' and '' are skipped. Every other path gets an alias on its first
					// segment (except Anio and Mes) and an ordering with '.Id' replaced by
					// '.Clave', so 'Empresa.Id' orders by Empresa.Clave through alias Empresa.
					// Criterio 1 sorts ascending and 4 descending, so SetMaxResults(1) picks the
					// first or the last row.
					for (int i = 0; i < subclaves.Length; i++) {
						if (((String[])subclaves)[i] != "0" && ((String[])subclaves)[i] != "") {
							if (((String[])subclaves)[i].Split('.')[0] != "Anio") {
								if (((String[])subclaves)[i].Split('.')[0] != "Mes") {
									orderBy.CreateAlias(((String[])subclaves)[i].Split('.')[0], ((String[])subclaves)[i].Split('.')[0]);
								}
							}
							Order o = criterio.Equals(1) ? Order.Asc(((String[])subclaves)[i].Replace(".Id", ".Clave")) : Order.Desc(((String[])subclaves)[i].Replace(".Id", ".Clave"));
							orderBy.AddOrder(o);
						}
					}
					// For Cliente and ArticuloServicio the caller's filtro is replaced by the
					// current company, 'Empresa.Id,<idEmpresa> '. int.Parse tolerates the trailing
					// space.
					switch (TiClaEnt)
					{
                        case "Cliente":
						case "ArticuloServicio":
							filtro = new String[] { "Empresa.Id," + sm.idEmpresa + " " };
							break;		
					}

                    // Venta is restricted to Total ≥ 0: '>' maps to Ge and '<' to Le, both
                    // inclusive. This also replaces any caller filter.
                    if (t.Name.Equals("Venta"))
                    {
                        filtro = new String[] { "Total>," + "0" };
                    }
											
					if (filtro != null) {
						for (int i = 0; i < filtro.Length; i++) {
							// A property part containing a single quote after its first character
							// keeps the value as text; other entries with a value part parse it as
							// int. A trailing '<' or '>' is cut from the property name, and the
							// value is converted to that property's type through
							// Tools.ConvertPropertyTypeToObject. With no suffix an equality is
							// added, and entries without a comma are ignored here.
							if (filtro[i].Split(',')[0].IndexOf("'",0)>0){								
								String dato = filtro[i].Split(',')[1];							
								Type type2 = typeof(T);
                                if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == "<")
                                {
                                    object value2 = Tools.ConvertPropertyTypeToObject(type2, dato, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                    orderBy.Add(Restrictions.Le(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                }
                                else if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == ">")
                                {
                                    object value2 = Tools.ConvertPropertyTypeToObject(type2, dato, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                    orderBy.Add(Restrictions.Ge(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                }
                                else
                                {
                                    orderBy.Add(Restrictions.Eq(filtro[i].Split(',')[0], dato));
                                }

								
                            }else if (filtro[i].Split(',').Count() > 1){
								int value = int.Parse(filtro[i].Split(',')[1]);
								Type type2 = typeof(T);
                                if ((filtro[i].Split(',')[0]).Substring((filtro[i].Split(',')[0]).Length - 1, 1) == "<")
                                {
                                    object value2 = Tools.ConvertPropertyTypeToObject(type2, value,  ((filtro[i].Split(',')[0])).Substring(0,(filtro[i].Split(',')[0]).Length - 1 ));
                                    orderBy.Add(Restrictions.Le(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                }
                                else if ((filtro[i].Split(',')[0]).Substring((filtro[i].Split(',')[0]).Length - 1, 1) == ">")
                                {
                                    object value2 = Tools.ConvertPropertyTypeToObject(type2, value, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                    orderBy.Add(Restrictions.Ge(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                }
                                else
                                {
                                    orderBy.Add(Restrictions.Eq(filtro[i].Split(',')[0],value));
                                }
							}
						}
					}

					//ordenamiento por si trae filtro
					PropertyInfo hasClave = t.GetProperty(filtroClave);
					// filtroClave is the final sort key only if T has that property, so ties on
					// the subclaves are broken by it.
					if (hasClave != null)
						orderBy.AddOrder(criterio.Equals(1) ? Order.Asc(filtroClave) : Order.Desc(filtroClave));
					orderBy.SetMaxResults(1);
					// With SetMaxResults(1), UniqueResult returns at most one row, or null when
					// nothing matches.
					ent = orderBy.UniqueResult();
                    break;
                case 2:
                case 3:                    
					// Builds the ordered list of Ids of all records matching the filter, sorted
					// ascending by subclaves and then filtroClave. The position of id in that list
					// gives its neighbours.
					if (!id.Equals(0)) {
						ICriteria ordenCriterio = ss.CreateCriteria(t);
						for (int i = 0; i < subclaves.Length; i++) {
							if (((String[])subclaves)[i] != "0" && ((String[])subclaves)[i] != "") {
								if (((String[])subclaves)[i].Split('.')[0] != "Anio") {
									if (((String[])subclaves)[i].Split('.')[0] != "Mes") {
										ordenCriterio.CreateAlias(((String[])subclaves)[i].Split('.')[0], ((String[])subclaves)[i].Split('.')[0]);
									}
								}
								Order o = Order.Asc(((String[])subclaves)[i].Replace(".Id", ".Clave"));
								ordenCriterio.AddOrder(o);
							}
						}
						ordenCriterio.AddOrder(Order.Asc(filtroClave)).SetProjection(Projections.Property("Id"));

						if (filtro != null) {
							for (int i = 0; i < filtro.Length; i++) {
								if (filtro[i].Split(',')[0].IndexOf("'",0)>0){							
									String dato = filtro[i].Split(',')[1];
									Type type2 = typeof(T);
                                    if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == "<")
                                    {
                                        object value2 = Tools.ConvertPropertyTypeToObject(type2, dato, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                        ordenCriterio.Add(Restrictions.Le(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                    }
                                    else if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == ">")
                                    {
                                        object value2 = Tools.ConvertPropertyTypeToObject(type2, dato, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                        ordenCriterio.Add(Restrictions.Ge(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                    }
                                    else
                                    {
                                        ordenCriterio.Add(Restrictions.Eq(filtro[i].Split(',')[0], dato));
                                    }
								}else{
									// Unlike cases 1 and 4, an entry without a comma reaches index
									// 1 here and throws IndexOutOfRangeException.
									int value = int.Parse(filtro[i].Split(',')[1]);
									Type type2 = typeof(T);
                                    if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == "<")
                                    {
                                        object value2 = Tools.ConvertPropertyTypeToObject(type2, value, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                        ordenCriterio.Add(Restrictions.Le(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                    }
                                    else if (filtro[i].Split(',')[0].Substring((filtro[i].Split(',')[0]).Length - 1, 1) == ">")
                                    {
                                        object value2 = Tools.ConvertPropertyTypeToObject(type2, value, ((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1));
                                        ordenCriterio.Add(Restrictions.Ge(((filtro[i].Split(',')[0])).Substring(0, (filtro[i].Split(',')[0]).Length - 1), value2));
                                    }
                                    else
                                    {
                                        ordenCriterio.Add(Restrictions.Eq(filtro[i].Split(',')[0], value));
                                    }
								}
							}
						}

						IList Ids = ordenCriterio.List();
						// An id not found in the list is treated as position 0.
						int indice = Ids.IndexOf(oId);
						indice = indice < 0 ? 0 : indice;
						int indiceNuevoId = 0;
						//si criterio = 2 lo va disminuyendo, si es = 3 lo va incrememtando
						indiceNuevoId = criterio.Equals(2) ? (indice == 0 ? 0 : indice - 1) : (indice.Equals(Ids.Count - 1) ? indice : indice + 1);

						// Trace: Ids [4, 7, 9] and id 7 give position 1, so criterio 2 loads 4 and
						// criterio 3 loads 9. At either end the position is clamped, so 9 stays 9
						// on next. An empty list makes Ids[0] throw.
						ent = cr.Add(Restrictions.Eq("Id", Ids[indiceNuevoId])).UniqueResult();
					}                    
                    break;
            }
            return (T)ent;
        }


        /// <summary>
        /// busca entidad Por propiedades aparte de la clave
        /// </summary>
        public object BuscarEntidadPorPropiedades(Array claves, string filtroClave)
        {

            // Finds the single T matching every 'Property|value' entry of claves, building one
            // restriction per entry from the value and the property's reflected type. Each entry
            // needs a '|', and a value of 'null' asks for an absent value. Returns null when
            // nothing matches; NHibernate throws when more than one row matches.
            string TiClaEnt = typeof(T).Name;
            bool resEnum = false;
            ICriteria cr;

            cr = NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase.ToString()).CreateCriteria(typeof(T).FullName);
            for (int i = 0; i < claves.Length; i++)
            {
                string[] list = ((string[])claves)[i].ToString().Split('|');
                // The unique key field (filtroClave) with a non-empty value gets a plain equality,
                // converted by its CLR type name. Types other than Int32, Int64, Int16 and String
                // add no restriction. An empty key value falls to the branches below and ends up
                // as an IsNull test.
                if (list[0].ToString() == filtroClave && list[1].ToString() != "")//la clave que no debe repetirse
                {
                    PropertyInfo resPro = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", TiClaEnt)).GetType().GetProperty(filtroClave);
                    switch (resPro.PropertyType.Name)
                    {
                        case "int":
                        case "Int":
                        case "Int32":
                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt32(list[1])));
                            break;
                        case "Int64":
                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt64(list[1])));
                            break;
                        case "Int16":
                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt16(list[1])));
                            break;
                        case "String":
                            cr.Add(Restrictions.Eq(list[0], list[1].ToString()));
                            break;
                    }

                }
                else if (list[1].ToString() != "null")
                {
                    PropertyInfo res = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", TiClaEnt)).GetType().GetProperty(list[0]);
                    // res is null for paths with a '<' or '>' suffix or a dot, so those paths
                    // count as non-enum.
                    resEnum = res != null && res.PropertyType.IsEnum;
                    if (!resEnum)
                    {

                        int ent = 0;
                        bool esEntero = Int32.TryParse(list[1], out ent);
                        Type type = typeof(T);
                        // For values that parse as integers, '<' or '>' suffixes give Le or Ge,
                        // and a path starting with '.' accepts null or empty. A direct String
                        // property is compared as text, while integer types accept null or an
                        // equal value. A dotted path such as 'Empresa.Id' is resolved through the
                        // class named by the first property's type and compared by equality.
                        if (esEntero)
                        {
                            if (list[0].Substring((list[0]).Length - 1, 1) == "<")
                            {
                                object value2 = Tools.ConvertPropertyTypeToObject(type, list[1], (list[0]).Substring(0, (list[0]).Length - 1));

                                cr.Add(Restrictions.Le((list[0]).Substring(0, (list[0]).Length - 1), value2));
                            }
                            else if (list[0].Substring((list[0]).Length - 1, 1) == ">")
                            {
                                object value2 = Tools.ConvertPropertyTypeToObject(type, list[1], (list[0]).Substring(0, (list[0]).Length - 1));
                                cr.Add(Restrictions.Ge((list[0]).Substring(0, (list[0]).Length - 1), value2));
                            }
                            else if (list[0].IndexOf(".") == 0)
                            {
                                cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], string.Empty)));
                            }
                            else
                            {
                                PropertyInfo result = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", TiClaEnt)).GetType().GetProperty(list[0]);
                                if (result != null)
                                {
                                    if (result.PropertyType.Name == "String" || result.PropertyType.Name == "string")
                                    {
                                        cr.Add(Restrictions.Eq(list[0], list[1]));
                                    }
                                    else
                                    {
                                        switch (result.PropertyType.Name)
                                        {
                                            case "int":
                                            case "Int":
                                            case "Int32":
                                                // Integer properties also accept null, so value 5
                                                // matches rows holding 5 or holding no value.
                                                cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], Convert.ToInt32(list[1]))));
                                                break;
                                            case "Int64":
                                                cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], Convert.ToInt64(list[1]))));
                                                break;
                                            case "Int16":
                                                cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], Convert.ToInt16(list[1]))));
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Resolves the second segment on a class constructed from the
                                    // first property's type name. Only two segments are examined,
                                    // and member types outside the listed cases add no
                                    // restriction.
                                    PropertyInfo propiedad1 = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", TiClaEnt)).GetType().GetProperty(list[0].Split('.')[0]);
                                    PropertyInfo propiedad2 = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", propiedad1.PropertyType.Name)).GetType().GetProperty(list[0].Split('.')[1]);
                                    switch (propiedad2.PropertyType.Name)
                                    {
                                        case "int":
                                        case "Int":
                                        case "Int32":
                                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt32(list[1])));
                                            break;
                                        case "Int64":
                                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt64(list[1])));
                                            break;
                                        case "Int16":
                                            cr.Add(Restrictions.Eq(list[0], Convert.ToInt16(list[1])));
                                            break;
                                        case "String":
                                            cr.Add(Restrictions.Eq(list[0], list[1].ToString()));
                                            break;
                                    }

                                }
                            }
                        }

                        else
                        {
                            // Values that do not parse as integers are converted to the property's
                            // type; an empty value becomes an IsNull test.
                            if (list[1].ToString().Length  > 0)
                            {
                                object value2 = Tools.ConvertPropertyTypeToObject(type, list[1], list[0]);
                                cr.Add(Restrictions.Eq(list[0], value2));
                            }
                            else
                            {
                                cr.Add(Restrictions.IsNull(list[0]));
                            }
                        }
                    }
                    else if (res.PropertyType.Name == "enumTipoPersonaPagare")
                    {
                        // Among enum properties, only enumTipoPersonaPagare adds a restriction,
                        // comparing its integer value. Other enum properties are left unfiltered.
                        cr.Add(Restrictions.Eq(list[0], Convert.ToInt32(list[1])));
                    }
                }//fin de else del valor null
                else
                {
                    // For value 'null', a leading-dot path matches null or empty and a String
                    // property matches null. Any other property or path matches null or 0.
                    if (list[0].IndexOf(".") == 0)
                    {
                        cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], string.Empty)));
                    }
                    else
                    {
                        PropertyInfo result = ((object)Tools.ConvertStringToObject("KioskoSuperNOMINA.Core", TiClaEnt)).GetType().GetProperty(list[0]);
                        if (result != null)
                        {
                            if (result.PropertyType.Name == "String" || result.PropertyType.Name == "string")
                            {
                                cr.Add(Restrictions.IsNull(list[0]));
                            }
                            else
                            {
                                cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], Convert.ToInt32(0))));
                            }
                        }
                        else
                        {
                            cr.Add(Restrictions.Or(Restrictions.IsNull(list[0]), Restrictions.Eq(list[0], Convert.ToInt32(0))));
                        }
                    }
                }
            }

            // UniqueResult returns null for no match and throws when the restrictions match more
            // than one row.
            object entidad = cr.UniqueResult<object>();
            return entidad;
        }

        public void ExisteEntidadPorClave(String[] subClavesNombres, params Object[] subClavesValores)
        {
            // Checks whether a T with the given property values exists and, if so, throws
            // ClaveExistenteException with a suggested free key. subClavesNombres[0] is taken as
            // the key and the remaining names as scoping properties. The array is modified in
            // place, so callers must not reuse it.
            Object entidad = IDAO.FindByProperties(subClavesNombres, subClavesValores);
            String SiguienteClave = String.Empty;
            if (entidad != null)
            {

                String hql = typeof(T).Name;
				// For the listed entities no key is suggested, and the exception carries an empty
				// string.
				if (hql != "ArticuloServicio" && hql != "SerieFolioDocumento" && hql != "ExistenciaRegistroPuntual" && hql != "PostProduccion" && hql != "ProduccionUnitaria" && hql != "LotesdeInventario") {
					subClavesNombres[0] = typeof(T).Name;
					// The names become BuscarClaveSiguiente conditions: ['Clave','Empresa.Id']
					// with values [12, 3] turns into ['Cliente','Empresa.Id=3'] for T Cliente.
					// Values are pasted as raw text, so they must be numeric. With four or more
					// values no key is suggested.
					if (subClavesValores.Length >= 2 && subClavesValores.Length <= 3)
					{
						for (int i = 1; i < subClavesValores.Length; i++)
						{
							subClavesNombres[i] = subClavesNombres[i] + "=" + subClavesValores[i];

						}

						// Keys 1, 2, 3 and 5 under that company give '3', so '4' is proposed. When
						// the smallest key exceeds 1, '0' + 1 proposes 1.
						SiguienteClave = BuscarClaveSiguiente(subClavesNombres, "Clave");
						int siguiente = int.Parse(SiguienteClave) + 1;
						SiguienteClave = siguiente.ToString();
					}
					if (subClavesValores.Length == 1)
					{
						SiguienteClave = BuscarClaveSiguiente(subClavesNombres, "Clave");
						SiguienteClave = (int.Parse(SiguienteClave) + 1).ToString();
					}
				}

                // Thrown whenever the entity exists, whether or not a key could be suggested.
                throw new ClaveExistenteException("Ya existe un registro con esa clave en la base de datos", SiguienteClave);
            }
        }

        public void ExisteEntidadPorClaveSubClaves(String[] subClavesNombres, Object[] subClavesValores)
        {
            // Variant for keys scoped by several sub-keys. It copies the names into aux instead of
            // modifying the caller's arrays, and takes the last name as the key field to advance.
            IList<String> aux = new List<String>();
            Object entidad = IDAO.FindByProperties(subClavesNombres, subClavesValores);
            String SiguienteClave = String.Empty;
            if (entidad != null)
            {

                aux.Add(typeof(T).Name);
                for (int i = 1; i <= subClavesNombres.Length; i++)
                {
                    aux.Add(subClavesNombres.GetValue(i - 1).ToString());
                }
                for (int i = 1; i <= subClavesValores.Length; i++)
                {
                    // aux becomes [entity, 'n0=v0', 'n1=v1', ...]: names ['Empresa.Id','Clave']
                    // with values [3, 12] give ['Cliente','Empresa.Id=3','Clave=12'].
                    aux[i] = aux[i] + "=" + subClavesValores[i - 1];
                }
                //Arreglos los valores para que funciones
                if (subClavesNombres[subClavesNombres.Length - 1] != "Clave")
                {
                    // The last condition, the key itself, is removed. The gap search then runs on
                    // that key field, or on Clave when Clave is the last name; in the example
                    // above it covers Clave within Empresa.Id=3.
                    aux.Remove(aux[aux.Count-1]);
                    SiguienteClave = BuscarClaveSiguiente(aux.ToArray(), subClavesNombres[subClavesNombres.Length - 1]);
                }
                else
                {
                    aux.Remove(aux[aux.Count - 1]);
                    SiguienteClave = BuscarClaveSiguiente(aux.ToArray(), "Clave");
                }
                // Once a match exists, the suggestion is always computed and the exception always
                // thrown.
                SiguienteClave = (int.Parse(SiguienteClave) + 1).ToString();

                throw new ClaveExistenteException("Ya existe un registro con esa clave en la base de datos", SiguienteClave);
            }
        }

        public String[] ValidarRegistroDuplicado(String filtro, string entidad)
        {
            // Runs the caller's complete query, which must select at least three columns. Returns
            // columns 0 to 2 of the first row as text, or an empty array when there are no rows.
            Object resultados = IDAO.FindObjectsByQuery(filtro);
            if (((IList)resultados).Count == 0) return new String[] { }  ;
            string result = string.Empty; 
            // Only column 1 is null-checked; a null there becomes an empty string.
            if (((Object[])((IList)resultados)[0])[1] != null) { result = ((Object[])((IList)resultados)[0])[1].ToString(); }
            return new String[] { ((Object[])((IList)resultados)[0])[0].ToString(), result, ((Object[])((IList)resultados)[0])[2].ToString() };
        }


        /// <summary>
        /// Funcion que obtiene La PropiedaddeObjeto
        /// </summary>
        /// <param name="tabla">Diccionario de Propiedades</param>
        /// <param name="entidad">Nombre de la entidad o tabla</param>
        /// <returns>StringBuilder de las Propiedades Correspondientes</returns>
        private StringBuilder ObtenerPropiedadesValor(Hashtable tabla, string entidad)
        {
            // Generates C# statements that assign each Hashtable entry to ent, which
            // GuardarEntidadGenerica compiles as one snippet. i numbers the entries so variables
            // such as k0, k1 and PropertyEnumerator0 stay unique within that shared scope.
            int i = 0;
            StringBuilder resultado = new StringBuilder();


            foreach (DictionaryEntry pareja in tabla)
            {
                // Keys are split on '.': one segment is a direct property of entidad, and two or
                // three segments form a path into related objects.
                Array arrAtributos = (pareja.Key.ToString()).Split('.');
                if (arrAtributos.Length > 1)
                {
                    // Paths rooted at InformacionGenerica produce no statements, so those values
                    // are not copied into the entity.
                    if (arrAtributos.GetValue(0).ToString() != "InformacionGenerica")
                    {
                        for (int j = 0; j <= arrAtributos.Length - 2; j++)
                        {

                            switch (j)
                            {
                                // j walks the segments before the last one. Case 0 handles the
                                // first level and case 1 the second, so paths deeper than three
                                // segments get no assignment.
                                case 0:
                                    StringBuilder constructorDTO = new StringBuilder();
                                    constructorDTO.Append(entidad + " ent = new " + entidad + "();\n");
                                    constructorDTO.Append(" return ent.GetType().GetProperty(\"" + arrAtributos.GetValue(arrAtributos.Length - 2).ToString() + "\");");

                                    PropertyInfo resultadoPropertyInfo1 = (PropertyInfo)VelleLio.Base.Evaluador.Eval(constructorDTO.ToString());
                                    // The null check that creates ent.A before assigning into it
                                    // is written only once per parent, detected by searching the
                                    // text built so far. Its type comes from reflecting the
                                    // property on entidad through Eval.
                                    if (resultado.ToString().IndexOf("\n if(ent." + arrAtributos.GetValue(0).ToString() + " == null){\n ent." + arrAtributos.GetValue(0).ToString() + "= new " + resultadoPropertyInfo1.PropertyType.Name + "();\n}") == -1)
                                    {
                                        resultado.Append("\n if(ent." + arrAtributos.GetValue(0).ToString() + " == null){\n ent." + arrAtributos.GetValue(0).ToString() + "= new " + resultadoPropertyInfo1.PropertyType.Name + "();\n}");
                                    }
                                    // For a two-segment key 'A.B', the assignment is written here:
                                    // B is reflected on A's type and the value is converted
                                    // according to B's CLR type name.
                                    if (j == arrAtributos.Length - 2)
                                    {
                                        StringBuilder constructor = new StringBuilder();
                                        constructor.Append(resultadoPropertyInfo1.PropertyType.Name + " ent = new " + resultadoPropertyInfo1.PropertyType.Name + "();");
                                        constructor.Append("return ent.GetType().GetProperty(\"" + arrAtributos.GetValue(arrAtributos.Length - 1).ToString() + "\");");
                                        PropertyInfo resultadoPropertyInfo = (PropertyInfo)VelleLio.Base.Evaluador.Eval(constructor.ToString());
                                        constructor.Length = 0;
                                        if (resultadoPropertyInfo.PropertyType.IsEnum)
                                        {
                                            // For an enum member, the enum type is looked up by
                                            // the member's own name, arrAtributos[1], and the
                                            // value is parsed with Enum.Parse.
                                            constructor.Append("Enum PropertyEnumerator = (Enum)(Evaluador.ConvertStringToObject(\"" + arrAtributos.GetValue(1).ToString() + "\"));\n");
                                            constructor.Append("object k" + i + " = Enum.Parse(PropertyEnumerator.GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                            constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = (" + arrAtributos.GetValue(j + 1).ToString() + ")k" + i + "; \n");
                                        }
                                        else
                                        {
                                            switch (resultadoPropertyInfo.PropertyType.Name)
                                            {
                                                case "char":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");

                                                    break;
                                                case "Char":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int32":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int16":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt16(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int64":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int":
                                                case "int":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Float":
                                                case "float":
                                                case "Single":
                                                    // Single and Decimal parse with the invariant
                                                    // culture, so a '.' decimal separator is read the
                                                    // same way on any server culture.
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToSingle(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");

                                                    break;

                                                case "Long":
                                                case "long":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "string":
                                                case "String":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = (string)(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "DateTime":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToDateTime(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Decimal":
                                                case "decimal":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToDecimal(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break;

                                            }
                                            // Nullable members, whose type name starts with
                                            // 'Nullable', also get an assignment through
                                            // Convert.ToInt32, with an empty value replaced by
                                            // "0".
                                            if (resultadoPropertyInfo.PropertyType.Name.Length > 8)
                                            {
                                                if (resultadoPropertyInfo.PropertyType.Name.Substring(0, 8) == "Nullable")
                                                {
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = Convert.ToInt32(" + (pareja.Value.ToString() == "" ? "\"0\"" : VelleLio.Base.Evaluador.LiteralCadena(pareja.Value)) + ");\n");
                                                }
                                            }

                                        }
                                        resultado.Append(constructor).ToString();
                                    }
                                    break;
                                case 1:
                                    // Second level of a three-segment key 'A.B.C'. ent.A.B is
                                    // created once, as a new instance of a class named B, when it
                                    // is null. C is then reflected on that class, and ent.A.B.C is
                                    // assigned with the same type-driven conversions.
                                    if (resultado.ToString().IndexOf("\n if(ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " == null){\n ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "= new " + arrAtributos.GetValue(1).ToString() + "();\n}") == -1)
                                    {
                                        resultado.Append("\n if(ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " == null){\n ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "= new " + arrAtributos.GetValue(1).ToString() + "();\n}");
                                    }
                                    if (j == arrAtributos.Length - 2)
                                    {
                                        StringBuilder constructor = new StringBuilder();
                                        constructor.Append(arrAtributos.GetValue(arrAtributos.Length - 2).ToString() + " ent = new " + arrAtributos.GetValue(arrAtributos.Length - 2).ToString() + "();");
                                        constructor.Append("return ent.GetType().GetProperty(\"" + arrAtributos.GetValue(arrAtributos.Length - 1).ToString() + "\");");
                                        PropertyInfo resultadoPropertyInfo = (PropertyInfo)VelleLio.Base.Evaluador.Eval(constructor.ToString());
                                        constructor.Length = 0;
                                        if (resultadoPropertyInfo.PropertyType.IsEnum)
                                        {
                                            constructor.Append("Enum PropertyEnumerator = (Enum)(Evaluador.ConvertStringToObject(\"" + arrAtributos.GetValue(1).ToString() + "\"));\n");
                                            constructor.Append("object k" + i + " = Enum.Parse(PropertyEnumerator.GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                            constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + " = (" + arrAtributos.GetValue(j + 1).ToString()  + ")k" + i + "; \n");
                                        }
                                        else
                                        {
                                            switch (resultadoPropertyInfo.PropertyType.Name)
                                            {
                                                case "char":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");

                                                    break;
                                                case "Char":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int32":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int16":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt16(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int64":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Int":
                                                case "int":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Float":
                                                case "float":
                                                case "Single":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToSingle(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");

                                                    break;

                                                case "Long":
                                                case "long":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "string":
                                                case "String":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = (string)(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "DateTime":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToDateTime(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                                                    break;
                                                case "Decimal":
                                                case "decimal":
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToDecimal(" + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break;

                                            }
                                            if (resultadoPropertyInfo.PropertyType.Name.Length > 8)
                                            {
                                                if (resultadoPropertyInfo.PropertyType.Name.Substring(0, 8) == "Nullable")
                                                {
                                                    constructor.Append("ent." + arrAtributos.GetValue(0).ToString() + "." + arrAtributos.GetValue(1).ToString() + "." + arrAtributos.GetValue(2).ToString() + " = Convert.ToInt32(" + (pareja.Value.ToString() == "" ? "\"0\"" : VelleLio.Base.Evaluador.LiteralCadena(pareja.Value)) + ");\n");
                                                }
                                            }

                                        }
                                        resultado.Append(constructor).ToString();
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Single-segment key: the property is reflected on a fresh entidad instance
                    // through Eval. Enums are parsed into their own type, and every other type is
                    // handed to Evaluador.AsignarPropiedadPorTipo.
                    PropertyInfo prop = (PropertyInfo)VelleLio.Base.Evaluador.Eval(entidad + " en = new " + entidad + "(); PropertyInfo p = en.GetType().GetProperty(\"" + pareja.Key.ToString() + "\"); return p;");
                    if (prop.PropertyType.IsEnum)
                    {
                        StringBuilder constructor = new StringBuilder();

                        constructor.Append("\nEnum PropertyEnumerator" + i + " = (Enum)(Evaluador.ConvertStringToObject(\"" + prop.PropertyType.Name.ToString() + "\"));\n");
                        constructor.Append("object k" + i + " = Enum.Parse(PropertyEnumerator" + i + ".GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(pareja.Value) + ");\n");
                        constructor.Append("ent." + pareja.Key.ToString() + " = (" + prop.PropertyType.Name.ToString() + ")k" + i + "; \n");
                        resultado.Append(constructor.ToString());
                    }
                    else
                    {
                        resultado.Append(Evaluador.AsignarPropiedadPorTipo(arrAtributos, prop, i, pareja, 0, 0).ToString());
                    }
                }
                // Incremented for every entry, skipped InformacionGenerica ones included, since
                // the numbers only need to be unique, not contiguous.
                i++;
            }
            return resultado;
        }

    }
}
