/*
 * Business service for TipoDescuentoInfonavit catalog entries, reached through
 * IServiciosTipoDescuentoInfonavit and backed by an ITipoDescuentoInfonavitDAO. Save, FindById,
 * FindAll, Update and Delete each delegate to an SL counterpart, and the SL methods call the DAO.
 * Saving first passes the entity's Clave to the inherited ExisteEntidadPorClave, while updating
 * goes straight to the DAO.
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
    public class ServiciosTipoDescuentoInfonavit : ServiciosBarraBotones<KioskoSuperNOMINA.Core.TipoDescuentoInfonavit, int>, KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosTipoDescuentoInfonavit
    {
        /// <summary>
        /// The DAO passed to the base constructor, kept here with its specific interface type for
        /// direct calls.
        /// </summary>
        private readonly KioskoSuperNOMINA.Core.DataInterfaces.ITipoDescuentoInfonavitDAO _DAO;

        public ServiciosTipoDescuentoInfonavit(KioskoSuperNOMINA.Core.DataInterfaces.ITipoDescuentoInfonavitDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit Save(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit SaveSL(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            // Application Context.
            IApplicationContext ctx = ContextRegistry.GetContext();

            // The cast throws if the object registered under this name in the Spring context is
            // not an IServiciosEmpresa, which aborts SaveSL.
            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Verificar existencia de clave.
            string[] propParaValidar = { "Clave" };
            // Sends the property list { "Clave" } and the entity's Clave value to the base class
            // before persisting. A throw here prevents the DAO save, and a null entity throws at
            // entity.Clave.
            this.ExisteEntidadPorClave(propParaValidar, entity.Clave);

            return this._DAO.Save(entity);
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit FindByIdSL(int id)
        {
            // The DAO performs the lookup; whatever it returns for an unknown id is passed back to
            // the caller unchanged.
            return this._DAO.FindById(id);
        }

        public IList<KioskoSuperNOMINA.Core.TipoDescuentoInfonavit> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.TipoDescuentoInfonavit> FindAllSL()
        {
            return this._DAO.FindAll();
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit Update(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            return UpdateSL(entity);
        }

        public KioskoSuperNOMINA.Core.TipoDescuentoInfonavit UpdateSL(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            // Application Context.
            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosEmpresa serviciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Updates skip the Clave check that SaveSL performs, so a changed Clave reaches the
            // DAO without that call.
            return this._DAO.Update(entity);
        }

        public void Delete(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.TipoDescuentoInfonavit entity)
        {
            // Deletion is done by the DAO's MakeTransient on the given instance.
            this._DAO.MakeTransient(entity);
        }

    }
}
