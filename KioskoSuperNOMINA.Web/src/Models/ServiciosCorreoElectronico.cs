/*
 * Gives save, lookup, list, update and delete for CorreoElectronico entities by passing each call
 * straight to the injected e-mail data-access object. Unlike its sibling services, it has no SL
 * split, no Spring context lookups and no key checks.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosCorreoElectronico : ServiciosBarraBotones<CorreoElectronico, int>
        , IServiciosCorreoElectronico
    {
        /// <summary>
        /// This field is not readonly, but only the constructor assigns it.
        /// </summary>
        private ICorreoElectronicoDAO _DAO;

        public ServiciosCorreoElectronico(ICorreoElectronicoDAO dao)
            : base(dao)
        { _DAO = dao; }

        public CorreoElectronico Save(CorreoElectronico entity)
        {
            return _DAO.Save(entity);
        }

        public CorreoElectronico FindById(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<CorreoElectronico> FindAll()
        {
            return _DAO.FindAll();
        }

        public CorreoElectronico Update(CorreoElectronico entity)
        {
            return _DAO.Update(entity);
        }

        public void Delete(CorreoElectronico entity)
        {
            // Deletion is done through MakeTransient with no prior checks.
            _DAO.MakeTransient(entity);
        }
    }
}
