using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Sick leave request services.
    /// </summary>
    public interface IServiciosSolicitudIncapacidad : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<SolicitudIncapacidad, int>
    {
        /// <summary>
        /// Método para obtener la lista de incapacidades de un empleado
        /// </summary>
        /// <param name="usuario">Clave de usuario</param>
        /// <returns>Lista de solicitudes de incapacidad</returns>
        List<SolicitudIncapacidad> ObtenerIncapacidadesUsuario(int usuario);

        /// <summary>
        /// Incapacidad que coincida con el dia de expedición
        /// </summary>
        /// <param name="usuario">Id del Usuario</param>
        /// <param name="fechaExpedicion">Fecha de Expedición</param>
        /// <returns>Incidencia</returns>
        SolicitudIncapacidad ObtenerIncapacidadesUsuarioFecha(int usuario, DateTime fechaExpedicion);
    }
}
