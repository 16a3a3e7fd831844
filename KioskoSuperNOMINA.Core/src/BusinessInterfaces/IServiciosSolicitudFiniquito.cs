using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Settlement request services.
    /// </summary>
    public interface IServiciosSolicitudFiniquito : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<SolicitudFiniquito, int>
    {
        /// <summary>
        /// Método para obtener la lista de finiquitos pendientes de autorizar por un supervisor
        /// </summary>
        /// <param name="idUsuario">Supervisor que estará autorizando</param>
        /// <returns>Lista de solicitudes de finiquito</returns>
        List<SolicitudFiniquito> ObtenerFiniquitosPendientes(int idUsuario);

        /// <summary>
        /// Moves a request to the given state and records the supervisor. Unlike the vacation and
        /// incident versions, it takes no comment.
        /// </summary>
        void CambiarEstado(int idSolicitud, EnumEstadoSolicitudFiniquito estado, int idSupervisor);
    }
}
