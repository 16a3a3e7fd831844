using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Incident request data access. Zero-valued filters are not applied.
    /// </summary>
    public interface ISolicitudIncidenciaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<SolicitudIncidencia, int>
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
        /// Next key for a new incident request.
        /// </summary>
        int ObtenerClaveSiguiente();

        /// <summary>
        /// Método para obtener las incidencias pendientes por autorizar por un supervisor
        /// </summary>
        /// <param name="idUsuario">Supervisor</param>
        /// <param name="nivel">Nivel del supervisor</param>
        /// <returns>Lista de incidencias pendientes</returns>
        List<SolicitudIncidencia> ObtenerIncidenciasPendientes(int idUsuario, int nivel, int estado = 0);
    }
}
