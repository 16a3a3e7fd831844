/*
 * Provides the service layer for Concepto records, with each public operation delegating to an SL
 * method that calls the injected concept data-access object. Saving first runs the base-class key
 * check on Clave and then stores the entity. Updating resolves ServiciosEmpresa from the Spring
 * context and then writes. Reads and deletes go straight through to the data-access object.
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
    public class ServiciosConcepto : ServiciosBarraBotones<Concepto, int>
       , IServiciosConcepto
    {
        /// <summary>
        /// Holds the same object as the base class, kept under its concept-specific interface.
        /// </summary>
        private readonly IConceptoDAO _DAO;

        public ServiciosConcepto(IConceptoDAO dao)
            : base(dao)
        { _DAO = dao; }

        public Concepto Save(Concepto entity)
        {
            return this.SaveSL(entity);
        }

        public Concepto SaveSL(Concepto entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // The property names and the values passed next are matched by position, so both
            // arrays must keep the same order and length.
            var schemaPropertyNames = new string[] { "Clave" };

            // The base-class check runs before the save, so anything it throws stops the entity
            // from being written.
            this.ExisteEntidadPorClave(schemaPropertyNames, new object[] { entity.Clave });

            return _DAO.Save(entity);
        }

        public Concepto FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public Concepto FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Concepto> FindAll()
        {
            return this.FindAllSL();
        }

        public IList<Concepto> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public Concepto Update(Concepto entity)
        {
            return this.UpdateSL(entity);
        }

        public Concepto UpdateSL(Concepto entity)
        {
            // The context is fetched from Spring's registry on every update, so it must be
            // initialised first.
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(Concepto entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(Concepto entity)
        {
            // Removal is done through MakeTransient, with no key or dependency checks first.
            _DAO.MakeTransient(entity);
        }
    }
}
