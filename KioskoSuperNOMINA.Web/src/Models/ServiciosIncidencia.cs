/*
 * Business-layer service for Incidencia records that passes CRUD calls to the injected DAO. Each
 * public method calls its "SL" counterpart. Only saving adds a rule: the base class's
 * ExisteEntidadPorClave check runs on the entity's Clave before the DAO writes anything. Updates
 * and deletes go to the DAO unchecked.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosIncidencia : ServiciosBarraBotones<Incidencia, int>, IServiciosIncidencia
    {
        private readonly IIncidenciaDAO _DAO;

        public ServiciosIncidencia(IIncidenciaDAO dao):base(dao)
        {
            _DAO = dao;
        }

        #region Save
        public Incidencia Save(Incidencia entity)
        {
            return SaveSL(entity);
        }

        public Incidencia SaveSL(Incidencia entity)
        {
            // The check uses only the "Clave" property with this entity's value, and it runs
            // before _DAO.Save, so whatever the base class does for an existing Clave happens
            // before any insert.
            ExisteEntidadPorClave(new string[] { "Clave" }, new object[] { entity.Clave });
            return _DAO.Save(entity);
        }
        #endregion

        #region FindById
        public Incidencia FindById(int id)
        {
            return FindByIdSL(id);
        }

        public Incidencia FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region FindAll
        public IList<Incidencia> FindAll()
        {
            return FindAllSL();
        }

        public IList<Incidencia> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region Update
        public Incidencia Update(Incidencia entity)
        {
            return UpdateSL(entity);
        }

        public Incidencia UpdateSL(Incidencia entity)
        {
            // Unlike SaveSL, no Clave check runs here, so an update reaches the DAO with whatever
            // Clave the entity has.
            return _DAO.Update(entity);
        }
        #endregion

        #region Delete
        public void Delete(Incidencia entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(Incidencia entity)
        {
            // Removal goes through MakeTransient on the DAO.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
