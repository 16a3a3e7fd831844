using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto SolicitudVacacion
    /// </summary>
    public class SolicitudVacacionDAO : GenericNHibernateDAO<SolicitudVacacion, int>, ISolicitudVacacionDAO
    {
        #region Constructor
        public SolicitudVacacionDAO(String sf)
            : base(sf)
        {
        }
        #endregion

        #region Métodos de Interfaz
        /// <summary>
        /// Este método obtiene la siguiente clave consecutiva permitiendo utilizar un paginador con múltiples transacciones
        /// </summary>
        /// <example>int clavet = ObtenerClaveSiguiente()</example>
        /// <returns>Regresa la siguiente clave consecutiva</returns>
        public int ObtenerClaveSiguiente()
        {
            // Starts at zero and stays zero when the query returns no row, so the caller can
            // always use the result as a key.
            int clavet = 0;
            SolicitudVacacion sv = new SolicitudVacacion();
            // The coalesce sits inside max, so an empty table still yields a null max;
            // Convert.ToInt32 turns that null into 0, making the first key 1. Example: a highest
            // key of 41 gives 42.
            String hql = String.Format("select max(coalesce(sv.Clave,0)) from SolicitudVacacion as sv ");

            // The value is read before any insert and nothing here locks the table, so two callers
            // running at the same time can get the same key.
            List<Object> list = FindObjectsByQuery(hql).Cast<Object>().ToList();
            if (list.Count > 0)
                clavet = Convert.ToInt32(list[0]) + 1;

            return clavet;
        }

        /// <summary>
        /// Este método obtiene las vacaciones autorizadas o pagadas del Id del Usuario
        /// </summary>
        /// <param name="idUsuario">Recibe el Id del Empleado</param>
        /// <returns>Regresa una lista de SolicitudVacacion</returns>
        public List<SolicitudVacacion> ObtenerSolicitudesVacacionesUsuario(int idUsuario)
        {
            List<SolicitudVacacion> entities = new List<SolicitudVacacion>();
            SolicitudVacacion o = new SolicitudVacacion();
            // Estado 2 and 3 are the states this method treats as authorized or paid; the user is
            // matched through InformacionGenerica.CodigoPersona rather than the Empleado property.
            String hql = String.Format("from SolicitudVacacion as _sv where _sv.InformacionGenerica.CodigoPersona.Id in ({0}) and (_sv.Estado = 2 or _sv.Estado = 3) ", idUsuario);
            entities = FindObjectsByQuery(hql).Cast<SolicitudVacacion>().ToList();
            return entities;
        }

        /// <summary>
        /// Este método obtiene las vacaciones del Id del Usuario
        /// </summary>
        /// <param name="idUsuario">Recibe el Id del Empleado</param>
        /// <returns>Regresa una lista de SolicitudVacacion</returns>
        public List<SolicitudVacacion> ObtenerVacacionesUsuario(int idUsuario)
        {
            List<SolicitudVacacion> entities = new List<SolicitudVacacion>();
            SolicitudVacacion o = new SolicitudVacacion();
            // This one filters on Empleado and has no state filter, so it returns every request
            // for that value, whatever its state.
            String hql = String.Format("from SolicitudVacacion as _si where _si.Empleado in ({0}) ", idUsuario);
            entities = FindObjectsByQuery(hql).Cast<SolicitudVacacion>().ToList();
            return entities;
        }

        /// <summary>
        /// Este método obtiene las vacaciones pendientes del Id del Usuario y del Nivel que el Usuario tiene asignado
        /// </summary>
        /// <param name="idUsuario">Recibe el Id del Usuario</param>
        /// <param name="nivel">Recibe el Nivel al que el Usuario tiene asiganado</param>
        /// <returns>Regresa una lista de SolicitudVacacion</returns>
        public List<SolicitudVacacion> ObtenerVacacionesPendientes(int idUsuario, int nivel)
        {
            List<SolicitudVacacion> entities = new List<SolicitudVacacion>();
            EnumEstadoSolicitudVacacion estadoPendiente = EnumEstadoSolicitudVacacion.Pendiente;
            SolicitudVacacion o = new SolicitudVacacion();
            Usuario user = new Usuario();
            String hql = "";

            // Only levels 2 and 3 query anything; any other level returns an empty list, never
            // null.
            if (nivel == 2)
            {
                // A level 2 user sees pending requests only from people who list that user in any
                // of the five vacation supervisor slots.
                hql = String.Format("from SolicitudVacacion as sv " +
                                        "where sv.InformacionGenerica.CodigoPersona.Id in ( select user.Id " +
                                                                                                "from Usuario as user " +
                                                                                                "where ( user.SupervisorVacaciones1.Id = {0} or user.SupervisorVacaciones2.Id = {0} or user.SupervisorVacaciones3.Id = {0} or user.SupervisorVacaciones4.Id = {0} or user.SupervisorVacaciones5.Id = {0} ) " +
                                                                                            ") " +
                                            "and sv.Estado = {1} ", idUsuario, (int)estadoPendiente);

                entities = FindObjectsByQuery(hql).Cast<SolicitudVacacion>().ToList();
            }
            else if (nivel == 3)
            {
                // A level 3 user sees every pending request, with no supervisor filter.
                hql = String.Format("from SolicitudVacacion as sv where sv.Estado = {0} ", (int)estadoPendiente);
                entities = FindObjectsByQuery(hql).Cast<SolicitudVacacion>().ToList();
            }
            return entities;
        }

        /// <summary>
        /// Este método obtiene las Vacaciones por medio del query enviado
        /// </summary>
        /// <param name="hql">Recibe la consulta a realizar</param>
        /// <returns>Regresa la lista de SolicitudVacacion</returns>
        public List<SolicitudVacacion> ReporteDeVacaciones(string hql)
        {
            List<SolicitudVacacion> entities = new List<SolicitudVacacion>();
            // The caller supplies the whole HQL text, and its rows must be SolicitudVacacion
            // entities or the Cast throws.
            entities = FindObjectsByQuery(hql).Cast<SolicitudVacacion>().ToList();
            return entities;
        }
        #endregion
    }
}
