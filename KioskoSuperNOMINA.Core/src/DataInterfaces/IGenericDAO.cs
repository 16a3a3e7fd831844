/*
 * Declares a generic data-access contract over entity T and key Id. It covers lookups by id, by
 * property arrays or by query; save, save-or-update, update and MakeTransient; three existence
 * checks by clave; and the paging, key and lookup helpers that IGenericServices also exposes. The
 * other DAO interfaces name the VelleLio IGenericDAO by full name, so they do not extend this one.
 */
using System;
using System.Collections.Generic;


namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IGenericDAO<T, Id>
    {
        T FindById(Id id);
        IList<T> FindAll();
        IList<T> FindAllByProperties(string[] parameters, object[] values);
        T FindByProperties(string[] parameters, object[] values);
        object FindObjectByQuery(string query, string[] parameters, object[] values);
        System.Collections.IList FindObjectsByQuery(string query);
        T Save(T entity);
        T SaveOrUpdate(T entity);
        T Update(T entity);
        void MakeTransient(T entity);
        bool VerifiesExistingEntity(int idEmpresa, int idSucursal, string clave);
        //Omitir validación de sucursal
        bool VerifiesExistingEntity(int idEmpresa, string clave);
        //Omitir validación de empresa y sucursal
        bool VerifiesExistingEntity(string clave);

        /// <summary>
        /// Has the same signature as IGenericServices.BuscarEntidadPorCriterio, so a service can
        /// forward its five arguments unchanged.
        /// </summary>
        T BuscarEntidadPorCriterio(int criterio, int id, Array subclaves, string filtroClave, string[] filtro);
        int TotalCount(string filtro);
        string BuscarClaveSiguiente(string[] entidades);
        string BuscarSiguienteClave();
        IList<ConsultaGenerica> ComboText(Array id);
        IList<Object> BuscarRFCoCURP(string propiedad, string valor, string filtro, int id);
        IList<object> BuscarUltimaEntidad();
        System.Collections.IList BusquedaGenerica(int start, int limit, string query, Array fields, Array sort, string dirSort, string filtro);
        /// <summary>
        /// GuardarEntidadGenerica and BuscarEntidadPorPropiedades also match IGenericServices one
        /// for one. Both take untyped arrays whose element types this interface does not fix.
        /// </summary>
        object GuardarEntidadGenerica(Array propiedades, Array valores);
        object BuscarEntidadPorPropiedades(Array claves);
    }
}
