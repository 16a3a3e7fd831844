/*
 * Business service for Secuela records that offers save, lookup by id, listing, update and delete
 * through IServiciosSecuela, handing each one to the injected ISecuelaDAO. Each public method just
 * forwards to a matching SL method, which does the work. Only SaveSL runs a Clave check before
 * writing; UpdateSL writes without it.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosSecuela : ServiciosBarraBotones<KioskoSuperNOMINA.Core.Secuela, int>, KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosSecuela
    {
        /// <summary>
        /// Same DAO given to the base constructor, kept here with its specific type so the SL
        /// methods can call it directly.
        /// </summary>
        private readonly KioskoSuperNOMINA.Core.DataInterfaces.ISecuelaDAO _DAO;

        public ServiciosSecuela(KioskoSuperNOMINA.Core.DataInterfaces.ISecuelaDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }

        public KioskoSuperNOMINA.Core.Secuela Save(KioskoSuperNOMINA.Core.Secuela entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.Secuela SaveSL(KioskoSuperNOMINA.Core.Secuela entity)
        {
            // Application Context.
            IApplicationContext ctx = ContextRegistry.GetContext();

            // Gets the object registered as "ServiciosEmpresa" from the Spring context; if that
            // object does not implement IServiciosEmpresa, the cast throws and the save stops
            // before anything is written.
            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Verificar existencia de clave.
            string[] propParaValidar = { "Clave" };
            // Runs before _DAO.Save, so anything it throws keeps the entity from being saved; a
            // null entity fails here when entity.Clave is read.
            this.ExisteEntidadPorClave(propParaValidar, entity.Clave);

            return this._DAO.Save(entity);
        }

        public KioskoSuperNOMINA.Core.Secuela FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.Secuela FindByIdSL(int id)
        {
            return this._DAO.FindById(id);
        }

        public IList<KioskoSuperNOMINA.Core.Secuela> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.Secuela> FindAllSL()
        {
            return this._DAO.FindAll();
        }

        public KioskoSuperNOMINA.Core.Secuela Update(KioskoSuperNOMINA.Core.Secuela entity)
        {
            return UpdateSL(entity);
        }

        public KioskoSuperNOMINA.Core.Secuela UpdateSL(KioskoSuperNOMINA.Core.Secuela entity)
        {
            // Application Context.
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Unlike SaveSL, no Clave check runs before the update.
            return this._DAO.Update(entity);
        }

        public void Delete(KioskoSuperNOMINA.Core.Secuela entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.Secuela entity)
        {
            // Removal goes through the DAO's MakeTransient.
            this._DAO.MakeTransient(entity);
        }

    }
}
