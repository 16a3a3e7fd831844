/*
 * Lists incidencia request states: 0 to 4, then Enterado 97, Notificar 98 and Rechazado 99.
 * SolicitudIncidencia renumbers them 1 to 8.
 */
#region Using
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public enum EnumEstadoSolicitudIncidencia
    {
        Ninguno = 0,
        Nuevo = 1,
        Pendiente = 2,
        Autorizado = 3,
        Aplicado = 4,
        Notificar = 98,
        Enterado = 97,
        Rechazado = 99
    }
}
