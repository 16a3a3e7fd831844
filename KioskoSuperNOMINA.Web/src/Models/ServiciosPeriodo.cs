/*
 * Exposes period operations to the web layer by forwarding each call to the injected IPeriodoDAO.
 * Each generic CRUD member calls a matching SL method, and that method makes the DAO call, so both
 * entry points share one path. Historic period queries and the list of period years go straight to
 * the DAO.
 */
using System;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosPeriodo : ServiciosBarraBotones<Periodo, Int32>, IServiciosPeriodo, VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Periodo, Int32>
    {
        /// <summary>
        /// This is set once in the constructor, and the same DAO is also passed to the base class.
        /// </summary>
        private readonly IPeriodoDAO _DAO;

        public ServiciosPeriodo(IPeriodoDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        /// <summary>
        /// When omitted, mes, tipo and numero default to 0 and are forwarded unchanged, so the DAO
        /// decides what 0 selects.
        /// </summary>
        public List<Periodo> ObtenerPeriodosHistoricos(int anio, int mes = 0, int tipo = 0, int numero = 0)
        {
            return _DAO.ObtenerPeriodosHistoricos(anio, mes, tipo, numero);
        }

        public List<int> ObtenerAniosPeriodos()
        {
            return _DAO.ObtenerAniosPeriodos();
        }


        /// <summary>
        /// Each generic CRUD member only calls its SL counterpart, so any change in behaviour
        /// belongs in the SL method.
        /// </summary>
        public Periodo Save(Periodo entity)
        {
            return SaveSL(entity);
        }
        public Periodo SaveSL(Periodo entity)
        {
            // ServiciosEmpresa is resolved by name from the Spring context each time this runs, as
            // it is in UpdateSL.
            IApplicationContext c = ContextRegistry.GetContext();
            IServiciosEmpresa servEmp = (IServiciosEmpresa)((IObjectFactory)c).GetObject("ServiciosEmpresa");

            return (Periodo)_DAO.Save(entity);
        }

        public Periodo FindById(Int32 id)
        {
            return FindByIdSL(id);
        }
        public Periodo FindByIdSL(Int32 id)
        {
            return (Periodo)_DAO.FindById(id);
        }

        public IList<Periodo> FindAll()
        {
            return FindAllSL();

        }
        public IList<Periodo> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public Periodo Update(Periodo entity)
        {
            return UpdateSL(entity);
        }
        public Periodo UpdateSL(Periodo entity)
        {
            IApplicationContext c = ContextRegistry.GetContext();
            IServiciosEmpresa servEmp = (IServiciosEmpresa)((IObjectFactory)c).GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(Periodo entity)
        {

            DeleteSL(entity);
        }

        public void DeleteSL(Periodo entity)
        {
            _DAO.MakeTransient(entity);
        }
    }
}
