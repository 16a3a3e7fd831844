/*
 * Manages incidence requests through an ISolicitudIncidenciaDAO, with public CRUD members
 * delegating to SL counterparts. Saving takes the next key from the DAO, fills in creation data,
 * and swaps the requester's user key for a user id via the ServiciosUsuario object from the Spring
 * context. It may also promote a pending request to authorized based on its incidence key.
 * Updating only stamps the change time, so the supervisor, date and comment set by CambiarEstado
 * are stored as given. Queries for a user's requests or for pending ones are forwarded to the DAO.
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
    public class ServiciosSolicitudIncidencia : ServiciosBarraBotones<SolicitudIncidencia, int>, IServiciosSolicitudIncidencia
    {
        private readonly ISolicitudIncidenciaDAO _DAO;

        SessionManager sm = new SessionManager();

        public ServiciosSolicitudIncidencia(ISolicitudIncidenciaDAO dao) : base(dao)
        {
            this._DAO = dao;
        }

        /// <summary>
        /// periodo, incidencia and estatus default to 0 when callers omit them and are passed to
        /// the DAO unchanged.
        /// </summary>
        public List<SolicitudIncidencia> ObtenerIncidenciasUsuario(int idUsuario, int nivel, int periodo = 0, int incidencia = 0, int estatus = 0)
        {
            return _DAO.ObtenerIncidenciasUsuario(idUsuario, nivel, periodo, incidencia, estatus);
        }

        public void CambiarEstado(int idSolicitud, EnumEstadoSolicitudIncidencia estado, int idSupervisor, string comentario) {
            // Reads through FindById and writes through Update, so UpdateSL stamps the change
            // time.
            SolicitudIncidencia sol = this.FindById(idSolicitud);
            sol.Estado = estado;
            sol.SupervisorAutoriza = new UsuarioDTO(){Id = idSupervisor};
            sol.FechaAutorizacion = DateTime.Now;
            // The comment is stored for every state change, not only for rejections, and the
            // caller's value (null included) replaces any previous one.
            sol.ComentarioRechazado = comentario;
            this.Update(sol);
        }

        public List<SolicitudIncidencia> ObtenerIncidenciasPendientes(int idUsuario, int nivel, int estado = 0) {
            return _DAO.ObtenerIncidenciasPendientes(idUsuario, nivel, estado);
        }

        public SolicitudIncidencia Save(SolicitudIncidencia entity) {
            return this.SaveSL(entity);
        }        

        public SolicitudIncidencia SaveSL(SolicitudIncidencia entity)
        {
            
            IApplicationContext resolver = ContextRegistry.GetContext();
            // Looked up by name on each call and used to map the requester's key to a user id.
            IServiciosUsuario servUsuario = resolver.GetObject("ServiciosUsuario") as IServiciosUsuario;

            // The key always comes from the DAO, so any Clave set by the caller is overwritten
            // before the existence check below.
            int cveSol = _DAO.ObtenerClaveSiguiente();
            entity.Clave = cveSol;

            // Without general information the requester is the session user, as in the other request services.
            if (entity.InformacionGenerica == null)
                entity.InformacionGenerica = new InformacionGenerica() { CodigoPersona = new UsuarioDTO() { Id = Convert.ToInt32(sm.idUsuario) } };

            entity.InformacionGenerica.Alta = DateTime.Now;
            // CodigoPersona arrives holding a user key in its Id, which is swapped here for the
            // user id.
            entity.InformacionGenerica.CodigoPersona = new UsuarioDTO() {Id = servUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(entity.InformacionGenerica.CodigoPersona.Id))};

            // Only a pending request can change here: incidence clave 35 makes it Autorizado, any
            // other keeps it Pendiente, and requests arriving in another state keep that state.
            if (entity.Estado == EnumEstadoSolicitudIncidencia.Pendiente) {
                if (entity.Incidencia.Clave == 35)
                {
                    /* Si es sustitucion de descanso, se autoriza automatico */
                    entity.Estado = EnumEstadoSolicitudIncidencia.Autorizado;
                }
                else {
                    entity.Estado = EnumEstadoSolicitudIncidencia.Pendiente;
                }
            }

            string[] propertyName = new string[] { "Clave" };
            this.ExisteEntidadPorClave(propertyName, new object[] { entity.Clave });

            return this._DAO.Save(entity);            
            
        }

        public IList<SolicitudIncidencia> FindByQueryFiltered(String query)
        {
            // The query string goes to the DAO as is, together with the fixed arguments 0 and
            // 100000.
            return _DAO.FindByQueryFiltered(query, 0, 100000);
        }

        public SolicitudIncidencia FindById(int id)
        {
            return FindByIdSL(id);
        }

        public SolicitudIncidencia FindByIdSL(int id)
        {
            return this._DAO.FindById(id);
        }

        public IList<SolicitudIncidencia> FindAll()
        {
            return FindAllSL();
        }

        public IList<SolicitudIncidencia> FindAllSL()
        {
            return this._DAO.FindAll();
        }

        public SolicitudIncidencia Update(SolicitudIncidencia entity)
        {
            return this.UpdateSL(entity);
        }

        public SolicitudIncidencia UpdateSL(SolicitudIncidencia entity)
        {

            IApplicationContext resolver = ContextRegistry.GetContext();
            IServiciosUsuario servUsuario = resolver.GetObject("ServiciosUsuario") as IServiciosUsuario;
            
            if (entity.InformacionGenerica == null)
                entity.InformacionGenerica = new InformacionGenerica();

            entity.InformacionGenerica.Cambio = DateTime.Now;
            
            return this._DAO.Update(entity);
        }

        public void Delete(SolicitudIncidencia entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(SolicitudIncidencia entity)
        {
            // Deletion uses the DAO's MakeTransient.
            this._DAO.MakeTransient(entity);
        }

    }
}
