/*
 * Service layer for CausaBajaFiniquito records, built on the ServiciosBarraBotones base and one
 * ICausaBajaFiniquitoDAO. Each public method (Save, FindById, FindAll, Update, Delete) delegates
 * to an SL-suffixed twin, and only the twin talks to the DAO. Changes meant for both entry points
 * belong in the SL method. The DAO given to the constructor is shared with the base class and kept
 * in _DAO.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosCausaBajaFiniquito : ServiciosBarraBotones<KioskoSuperNOMINA.Core.CausaBajaFiniquito, int>, IServiciosCausaBajaFiniquito
    {
        /// <summary>
        /// Same object handed to base(dao), typed as ICausaBajaFiniquitoDAO so its specific members
        /// are reachable here.
        /// </summary>
        private readonly ICausaBajaFiniquitoDAO _DAO;



        public ServiciosCausaBajaFiniquito(ICausaBajaFiniquitoDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }

        #region IServiciosCausaBajaFiniquito MembersKioskoSuperNOMINA.Core.CausaBajaFiniquito SaveSL(CausaBajaFiniquito entity);

        public KioskoSuperNOMINA.Core.CausaBajaFiniquito Save(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.CausaBajaFiniquito SaveSL(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            // The Clave value is sent, paired with the field name "Clave", to the base-class
            // ExisteEntidadPorClave before the save, so the key lookup always comes first.
            ExisteEntidadPorClave(new string[] { "Clave" }, new object[] { entity.Clave });
            return _DAO.Save(entity);
        }
        #endregion

        #region IServiciosCausaBajaFiniquito MembersKioskoSuperNOMINA.Core.CausaBajaFiniquito FindById(Int32 id);

        public KioskoSuperNOMINA.Core.CausaBajaFiniquito FindById(int id)
        {
            return FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.CausaBajaFiniquito FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region IServiciosCausaBajaFiniquito MembersIList<CausaBajaFiniquito> FindAll();

        public IList<KioskoSuperNOMINA.Core.CausaBajaFiniquito> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.CausaBajaFiniquito> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region IServiciosCausaBajaFiniquito MembersCausaBajaFiniquito Update(CausaBajaFiniquito entity);
        public KioskoSuperNOMINA.Core.CausaBajaFiniquito Update(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            return UpdateSL(entity);
        }
        public KioskoSuperNOMINA.Core.CausaBajaFiniquito UpdateSL(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            // No key lookup runs here, unlike SaveSL: the entity goes straight to the DAO's Update
            // and its result is returned.
            return _DAO.Update(entity);
        }
        #endregion

        #region IServiciosCausaBajaFiniquito MembersvoidDelete(CausaBajaFiniquito entity);
        public void Delete(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.CausaBajaFiniquito entity)
        {
            // Deletion is MakeTransient on the DAO; no checks run first.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
