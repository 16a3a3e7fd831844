using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context.Support;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    ///Clase que implementa todos los servicios del EstadoCivil
    /// </summary>
    public class ServiciosEstadoCivil : ServiciosBarraBotones<EstadoCivil, int>, IServiciosEstadoCivil
    {
        /// <summary>
        /// Kept as the specific DAO interface so calls beyond the base contract are available; the
        /// base class receives the same instance.
        /// </summary>
        private readonly IEstadoCivilDAO _DAO;

        /// <summary>
        /// Constructor de la clase usado por el Dependency Injection
        /// </summary>
        /// <param name="dao">DAO de EstadoCivil</param>
        public ServiciosEstadoCivil(IEstadoCivilDAO dao) : base(dao)
        {
            // The same DAO object is shared with the base class, so both work against one data
            // source.
            _DAO = dao;
        }

        /// <summary>
        /// Guarda un nuevo EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a guardar</param>
        /// <returns>EstadoCivil guardado</returns>
        public EstadoCivil Save(EstadoCivil entity)
        {
            // Save goes through SaveSL so every save gets the same key check before persisting.
            return SaveSL(entity);
        }

        /// <summary>
        /// Guarda un nuevo EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a guardar</param>
        /// <returns>EstadoCivil guardado</returns>
        public EstadoCivil SaveSL(EstadoCivil entity)
        {
            Spring.Context.IApplicationContext ctx = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa servicios = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // These two arrays are matched by position: property name at index 0 pairs with the
            // value at index 0. Adding a property means adding its value at the same index in both
            // arrays.
            string[] propiedades = { "Clave" };
            object[] valores = { entity.Clave };
            // The duplicate-key check runs before the DAO save, so any handling of an existing
            // Clave happens before anything is inserted.
            ExisteEntidadPorClave(propiedades, valores);

            // Reached only after ExisteEntidadPorClave returns normally.
            return _DAO.Save(entity);
        }

        /// <summary>
        /// Encuentra un EstadoCivil por su id
        /// </summary>
        /// <param name="id">Id del EstadoCivil</param>
        /// <returns>EstadoCivil encontrado</returns>
        public EstadoCivil FindById(int id)
        {
            // Delegates to FindByIdSL so both entry points share one lookup.
            return FindByIdSL(id);
        }

        /// <summary>
        /// Encuentra un EstadoCivil por su id
        /// </summary>
        /// <param name="id">Id del EstadoCivil</param>
        /// <returns>EstadoCivil encontrado</returns>
        public EstadoCivil FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        /// <summary>
        /// Obtiene todos los EstadoCivil
        /// </summary>
        /// <returns>Todos los EstadoCivil</returns>
        public IList<EstadoCivil> FindAll()
        {
            // Delegates to FindAllSL so both entry points return the same list.
            return FindAllSL();
        }

        /// <summary>
        /// Obtiene todos los EstadoCivil
        /// </summary>
        /// <returns>Todos los EstadoCivil</returns>
        public IList<EstadoCivil> FindAllSL()
        {
            return _DAO.FindAll();
        }

        /// <summary>
        /// Actualiza un EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a Actualizar</param>
        /// <returns>EstadoCivil actualizado</returns>
        public EstadoCivil Update(EstadoCivil entity)
        {
            // Delegates to UpdateSL so both entry points share one update path.
            return UpdateSL(entity);
        }

        /// <summary>
        /// Actualiza un EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a Actualizar</param>
        /// <returns>EstadoCivil actualizado</returns>
        public EstadoCivil UpdateSL(EstadoCivil entity)
        {
            Spring.Context.IApplicationContext ctx = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa servicios = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Unlike SaveSL, no Clave check runs before the update, so a changed Clave reaches the
            // DAO as given.
            return _DAO.Update(entity);
        }

        /// <summary>
        /// Elimina un EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a eliminar</param>
        public void Delete(EstadoCivil entity)
        {
            // Delegates to DeleteSL so both entry points share one removal path.
            DeleteSL(entity);
        }

        /// <summary>
        /// Elimina un EstadoCivil
        /// </summary>
        /// <param name="entity">EstadoCivil a eliminar</param>
        public void DeleteSL(EstadoCivil entity)
        {
            // MakeTransient detaches the entity from persistence, which deletes its record.
            _DAO.MakeTransient(entity);
        }
    }

}
