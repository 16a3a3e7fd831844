using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Sick leave data access by user.
    /// </summary>
    public interface ISolicitudIncapacidadDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<SolicitudIncapacidad, int>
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
        /// <param name="fechaexpedicion">Fecha de Expedición</param>
        /// <returns>Incidencia</returns>
        SolicitudIncapacidad ObtenerIncapacidadesUsuarioFecha(int usuario, DateTime fechaexpedicion);
    }
}
