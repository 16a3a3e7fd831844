/*
 * Service layer for Agrupacion records, built on the ServiciosBarraBotones base and one
 * IAgrupacionDAO. Each public operation (Save, FindById, FindAll, Update, Delete) forwards to a
 * twin with the SL suffix, and that twin does the work through the DAO. Logic added only to a
 * plain method is therefore skipped by callers that call the SL version directly. The same DAO
 * object goes to the base constructor and is kept in _DAO, so base-class helpers and this class
 * use one data source.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosAgrupacion : ServiciosBarraBotones<KioskoSuperNOMINA.Core.Agrupacion, int>,
        IServiciosAgrupacion
    {
        /// <summary>
        /// Kept with its specific interface type so this class can call the DAO's own members; it
        /// is the same instance passed to base(dao).
        /// </summary>
        private readonly IAgrupacionDAO _DAO;

        public ServiciosAgrupacion(IAgrupacionDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }
        #region IServiciosAgrupacion MembersKioskoSuperNOMINA.Core.Agrupacion SaveSL(Agrupacion entity);

        public KioskoSuperNOMINA.Core.Agrupacion Save(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.Agrupacion SaveSL(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            Spring.Context.IApplicationContext ap = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa ss = (IServiciosEmpresa)ap.GetObject("ServiciosEmpresa");

            // Before saving, the entity's Clave goes to the base-class ExisteEntidadPorClave under
            // the field name "Clave", so that lookup always runs ahead of the DAO save; UpdateSL
            // makes no such call.
            ExisteEntidadPorClave(new string[] { "Clave" }, new object[] { entity.Clave });
            return _DAO.Save(entity);
        }
        #endregion

        #region IServiciosAgrupacion MembersKioskoSuperNOMINA.Core.Agrupacion FindById(Int32 id);

        public KioskoSuperNOMINA.Core.Agrupacion FindById(int id)
        {
            return FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.Agrupacion FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region IServiciosAgrupacion MembersIList<Agrupacion> FindAll();

        public IList<KioskoSuperNOMINA.Core.Agrupacion> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.Agrupacion> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region IServiciosAgrupacion MembersAgrupacion Update(Agrupacion entity);
        public KioskoSuperNOMINA.Core.Agrupacion Update(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            return UpdateSL(entity);
        }
        public KioskoSuperNOMINA.Core.Agrupacion UpdateSL(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            Spring.Context.IApplicationContext ap = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa ss = (IServiciosEmpresa)ap.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }
        #endregion

        #region IServiciosAgrupacion MembersvoidDelete(Agrupacion entity);
        public void Delete(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.Agrupacion entity)
        {
            // Removal goes through the DAO's MakeTransient, and the entity is passed as given.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
