using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Vacation request services.
    /// </summary>
    public interface IServiciosSolicitudVacacion : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<SolicitudVacacion,int>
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
        /// Cambiar estado de una solicitud de vacacion
        /// </summary>
        void CambiarEstado(int idSolicitud, EnumEstadoSolicitudVacacion estado, int idSupervisor, string comentario);

        /// <summary>
        /// Obtener todas las vacaciones de un empleado
        /// </summary>
        /// <param name="idUsuario">id del usuario que hace la consulta</param>
        /// <returns>Todas las vacaciones de un empleado</returns>
        List<SolicitudVacacion> ObtenerSolicitudesVacacionesUsuario(int idUsuario);


       IList<SolicitudVacacion> FindByQueryFiltered(string query);
    }
}
