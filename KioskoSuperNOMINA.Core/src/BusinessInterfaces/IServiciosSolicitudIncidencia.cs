using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Incident request services.
    /// </summary>
    public interface IServiciosSolicitudIncidencia : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<SolicitudIncidencia, int>
    {
        /// <summary>
        /// Método para obtener las Incidencias asociadas a un Usuario
        /// </summary>
        /// <param name="idUsuario">Usuario a consultar</param>
        /// <param name="periodo">Periodo a consultar</param>
        /// <param name="nivel">Nivel del supervisor</param>
        /// <returns>Lista de incidencias del usuario</returns>
        List<SolicitudIncidencia> ObtenerIncidenciasUsuario(int idUsuario, int nivel, int periodo = 0, int incidencia = 0, int estatus = 0);

        /// <summary>
        /// Cambiar estado de una solicitud de Incidencia
        /// </summary>
        void CambiarEstado(int idSolicitud, EnumEstadoSolicitudIncidencia estado, int idSupervisor, string comentario);

        /// <summary>
        /// Método para obtener las incidencias pendientes por autorizar por un supervisor
        /// </summary>
        /// <param name="idUsuario">Supervisor</param>
        /// <param name="nivel">Nivel del supervisor</param>
        /// <returns>Lista de incidencias pendientes</returns>
        List<SolicitudIncidencia> ObtenerIncidenciasPendientes(int idUsuario, int nivel, int estado = 0);

        /// <summary>
        /// Runs the query text as passed.
        /// </summary>
        IList<SolicitudIncidencia> FindByQueryFiltered(string query);
    }
}
