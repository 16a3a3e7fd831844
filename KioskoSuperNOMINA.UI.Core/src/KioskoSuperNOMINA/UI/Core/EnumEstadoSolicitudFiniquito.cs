/*
 * Lists the states of a finiquito request: values 0 to 4, with Rechazado set apart at 99.
 */
#region Using
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public enum EnumEstadoSolicitudFiniquito
    {
        Ninguno = 0,
        Nuevo = 1,
        Pendiente = 2,
        Autorizado = 3,
        Aplicado = 4,
        Rechazado = 99
    }
}
