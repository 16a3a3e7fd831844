/*
 * Declares two independent generic contracts over an entity type T and a key type Id.
 * IGenericServices covers save, update, delete, lookup by id, list-all, paging search and next-key
 * helpers. IBarraBotones repeats many of those lookups with extra user, company, branch and
 * filter-key arguments, and adds HQL-string search, duplicate validation and HQL generation.
 * Neither interface inherits from the other, so implementing one does not satisfy the other.
 */
using System;
using System.Collections.Generic;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    #region Genericos
    public interface IBarraBotones<T, Id>
    {
        int TotalCount(string filtro);
        string BuscarClaveSiguiente(string[] entidades, string filtroClave);
        string BuscarSiguienteClave();
        IList<ConsultaGenerica> ComboTextSL(Array id, int idUsuario);
        IList<Object> BuscarRFCoCURP(string propiedad, string valor, string filtro, int id);
        IList<object> BuscarUltimaEntidad(int idEmpresa, int idSucursal);
        /// <summary>
        /// start and limit page the result. fields, sort and dirSort arrive as untyped Array
        /// values, so their element types are fixed only by the implementation.
        /// </summary>
        System.Collections.IList BusquedaGenerica(Usuario usuario, int empresa, int sucursal, int start, int limit, string query, Array fields, Array sort, string dirSort, string filtro);
        System.Collections.IList BusquedaGenericaSL(string hql, int start, int limit);
        /// <summary>
        /// Returns the total as a string, unlike TotalCount, which returns an int.
        /// </summary>
        string BusquedaGenericaTotalRegistrosSL(string hql);
        object GuardarEntidadGenerica(Array propiedades, Array valores, int idUsuario);
        T BuscarEntidadPorCriterio(int criterio, int id, Array subclaves, string filtroClave, string[] filtro, int idUsuario, int emp, int suc, int art);
        object BuscarEntidadPorPropiedades(Array claves, string filtroClave);
        string[] ValidarRegistroDuplicado(string filtro, string entidad);
        string ObtenerHQLBusquedaGenerica(int idUsuario, int empresa, int sucursal, int start, int limit, string query, Array fields, Array sort, string dirSort, string filtro);
    }

    /// <summary>
    /// The other service interfaces name
    /// VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices by full name. They
    /// therefore do not extend this same-named interface.
    /// </summary>
    public interface IGenericServices<T, Id>
    {
        T Save(T entity);
        T Update(T entity);
        void Delete(T entity);
        T FindById(Id id);
        IList<T> FindAll();
        T BuscarEntidadPorCriterio(int criterio, int id, Array subclaves, string filtroClave, string[] filtro);
        int TotalCount(string filtro);
        string BuscarClaveSiguiente(string[] entidades);
        string BuscarSiguienteClave();
        IList<ConsultaGenerica> ComboText(Array id);
        IList<Object> BuscarRFCoCURP(string propiedad, string valor, string filtro, int id);
        IList<object> BuscarUltimaEntidad();
        System.Collections.IList BusquedaGenerica(int start, int limit, string query, Array fields, Array sort, string dirSort, string filtro);
        object GuardarEntidadGenerica(Array propiedades, Array valores);
        object BuscarEntidadPorPropiedades(Array claves);
    }
    #endregion
}
