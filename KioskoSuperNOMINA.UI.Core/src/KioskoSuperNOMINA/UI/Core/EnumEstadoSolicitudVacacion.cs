/*
 * Lists the states of a vacation request: values 0 to 4, with Rechazado at 99.
 */
#region Using
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public enum EnumEstadoSolicitudVacacion
    {
        Ninguno = 0,
        Nuevo = 1,
        Pendiente = 2,
        Autorizado = 3,
        Aplicado = 4,
        Rechazado = 99
    }
}
