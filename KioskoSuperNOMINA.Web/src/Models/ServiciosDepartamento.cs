/*
 * Provides create, read, update and delete operations for Departamento entities through an
 * IDepartamentoDAO handed to the constructor and shared with the base class. The public methods
 * Save, FindById, FindAll, Update and Delete each forward to their SL counterpart, so logic added
 * to a public method alone would be bypassed by callers of the SL versions. Before inserting,
 * SaveSL calls the base class's ExisteEntidadPorClave with the property name "Clave" and the
 * entity's Clave value; updates and deletes go to the DAO without that call.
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
    public class ServiciosDepartamento : ServiciosBarraBotones<Departamento, int>, IServiciosDepartamento
    {
        #region Propiedades y Variables

        /// <summary>
        /// Kept typed as IDepartamentoDAO so the SL methods can reach the DAO directly.
        /// </summary>
        private readonly IDepartamentoDAO _DAO;
      

        #endregion

        #region Constructores

        public ServiciosDepartamento(IDepartamentoDAO dao) : base(dao)
        {

            _DAO = dao;

        }

        #endregion



        #region IGenericServices<Departamento> Members

        public Departamento Save(Departamento entity)
        {
            return SaveSL(entity);
        }

        public Departamento SaveSL(Departamento entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            string[] propiedadesUnicas = { "Clave" };
  
            // This call comes before _DAO.Save, so an exception from it prevents the insert.
            ExisteEntidadPorClave(propiedadesUnicas, entity.Clave);

            return _DAO.Save(entity);
        }

        public Departamento FindById(int id)
        {
            return FindByIdSL(id);
        }

        public Departamento FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Departamento> FindAll()
        {
            return FindAllSL();
        }

        public IList<Departamento> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public Departamento Update(Departamento entity)
        {
            return UpdateSL(entity);
        }

        public Departamento UpdateSL(Departamento entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(Departamento entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(Departamento entity)
        {
            // Deletion is done by the DAO's MakeTransient.
            _DAO.MakeTransient(entity);
        }

        #endregion


    }
}
