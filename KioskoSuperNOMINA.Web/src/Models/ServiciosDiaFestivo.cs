/*
 * Manages DiaFestivo records and their Detalle children through an injected IDiaFestivoDAO, and
 * exposes a per-year query that returns DiaFestivoDetalle rows. The public CRUD methods forward to
 * their SL counterparts. Before saving or updating, the SL methods overwrite Nombre with the text
 * of Clave and point every detail back at its parent, so the children carry the parent link when
 * the DAO persists them. Update also passes the entity returned by the DAO to EliminarDetalles.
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
    public class ServiciosDiaFestivo : ServiciosBarraBotones<DiaFestivo, int>, IServiciosDiaFestivo
    {
        #region Propiedades y Variables

        private readonly IDiaFestivoDAO _DAO;

        #endregion

        #region Constructores

        public ServiciosDiaFestivo(IDiaFestivoDAO dao) : base(dao)
        {

            _DAO = dao;

        }

        #endregion


         #region IServiciosDiaFestivo Members

        public List<DiaFestivoDetalle> ObtenerDiasFestivosPorAnio(int anio)
        {
            // Returns the DAO's list as is; no filtering or ordering is done here.
            return _DAO.ObtenerDiasFestivosPorAnio(anio);
        }

        #endregion

         #region IGenericServices<DiaFestivo> Members


        public DiaFestivo Save(DiaFestivo entity)
        {
            return SaveSL(entity);
        }

        public DiaFestivo SaveSL(DiaFestivo entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            // Nombre is derived rather than taken from input: any value the caller set is replaced
            // by Clave's string form.
            entity.Nombre = entity.Clave.ToString();
            // Links each detail to its parent before the save so the whole graph handed to the DAO
            // is connected. A null Detalle collection throws here, before anything is saved.
            foreach (var detalle  in entity.Detalle)
            {
                detalle.DiaFestivo = entity;
            }
            return _DAO.Save(entity);
        }

        public DiaFestivo FindById(int id)
        {
            return FindByIdSL(id);
        }

        public DiaFestivo FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<DiaFestivo> FindAll()
        {
            return FindAllSL();
        }

        public IList<DiaFestivo> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public DiaFestivo Update(DiaFestivo entity)
        {
            return UpdateSL(entity);
        }

        public DiaFestivo UpdateSL(DiaFestivo entity)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            entity.Nombre = entity.Clave.ToString();

             // Same back-reference step as in SaveSL; it also covers details added since the
             // entity was loaded.
             foreach (var detalle in entity.Detalle)
            {
                detalle.DiaFestivo = entity;
            }

            var diaFestivo = _DAO.Update(entity);

            // Runs after Update and receives the instance Update returned, not the argument; that
            // same instance is what the method returns.
            _DAO.EliminarDetalles(diaFestivo);

            return diaFestivo;
        }

        public void Delete(DiaFestivo entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(DiaFestivo entity)
        {
            _DAO.MakeTransient(entity);
        }

        #endregion


    }
}
