/*
 * Serves vacation movement records (EmpleadosMovimientosVAC, keyed by int) through the
 * IVacacionesControlDAO given to the constructor. Each public Save, FindById, FindAll, Update and
 * Delete method forwards to a matching SL method, which calls the DAO. The same DAO is also handed
 * to the base class.
 */
using System.Collections.Generic;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosVacacionesControl : ServiciosBarraBotones<EmpleadosMovimientosVAC, int>, IServiciosVacacionesControl
    {
        /// <summary>
        /// The same DAO passed to the base constructor, kept with its IVacacionesControlDAO type so
        /// the methods here call it directly.
        /// </summary>
        private readonly IVacacionesControlDAO _DAO;

        #region Constructor
        public ServiciosVacacionesControl(IVacacionesControlDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }    
        #endregion
        
        #region CRUD
        #region Save
        public EmpleadosMovimientosVAC Save(EmpleadosMovimientosVAC entity)
        {
            return SaveSL(entity);
        }

        public EmpleadosMovimientosVAC SaveSL(EmpleadosMovimientosVAC entity)
        {
            // Resolves the ServiciosEmpresa object from the Spring context before saving; an
            // InvalidCastException is thrown if that object does not implement IServiciosEmpresa.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return this._DAO.Save(entity);
        }
        #endregion
        
        #region FindById
        public EmpleadosMovimientosVAC FindById(int id)
        {
            return FindByIdSL(id);
        }

        public EmpleadosMovimientosVAC FindByIdSL(int id)
        {
            return this._DAO.FindById(id);
        }
        #endregion

        #region FindAll
        
        public IList<EmpleadosMovimientosVAC> FindAll()
        {
            return FindAllSL();
        }

        public IList<EmpleadosMovimientosVAC> FindAllSL()
        {
            return this._DAO.FindAll();
        }

        public IList<EmpleadosMovimientosVAC> FindByQueryFiltered(string query)
        {
            // The query always goes to the DAO with the fixed arguments 0 and 100000, so callers
            // cannot supply their own.
            return this._DAO.FindByQueryFiltered(query, 0, 100000);
        }
        #endregion

        #region Update
        public EmpleadosMovimientosVAC Update(EmpleadosMovimientosVAC entity)
        {
            return UpdateSL(entity);
        }

        public EmpleadosMovimientosVAC UpdateSL(EmpleadosMovimientosVAC entity)
        {
            // Performs the same Spring context lookup as SaveSL before calling the DAO's Update.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return this._DAO.Update(entity);
        }
        #endregion

        #region Delete
        public void Delete(EmpleadosMovimientosVAC entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(EmpleadosMovimientosVAC entity)
        {
            // Deleting goes through the DAO's MakeTransient rather than a method named Delete.
            this._DAO.MakeTransient(entity);
        }
        #endregion
    
        #endregion
    }
}
