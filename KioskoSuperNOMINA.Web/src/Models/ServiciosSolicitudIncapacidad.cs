/*
 * Service layer for incapacity requests (SolicitudIncapacidad), built on the ServiciosBarraBotones
 * base and one ISolicitudIncapacidadDAO. Besides forwarding the standard operations to SL twins,
 * it offers per-user queries that go straight to the DAO. SaveSL is the only method that changes
 * the entity before storing it: it clears Secuela for low TipoIncapacidad claves, sets the state
 * of new requests, and stamps creation time and creator. The creator comes from a SessionManager
 * held by the instance and an IServiciosUsuario resolved by name from the Spring context.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosSolicitudIncapacidad : ServiciosBarraBotones<KioskoSuperNOMINA.Core.SolicitudIncapacidad, int>,
        IServiciosSolicitudIncapacidad
    {
        private readonly ISolicitudIncapacidadDAO _DAO;
        /// <summary>
        /// One SessionManager per service instance; SaveSL reads the current user's idUsuario from
        /// it.
        /// </summary>
        private VelleLio.Base.View.SessionManager sm = new VelleLio.Base.View.SessionManager();

        public ServiciosSolicitudIncapacidad(ISolicitudIncapacidadDAO dao)
            : base(dao)
        {
            _DAO = dao;
        }

        #region IServiciosSolicitudIncapacidad MembersKioskoSuperNOMINA.Core.SolicitudIncapacidad SaveSL(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity);

        /// <summary>
        /// Returns the DAO's list for the given user id; no SL twin and no filtering here.
        /// </summary>
        public List<KioskoSuperNOMINA.Core.SolicitudIncapacidad> ObtenerIncapacidadesUsuario(int idUsuario)
        {
            return _DAO.ObtenerIncapacidadesUsuario(idUsuario);
        }

        /// <summary>
        /// Looks up a single request for the user and issue date by passing both straight to the
        /// DAO.
        /// </summary>
        public KioskoSuperNOMINA.Core.SolicitudIncapacidad ObtenerIncapacidadesUsuarioFecha(int idUsuario, DateTime fechaExpedicion)
        {
            return _DAO.ObtenerIncapacidadesUsuarioFecha(idUsuario, fechaExpedicion);
        }

        public KioskoSuperNOMINA.Core.SolicitudIncapacidad Save(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            return SaveSL(entity);
        }

        public KioskoSuperNOMINA.Core.SolicitudIncapacidad SaveSL(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            Spring.Context.IApplicationContext ap = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa ss = (IServiciosEmpresa)ap.GetObject("ServiciosEmpresa");
            // Resolved by name from the Spring context; the cast throws if the object under
            // "ServiciosUsuario" does not implement IServiciosUsuario.
            IServiciosUsuario ssUser = (IServiciosUsuario)ap.GetObject("ServiciosUsuario");

            // Secuela is kept only when the type's Clave is 3 or more, e.g. Clave 2 clears it,
            // Clave 3 keeps it; a null TipoIncapacidad throws here.
            if (entity.TipoIncapacidad.Clave < 3)
                entity.Secuela = null;

            // Id 0 marks an unsaved entity, so only new requests are forced to Pendiente; existing
            // ones keep their state.
            if (entity.Id == 0)
                entity.Estado = KioskoSuperNOMINA.Core.EnumEstadoSolicitudIncapacidad.Pendiente;

            if (entity.InformacionGenerica == null)
                entity.InformacionGenerica = new KioskoSuperNOMINA.Core.InformacionGenerica();

            // Alta is overwritten with the local current time on every save, including resaves of
            // existing entities.
            entity.InformacionGenerica.Alta = DateTime.Now;

            // The session's idUsuario is converted to int and treated as a clave; the user service
            // turns it into the user Id placed in a fresh UsuarioDTO.
            entity.InformacionGenerica.CodigoPersona = new KioskoSuperNOMINA.Core.UsuarioDTO
            {
                Id = ssUser.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario))
            };

            return _DAO.Save(entity);
            
        }
        #endregion

        #region IServiciosSolicitudIncapacidad MembersKioskoSuperNOMINA.Core.SolicitudIncapacidad FindById(Int32 id);

        public KioskoSuperNOMINA.Core.SolicitudIncapacidad FindById(int id)
        {
            return FindByIdSL(id);
        }

        public KioskoSuperNOMINA.Core.SolicitudIncapacidad FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        #endregion

        #region IServiciosSolicitudIncapacidad MembersIList<KioskoSuperNOMINA.Core.SolicitudIncapacidad> FindAll();

        public IList<KioskoSuperNOMINA.Core.SolicitudIncapacidad> FindAll()
        {
            return FindAllSL();
        }

        public IList<KioskoSuperNOMINA.Core.SolicitudIncapacidad> FindAllSL()
        {
            return _DAO.FindAll();
        }
        #endregion

        #region IServiciosSolicitudIncapacidad MembersKioskoSuperNOMINA.Core.SolicitudIncapacidad Update(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity);
        public KioskoSuperNOMINA.Core.SolicitudIncapacidad Update(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            return UpdateSL(entity);
        }

        public KioskoSuperNOMINA.Core.SolicitudIncapacidad UpdateSL(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            Spring.Context.IApplicationContext ap = Spring.Context.Support.ContextRegistry.GetContext();
            IServiciosEmpresa ss = (IServiciosEmpresa)ap.GetObject("ServiciosEmpresa");

            // Update stores the entity unchanged; Secuela, Estado and InformacionGenerica are not
            // adjusted as in SaveSL.
            return _DAO.Update(entity);
        }
        #endregion

        #region IServiciosSolicitudIncapacidad MembersvoidDelete(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity);
        public void Delete(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            DeleteSL(entity);
        }

        public void DeleteSL(KioskoSuperNOMINA.Core.SolicitudIncapacidad entity)
        {
            _DAO.MakeTransient(entity);
        }
        #endregion
    }
}
