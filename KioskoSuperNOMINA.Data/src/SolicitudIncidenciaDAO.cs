/*
 * Builds HQL queries over SolicitudIncidencia rows, limited by the caller's nivel, and runs them
 * through the inherited FindObjectsByQuery. At nivel 1 a user sees the requests whose
 * InformacionGenerica.CodigoPersona.Id is their own id. At nivel 2 they see the requests of users
 * who name them in any of SupervisorIncidencias1 to 5, and at nivel 3 they see all requests.
 * ObtenerIncidenciasUsuario lists open requests or filters them by period,
 * ObtenerIncidenciasPendientes lists requests in a given state, and ObtenerClaveSiguiente computes
 * the next Clave from the current maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla solicitudIncidencia
    /// </summary>
    public class SolicitudIncidenciaDAO : GenericNHibernateDAO<SolicitudIncidencia, int>, ISolicitudIncidenciaDAO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SolicitudIncidenciaDAO(string sf)
            : base(sf)
        {
        }

        /// <summary>
        ///  Obtener la lista de incidencias por usuario
        /// </summary>
        public List<SolicitudIncidencia> ObtenerIncidenciasUsuario(int idUsuario, int nivel, int periodo = 0, int incidencia = 0, int estatus = 0)
        {
            List<SolicitudIncidencia> _solicitudIncidenacia = new List<SolicitudIncidencia>();
            SolicitudIncidencia solicitudIncidencia = new SolicitudIncidencia();
            // Open requests are those whose Estado, compared as an int, is below Aplicado. Every
            // enum value numbered before Aplicado therefore counts as unfinished.
            EnumEstadoSolicitudIncidencia finalizacion = EnumEstadoSolicitudIncidencia.Aplicado;
            // Rechazado is the only state matched by the last branch, which lists returned
            // requests for one period.
            EnumEstadoSolicitudIncidencia devolucion = EnumEstadoSolicitudIncidencia.Rechazado;

            // Only nivel 1, 2 and 3 set a query; any other nivel gets an empty list.
            string hql = "";
            //// Empezamos filtrando los estados no finalizados.
            /// -----------  datos NO Filtrados   -------------
            if (periodo == 0)
            {
                // With no periodo, each nivel lists the requests not yet Aplicado, whatever their
                // period or incidence type.
                if (nivel == 2)
                { //(Nivel Director de area)
                    // The subquery collects the ids of users who have idUsuario in any of the five
                    // supervisor slots, with {0} reused in each slot. For example, idUsuario 7
                    // matches a user whose SupervisorIncidencias3 is 7.
                    hql = string.Format("from SolicitudIncidencia as si where si.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorIncidencias1.Id = {0} or user.SupervisorIncidencias2.Id = {0} or user.SupervisorIncidencias3.Id = {0} or user.SupervisorIncidencias4.Id = {0} or user.SupervisorIncidencias5.Id = {0} ) ) and si.Estado < {1} ", idUsuario, (int)finalizacion);
                }
                else if (nivel == 1)
                {//(Nivel usuario)
                    hql = string.Format("from SolicitudIncidencia as _si where _si.InformacionGenerica.CodigoPersona.Id in ({0}) and  _si.Estado < {1}", idUsuario, (int)finalizacion);
                }
                else if (nivel == 3)
                {//(Nivel usuario maestro)
                    hql = string.Format("from SolicitudIncidencia as _si where  _si.Estado < {0}", (int)finalizacion);
                }
            }
            else if (periodo > 0 && incidencia > 0) {
                // When both periodo and incidencia are given, no Estado filter applies. Requests
                // in any state, Aplicado included, are returned for that period and incidence
                // Clave.
                if (nivel == 2)
                { //(Nivel Director de area)
                    hql = string.Format("from SolicitudIncidencia as si where si.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorIncidencias1.Id = {0} or user.SupervisorIncidencias2.Id = {0} or user.SupervisorIncidencias3.Id = {0} or user.SupervisorIncidencias4.Id = {0} or user.SupervisorIncidencias5.Id = {0} ) )  and si.Periodo = {2} and si.Incidencia.Clave = {3}", idUsuario, (int)finalizacion, periodo, incidencia);
                }
                else if (nivel == 1)
                {//(Nivel usuario)
                    hql = string.Format("from SolicitudIncidencia as _si where _si.InformacionGenerica.CodigoPersona.Id in ({0})  and _si.Periodo = {2} and _si.Incidencia.Clave = {3}", idUsuario, (int)finalizacion, periodo, incidencia);
                }
                else if (nivel == 3)
                {//(Nivel usuario maestro)
                    hql = string.Format("from SolicitudIncidencia as _si where   _si.Periodo = {1} and _si.Incidencia.Clave = {2}", (int)finalizacion, periodo, incidencia);
                }
            }
            /// ----------------------------------------------
            /// -----------  datos Filtrados   -------------
            else
            {
                // This branch is reached when periodo is nonzero but the previous condition fails,
                // for example periodo 5 with incidencia 0. It then returns only the Rechazado
                // requests of period 5.
                if (nivel == 2)
                { //(Nivel Director de area)
                    hql = string.Format("from SolicitudIncidencia as si where si.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorIncidencias1.Id = {0} or user.SupervisorIncidencias2.Id = {0} or user.SupervisorIncidencias3.Id = {0} or user.SupervisorIncidencias4.Id = {0} or user.SupervisorIncidencias5.Id = {0} ) )  and si.Periodo = {2} and si.Estado = {1}", idUsuario, (int)devolucion, periodo);
                }
                else if (nivel == 1)
                {//(Nivel usuario)
                    hql = string.Format("from SolicitudIncidencia as _si where _si.InformacionGenerica.CodigoPersona.Id in ({0})  and _si.Periodo = {2} and _si.Estado = {1}", idUsuario, (int)devolucion, periodo);
                }
                else if (nivel == 3)
                {//(Nivel usuario maestro)
                    // The arguments are ordered devolucion then periodo, so here {1} is the period
                    // and {0} the state.
                    hql = string.Format("from SolicitudIncidencia as _si where   _si.Periodo = {1} and _si.Estado = {0}", (int)devolucion, periodo);
                }
            }
            // An empty hql means no nivel branch built a query, so nothing is sent to the
            // database.
            if (hql.Length > 0)
                _solicitudIncidenacia = this.FindObjectsByQuery(hql).Cast<SolicitudIncidencia>().ToList();

            return _solicitudIncidenacia;
        }

        /// <summary>
        /// Obtener la siguiente clave de la solicitud de incidencia.
        /// </summary>
        public int ObtenerClaveSiguiente()
        {
            // This value stays 0 only if the query returns no row at all.
            int siguiente = 0;
            string hql = string.Format("select max(coalesce(si.Clave,0)) from SolicitudIncidencia as si ");
            List<Object> entityList = this.FindObjectsByQuery(hql).Cast<Object>().ToList();
            if (entityList.Count > 0)
            {
                // On an empty table max yields null, Convert.ToInt32 turns that into 0, and the
                // next Clave is 1. With a current maximum of 41, the next Clave is 42.
                siguiente = Convert.ToInt32(entityList[0]) + 1;
            }
            return siguiente;
        }

        /// <summary>
        /// Obtener la lista de incidencias Pendientes de autorizar
        /// </summary>
        public List<SolicitudIncidencia> ObtenerIncidenciasPendientes(int idUsuario, int nivel, int estado = 0)
        {
            // Callers get this empty list for any nivel other than 2 or 3, so nivel 1 never
            // receives requests from this method.
            List<SolicitudIncidencia> _solicitudIncidenacia = new List<SolicitudIncidencia>();
            // Pending authorization: a request stays in the state the client creates it in (Nuevo)
            // until a supervisor changes it; its save mails SupervisorIncidencias1..5 that it waits for them.
            EnumEstadoSolicitudIncidencia autorizado = EnumEstadoSolicitudIncidencia.Nuevo;
            SolicitudIncidencia solicitudIncidencia = new SolicitudIncidencia();
            Usuario usuario = new Usuario();
            string hql = "";
            // An estado of 0 means "requests pending authorization"; any other value is used as the
            // Estado to match.
            if (estado == 0)
            {
                if (nivel == 2)
                { //(Nivel Director de area)
                    // Uses the same five-slot supervisor subquery as ObtenerIncidenciasUsuario,
                    // but matches only requests still in Nuevo.
                    hql = string.Format("from SolicitudIncidencia as si where si.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorIncidencias1.Id = {0} or user.SupervisorIncidencias2.Id = {0} or user.SupervisorIncidencias3.Id = {0} or user.SupervisorIncidencias4.Id = {0} or user.SupervisorIncidencias5.Id = {0} ) ) and si.Estado = {1} ", idUsuario, (int)autorizado);
                    _solicitudIncidenacia = this.FindObjectsByQuery(hql).Cast<SolicitudIncidencia>().ToList();
                }
                else if (nivel == 3)
                {//(Nivel usuario administrador)
                    // Nivel 3 sees every Nuevo request, regardless of who supervises the
                    // requester.
                    hql = string.Format("from SolicitudIncidencia as si where si.Estado = {0} ", (int)autorizado);
                    _solicitudIncidenacia = this.FindObjectsByQuery(hql).Cast<SolicitudIncidencia>().ToList();
                }
            }
            else
            {
                if (nivel == 2)
                { //(Nivel Director de area)
                    // With an explicit estado, nivel 2 is limited by UsuarioNotificar on the
                    // request itself rather than by the supervisor slots. For example, idUsuario 7
                    // with estado 3 returns the requests whose UsuarioNotificar is 7 and whose
                    // Estado is 3.
                    hql = string.Format("from SolicitudIncidencia as si where si.UsuarioNotificar = {0} and si.Estado = {1} ", idUsuario, estado);
                    _solicitudIncidenacia = this.FindObjectsByQuery(hql).Cast<SolicitudIncidencia>().ToList();
                }
                else if (nivel == 3)
                {//(Nivel usuario administrador)
                    // Nivel 3 matches only on the given Estado, across all users.
                    hql = string.Format("from SolicitudIncidencia as si where si.Estado = {0} ", estado);
                    _solicitudIncidenacia = this.FindObjectsByQuery(hql).Cast<SolicitudIncidencia>().ToList();
                }
            }
            return _solicitudIncidenacia;
        }
    }
}
