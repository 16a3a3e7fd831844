/*
 * Business-layer service for HistoricoNominaDTO records that passes every call to the injected
 * DAO. Save, FindById, FindAll, Update and Delete each just call their "SL" counterpart, which
 * does the real work. The two ObtenerRelacionNomina methods pass the caller's HQL text and
 * parameter straight to the DAO without checking them. Save and Update first look up
 * "ServiciosEmpresa" in the Spring application context before reaching the DAO.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context.Support;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosHistoricoNominaDTO : ServiciosBarraBotones<HistoricoNominaDTO, int>, IServiciosHistoricoNominaDTO
    {
        private readonly IHistoricoNominaDTODAO _DAO;

        /// <summary>
        /// The same DAO goes to the base class and into _DAO, so calls made here and calls made by
        /// the base class use one data-access object.
        /// </summary>
        public ServiciosHistoricoNominaDTO(IHistoricoNominaDTODAO dao) : base(dao)
        {
            _DAO = dao;
        }

         public List<HistoricoNominaDTO> ObtenerRelacionNomina(string hql)
        {
            return _DAO.ObtenerRelacionNomina(hql);
        }
         public List<HistoricoNominaDTO> ObtenerRelacionNominaDispersion(string hql,string param)
        {
            return _DAO.ObtenerRelacionNominaDispersion(hql, param);
        }

        #region Save

        public HistoricoNominaDTO Save(HistoricoNominaDTO entity)
        {
            return SaveSL(entity);
        }

        public HistoricoNominaDTO SaveSL(HistoricoNominaDTO entity)
        {
            var cl = ContextRegistry.GetContext();
            // If the context has no "ServiciosEmpresa" object, or it does not implement
            // IServiciosEmpresa, an exception is thrown here and the entity is not saved.
            var cs = (IServiciosEmpresa) cl.GetObject("ServiciosEmpresa");

        
            return _DAO.Save(entity);
        }

        #endregion

        #region FindById

        public HistoricoNominaDTO FindById(int id)
        {
            return FindByIdSL(id);
        }

        public HistoricoNominaDTO FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        #endregion

        #region FindAll

        public IList<HistoricoNominaDTO> FindAll()
        {
            return FindAllSL();
        }

        public IList<HistoricoNominaDTO> FindAllSL()
        {
            return _DAO.FindAll();
        }

        #endregion

        #region Update

        public HistoricoNominaDTO Update(HistoricoNominaDTO entity)
        {
            return UpdateSL(entity);
        }

        public HistoricoNominaDTO UpdateSL(HistoricoNominaDTO entity)
        {
            var cl = ContextRegistry.GetContext();
            // As in SaveSL, a failed lookup or cast here stops the update before _DAO.Update runs.
            var cs = (IServiciosEmpresa) cl.GetObject("ServiciosEmpresa");
               
            return _DAO.Update(entity);
        }

        #endregion

        #region Delete

        public void Delete(HistoricoNominaDTO entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(HistoricoNominaDTO entity)
        {
            // Delete goes through MakeTransient on the DAO, not a method named Delete, so any
            // delete behaviour depends on that DAO method.
            _DAO.MakeTransient(entity);
        }

        #endregion

    }
}
