/*
 * Business-layer service for TipoVivienda records that passes CRUD calls to the injected DAO
 * through paired public and "SL" methods. Save resolves "ServiciosEmpresa" from the Spring
 * context, runs the base-class Clave check, and only then saves. Update does the same context
 * lookup but no Clave check. Reads and deletes go straight to the DAO.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context.Support;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosTipoVivienda: ServiciosBarraBotones<TipoVivienda, int>, IServiciosTipoVivienda
    {
        private readonly ITipoViviendaDAO _DAO;

        public ServiciosTipoVivienda(ITipoViviendaDAO dao):base(dao)
        {
            _DAO = dao;

        }
        #region Save
        public TipoVivienda Save(TipoVivienda entity)
        {
            return SaveSL(entity);
        }

        public TipoVivienda SaveSL(TipoVivienda entity)
        {
            var cl=ContextRegistry.GetContext();
            // A missing "ServiciosEmpresa" object or a failed cast throws here, so neither the
            // Clave check nor the save runs.
            var cs = (IServiciosEmpresa)cl.GetObject("ServiciosEmpresa");
            
            // Runs only after the context lookup succeeds and before _DAO.Save, so whatever the
            // base-class check does on a matching Clave comes ahead of the insert.
            ExisteEntidadPorClave(new string[]{"Clave"}, new object[]{entity.Clave});

            return _DAO.Save(entity);
        }
        #endregion

        #region FindById
        public TipoVivienda FindById(int id)
        {
            return FindByIdSL(id);
        }

        public TipoVivienda FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region FindAll
        public IList<TipoVivienda> FindAll()
        {
            return FindAllSL();
        }

        public IList<TipoVivienda> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region Update
        public TipoVivienda Update(TipoVivienda entity)
        {
            return UpdateSL(entity);
        }

        public TipoVivienda UpdateSL(TipoVivienda entity)
        {
            var cl = ContextRegistry.GetContext();
            // Only the context lookup comes before the update; the Clave is not checked again, so
            // changing it here skips the check SaveSL applies.
            var cs = (IServiciosEmpresa)cl.GetObject("ServiciosEmpresa");
          
            return _DAO.Update(entity);
        }
        #endregion

        #region Delete
        public void Delete(TipoVivienda entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(TipoVivienda entity)
        {
            // Deletion goes through MakeTransient, as in the other services.
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
