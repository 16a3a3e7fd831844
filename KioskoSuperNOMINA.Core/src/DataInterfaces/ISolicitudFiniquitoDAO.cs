using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Settlement requests pending a supervisor's authorisation.
    /// </summary>
    public interface ISolicitudFiniquitoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<SolicitudFiniquito, int>
    {
        /// <summary>
        /// Método para obtener la lista de finiquitos pendientes de autorizar por un supervisor
        /// </summary>
        /// <param name="idUsuario">Supervisor que estará autorizando</param>
        /// <returns>Lista de solicitudes de finiquito</returns>
        List<SolicitudFiniquito> ObtenerFiniquitosPendientes(int idUsuario);
    }
}
