using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Servicios clase laboral.
    /// </summary>
    public class ServiciosClaseLaboral : ServiciosBarraBotones<ClaseLaboral, int>, IServiciosClaseLaboral
    { 
		/// <summary>
        /// cache de información
        /// </summary>
        private readonly IClaseLaboralDAO _DAO;

        #region Servicios Base
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="dao">cache de información</param>
        public ServiciosClaseLaboral(IClaseLaboralDAO dao) : base(dao)
        {
            this._DAO = dao;
        }
        #endregion

        #region Servicios

        /// <summary>
        /// guardar entidad
        /// </summary>
        /// <param name="entity">entidad</param>
        /// <returns></returns>
        public ClaseLaboral Save(ClaseLaboral entity)
        {
            // The public members delegate to the SL variants, which call the DAO.
            return SaveSL(entity);
        }

        /// <summary>
        /// guardar entidad
        /// </summary>
        /// <param name="entity">entidad</param>
        /// <returns></returns>
        public ClaseLaboral SaveSL(ClaseLaboral entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            
            // The company service is resolved but not used in this method.
            IServiciosEmpresa objServiciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            string[] paramNames = new string[] { "Clave"};
            // Checks for an existing job class with the same Clave before saving.
            this.ExisteEntidadPorClave(paramNames, new object[] { entity.Clave});
       
            return _DAO.Save(entity);
        }

        /// <summary>
        /// Looks up a job class by its business key rather than by Id.
        /// </summary>
        public ClaseLaboral BuscarClaseLaboralPorClave(int ClaveClase)
        { 
            return _DAO.BuscarClaseLaboralPorClave(ClaveClase); 
        }

        /// <summary>
        /// Obtener entidad por id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public ClaseLaboral FindById(int id)
        {
            return FindByIdSL(id);
        }

        /// <summary>
        /// Obtener entidad por id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public ClaseLaboral FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        /// <summary>
        /// Obtener todos las entidades
        /// </summary>
        /// <returns></returns>
        public IList<ClaseLaboral> FindAll()
        {
            return FindAllSL();
        }

         /// <summary>
        /// Obtener todos las entidades
        /// </summary>
        /// <returns></returns>
        public IList<ClaseLaboral> FindAllSL()
        {
            return _DAO.FindAll();
        }

        /// <summary>
        /// Actualizar entidad
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public ClaseLaboral Update(ClaseLaboral entity)
        {
            return UpdateSL(entity);
        }
        
        /// <summary>
        /// Actualizar entidad
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public ClaseLaboral UpdateSL(ClaseLaboral entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
           
            // The company service is resolved but not used in this method.
            IServiciosEmpresa objServiciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }
       

        /// <summary>
        /// Eliminar entidad
        /// </summary>
        /// <param name="entity">Entidad a eliminar</param>
        /// <returns></returns>
        public void Delete(ClaseLaboral entity)
        { 
            DeleteSL(entity);
        }

        /// <summary>
        /// Eliminar entidad
        /// </summary>
        /// <param name="entity">Entidad a eliminar</param>
        /// <returns></returns>
        public void DeleteSL(ClaseLaboral entity)
        {
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
