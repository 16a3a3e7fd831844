/*
 * Provides the service layer for CatalogoPeriodos records by passing save, lookup, list, update
 * and delete requests to the injected period-catalog data-access object. Each public operation
 * delegates to a matching SL method, and only the SL method touches the data-access object, so
 * logic added there applies to both entry points. Save and update also resolve ServiciosEmpresa
 * from the Spring application context before writing.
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
    public class ServiciosCatalogoPeriodos : ServiciosBarraBotones<CatalogoPeriodos, int>
       , IServiciosCatalogoPeriodos
    {
        /// <summary>
        /// The same object is handed to the base class; it is kept here under its specific
        /// interface so that period-specific data methods can be called.
        /// </summary>
        private readonly ICatalogoPeriodosDAO _DAO;

        public ServiciosCatalogoPeriodos(ICatalogoPeriodosDAO dao)
            : base(dao)
        { _DAO = dao; }

        public CatalogoPeriodos Save(CatalogoPeriodos entity)
        {
            return this.SaveSL(entity);
        }

        public CatalogoPeriodos SaveSL(CatalogoPeriodos entity)
        {
            // The context comes from Spring's static registry on each call, so it must be
            // configured before any save or update runs.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            return _DAO.Save(entity);
        }

        public CatalogoPeriodos FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public CatalogoPeriodos FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<CatalogoPeriodos> FindAll()
        {
            return this.FindAllSL();
        }

        public IList<CatalogoPeriodos> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public CatalogoPeriodos Update(CatalogoPeriodos entity)
        {
            return this.UpdateSL(entity);
        }

        public CatalogoPeriodos UpdateSL(CatalogoPeriodos entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(CatalogoPeriodos entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(CatalogoPeriodos entity)
        {
            // Deletion is done through MakeTransient on the data-access object, and no checks run
            // before it.
            _DAO.MakeTransient(entity);
        }
    }
}
