/*
 * Declares the state enums for incidence, incapacity, vacation, settlement and kiosk-employee
 * records. Members without an explicit value count up from Ninguno = 0.
 */
namespace KioskoSuperNOMINA.Core
{
    public enum EnumEstadoSolicitudIncidencia
    {
        Ninguno,
        Nuevo,
        Pendiente,
        Autorizado,
        Aplicado,
        /// <summary>
        /// The jump to 97 makes Ninguno through Aplicado 0 to 4 and Enterado, Notificar and
        /// Rechazado 97, 98 and 99.
        /// </summary>
        Enterado = 97,
        Notificar = 98,
        Rechazado = 99

    }

    public enum EnumEstadoSolicitudIncapacidad
    {
        Ninguno,
        Nuevo,
        Pendiente,
        /// <summary>
        /// Aplicado is 3 here rather than 4, because this enum has no Autorizado.
        /// </summary>
        Aplicado
    }

    public enum EnumEstadoSolicitudVacacion
    {
        Ninguno,
        Nuevo,
        Pendiente,
        Autorizado,
        Aplicado,
        /// <summary>
        /// Cancelado: una solicitud autorizada que se cancela y devuelve su día al saldo.
        /// </summary>
        Cancelado = 5,
        /// <summary>
        /// Rechazado is 99 here and in the settlement enum, matching the incidence enum.
        /// </summary>
        Rechazado = 99
    }

    public enum EnumEstadoSolicitudFiniquito
    {
        Ninguno,
        Nuevo,
        Pendiente,
        Autorizado,
        Aplicado,
        Rechazado = 99
    }
    public enum EnumEstadoEmpleadoKiosko
    {
        Ninguno,
        Nuevo,
        Pendiente,
        Aplicado
    }

}
