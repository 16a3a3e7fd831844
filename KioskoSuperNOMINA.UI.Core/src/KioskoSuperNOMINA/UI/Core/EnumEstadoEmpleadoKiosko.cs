/*
 * Lists the states an employee record can have, values 0 to 3.
 */
#region Using
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public enum EnumEstadoEmpleadoKiosko
    {
        Ninguno = 0,
        Nuevo = 1,
        Pendiente = 2,
        Aplicado = 3,
    }
}
