/*
 * Wraps a data access object for holiday detail records behind a service interface. Each public
 * operation calls a same-named method ending in SL, and that method calls the DAO directly. The
 * constructor hands the same DAO both to the base class and to a field. The class holds no other
 * state, so its methods need no particular call order.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosDiaFestivoDetalle : ServiciosBarraBotones<DiaFestivoDetalle, int>, IServiciosDiaFestivoDetalle
    {
        /// <summary>
        /// Typed reference to the same DAO given to the base class; every method below reaches
        /// storage through it.
        /// </summary>
        private readonly IDiaFestivoDetalleDAO _DAO;

        public ServiciosDiaFestivoDetalle(IDiaFestivoDetalleDAO dao): base(dao) 
        {
            _DAO = dao;
        }

        /// <summary>
        /// Looks up details by the given identifier, returning the DAO's list unchanged.
        /// </summary>
        public List<DiaFestivoDetalle> ObtenerFestivosEjercicio(int idDiaFestivo)
        {
            return _DAO.ObtenerFestivosEjercicio(idDiaFestivo);
        }

        public DiaFestivoDetalle Save(DiaFestivoDetalle entity)
        {
            return SaveSL(entity);
        }

        public DiaFestivoDetalle SaveSL(DiaFestivoDetalle entity)
        {
            IApplicationContext contexto = ContextRegistry.GetContext();
            IServiciosEmpresa servEmpresa = (IServiciosEmpresa)contexto.GetObject("ServiciosEmpresa");

            // The entity goes to the DAO as received; the DAO's returned instance is the result.
            return _DAO.Save(entity);
        }

        public DiaFestivoDetalle FindById(int id)
        {
            return FindByIdSL(id);
        }

        public DiaFestivoDetalle FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<DiaFestivoDetalle> FindAll()
        {
            return FindAllSL();
        }
        public IList<DiaFestivoDetalle> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public DiaFestivoDetalle Update(DiaFestivoDetalle entity)
        {
            return UpdateSL(entity);
        }

        public DiaFestivoDetalle UpdateSL(DiaFestivoDetalle entity)
        {
            IApplicationContext contexto = ContextRegistry.GetContext();
            IServiciosEmpresa servEmpresa = (IServiciosEmpresa)contexto.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        public void Delete(DiaFestivoDetalle entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(DiaFestivoDetalle entity)
        {
            // Deletion calls the DAO's MakeTransient and returns nothing to the caller.
            _DAO.MakeTransient(entity);
        }
    }
}
