/*
 * Service layer for DiaLaborable records, built the same way as the Control service. Every public
 * method delegates to its SL twin, and each SL method ends in one call on the injected
 * IDiaLaborableDAO. Only saving runs the inherited ExisteEntidadPorClave check on Clave first;
 * updates and deletes go straight to the DAO.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosDiaLaborable : ServiciosBarraBotones<DiaLaborable, int>
    , IServiciosDiaLaborable
    {
        private readonly IDiaLaborableDAO _DAO;

        /// <summary>
        /// The DAO goes both to the base constructor and into _DAO, so the inherited check and
        /// these methods share one instance.
        /// </summary>
        public ServiciosDiaLaborable(IDiaLaborableDAO dao) : base(dao)
        {
            this._DAO = dao;
        }

        public DiaLaborable Save(DiaLaborable entity)
        {
            return SaveSL(entity);

        }
        public DiaLaborable SaveSL(DiaLaborable entity)
        {
			var context = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa servEmpresa = (IServiciosEmpresa)context.GetObject("ServiciosEmpresa");

            // Index 0 of campos names the field that index 0 of valores supplies, so the two
            // arrays must stay aligned.
            string[] campos = { "Clave" };
			object[] valores = { entity.Clave };
			ExisteEntidadPorClave(campos, valores);
            
			return _DAO.Save(entity);

        }

        public DiaLaborable FindById(int id)
        {
            return FindByIdSL(id);
        }

        public DiaLaborable FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<DiaLaborable> FindAll()
        {
			return FindAllSL();
        }

        public IList<DiaLaborable> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public DiaLaborable Update(DiaLaborable entity)
        {
            return UpdateSL(entity);
        }
        public DiaLaborable UpdateSL(DiaLaborable entity)
        {
			var context = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa servEmpresa = (IServiciosEmpresa)context.GetObject("ServiciosEmpresa");
            return _DAO.Update(entity);
        }

        public void Delete(DiaLaborable entity)
        {
            DeleteSL(entity);
        }
        /// <summary>
        /// Removal is done by the DAO's MakeTransient; nothing is checked or looked up here first.
        /// </summary>
        public void DeleteSL(DiaLaborable entity)
        {
            _DAO.MakeTransient(entity);
        }
    }
}
