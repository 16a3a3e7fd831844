/*
 * Generic NHibernate data access for a mapped entity type T with identifier type Id. A subclass
 * passes a configuration path, and the constructor resolves a session factory through
 * NHibernateHelper; the query and persistence members then run on that factory's current session.
 * Lookups build criteria or HQL from property names and values that arrive as strings or as
 * parallel arrays, and several of them convert a property named Clave according to its numeric
 * type, read by reflection. GuardarEntidadGenerica has ObtenerPropiedadesValor write assignment
 * statement text, runs that text through Evaluador.Eval to get a populated entity, and then saves
 * or updates it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Type;

using VelleLio.Base.Data;


#endregion Using Directives


namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Base for concrete DAOs. FindById passes Id straight to Session.Get, so Id must match the
    /// identifier type T is mapped with. Many members name properties such as Clave, Id, Empresa,
    /// Sucursal or Nombre in reflection calls or HQL text, so each such member only works for
    /// entities that declare them.
    /// </summary>
    public abstract class GenericNHibernateDAO<T, Id> : IGenericDAO<T, Id> 
    {
        /// <summary>
        /// Resolved once in the constructor. Members reach the database through its
        /// GetCurrentSession, so a session must already be bound to the factory's current-session
        /// context when any of them runs.
        /// </summary>
        protected readonly ISessionFactory _sf;

        /// <summary>
        /// Kept so that GuardarEntidadGenerica can embed the same path in the statement text it
        /// generates to load an existing entity.
        /// </summary>
        protected readonly String SessionFactoryConfigPath;

        /// <summary>
        /// A null or empty path leaves both fields null. Any member that then reaches _sf throws a
        /// NullReferenceException, so a non-empty path is needed for any data member to work.
        /// </summary>
        public GenericNHibernateDAO(String sessionFactoryConfigPath)
        {
            if (!String.IsNullOrEmpty(sessionFactoryConfigPath))
            {
                // GetSessionFrom returns a session object, and only its SessionFactory is kept
                // here.
                this._sf = NHibernateHelper.Instance.GetSessionFrom(sessionFactoryConfigPath).SessionFactory;
                this.SessionFactoryConfigPath = sessionFactoryConfigPath;
            }
        }

        #region GenericDAO Members

        /// <summary>
        /// Returns true when exactly one T row matches the company id, branch id and key, and false
        /// when none matches; more than one match makes UniqueResult throw. T must declare a Clave
        /// property, otherwise GetProperty returns null and reading PropertyType throws.
        /// </summary>
        public Boolean VerifiesExistingEntity(Int32 idEmpresa, Int32 idSucursal, String clave)
        {
            ICriteria criteria = this._sf.GetCurrentSession().CreateCriteria(typeof(T));

            // The key arrives as text, so the declared type name of Clave decides how it is
            // converted before the comparison. Example: with Clave declared Int32 and clave "12",
            // the criteria gain Eq("Clave", 12). A value out of range for an Int16 Clave, such as
            // "70000", throws OverflowException.
            String typeNamePropertyContent= typeof(T).GetProperty("Clave").PropertyType.Name;
            
            //Se agregan los criterios
            criteria.Add(Restrictions.Eq("Empresa.Id", idEmpresa));
            criteria.Add(Restrictions.Eq("Sucursal.Id", idSucursal));
            // Only Int16, Int32 and Int64 are handled. For any other Clave type no key condition
            // is added, so the query matches on company and branch alone.
            switch (typeNamePropertyContent)
            {
                case "Int16":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt16(clave)));
                    break;
                case "Int32":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt32(clave)));
                    break;
                case "Int64":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt64(clave)));
                    break;
                
            }
            object entity = criteria.UniqueResult();

            if (entity == null)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Runs the same check as the overload above but without the branch condition, for entities
        /// filtered only by Empresa.Id.
        /// </summary>
        public Boolean VerifiesExistingEntity(Int32 idEmpresa, String clave)
        {
            ICriteria criteria = this._sf.GetCurrentSession().CreateCriteria(typeof(T));
            String typeNamePropertyContent = typeof(T).GetProperty("Clave").PropertyType.Name;

            //Se agregan los criterios
            criteria.Add(Restrictions.Eq("Empresa.Id", idEmpresa));
            switch (typeNamePropertyContent)
            {
                case "Int16":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt16(clave)));
                    break;
                case "Int32":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt32(clave)));
                    break;
                case "Int64":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt64(clave)));
                    break;
            }
            object entity = criteria.UniqueResult();

            if (entity == null)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Checks the key alone across the whole table of T. The same type switch and the same
        /// single-result rule apply.
        /// </summary>
        public Boolean VerifiesExistingEntity(String clave)
        {
            ICriteria criteria = this._sf.GetCurrentSession().CreateCriteria(typeof(T));
            String typeNamePropertyContent = typeof(T).GetProperty("Clave").PropertyType.Name;

            switch (typeNamePropertyContent)
            {
                case "Int16":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt16(clave)));
                    break;
                case "Int32":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt32(clave)));
                    break;
                case "Int64":
                    criteria.Add(Restrictions.Eq("Clave", Convert.ToInt64(clave)));
                    break;

            }
            object entity = criteria.UniqueResult();

            if (entity == null)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Session.Get returns null when no row has this identifier.
        /// </summary>
        public T FindById(Id id)
        {
            T entity = _sf.GetCurrentSession().Get<T>(id);            
            return entity;
        }

        public IList<T> FindAll()
        {            
            // Loads every row of T with no ordering, so the list comes back in whatever order the
            // database returns.
            IList<T> entities = _sf.GetCurrentSession().CreateCriteria(typeof(T)).List<T>();             
            return entities;
        }

        /// <summary>
        /// parameters and values are parallel arrays, combined as equality conditions joined by
        /// AND, so values must be at least as long as parameters. Example: ["Empresa.Id", "Clave"]
        /// with [3, 12] lists the rows of company 3 with key 12. Empty arrays add no conditions and
        /// return all rows.
        /// </summary>
        public IList<T> FindAllByProperties(String[] parameters, object[] values)
        {
            ICriteria criteria = _sf.GetCurrentSession().CreateCriteria(typeof(T));
            for (int i = 0; i < parameters.Length; i++)
                criteria.Add(Restrictions.Eq(parameters[i], values[i]));
            
            IList<T> entities = criteria.List<T>();            
            return entities;
        }

        /// <summary>
        /// Builds the same filter as FindAllByProperties but expects at most one match. No match
        /// returns the default of T; more than one makes UniqueResult throw.
        /// </summary>
        public T FindByProperties(String[] parameters, object[] values)
        {
            ICriteria criteria = _sf.GetCurrentSession().CreateCriteria(typeof(T));
            for (int i = 0; i < parameters.Length; i++)
                criteria.Add(Restrictions.Eq(parameters[i], values[i]));

            T entity = criteria.UniqueResult<T>();
            return entity;
        }

        /// <summary>
        /// Runs an HQL query, binding named parameters pairwise from parameters and values. It
        /// returns a single value or entity, or null when no row matches.
        /// </summary>
        public object FindObjectByQuery(String myQuery, String[] parameters, object[] values)
        {
            IQuery query = _sf.GetCurrentSession().CreateQuery(myQuery);
            for (int i = 0; i < parameters.Length; i++)
                query.SetParameter(parameters[i], values[i]);

            return query.UniqueResult();
        }

        /// <summary>
        /// Runs an HQL string that has no parameters. ComboText reads its result, and each element
        /// is an object[] when the select lists several columns.
        /// </summary>
        public IList FindObjectsByQuery(String query)
        {
            IList lista = _sf.GetCurrentSession().CreateQuery(query).List();
            return lista;
        }

        /// <summary>
        /// start is the zero-based first row and limit is the maximum number of rows, so the HQL
        /// query returns one page.
        /// </summary>
        public IList<T> FindByQueryFiltered(String query, int start, int limit)
        {
            return _sf.GetCurrentSession().CreateQuery(query).SetFirstResult(start).SetMaxResults(limit).List<T>();
        }

        /// <summary>
        /// Save assigns the identifier and schedules the insert. Unlike Update, no flush is forced
        /// here, so the row is written when the session next flushes.
        /// </summary>
        public T Save(T entity)
        {
            _sf.GetCurrentSession().Save(entity);            
            return entity;
        }

        public T SaveOrUpdate(T entity)
        {
            _sf.GetCurrentSession().SaveOrUpdate(entity);
            return entity;
        }

        /// <summary>
        /// The flush right after Update writes every pending change in the session before
        /// returning, not only this entity's.
        /// </summary>
        public T Update(T entity)
        {           
            _sf.GetCurrentSession().Update(entity);            
            _sf.GetCurrentSession().Flush();
            
            return entity;
        }

        /// <summary>
        /// Deletes the entity through the current session; the delete is written when the session
        /// flushes.
        /// </summary>
        public void MakeTransient(T entity)
        {
            _sf.GetCurrentSession().Delete(entity);            
        }

        /// <summary>
        /// Passes an HQL query, its positional values and their NHibernate types to the session's
        /// query-based Delete overload. That overload deletes the entities the query returns.
        /// </summary>
        public void DeleteObjectByQuery(String myQuery, object[] values, IType[] myType)
        {
            _sf.GetCurrentSession().Delete(myQuery, values, myType);
        }

        /// <summary>
        /// Runs native SQL rather than HQL and binds named parameters pairwise. Rows come back
        /// untyped, as object[] when several columns are selected.
        /// </summary>
        public IList FindObjectsBySQLQuery(String myQuery, String[] parameters, object[] values)
        {
            IQuery query = null;
            Int32 i = 0;
            query = _sf.GetCurrentSession().CreateSQLQuery(myQuery);

            for (i = 0; i <= parameters.Length - 1; i++)
            {
                query.SetParameter(parameters[i], values[i]);
            }

            return query.List();
        }

        /// <summary>
        /// Applies equality filters from the parallel expParameters and expValues arrays. With an
        /// empty projections array the single matching entity is returned; otherwise only the
        /// listed properties of that row are selected.
        /// </summary>
        public object FindByExpressionsProjections(String[] expParameters, object[] expValues, String[] projections)
        {
            ICriteria criteria; 
            criteria = _sf.GetCurrentSession().CreateCriteria(typeof(T));

            for (Int32 i = 0; i <= expParameters.Length - 1; i++)
            {
                criteria.Add(Restrictions.Eq(expParameters[i], expValues[i]));
            }

            if (projections.Length > 0)
            {
                ProjectionList projectionList = Projections.ProjectionList();
                for (int i = 0; i <= projections.Length - 1; i++)
                {
                    projectionList.Add(Projections.Property(projections[i]));
                }

                criteria.SetProjection(projectionList);
            }
            // UniqueResult throws when more than one row matches the filters.
            return (criteria.UniqueResult());
        }

        /// <summary>
        /// Record navigation over T. A criterio of 1 or 4 returns the first or last row in the
        /// order given by subclaves and then filtroClave. A criterio of 2 or 3 returns the row
        /// before or after the one whose identifier is id. Any other criterio returns null.
        /// subclaves must be a string[], and entries equal to "0" are skipped.
        /// </summary>
        public T BuscarEntidadPorCriterio(Int32 criterio, Int32 id, Array subclaves, String filtroClave, String[] filtro)
        {

            object entidad = null;
            string sEntidad = typeof(T).Name;
            ISession session = _sf.GetCurrentSession();
            Type tipo = typeof(T);
            string propiedadTipo = tipo.GetProperty("Id").PropertyType.FullName;
            // id is converted to the runtime type of T's Id property so that the boxed value
            // compares equal to the listed identifiers in IList.IndexOf below. For example, a
            // boxed Int32 never equals a boxed Int64 identifier.
            object value = Convert.ChangeType(id, System.Type.GetType(propiedadTipo));
            ICriteria criteriaComparaId = _sf.GetCurrentSession().CreateCriteria(tipo);

            switch (criterio)
            {
                // Cases 1 and 4 share one query. Case 1 sorts ascending and case 4 descending, and
                // the top row of that order is taken, so 1 yields the first record and 4 the last.
                case 1: //asceder
                case 4:
                    ICriteria criteriaFirstLast = session.CreateCriteria(tipo);

                    // Each subkey becomes a sort level ahead of filtroClave, in the same direction
                    // as filtroClave.
                    for (int i = 0; i < subclaves.Length; i++)
                    {
                        if (((string[])subclaves)[i] != "0")
                        {
                            Order orderSubclave = criterio.Equals(1) ? Order.Asc(((string[])subclaves)[i]) : Order.Desc(((string[])subclaves)[i]);
                            criteriaFirstLast.AddOrder(orderSubclave);
                        }
                    }

                    // Each filter entry has the form "property,value". A property part ending in
                    // '<' becomes a less-or-equal condition and one ending in '>' a
                    // greater-or-equal condition, with the marker removed; anything else becomes
                    // an equality. Example: "Numero>,5" adds Ge("Numero", 5), after 5 is converted
                    // to the type of Numero.
                    if (filtro != null)
                    {
                        for (int i = 0; i < filtro.Length; i++)
                        {                            
                            // A quote in the property part, after its first character, keeps the
                            // value as text. Otherwise the value goes through int.Parse, which
                            // throws FormatException for non-numeric text even when the filter is
                            // a plain equality.
                            if (filtro[i].Split(',')[0].IndexOf("'", 0) > 0)
                            {
                                string valor = filtro[i].Split(',')[1];                                
                                Type tipoFiltro = typeof(T);
                                if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == "<")
                                {
                                    // ConvertPropertyTypeToObject converts the value to the
                                    // property's declared type, unwrapping Nullable, so the bound
                                    // value matches the mapped property type.
                                    entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                    criteriaFirstLast.Add(Restrictions.Le(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                }
                                else if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == ">")
                                {
                                    entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                    criteriaFirstLast.Add(Restrictions.Ge(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                }
                                else
                                {
                                    criteriaFirstLast.Add(Restrictions.Eq(filtro[i].Split(',')[0], valor));
                                }
                                
                            }
                            else
                            {
                                int valor = int.Parse(filtro[i].Split(',')[1]);
                                Type tipoFiltro = typeof(T);
                                if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == "<")
                                {
                                    entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                    criteriaFirstLast.Add(Restrictions.Le(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                }
                                else if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == ">")
                                {
                                    entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                    criteriaFirstLast.Add(Restrictions.Ge(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                }
                                else
                                {
                                    criteriaFirstLast.Add(Restrictions.Eq(filtro[i].Split(',')[0], valor));
                                }
                            }
                        }
                    }

                    // filtroClave is the last sort level. SetMaxResults(1) keeps a single row, so
                    // UniqueResult never sees more than one.
                    criteriaFirstLast.AddOrder(criterio.Equals(1) ? Order.Asc(filtroClave) : Order.Desc(filtroClave));
                    criteriaFirstLast.SetMaxResults(1);
                    entidad = criteriaFirstLast.UniqueResult();

                    break;
                case 2: //anterior
                case 3: //siguiente
                    // With id 0 there is no current record, so navigation is skipped and null is
                    // returned.
                    if (!id.Equals(0))
                    {
                        ICriteria criteriaNextPrevious = session.CreateCriteria(tipo);

                        for (Int32 i = 0; i < subclaves.Length; i++)
                        {
                            if (((string[])subclaves)[i] != "0")
                            {
                                Order orderSubclave = Order.Asc(((string[])subclaves)[i]);
                                criteriaNextPrevious.AddOrder(orderSubclave);
                            }
                        }

                        // Only identifiers are projected, and always in ascending order. Previous
                        // and next therefore mean the neighbours in the list sorted by the subkeys
                        // and then filtroClave.
                        criteriaNextPrevious.AddOrder(Order.Asc(filtroClave)).SetProjection(Projections.Property("Id"));

                        // Filter entries are parsed the same way as in the first/last case.
                        if (filtro != null)
                        {
                            for (int i = 0; i < filtro.Length; i++)
                            {
                                if (filtro[i].Split(',')[0].IndexOf("'", 0) > 0)
                                {
                                    string valor = filtro[i].Split(',')[1];
                                    Type tipoFiltro = typeof(T);
                                    if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == "<")
                                    {
                                        entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                        criteriaNextPrevious.Add(Restrictions.Le(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                    }
                                    else if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == ">")
                                    {
                                        entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                        criteriaNextPrevious.Add(Restrictions.Ge(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                    }
                                    else
                                    {
                                        criteriaNextPrevious.Add(Restrictions.Eq(filtro[i].Split(',')[0], valor));
                                    }

                                }
                                else
                                {
                                    int valor = int.Parse(filtro[i].Split(',')[1]);
                                    Type tipoFiltro = typeof(T);
                                    if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == "<")
                                    {
                                        entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                        criteriaNextPrevious.Add(Restrictions.Le(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                    }
                                    else if (filtro[i].Split(',')[0].Substring(filtro[i].Split(',')[0].Length - 1, 1) == ">")
                                    {
                                        entidad = ConvertPropertyTypeToObject(tipoFiltro, valor, filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1));
                                        criteriaNextPrevious.Add(Restrictions.Ge(filtro[i].Split(',')[0].Substring(0, filtro[i].Split(',')[0].Length - 1), entidad));
                                    }
                                    else
                                    {
                                        criteriaNextPrevious.Add(Restrictions.Eq(filtro[i].Split(',')[0], valor));
                                    }
                                }
                            }
                        }

                        IList idRecords = criteriaNextPrevious.List();

                        //encontrar el indice del id actual
                        int index = idRecords.IndexOf(value);
                        // An identifier missing from the filtered list, for example one excluded
                        // by a filter, is treated as if it were at the first position.
                        if (index < 0) index = 0;

                        //seleccion de un registro dependiendo si se introdujo un next o un previous
                        int selectedIdIndex = 0;

                        // Previous steps back and stops at the first row; next steps forward and
                        // stops at the last. Example: with identifiers [4, 7, 9], id 7 gives 4 for
                        // previous and 9 for next, and id 9 with next stays on 9. The chosen
                        // identifier is then loaded through criteriaComparaId, which reads index 0
                        // at least, so the list must hold a row.
                        if (criterio.Equals(2))
                        {
                            selectedIdIndex = index == 0 ? 0 : index - 1;
                        }
                        else
                        {
                            selectedIdIndex = index.Equals(idRecords.Count - 1) ? index : index + 1;
                        }


                        //obtencion del registro seleccionado
                        entidad = criteriaComparaId.Add(Restrictions.Eq("Id", idRecords[selectedIdIndex])).UniqueResult();
                    }
                    break;
            }

            // For a reference-type T, null is returned whenever no branch assigned an entity.
            return (T)entidad;
            
        }

        /// <summary>
        /// Counts the rows of T. A non-empty filtro is appended after "where entidad.", so it must
        /// start with a property path. Example: "Clave &gt; 10" gives "select count(entidad) from
        /// &lt;T&gt; as entidad  where entidad.Clave &gt; 10". filtro must not be null, because its
        /// Length is read.
        /// </summary>
        public Int32 TotalCount(String filtro)
        {
            Int32 total = 0;//Contador de elementos de la entidad
            String Entidad = typeof(T).Name;
            String instruccionConsulta = "";
            String instruccionValidacionBorrado = "";

            if (filtro.Length == 0)
            {
                instruccionConsulta = "select count(entidad) from " + Entidad + " as entidad " + instruccionValidacionBorrado;
            }
            else
            {
                instruccionConsulta = "select count(entidad) from " + Entidad + " as entidad " + instruccionValidacionBorrado + " where entidad." + filtro;
            }
            ISession session = _sf.GetCurrentSession();
            IQuery query = session.CreateQuery(instruccionConsulta);
            // NHibernate returns the HQL count as a 64-bit value, so it is narrowed to Int32 here.
            total = Convert.ToInt32(query.UniqueResult());

            return total;
        }

        /// <summary>
        /// Finds the last key of the first unbroken run of Clave values, or returns "0".
        /// entidades[0] is the entity name, and each further entry is a condition on entidad.
        /// Example: keys 1, 2, 3 and 5 return "3"; keys 2 and 3 return "0" because the smallest key
        /// is above 1; no rows at all also return "0".
        /// </summary>
        public String BuscarClaveSiguiente(String[] entidades)
        {
            String clave = "";
            String min = "";
            Int32 count = 0;
            String miEntidad;
            StringBuilder consulta = new StringBuilder();

            // count tracks the position in the text being built. At 0 the select for the entity is
            // written, at 1 the where clause opens, and after that further conditions are joined
            // with and. Example: ["Puesto", "Empresa.Id = 3"] builds "select min(entidad.Clave)
            // from Puesto as entidad where entidad.Empresa.Id = 3".
            for (int i = 0; i < entidades.Length; i++)
            {
                miEntidad = entidades[i];
                if (count == 0)
                {
                    consulta.Append("select min(entidad.Clave) from ");
                    consulta.Append(miEntidad);
                    consulta.Append(" as entidad");
                    count = 1;
                }
                else
                {
                    if (count == 1)
                    {
                        consulta.Append(" where");
                        count = count + 1;
                    }
                    else
                        consulta.Append(" and");

                    consulta.Append(" entidad.");
                    consulta.Append(miEntidad);
                }
            }

            IQuery query = _sf.GetCurrentSession().CreateQuery(consulta.ToString());
            // A null minimum means no matching rows. Otherwise the query runs a second time to
            // read the value.
            if (query.UniqueResult() != null)
                min = query.UniqueResult().ToString();
            else
                return "0";

            // The PropertyInfo for Clave comes from passing statement text that names entidades[0]
            // to Evaluador.Eval, so that name must resolve as a type there.
            System.Reflection.PropertyInfo propiedad = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                entidades[0] + " ent = new " + entidades[0] + "(); return ent.GetType().GetProperty(\"Clave\");");


            // Only Int32, Int64 and Int16 reach a comparison. A minimum above 1 means key 1 is
            // free, and "0" is returned. Other Clave types go straight on to the gap search.
            switch (propiedad.PropertyType.Name)
            {
                case "int":
                case "Int":
                case "Int32":
                    if (Convert.ToInt32(min) > 1)
                    {
                        return "0";
                    }
                    break;
                case "Int64":
                    if (Convert.ToInt64(min) > 1)
                    {
                        return "0";
                    }
                    break;
                case "Int16":
                    if (Convert.ToInt16(min) > 1)
                    {
                        return "0";
                    }
                    break;
            }

            // Both builders are reset, and the same conditions are written twice: once for the
            // outer query and once, with the alias entidad2, for the correlated subquery.
            count = 0;
            consulta.Length = 0;

            StringBuilder subConsulta = new StringBuilder();
            for (int i = 0; i < entidades.Length; i++)
            {
                miEntidad = entidades[i];
                if (count == 0)
                {
                    consulta.Append(" select min(entidad.Clave) from ");
                    consulta.Append(miEntidad);
                    consulta.Append(" as entidad");

                    subConsulta.Append(" select entidad2.Clave from ");
                    subConsulta.Append(miEntidad);
                    subConsulta.Append(" as entidad2");
                    count = count + 1;
                }
                else
                {
                    if (count == 1)
                    {
                        consulta.Append(" where");
                        subConsulta.Append(" where");
                        count = count + 1;
                    }
                    else
                    {
                        consulta.Append(" and");
                        subConsulta.Append(" and");
                    }
                    consulta.Append(" entidad.");
                    subConsulta.Append(" entidad2.");
                    consulta.Append(miEntidad);
                    subConsulta.Append(miEntidad);
                }
            }

            // With only the entity name there is no where clause yet, so one is opened before the
            // not-exists test; otherwise the test is joined with and.
            if (count == 1)
            {
                subConsulta.Append(" where");
                consulta.Append(" where");
            }
            else
            {
                consulta.Append(" and");
                subConsulta.Append(" and");
            }
            // The subquery looks for the key that directly follows each candidate, so the smallest
            // key without a successor ends the first run. The closing parenthesis written here
            // closes the "not exists (" appended next.
            subConsulta.Append(" entidad2.Clave = entidad.Clave + 1)");
            consulta.Append(" not exists (");
            consulta.Append(subConsulta.ToString());
            IQuery query2 = _sf.GetCurrentSession().CreateQuery(consulta.ToString());
            // This minimum is non-null whenever the first query found rows, because the largest
            // key never has a successor.
            clave = query2.UniqueResult().ToString();
            return clave;
        }

        /// <summary>
        /// Runs the same gap search as BuscarClaveSiguiente over the whole table of T, with no
        /// conditions. Clave is read with Convert.ToInt32 whatever its declared type.
        /// </summary>
        public String BuscarSiguienteClave()
        {
            String Entidad = typeof(T).Name;
            String instruccion = "";
            String clave = "";
            String min = "";
            instruccion = "select min(entidad.Clave) from " + Entidad + " as entidad";

            IQuery query = _sf.GetCurrentSession().CreateQuery(instruccion);
            if (query.UniqueResult() != null)
                min = query.UniqueResult().ToString();
            else
                return "0";

            if (Convert.ToInt32(min) > 1)
            {
                return "0";
            }

            // Example: keys 1, 2, 4 and 5 give 2, the smallest key whose next value is missing.
            instruccion = "select min(entidad.Clave) from " + Entidad + " as entidad where not exists (select entidad2.Clave from " + Entidad + " as entidad2 where entidad2.Clave = entidad.Clave + 1)";

            IQuery query2 = _sf.GetCurrentSession().CreateQuery(instruccion);
            clave = query2.UniqueResult().ToString();
            return clave;
        }

        /// <summary>
        /// Builds display rows for a combo from positional slots of id. Slot 0 is the entity name,
        /// 1 the display width of the key, 2 an extra HQL condition or "nothing", 4 comma-separated
        /// properties joined into one text column, and 5 comma-separated extra properties. A "0" in
        /// slot 4 or 5 turns that part off. With one element only slot 0 is read; with more, slots
        /// 2 and 4 are read, so at least five are needed.
        /// </summary>
        public IList<ConsultaGenerica> ComboText(Array id)
        {
            Spring.Context.Support.ContextRegistry.GetContext();

            Array DatosEntrada = id;
            string sql = string.Empty;
            String siBajas = String.Empty;
            if (DatosEntrada.Length > 1)
            {
                siBajas = DatosEntrada.GetValue(2).ToString();
            }
            IList<object> lista;
            string camposConcatenado = "";
            bool esNumerico = false;
            IList<ConsultaGenerica> listaConsulta = new List<ConsultaGenerica>();
            if (DatosEntrada.Length > 1 && DatosEntrada.GetValue(4).ToString() != "0")
            {
                Array propiedadesConcatenadas = DatosEntrada.GetValue(4).ToString().Split(',');
                if (propiedadesConcatenadas.Length > 0)
                {
                    esNumerico = true;
                    for (int i = 0; i < propiedadesConcatenadas.Length; i++)
                    {
                        // Each property becomes a null-safe string cast followed by a space, and
                        // the pieces are chained with +. Example: "Nombre,Rfc" yields
                        // ",isNull(cast(entidad.Nombre, string),'') + ' '
                        // +isNull(cast(entidad.Rfc, string),'') + ' ' " once the trailing + is cut
                        // off below.
                        camposConcatenado = camposConcatenado + "isNull(cast(entidad." + propiedadesConcatenadas.GetValue(i).ToString() + ", string),'') + ' ' +";
                    }
                    camposConcatenado = "," + camposConcatenado;
                    camposConcatenado = camposConcatenado.Substring(0, camposConcatenado.Length - 1);
                }
            }
            string camposExtra = "";
            string joinAD = "";
            // In the result text, extra properties are separated by '|'. A dotted entry such as
            // "Empresa.Nombre" left-joins entidad.Empresa under an alias numbered by position
            // (entidad2, entidad3, ...) and reads the part after the dot from that alias.
            if (DatosEntrada.Length >= 6 && DatosEntrada.GetValue(5).ToString() != "0")
            {
                Array propiedadesExtra = DatosEntrada.GetValue(5).ToString().Split(',');
                for (Int32 i = 0; i < propiedadesExtra.Length; i++)
                {
                    if (propiedadesExtra.GetValue(i).ToString().IndexOf('.') > 0)
                    {
                        camposExtra = camposExtra + "isNull(cast(entidad" + (i + 2) + "." + propiedadesExtra.GetValue(i).ToString().Substring(propiedadesExtra.GetValue(i).ToString().IndexOf('.') + 1) + ", string),'') + '|' +";
                        joinAD = joinAD + " left join entidad." + propiedadesExtra.GetValue(i).ToString().Substring(0, propiedadesExtra.GetValue(i).ToString().IndexOf('.')) + " as entidad" + (i + 2);
                    }
                    else
                        camposExtra = camposExtra + "isNull(cast(entidad." + propiedadesExtra.GetValue(i).ToString() + ", string),'') + '|' +";
                }
                // The extra expression replaces any slot-4 expression built above. It becomes the
                // fourth selected value, which is later read as Extra.
                camposConcatenado = "," + camposExtra;
                camposConcatenado = camposConcatenado.Substring(0, camposConcatenado.Length - 1);
            }

            // "where 1=1" lets the optional condition always be joined with and. Rows are sorted
            // by key, ascending.
            sql = "Select entidad.Id,entidad.Clave,entidad.Nombre " + camposConcatenado + " from " + DatosEntrada.GetValue(0).ToString() + " as entidad " + joinAD + " where 1=1";

            if (siBajas != "nothing" && siBajas != "")
            {
                sql = sql + " and " + siBajas;
            }

            sql += " order by entidad.Clave asc";

            lista = FindObjectsByQuery(sql).Cast<object>().ToList();

            for (int i = 0; i < lista.Count; i++)
            {
                ConsultaGenerica nuevaConsulta = new ConsultaGenerica();
                // Each row is an object[] holding Id, Clave, Nombre and then the optional computed
                // column.
                nuevaConsulta.Id = Convert.ToInt32((((object[])lista[i])[0]));
                nuevaConsulta.Clave = ((object[])lista[i])[1] != null ? (((object[])lista[i])[1]).ToString() : null;

                if (((object[])lista[i]).Length > 2)
                {
                    if (((object[])lista[i])[2] != null)
                    {
                        nuevaConsulta.Nombre = (((object[])lista[i])[2]).ToString();
                    }
                    long numeroClave = 0;
                    // A key that parses as a long is padded by Tools.RellenaCeros to the width in
                    // slot 1. Any other key is followed by the Tools.PadLeft output for that
                    // width. The name follows in both cases.
                    bool claveEsNumerica = long.TryParse(nuevaConsulta.Clave, out numeroClave);

                    if (!esNumerico)
                    {
                        if (!claveEsNumerica)
                            nuevaConsulta.ClaveNombre = nuevaConsulta.Clave + VelleLio.Base.Utils.Tools.PadLeft(Convert.ToInt32(DatosEntrada.GetValue(1)), "&nbsp;") + " " + nuevaConsulta.Nombre;
                        else
                            nuevaConsulta.ClaveNombre = VelleLio.Base.Utils.Tools.RellenaCeros(nuevaConsulta.Clave, Convert.ToInt32(DatosEntrada.GetValue(1))) + " " + nuevaConsulta.Nombre;
                    }
                    else
                    {
                        if (!claveEsNumerica)
                            nuevaConsulta.ClaveNombre = nuevaConsulta.Clave + VelleLio.Base.Utils.Tools.PadLeft(Convert.ToInt32(DatosEntrada.GetValue(1)), "&nbsp;") + " " + nuevaConsulta.Nombre;
                        else
                            nuevaConsulta.ClaveNombre = VelleLio.Base.Utils.Tools.RellenaCeros(nuevaConsulta.Clave, Convert.ToInt32(DatosEntrada.GetValue(1))) + " " + nuevaConsulta.Nombre;
                    }

                }
                // The computed column ends with a '|' separator, so its last character is dropped.
                // Example: "A|B|" becomes "A|B".
                if (camposExtra != "")
                {
                    nuevaConsulta.Extra += ((object[])lista[i])[3] != null ? (((object[])lista[i])[3]).ToString() : "";
                    if (nuevaConsulta.Extra.Length > 0)
                        nuevaConsulta.Extra = nuevaConsulta.Extra.Substring(0, nuevaConsulta.Extra.Length - 1);
                }
                listaConsulta.Add(nuevaConsulta);
            }
            return listaConsulta;
        }

        /// <summary>
        /// Lists the other rows of T whose property equals valor, excluding the row whose
        /// identifier is id. filtro is appended directly after the parameter, so it must be empty
        /// or start with a connector, such as " and entidad.Empresa.Id = 3".
        /// </summary>
        public IList<object> BuscarRFCoCURP(String propiedad, String valor, String filtro, Int32 id)
        {
            IList<object> consulta;
            String Entidad = typeof(T).Name;
            String instruccion = "from " + Entidad + " as entidad where entidad." + propiedad + " = :valor" + filtro + " and entidad.Id <> " + id;
            IQuery query = _sf.GetCurrentSession().CreateQuery(instruccion);
            query.SetParameter("valor", valor.ToString());
            consulta = query.List<object>();

            return consulta;
        }

        /// <summary>
        /// Returns every row whose Clave equals the largest Clave. Several rows come back if that
        /// key repeats, and none when the table is empty.
        /// </summary>
        public IList<object> BuscarUltimaEntidad()
        {
            String Entidad = typeof(T).Name;
            IList<object> consulta = new List<object>();
            string sentence = string.Empty;
            sentence = "from " + Entidad + " as entidad where entidad.Clave = (select max(entidad2.Clave) from " + Entidad + " as entidad2) ";
            IQuery query = _sf.GetCurrentSession().CreateQuery(sentence);
            consulta = query.List<object>();
            return consulta;
        }

        /// <summary>
        /// Paged search over T. Each fields entry has the form "path|type|lookupEntity", and query
        /// is matched against every field, with the matches joined by or. filtro is an extra
        /// condition on obj, sort lists property paths and dirSort gives the direction. An empty
        /// query skips the matching and keeps only filtro.
        /// </summary>
        public IList BusquedaGenerica(Int32 start, Int32 limit, String query, Array fields, Array sort, String dirSort, String filtro)
        {
            string nombreEntidad = typeof(T).Name;
            IList resultados = null;

            ISession mySession = _sf.GetCurrentSession();
            
            //Distintas secciones de la consulta
            StringBuilder consulta = new StringBuilder();
            StringBuilder join = new StringBuilder();
            StringBuilder condiciones = new StringBuilder();
            StringBuilder orderby = new StringBuilder();
            String sentence = string.Empty;
            bool usaQueryExacto = false;
            bool usaQueryParcial = false;

            
            if (!string.IsNullOrEmpty(query))
            {
                consulta.Append("select obj ");
                join.Append("from "+nombreEntidad+" as obj ");
                condiciones.Append("where ");
                // With a filter, the field conditions are wrapped in parentheses so that their ors
                // stay inside the and; the closing parenthesis is added after the conditions are
                // assembled.
                if (filtro.Length > 0)
                {
                    condiciones.Append("obj." + filtro);
                    condiciones.Append(" and (");
                }
                
                string propAnterior = string.Empty;
                foreach (object field in fields)
                {
                    // The whole entry is split on '.'. For "Empresa.Nombre|string|", the first
                    // segment is Empresa, and a fetch join on obj.Empresa is added.
                    string[] propiedades = field.ToString().Split('.');

                    // Dotted paths get left fetch joins unless T is CuentaContable or the first
                    // segment is mapped as a component, which has no association to join. The
                    // first segment must be a mapped property of T, otherwise the metadata index
                    // lookup fails.
                    if (nombreEntidad != "CuentaContable" && propiedades.Length > 1 && mySession.SessionFactory.GetClassMetadata(typeof(T)).PropertyTypes.ToList()[mySession.SessionFactory.GetClassMetadata(typeof(T)).PropertyNames.ToList().IndexOf(propiedades[0])].ToString() != "NHibernate.Type.ComponentType")
                    {
                        string root1 = string.Empty;
                        for (int x = 0; x < propiedades.Length - 1; x++)
                        {
                            // A segment equal to the previous field's first segment is not joined
                            // again, so consecutive fields on the same association share one join.
                            if (propiedades[x] != propAnterior)
                            {
                                join.Append("left join fetch obj." + root1 + propiedades[x] + " ");
                                root1 = propiedades[x].ToString() + ".";
                            }
                            else
                                root1 = propAnterior + ".";
                        }
                        propAnterior = propiedades[0].ToString();
                    }

                    // campos[0] is the path, campos[1] the type tag and campos[2] the lookup
                    // entity. Every entry needs all three parts, even when the last one is empty.
                    string[] campos = field.ToString().Split('|');
                    #region campos nulos
                    if (string.IsNullOrEmpty(campos[2].ToString()))
                    {
                        // Fields tagged int are compared with the exact text of query; all other
                        // fields are compared with a %query% pattern.
                        if (campos[1] == "int")
                        {
                            condiciones.Append(" obj." + campos[0] + " like :queryExacto or");
                            usaQueryExacto = true;
                        }
                        else
                        {
                            condiciones.Append(" obj." + campos[0] + " like :queryParcial or");
                            usaQueryParcial = true;
                        }
                    }
                    else
                    {
                        // With a lookup entity, the field matches when it is the Id of a lookup
                        // row whose Nombre contains query.
                        condiciones.Append(" obj." + campos[0] + " in (select obj2.Id from " + campos[2] + " as obj2 where obj2.Nombre like :queryParcial and obj2.Id = obj." + campos[0] + ") or");
                        usaQueryParcial = true;
                    }
                    #endregion
                }

                // Drops the trailing " or" left by the last field.
                condiciones = condiciones.Remove(condiciones.Length - 3, 3);
                sentence = consulta.ToString()+ join.ToString() + condiciones.ToString();
                if (filtro.Length > 0)
                    sentence+=")";
            }
            else
            {
                sentence = "select obj from " + nombreEntidad + " as obj";
                if (filtro.Length > 0)
                    sentence = sentence + " where obj." + filtro;
            }
            
            // Only sort entries made of letters, digits, dots and underscores are used; any other
            // entry is skipped. Example: ["Clave", "Nombre desc"] orders by obj.Clave only. Each
            // entry is cast to string, so a non-string entry throws.
            foreach (object sortdata in sort)
            {
                if ((string)sortdata != "" && EsRutaPropiedad(sortdata.ToString()))
                {
                    orderby.Append(" obj." + sortdata.ToString() + ",");
                }
            }

            if (orderby.Length > 0)
            {
                orderby.Remove(orderby.Length - 1, 1);
                // The direction is desc only when dirSort, once trimmed, equals desc ignoring
                // case. Null or any other text gives asc.
                sentence = sentence + " order by" + orderby.ToString() + " " + (string.Equals((dirSort ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }

            // For these five entities, LineaImpresion and then its length are always added as the
            // last sort keys, after any requested ones.
            if (nombreEntidad == "CentroCosto" || nombreEntidad == "CuentaContable" || nombreEntidad == "Linea" || nombreEntidad == "Puesto" || nombreEntidad == "ConceptoGasto")
            {
                sentence += (orderby.Length > 0 ? "," : " order by") + " LineaImpresion, length(LineaImpresion)";
            }

            IQuery consultaHql = mySession.CreateQuery(sentence);
            // Each parameter is set only when a condition uses it, because NHibernate rejects a
            // named parameter that is missing from the query.
            if (usaQueryExacto)
                consultaHql.SetString("queryExacto", query);
            if (usaQueryParcial)
                consultaHql.SetString("queryParcial", "%" + query + "%");
            resultados = consultaHql.SetFirstResult(start).SetMaxResults(limit).List();
            
            return resultados;
        }

        /// <summary>
        /// Creates or updates a T from parallel string[] arrays of property paths and values. The
        /// values are turned into assignment statements and run through Evaluador.Eval. The
        /// resulting object is saved when its Id is 0 or less and updated otherwise.
        /// </summary>
        public object GuardarEntidadGenerica(Array propiedades, Array valores)
        {
            object resultado = null;
            string Entidad = typeof(T).Name;
            Int32 pos = 0;

            Hashtable propertyList = new Hashtable();
            // Each property goes into a Hashtable, so a repeated property name makes Add throw
            // ArgumentException.
            for (int i = 0; i < propiedades.Length; i++)
            {
                if (((string[])propiedades)[i].ToString() == "Id")
                {
                    // An Id value containing '|' is read as a new key: its last character is
                    // dropped and the rest becomes Clave, while Id becomes 0. Example: "15|" gives
                    // Id 0 and Clave 15.
                    if (((string[])valores)[i].ToString().IndexOf('|') != -1)
                    {
                        pos = Convert.ToInt32(((string[])valores)[i].Substring(0, ((string[])valores)[i].Length - 1));
                        propertyList.Add((string)((string[])propiedades)[i], 0);
                        propertyList.Add("Clave", pos);
                    }
                    else
                    {
                        propertyList.Add((string)((string[])propiedades)[i], ((string[])valores)[i]);
                    }
                }
                else {
                    propertyList.Add((string)((string[])propiedades)[i], ((string[])valores)[i]);
                }
            }
            StringBuilder filtro = new StringBuilder();
            // Only a non-empty Id entry produces the declaration of ent. A positive Id loads the
            // existing row by Id through SessionFactoryConfigPath, and 0 declares a new instance.
            // The loop stops once that entry is handled.
            foreach (DictionaryEntry entry in propertyList)
            {

                if (entry.Key.ToString() == "Id") //Modificacion 
                {
                    if (entry.Value.ToString() != "")
                    {
                        if (Convert.ToInt32(entry.Value)>0) {
                            filtro.Append(Entidad + " ent = new " + Entidad + "();\n ent = (" + Entidad + ")NHibernateHelper.Instance.GetSessionFrom(\"" + this.SessionFactoryConfigPath + "\").CreateCriteria(Evaluador.ConvertStringToObject(\"" + Entidad + "\").GetType()).Add(Expression.Eq(\"Id\", Convert.ToInt32(" + ((string)entry.Value.ToString()) + "))).UniqueResult();\n");
                        break;
                        }
                        filtro.Append(Entidad + " ent = new " + Entidad + "();\n");
                        break;    
                    }
                }
            }
            // The generated text is the declaration, then the assignments from
            // ObtenerPropiedadesValor, then a final return of ent.
            StringBuilder valor = ObtenerPropiedadesValor(propertyList, Entidad);
            resultado = VelleLio.Base.Evaluador.Eval(filtro.ToString() + valor.ToString() + " \n return ent;");
            ISession mySession = _sf.GetCurrentSession();
            // After evaluation, Id is read back by reflection to choose between Update and Save.
            if (Convert.ToInt32(resultado.GetType().GetProperty("Id").GetValue(resultado,null)) > 0)
                mySession.Update(resultado);
            else
                mySession.Save(resultado);

            return resultado;
        }

        /// <summary>
        /// Finds one T from "property|value" entries in a string[]. Clave with a value is compared
        /// after conversion to its numeric type. Integer values compare equal, or
        /// less/greater-or-equal when the property ends in '&lt;' or '&gt;'. A non-integer value
        /// other than "null" adds a null test. "null" accepts a null, empty or zero value. More
        /// than one match makes UniqueResult throw.
        /// </summary>
        public object BuscarEntidadPorPropiedades(Array claves)
        {
            string Entidad = typeof(T).Name;
            ICriteria criteria = _sf.GetCurrentSession().CreateCriteria(typeof(T).FullName);
            for (int i = 0; i < claves.Length; i++)
            {
                string[] propiedad = ((string[])claves)[i].ToString().Split('|');
                #region Condicion Clave
                // An empty Clave value skips this block. Because it is not an integer, it then
                // becomes an IsNull condition on Clave.
                if (propiedad[0].ToString() == "Clave" && propiedad[1].ToString() != "")
                {
                    System.Reflection.PropertyInfo propiedadId = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                        Entidad + " ent = new " + Entidad + "(); return ent.GetType().GetProperty(\"Clave\");");

                    // For a Clave type other than Int32, Int64 or Int16, no condition is added for
                    // the key.
                    switch (propiedadId.PropertyType.Name)
                    {
                        case "int":
                        case "Int":
                        case "Int32":
                            criteria.Add(Restrictions.Eq(propiedad[0], Convert.ToInt32(propiedad[1])));
                            break;
                        case "Int64":
                            criteria.Add(Restrictions.Eq(propiedad[0], Convert.ToInt64(propiedad[1])));
                            break;
                        case "Int16":
                            criteria.Add(Restrictions.Eq(propiedad[0], Convert.ToInt16(propiedad[1])));
                            break;
                    }
                    continue;
                }
                #endregion
                #region Condicion Campo Extra
                if (propiedad[1].ToString() != "null")
                {
                    int resultado = 0;
                    bool valor = int.TryParse(propiedad[1], out resultado);

                    // Example: "Numero<|10" adds Le("Numero", 10), with 10 converted to the type
                    // of Numero; "Numero|10" adds Eq with the Int32 10.
                    if (valor)
                    {
                        Type tipoFiltro = typeof(T);
                        if (propiedad[0].Substring(propiedad[0].Length - 1, 1) == "<")
                        {
                            object entidad = ConvertPropertyTypeToObject(tipoFiltro, propiedad[1], propiedad[0].Substring(0, propiedad[0].Length-1));
                            criteria.Add(Restrictions.Le(propiedad[0].Substring(0, propiedad[0].Length - 1), entidad));
                        }
                        else if (propiedad[0].Substring(propiedad[0].Length - 1, 1) == ">")
                        {
                            object entidad = ConvertPropertyTypeToObject(tipoFiltro, propiedad[1], propiedad[0].Substring(0, propiedad[0].Length - 1));
                            criteria.Add(Restrictions.Ge(propiedad[0].Substring(0, propiedad[0].Length - 1), entidad));
                        }
                        else
                        {
                            criteria.Add(Restrictions.Eq(propiedad[0], Convert.ToInt32(propiedad[1])));
                        }
                        
                    }
                    else
                        criteria.Add(Restrictions.IsNull(propiedad[0]));


                }
                else
                {
                    // A path that starts with a dot accepts either null or empty text.
                    if(propiedad[0].IndexOf(".")==0)
                        criteria.Add(Restrictions.Or(Restrictions.IsNull(propiedad[0]),Restrictions.Eq(propiedad[0],string.Empty)));
                    else
                    {
                        // For other paths, the property type decides the test: strings are tested
                        // only for null, and other types accept null or 0. GetProperty finds only
                        // direct properties, so a dotted path such as "Sucursal.Id" gets the
                        // null-or-0 test.
                        System.Reflection.PropertyInfo propiedadId = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                        Entidad + " ent = new " + Entidad + "(); return ent.GetType().GetProperty(\"" + propiedad[0] + "\");");
                        if (propiedadId != null)
                        {
                            if (propiedadId.PropertyType.Name == "String" || propiedadId.PropertyType.Name == "string")
                                criteria.Add(Restrictions.IsNull(propiedad[0]));
                            else
                                criteria.Add(Restrictions.Or(Restrictions.IsNull(propiedad[0]), Restrictions.Eq(propiedad[0], 0)));
                        }
                        else
                            criteria.Add(Restrictions.Or(Restrictions.IsNull(propiedad[0]), Restrictions.Eq(propiedad[0], 0)));
                    }
                        
                    
                }
                #endregion
            }

            object objeto = criteria.UniqueResult<object>();
            return objeto;
        }
    
        private object ConvertStringToObject(String entidad)
        {
            string typeName = "KioskoSuperNOMINA.Core." + entidad;

            System.Runtime.Remoting.ObjectHandle handle = AppDomain.CurrentDomain.CreateInstance("KioskoSuperNOMINA.Core", typeName);

            object entity = handle.Unwrap();
            
            return entity;
        }
        /// <summary>
        /// The property must exist directly on tipo. Nullable types are unwrapped so that
        /// Convert.ChangeType targets the inner type. Example: an int? property with the value "10"
        /// gives the Int32 10; text that does not parse throws FormatException.
        /// </summary>
        private object ConvertPropertyTypeToObject(Type tipo, object value, string property)
        {
            System.Type propertyType = tipo.GetProperty(property).PropertyType;
            return Convert.ChangeType(value, System.Nullable.GetUnderlyingType(propertyType) ?? propertyType);
        }

        /// <summary>
        /// Accepts only non-empty text made of letters, digits, dots and underscores. Example:
        /// "Empresa.Nombre" passes, while "Nombre desc" and "" do not.
        /// </summary>
        private static bool EsRutaPropiedad(string texto)
        {
            return texto.Length > 0 && texto.All(c => char.IsLetterOrDigit(c) || c == '.' || c == '_');
        }

        /// <summary>
        /// titulo: RellenaCeros
        /// descripcion: Función para rellenar de ceros la clave de la entidad,
        /// de los datos solicitados
        /// </summary>
        /// <param name="clave">
        /// Valor de la clave consultada
        /// </param>       
        /// <param name="length">
        /// longitud de la clave a devolver
        /// </param>
        /// <returns>
        /// string con la cadena rellenada
        /// </returns>

        public string RellenaCeros(string clave, int length)
        {
            // Example: clave "42" with length 5 gives "00042". A clave already as long as length
            // or longer, such as "123456", is returned unchanged. A null clave throws.
            int tamano_cadena = clave.ToString().Length;
            String relleno = string.Empty;
            if (tamano_cadena < length)
            {
                for (int i = tamano_cadena; i < length; i++)
                {
                    relleno = relleno + "0";
                }
                return (relleno + clave);
            }
            else
            {
                return clave;
            }
        }

        #endregion GenericDAO Members

        /// <summary>
        /// Metodo que me devuelve las propiedades de tipo diccionario de los modelos
        /// </summary>
        /// <param name="tabla"></param>
        /// <param name="entidad"></param>
        /// <returns></returns>
        private StringBuilder ObtenerPropiedadesValor(Hashtable tabla, string entidad)
        {
            // Turns each property/value pair into statement text that assigns the value on ent,
            // for GuardarEntidadGenerica to evaluate. Plain names are resolved on the entity type;
            // two- and three-segment paths first create any missing intermediate objects. counter
            // makes the k variable names unique per entry, such as k0 and k1.
            int counter = 0;
            StringBuilder asignaciones = new StringBuilder();
            foreach (DictionaryEntry entry in tabla)
            {
                string [] subPropiedad = entry.Key.ToString().Split('.');

                // Paths under InformacionGenerica produce no text. The switch handles only x
                // values 0 and 1, so only paths of two or three segments end in a value
                // assignment.
                if (subPropiedad.Length > 1)
                {
                    if (subPropiedad.GetValue(0).ToString() != "InformacionGenerica")
                    {
                    for (int x = 0; x <= subPropiedad.Length - 2; x++)
                    {

                        switch (x)
                        {
                            case 0:
                                {                                   
                                    StringBuilder objstr = new StringBuilder();
                                    objstr.Append(entidad + " ent = new " + entidad + "();\n");
                                    objstr.Append(" return ent.GetType().GetProperty(\"" + subPropiedad.GetValue(0).ToString() + "\");");
                                    System.Reflection.PropertyInfo propiedad = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                                        objstr.ToString());

                                    // The null-guard that creates ent.A is appended only if the
                                    // same text is not already present, so several fields of one
                                    // association share one guard.
                                    if (asignaciones.ToString().IndexOf("\n if(ent." + subPropiedad.GetValue(0).ToString() + " == null){\n ent." + subPropiedad.GetValue(0).ToString() + "= new " + propiedad.PropertyType.Name + "();\n}") == -1)
                                    {
                                        asignaciones.Append("\n if(ent." + subPropiedad.GetValue(0).ToString() + " == null){\n ent." + subPropiedad.GetValue(0).ToString() + "= new " + propiedad.PropertyType.Name + "();\n}");
                                    }
                                    // For a two-segment path such as "Sucursal.Numero", the type
                                    // of Numero is looked up on the type of Sucursal to choose the
                                    // conversion.
                                    if (x == subPropiedad.Length - 2)
                                    {
                                        StringBuilder objPropiedad = new StringBuilder();
                                        objPropiedad.Append(propiedad.PropertyType.Name + " ent = new " + propiedad.PropertyType.Name + "();");
                                        objPropiedad.Append("return ent.GetType().GetProperty(\"" + subPropiedad.GetValue(subPropiedad.Length-1).ToString() + "\");");
                                        
                                        System.Reflection.PropertyInfo propiedadPropiedad = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                                        objPropiedad.ToString());
                                        objPropiedad.Length=0;

                                        if(propiedadPropiedad.PropertyType.IsEnum)
                                        {
                                            objPropiedad.Append("Enum PropertyEnumerator = (Enum)(Evaluador.ConvertStringToObject(\"" + subPropiedad.GetValue(1).ToString() + "\"));\n");
                                            objPropiedad.Append("object k" + counter + " = Enum.Parse(PropertyEnumerator.GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                            objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = (" + subPropiedad.GetValue(x + 1).ToString() + ")k" + counter + "; \n");
                                        }
                                        else
                                        {
                                            // Each value is passed through Evaluador.LiteralCadena
                                            // and wrapped in the conversion for the target type.
                                            // Single and Decimal use the invariant culture, so a
                                            // decimal point is expected whatever the locale.
                                            switch (propiedadPropiedad.PropertyType.Name)
                                            {
                                                case "char":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Char":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int32":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int16":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToInt16(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int64":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int":
                                                case "int":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Float":
                                                case "float":
                                                case "Single":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToSingle(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break;
                                                case "Long":
                                                case "long":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "string":
                                                case "String":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = (string)(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "DateTime":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToDateTime(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Decimal":
                                                case "decimal":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = Convert.ToDecimal(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break; 
                                            }

                                            // Nullable properties report the name Nullable`1,
                                            // which matches none of the cases above. Instead, the
                                            // raw value text is written as the right-hand side,
                                            // and an empty value becomes Convert.ToInt32("0").
                                            // Example: an empty value for an int? Sucursal.Numero
                                            // gives "ent.Sucursal.Numero = Convert.ToInt32("0");".
                                            if (propiedadPropiedad.PropertyType.Name.Length > 8 && propiedadPropiedad.PropertyType.Name.Substring(0, 8) == "Nullable")
                                            {
                                                objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = " + (entry.Value.ToString() == "" ? "Convert.ToInt32(\"0\")" : entry.Value.ToString()) + ";\n");
                                            }
                                        }

                                        asignaciones.Append(objPropiedad).ToString();
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    // For a three-segment path A.B.C, a null ent.A.B is replaced
                                    // with a new instance of a class named after the segment B.
                                    // This depends on the property name matching its class name.
                                    if (asignaciones.ToString().IndexOf("\n if(ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " == null){\n ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "= new " + subPropiedad.GetValue(1).ToString() + "();\n}") == -1)
                                    {
                                        asignaciones.Append("\n if(ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " == null){\n ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "= new " + subPropiedad.GetValue(1).ToString() + "();\n}");
                                    }
                                    if (x == subPropiedad.Length - 2)
                                    {
                                        StringBuilder objPropiedad = new StringBuilder();
                                        // The type of C is looked up on a new instance of the
                                        // class named B.
                                        objPropiedad.Append(subPropiedad.GetValue(subPropiedad.Length - 2).ToString() + " ent = new " + subPropiedad.GetValue(subPropiedad.Length - 2).ToString() + "();");
                                        objPropiedad.Append("return ent.GetType().GetProperty(\"" + subPropiedad.GetValue(subPropiedad.Length-1).ToString() + "\");");

                                        System.Reflection.PropertyInfo propiedadPropiedad = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                                        objPropiedad.ToString());
                                        objPropiedad.Length = 0;

                                        if (propiedadPropiedad.PropertyType.IsEnum)
                                        {
                                            objPropiedad.Append("Enum PropertyEnumerator = (Enum)(Evaluador.ConvertStringToObject(\"" + subPropiedad.GetValue(1).ToString() + "\"));\n");
                                            objPropiedad.Append("object k" + counter + " = Enum.Parse(PropertyEnumerator.GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                            objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + " = (" + subPropiedad.GetValue(x + 1).ToString() + ")k" + counter + "; \n");
                                        }
                                        else
                                        {
                                            // Uses the same conversions as the two-segment case,
                                            // but assigns to ent.A.B.C.
                                            switch (propiedadPropiedad.PropertyType.Name)
                                            {
                                                case "char":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Char":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToChar(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int32":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int16":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToInt16(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int64":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Int":
                                                case "int":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToInt32(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Float":
                                                case "float":
                                                case "Single":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToSingle(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break;
                                                case "Long":
                                                case "long":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToInt64(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "string":
                                                case "String":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = (string)(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "DateTime":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToDateTime(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                                                    break;
                                                case "Decimal":
                                                case "decimal":
                                                    objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = Convert.ToDecimal(" + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                                                    break;
                                            }

                                            if (propiedadPropiedad.PropertyType.Name.Length > 8 && propiedadPropiedad.PropertyType.Name.Substring(0, 8) == "Nullable")
                                            {
                                                objPropiedad.Append("ent." + subPropiedad.GetValue(0).ToString() + "." + subPropiedad.GetValue(1).ToString() + "." + subPropiedad.GetValue(2).ToString() + " = " + (entry.Value.ToString() == "" ? "Convert.ToInt32(\"0\")" : entry.Value.ToString()) + ";\n");
                                            }
                                        }

                                        asignaciones.Append(objPropiedad.ToString());
                                    }

                                    break;
                                }
                        }
                    }
                    }                    
                }
                else
                {
                    // A plain name is resolved on the entity itself. Enums get an Enum.Parse of
                    // the value into counter-suffixed variables followed by a cast; every other
                    // type is handled by Evaluador.AsignarPropiedadPorTipo.
                    System.Reflection.PropertyInfo propiedadPropiedad = (System.Reflection.PropertyInfo)VelleLio.Base.Evaluador.Eval(
                    entidad + " en = new " + entidad + "(); PropertyInfo p = en.GetType().GetProperty(\"" + entry.Key.ToString() + "\"); return p;");
                    
                    if (propiedadPropiedad.PropertyType.IsEnum)
                    {
                        StringBuilder objEntidad = new StringBuilder();
                        objEntidad.Append("\nEnum PropertyEnumerator" + counter.ToString() + " = (Enum)(Evaluador.ConvertStringToObject(\"" + propiedadPropiedad.PropertyType.Name.ToString() + "\"));\n");
                        objEntidad.Append("object k" + counter + " = Enum.Parse(PropertyEnumerator" + counter.ToString() + ".GetType(), " + VelleLio.Base.Evaluador.LiteralCadena(entry.Value) + ");\n");
                        objEntidad.Append("ent." + entry.Key.ToString() + " = (" + propiedadPropiedad.PropertyType.Name.ToString() + ")k" + counter + "; \n");
                        asignaciones.Append(objEntidad.ToString());
                    }
                    else
                    {
                        asignaciones.Append(VelleLio.Base.Evaluador.AsignarPropiedadPorTipo(subPropiedad, propiedadPropiedad, counter, entry, 0, 0));
                    }
                }
                counter++;
            }

            return asignaciones;
        }

    }
}
