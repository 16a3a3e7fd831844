/*
 * Lists the states of an incapacidad request, values 0 to 3.
 */
#region Using
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public enum EnumEstadoSolicitudIncapacidad
    {
        Ninguno = 0,
        Nuevo = 1,
        Pendiente = 2,
        Aplicado = 3,
    }
}
