/*
 * Provides create, read, update and delete operations for Banco entities through an IBancoDAO
 * injected in the constructor. Each public operation (Save, FindById, FindAll, Update, Delete)
 * forwards to a matching method with the SL suffix, which does the work, so any change in behavior
 * belongs in the SL methods. Save is the only path that calls the base class's
 * ExisteEntidadPorClave on the Clave property before persisting; Update goes straight to the DAO.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosBanco : ServiciosBarraBotones<Banco, int>, IServiciosBanco 
    {
        #region Propiedades y Variables

        /// <summary>
        /// The same DAO is passed to the base constructor; this field keeps it typed as IBancoDAO
        /// so the SL methods can call it directly.
        /// </summary>
        private readonly IBancoDAO _DAO;

        #endregion

        #region Constructores

        public ServiciosBanco(IBancoDAO dao) : base(dao)
        {

            _DAO = dao;

        }

        #endregion



        #region IGenericServices<Banco> Members

        public Banco Save(Banco entity)
        {
            return SaveSL(entity);
        }

        public Banco SaveSL(Banco entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            string[] propiedadesUnicas = { "Clave" };

            // This runs before _DAO.Save, so if the base-class check throws, nothing is saved. The
            // array names the property whose value is passed next.
            ExisteEntidadPorClave(propiedadesUnicas, entity.Clave);

            return _DAO.Save(entity);
        }

        public Banco FindById(int id)
        {
            return FindByIdSL(id);
        }

        public Banco FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Banco> FindAll()
        {
            return FindAllSL();
        }

        public IList<Banco> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public Banco Update(Banco entity)
        {
            return UpdateSL(entity);
        }

        public Banco UpdateSL(Banco entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // No Clave check runs on this path, unlike SaveSL.
            return _DAO.Update(entity);
        }

        public void Delete(Banco entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(Banco entity)
        {
            _DAO.MakeTransient(entity);
        }

        #endregion


    }
}
