/*
 * Manages severance settlement requests by wrapping an ISolicitudFiniquitoDAO, with each public
 * CRUD member delegating to an SL counterpart. The save and update paths stamp audit data before
 * calling the DAO. Saving records the creation time, resolves the session user's key to a user id
 * through the ServiciosUsuario object looked up by name in the Spring context, and forces the
 * state. Updating stamps the change time and, for authorized or rejected requests, also stamps the
 * authorizer and authorization time. CambiarEstado reads a request, sets its state and then goes
 * through the same update path.
 */
using System;
using System.Collections.Generic;
using System.Web;
using KioskoSuperNOMINA.Core;
using VelleLio.Base.View;
using System.Collections;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context.Support;
using Spring.Context;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Service for severance settlement requests; a new request waits as pending for its
    /// supervisors' authorization.
    /// </summary>
    public class ServiciosSolicitudFiniquito : ServiciosBarraBotones<SolicitudFiniquito, int>, IServiciosSolicitudFiniquito
    {
        private readonly ISolicitudFiniquitoDAO _DAO;

        /// <summary>
        /// A session accessor is created per service instance; its idUsuario is read as a user key
        /// in both SaveSL and UpdateSL.
        /// </summary>
        SessionManager sm = new SessionManager();

        public ServiciosSolicitudFiniquito(ISolicitudFiniquitoDAO dao) : base(dao)
        {
            this._DAO = dao;
        }

        public List<SolicitudFiniquito> ObtenerFiniquitosPendientes(int idUsuario)
        {
            return _DAO.ObtenerFiniquitosPendientes(idUsuario);
        }

        public void CambiarEstado(int idSolicitud, EnumEstadoSolicitudFiniquito estado, int idSupervisor)
        {
            SolicitudFiniquito sol = this.FindById(idSolicitud);
            sol.Estado = estado;
            // The supervisor id set here survives only for states other than Autorizado and
            // Rechazado. For those two states, UpdateSL replaces UsuarioAutoriza with the session
            // user's resolved id and sets FechaAutorizacion again.
            sol.UsuarioAutoriza = new UsuarioDTO() { Id = idSupervisor };
            sol.FechaAutorizacion = DateTime.Now;
            this.Update(sol);
        }

        public SolicitudFiniquito Save(SolicitudFiniquito entity)
        {
            return this.SaveSL(entity);
        }

        public SolicitudFiniquito SaveSL(SolicitudFiniquito entity)
        {

            IApplicationContext resolver = ContextRegistry.GetContext();
            // The service is resolved by name from the Spring context on every call, and the as
            // cast yields null if the registered object does not implement IServiciosUsuario.
            IServiciosUsuario servUsuario = resolver.GetObject("ServiciosUsuario") as IServiciosUsuario;

            if (entity.InformacionGenerica == null)
                entity.InformacionGenerica = new InformacionGenerica();

            entity.InformacionGenerica.Alta = DateTime.Now;
            entity.InformacionGenerica.CodigoPersona = new UsuarioDTO() { Id = servUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario)) };
            // Any incoming state is replaced: a new request waits as pending, the state
            // ObtenerFiniquitosPendientes lists for SupervisorFiniquitos1..3.
            entity.Estado = EnumEstadoSolicitudFiniquito.Pendiente;
            
            string[] propertyName = new string[] { "Clave" };
            // Runs the base-class lookup on the Clave property before the DAO save.
            this.ExisteEntidadPorClave(propertyName, new object[] { entity.Clave });

            return this._DAO.Save(entity);
        }

        public SolicitudFiniquito FindById(int id)
        {
            return FindByIdSL(id);
        }

        public SolicitudFiniquito FindByIdSL(int id)
        {
            return this._DAO.FindById(id);
        }

        public IList<SolicitudFiniquito> FindAll()
        {
            return FindAllSL();
        }

        public IList<SolicitudFiniquito> FindAllSL()
        {
            return this._DAO.FindAll();
        }

        public SolicitudFiniquito Update(SolicitudFiniquito entity)
        {
            return this.UpdateSL(entity);
        }

        public SolicitudFiniquito UpdateSL(SolicitudFiniquito entity)
        {

            IApplicationContext resolver = ContextRegistry.GetContext();
            IServiciosUsuario servUsuario = resolver.GetObject("ServiciosUsuario") as IServiciosUsuario;

            if (entity.InformacionGenerica == null)
                entity.InformacionGenerica = new InformacionGenerica();            

            entity.InformacionGenerica.Cambio = DateTime.Now;

            if (entity.Estado == EnumEstadoSolicitudFiniquito.Autorizado || entity.Estado == EnumEstadoSolicitudFiniquito.Rechazado)
            {
                entity.UsuarioAutoriza = new UsuarioDTO() { Id = servUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario)) };
                entity.FechaAutorizacion = DateTime.Now;
            }

            return this._DAO.Update(entity);
        }

        public void Delete(SolicitudFiniquito entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(SolicitudFiniquito entity)
        {
            // As in the other services, deletion uses MakeTransient.
            this._DAO.MakeTransient(entity);
        }

    }
}
