/*
 * Declares the generic data-access contract for an entity: lookup by id, by properties or by
 * query, paged query, and save, update and transient removal. GenericXMLDAO implements every
 * member by throwing NotSupportedException.
 */
using System.Collections;
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    /// <summary>
    /// Contrato genérico de acceso a datos de las entidades.
    /// </summary>
    public interface IGenericDAO<T, Id>
    {
        T FindById(Id id);
        IList<T> FindAll();
        T FindByProperties(string[] parameters, object[] values);
        object FindObjectByQuery(string query, string[] parameters, object[] values);
        IList FindObjectsByQuery(string query);
        IList<T> FindByQueryFiltered(string query, int start, int limit);
        T Save(T entity);
        T Update(T entity);
        void MakeTransient(T entity);
    }
}
