/*
 * Service for CentroCostoKiosko entities that passes each operation to the injected DAO. Each
 * public method calls a matching SL method, and the SL method does the work. Saving first runs the
 * Clave duplicate check from the base class and only then persists. Updates, reads and deletes go
 * straight to the DAO.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using System.Collections.Generic;
using System;
using Spring.Context.Support;
using Spring.Context;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosCentroCostoKiosko : ServiciosBarraBotones<CentroCostoKiosko, Int32>, IServiciosCentroCostoKiosko
    {

        /// <summary>
        /// The same DAO is also handed to the base class. It is kept here with its own type so that
        /// FindByQueryFiltered can be called.
        /// </summary>
        private readonly ICentroCostoKioskoDAO _DAO;

        public ServiciosCentroCostoKiosko(ICentroCostoKioskoDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        public IList<CentroCostoKiosko> FindByQueryFiltered(string query)
        {
            // Always passes the fixed arguments 0 and 100000 with the query, so callers cannot
            // choose other values.
            return _DAO.FindByQueryFiltered(query, 0, 100000);
        }

        public CentroCostoKiosko Save(CentroCostoKiosko entity)
        {
            return this.SaveSL(entity);
        }
        public CentroCostoKiosko SaveSL(CentroCostoKiosko entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            string[] porCampos = { "Clave" };
            // ExisteEntidadPorClave can throw ClaveExistenteException. If it does, control leaves
            // before _DAO.Save and nothing is stored.
            this.ExisteEntidadPorClave(porCampos, new object[] { entity.Clave });
            return _DAO.Save(entity);

        }

        public CentroCostoKiosko FindById(int id)
        {
            return this.FindByIdSL(id);
        }
        public CentroCostoKiosko FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<CentroCostoKiosko> FindAll()
        {
            return this.FindAllSL();
        }
        public IList<CentroCostoKiosko> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public CentroCostoKiosko Update(CentroCostoKiosko entity)
        {
            return this.UpdateSL(entity);
        }
        public CentroCostoKiosko UpdateSL(CentroCostoKiosko entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            return _DAO.Update(entity);

        }

        public void Delete(CentroCostoKiosko entity)
        {
            this.DeleteSL(entity);
        }

        /// <summary>
        /// Removal is done through the DAO's MakeTransient, the same call the other services use
        /// for deletes.
        /// </summary>
        public void DeleteSL(CentroCostoKiosko entity)
        {
            _DAO.MakeTransient(entity);
        }
    }
}
