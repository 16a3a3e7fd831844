/*
 * Provides generic NHibernate data access for any mapped entity type T keyed by Id, layered over a
 * base class whose matching method is also called after each write. The constructor resolves an
 * ISessionFactory from a configuration path through NHibernateHelper, and every method then works
 * on that factory's current session, so a current session must already be bound before any call.
 * Reads build Criteria, HQL or native SQL queries from parallel arrays of property names and
 * values, and writes call the session first and the base class second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VelleLio.Base.Data;
using VelleLio.Infraestructure.Core.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Type;

namespace VelleLio.Infraestructure.Data
{
    ///<summary>
    ///Class to perfom CRUD with NHibernate session.
    ///</summary>
    public abstract class GenericNHibernateDAO<T, Id> : BitacoraDAO<T, Id>, IGenericDAO<T, Id>
    {
        //clase de hebernate
        protected readonly ISessionFactory _sf;
        protected readonly string SessionFactoryConfigPath;

        public GenericNHibernateDAO(string sessionFactoryConfigPath)
            : base()
        {
            // With a null or empty path both readonly fields stay unset and cannot be assigned
            // later, so every method would throw NullReferenceException on _sf.
            if (!string.IsNullOrEmpty(sessionFactoryConfigPath))
            {
                _sf = NHibernateHelper.Instance.GetSessionFrom(sessionFactoryConfigPath).SessionFactory;
                SessionFactoryConfigPath = sessionFactoryConfigPath;
            }
        }

        /// <summary>
        /// Taes CRUD de hebernate
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T FindById(Id id)
        {
            // NHibernate's Get returns null when no row has this id.
            return _sf.GetCurrentSession().Get<T>(id);
        }

        public IList<T> FindAll()
        {
            // Loads every row of T, with no filter or paging.
            return _sf.GetCurrentSession().CreateCriteria(typeof (T)).List<T>();
        }

        /// <summary>
        /// Query de hebernate creado apartir de una lista de parametros
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public IList<T> FindAllByProperties(string[] parameters, object[] values)
        {
            ICriteria objCriteria = _sf.GetCurrentSession().CreateCriteria(typeof (T));
            // parameters and values are parallel arrays; values must be at least as long as
            // parameters.
            for (int i = 0; i < parameters.Length; i++)
            {
                ICriterion expression;
                // A null value, or one whose ToString() is empty, matches rows where the property
                // is either an empty string or NULL; for example a null value for a property P
                // yields P = '' OR P IS NULL, while any other value is a plain equality.
                if (string.IsNullOrEmpty(values[i] != null ? values[i].ToString() : ""))
                    expression = Restrictions.Or(Restrictions.Eq(parameters[i], ""), Restrictions.IsNull(parameters[i]));
                else
                    expression = Restrictions.Eq(parameters[i],
                                                 values[i]);
                // Restrictions added to one Criteria are combined with AND.
                objCriteria.Add(expression);
            }
            return objCriteria.List<T>();
        }

        /// <summary>
        /// Query con objetos unicos
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public T FindByProperties(string[] parameters, object[] values)
        {
            ICriteria objCriteria = _sf.GetCurrentSession().CreateCriteria(typeof (T));
            for (int i = 0; i < parameters.Length; i++)
            {
                objCriteria.Add(Restrictions.Eq(parameters[i],
                                                values[i]));
            }
            // UniqueResult throws when more than one row matches and returns the default of T when
            // none does.
            return objCriteria.UniqueResult<T>();
        }

        /// <summary>
        /// Es la ejecución en hebernate de un query
        /// </summary>
        /// <param name="myQuery"></param>
        /// <param name="parameters"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public object FindObjectByQuery(string myQuery, string[] parameters, object[] values)
        {
            IQuery objQuery = _sf.GetCurrentSession().CreateQuery(myQuery);
            // A null parameters array runs the HQL query without parameters.
            if (parameters != null)
                for (int i = 0; i < parameters.Length; i++)
                {
                    objQuery.SetParameter(parameters[i],
                                          values[i]);
                }
            return objQuery.UniqueResult();
        }

        /// <summary>
        /// Es la ejecución en hebernate de un query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public IList FindObjectsByQuery(string query)
        {
            // This overload sets a timeout of 900000 through SetTimeout; the paged overload below
            // sets none.
            return _sf.GetCurrentSession().CreateQuery(query).SetTimeout(900000).List();
        }

        public IList FindObjectsByQuery(string query, int start, int limit)
        {
            // start is a zero-based offset and limit the maximum row count: start 20 with limit 10
            // returns the 21st to 30th rows.
            return _sf.GetCurrentSession().CreateQuery(query).SetFirstResult(start).SetMaxResults(limit).List();
        }

        public override T Save(T entity)
        {
            // New versus existing is decided by reading a public property named Id through
            // reflection and comparing its text with "0": Id 0 goes to Session.Save, Id 5 goes to
            // Update; a T without an Id property, or a null Id, throws NullReferenceException.
            if (entity.GetType().GetProperty("Id").GetValue(entity,null).ToString() == "0")
            {
                _sf.GetCurrentSession().Save(entity);
                // Any failure in base.Save is swallowed and the entity returned, while the session
                // save has already been made.
                try
                {
                    return base.Save(entity);
                }
                catch
                {
                    
                    return entity;
                }
            }
            else
            {
                return this.Update(entity);
            }
            
        }

        public override T SaveOrUpdate(T entity)
        {
            // Unlike Save and Update, exceptions from base.SaveOrUpdate are not caught here.
            _sf.GetCurrentSession().SaveOrUpdate(entity);
            return base.SaveOrUpdate(entity);
        }

        public override T Update(T entity)
        {
            _sf.GetCurrentSession().Update(entity);
            // Flush writes every pending change of the current session, not only this entity,
            // before base.Update runs.
            _sf.GetCurrentSession().Flush();
            try
            {
                return base.Update(entity);
            }
            catch
            {

                return entity;
            }
        }

        public override void MakeTransient(T entity)
        {
            // No flush here, so the DELETE is sent whenever the session is next flushed.
            _sf.GetCurrentSession().Delete(entity);
            base.MakeTransient(entity);
        }

        /// <summary>
        /// Elimina querys mediante hebernate
        /// </summary>
        /// <param name="myQuery"></param>
        /// <param name="values"></param>
        /// <param name="myType"></param>
        public void DeleteObjectByQuery(string myQuery, object[] values, IType[] myType)
        {
            // Deletes each object returned by the HQL query; values and myType are parallel arrays
            // of positional parameter values and their NHibernate types.
            _sf.GetCurrentSession().Delete(myQuery, values, myType);
        }

        /// <summary>
        /// Filtro de query con sql 
        /// </summary>
        /// <param name="myQuery"></param>
        /// <param name="parameters"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public IList FindObjectsBySQLQuery(string myQuery, string[] parameters, object[] values)
        {
            IQuery objSQLQuery = null;

            int i = 0;
            // Runs native SQL; unlike FindObjectByQuery, parameters must not be null here.
            objSQLQuery = _sf.GetCurrentSession().CreateSQLQuery(myQuery);
            for (i = 0; i <= parameters.Length - 1; i++)
            {
                objSQLQuery.SetParameter(parameters[i], values[i]);
            }
            return objSQLQuery.List();
        }

        /// <summary>
        /// Filtro Query con proyecciones 
        /// </summary>
        /// <param name="expParameters"></param>
        /// <param name="expValues"></param>
        /// <param name="projections"></param>
        /// <returns></returns>
        public Array FindByExpressionsProjections(string[] expParameters, object[] expValues, string[] projections)
        {
            ICriteria objCriteria = _sf.GetCurrentSession().CreateCriteria(typeof (T));

            int i = 0;
            for (i = 0; i <= expParameters.Length - 1; i++)
                objCriteria.Add(Restrictions.Eq(expParameters[i], expValues[i]));

            // With no projections the query returns whole entities instead of selected properties.
            if (projections.Length > 0)
            {
                ProjectionList proList = Projections.ProjectionList();
                for (i = 0; i <= projections.Length - 1; i++)
                    proList.Add(Projections.Property(projections[i]));

                objCriteria.SetProjection(proList);
            }

            // With one projection UniqueResult returns a bare scalar, so it is wrapped in a
            // one-element array; with several it returns an object array that the cast below
            // passes through, and with none the entity is returned and the cast yields null.
            if (projections.Length.Equals(1))
            {
                ArrayList ret = new ArrayList();
                object result = objCriteria.UniqueResult();
                ret.Add(result);
                return ret.ToArray() as Array;
            }
            return objCriteria.UniqueResult() as Array;
        }

        /// <summary>
        /// Filtra una lista de query en base a un inicio y el numero de elementos
        /// </summary>
        /// <param name="query"></param>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public IList<T> FindByQueryFiltered(string query, int start, int limit)
        {            
            // Typed counterpart of the paged FindObjectsByQuery, with the same start and limit
            // meaning.
            return _sf.GetCurrentSession().CreateQuery(query).SetFirstResult(start).SetMaxResults(limit).List<T>();
        }

        public IList<T> FindByCriteriaOrdered(T entity, IList<string> propertyNames,bool asc)
        {
            ICriteria objCriteria = _sf.GetCurrentSession().CreateCriteria(typeof (T));

            // The list order sets sort priority, and all properties share the single asc
            // direction; no filter is applied, so every row is returned.
            foreach (var propertie in propertyNames)
            {
                Order orden= asc ? Order.Asc(propertie) : Order.Desc(propertie);
                objCriteria.AddOrder(orden);
            }

            return objCriteria.List<T>();
        }
    }
}
