using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Vacation request data access.
    /// </summary>
    public interface ISolicitudVacacionDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<SolicitudVacacion,int>
    {
        /// <summary>
        /// Método para obtener la lista de vacaciones pendientes por autorizar por un supervisor
        /// </summary>
        /// <param name="idUsuario">Supervisor</param>
        /// <param name="nivel">Nivel del supervisor</param>
        /// <returns>Lista de solicitudes de vacaciones pendientes</returns>
        List<SolicitudVacacion> ObtenerVacacionesPendientes(int idUsuario, int nivel);

        /// <summary>
        /// Método para obtener la lista de vacaciones registradas por un usuario
        /// </summary>
        /// <param name="idUsuario">Usuario</param>
        /// <returns>Lista de solicitudes de vacaciones</returns>
        List<SolicitudVacacion> ObtenerVacacionesUsuario(int idUsuario);

        /// <summary>
        /// Next key for a new vacation request.
        /// </summary>
        int ObtenerClaveSiguiente();

        /// <summary>
        /// Obtener todas las vacaciones de un empleado
        /// </summary>
        /// <param name="idUsuario">id del usuario que hace la consulta</param>
        /// <returns>Todas las vacaciones de un empleado</returns>
        List<SolicitudVacacion> ObtenerSolicitudesVacacionesUsuario(int idUsuario);
    }
}
