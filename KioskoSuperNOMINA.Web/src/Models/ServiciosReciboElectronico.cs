/*
 * Service layer for ReciboElectronico records, built on the ServiciosBarraBotones base and one
 * IReciboElectronicoDAO. The standard operations (Save, FindById, FindAll, Update, Delete) each
 * forward to an SL-suffixed twin that calls the DAO directly, with no key lookup or field changes
 * along the way. ObtenerReciboElectronico is the one extra operation and has no SL twin. The
 * constructor's DAO is shared with the base class and kept in _DAO.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosReciboElectronico : ServiciosBarraBotones<KioskoSuperNOMINA.Core.ReciboElectronico, int>,
        IServiciosReciboElectronico
    {
        /// <summary>
        /// Same instance given to base(dao); stored with its specific type so
        /// ObtenerReciboElectronico can be called.
        /// </summary>
        private readonly IReciboElectronicoDAO _DAO;

        public ServiciosReciboElectronico(IReciboElectronicoDAO dao) : base(dao)
        {
            _DAO = dao;
        }

        /// <summary>
        /// Takes and returns a Recibo rather than a ReciboElectronico, and hands it unchanged to
        /// the DAO method of the same name; whatever that DAO returns comes back as is.
        /// </summary>
        public KioskoSuperNOMINA.Core.Recibo ObtenerReciboElectronico(
            KioskoSuperNOMINA.Core.Recibo entity)
        {
            return _DAO.ObtenerReciboElectronico(entity);
        }

        #region IServiciosReciboElectronico MembersKioskoSuperNOMINA.Core.ReciboElectronico SaveSL(ReciboElectronico entity);

        public KioskoSuperNOMINA.Core.ReciboElectronico Save(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.ReciboElectronico SaveSL(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            // The entity is saved as received: unlike the Agrupacion service, no
            // ExisteEntidadPorClave call precedes it.
            return _DAO.Save(entity);
        }
        #endregion

        #region IServiciosReciboElectronico MembersKioskoSuperNOMINA.Core.ReciboElectronico FindById(Int32 id);

        public KioskoSuperNOMINA.Core.ReciboElectronico FindById(int id)
        {
            return FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.ReciboElectronico FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region IServiciosReciboElectronico MembersIList<ReciboElectronico> FindAll();

        public IList<KioskoSuperNOMINA.Core.ReciboElectronico> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.ReciboElectronico> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region IServiciosReciboElectronico MembersReciboElectronico Update(ReciboElectronico entity);
        public KioskoSuperNOMINA.Core.ReciboElectronico Update(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            return UpdateSL(entity);
        }
        public KioskoSuperNOMINA.Core.ReciboElectronico UpdateSL(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            return _DAO.Update(entity);
        }
        #endregion

        #region IServiciosReciboElectronico MembersvoidDelete(ReciboElectronico entity);
        public void Delete(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.ReciboElectronico entity)
        {
            // Removal goes through the DAO's MakeTransient.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
