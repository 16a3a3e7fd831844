/*
 * Business-layer service for VacacionSaldo records that sends CRUD calls to the injected
 * IVacacionSaldoDAO. Each public method calls its "SL" counterpart, which holds the logic. Saving
 * is the strictest path: it looks up "ServiciosEmpresa" in the Spring context, then runs the
 * base-class ExisteEntidadPorClave check on Clave, then calls the DAO. Update only does the
 * lookup, and finds and deletes go straight to the DAO.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosVacacionSaldo:ServiciosBarraBotones<VacacionSaldo, int>, IServiciosVacacionSaldo
    {
        private readonly IVacacionSaldoDAO _DAO;

        /// <summary>
        /// The DAO goes to both the base class and _DAO, so the base-class check and the calls here
        /// use the same data access.
        /// </summary>
        public ServiciosVacacionSaldo(IVacacionSaldoDAO dao):base(dao)
        {
            _DAO = dao;
        }

        #region Save
        public VacacionSaldo Save(VacacionSaldo entity)
        {
            return SaveSL(entity);
        }

        public VacacionSaldo SaveSL(VacacionSaldo entity)
        {
            var cl=ContextRegistry.GetContext();
            // A failed lookup or cast throws before the Clave check and the save, so no partial
            // work is done.
            var cs = (IServiciosEmpresa)cl.GetObject("ServiciosEmpresa");
           
            // The check covers only the single "Clave" property and runs before _DAO.Save, so it
            // comes ahead of any insert.
            ExisteEntidadPorClave(new string[]{"Clave"}, new object[]{entity.Clave});

            return _DAO.Save(entity);
        }
        #endregion

        #region FindById
        public VacacionSaldo FindById(int id)
        {
            return FindByIdSL(id);
        }

        public VacacionSaldo FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region FindAll
        public IList<VacacionSaldo> FindAll()
        {
            return FindAllSL();
        }

        public IList<VacacionSaldo> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region Update
        public VacacionSaldo Update(VacacionSaldo entity)
        {
            return UpdateSL(entity);
        }

        public VacacionSaldo UpdateSL(VacacionSaldo entity)
        {
            var cl = ContextRegistry.GetContext();
            // The same lookup as in SaveSL, but no Clave check follows before _DAO.Update.
            var cs = (IServiciosEmpresa)cl.GetObject("ServiciosEmpresa");
           
            return _DAO.Update(entity);
        }
        #endregion

        #region Delete
        public void Delete(VacacionSaldo entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(VacacionSaldo entity)
        {
            // MakeTransient is the DAO call used for removal.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
