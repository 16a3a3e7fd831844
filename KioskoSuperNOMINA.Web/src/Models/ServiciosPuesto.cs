/*
 * Provides the service layer for Puesto records, with each public operation delegating to an SL
 * method that calls the injected position data-access object. Saving runs the base-class key check
 * on Clave before the entity is stored. Updating resolves ServiciosEmpresa from the Spring context
 * before writing. Reads and deletes pass straight through.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosPuesto : ServiciosBarraBotones<Puesto, int>
       , IServiciosPuesto
    {
        /// <summary>
        /// Holds the same object as the base class, kept under its position-specific interface.
        /// </summary>
        private readonly IPuestoDAO _DAO;

        public ServiciosPuesto(IPuestoDAO dao)
            : base(dao)
        { _DAO = dao; }

        public Puesto Save(Puesto entity)
        {
            return this.SaveSL(entity);
        }

        public Puesto SaveSL(Puesto entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // The names here line up by index with the values array in the next call.
            var schemaPropertyNames = new string[] { "Clave" };

            // The check runs before the save, so an exception from it leaves nothing written.
            this.ExisteEntidadPorClave(schemaPropertyNames, new object[] { entity.Clave });

            return _DAO.Save(entity);
        }

        public Puesto FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public Puesto FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Puesto> FindAll()
        {
            return this.FindAllSL();
        }

        public IList<Puesto> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public Puesto Update(Puesto entity)
        {
            return this.UpdateSL(entity);
        }

        public Puesto UpdateSL(Puesto entity)
        {
            // Spring's registry is queried on each update, so the context must already be set up.
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(Puesto entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(Puesto entity)
        {
            // Removal goes through MakeTransient with no checks beforehand.
            _DAO.MakeTransient(entity);
        }
    }
}
