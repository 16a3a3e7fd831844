/*
 * Kiosk installation modes, with Ninguna as the zero value.
 */
namespace KioskoSuperNOMINA.Web
{
    public enum TipoInstalacionKiosko
    {
        /// <summary>
        /// Zero, so an unset field of this type reads as Ninguna.
        /// </summary>
        Ninguna = 0,
        Instalacion = 1,
        DesInstalacion = 2,
        InstalacionBase = 3
        
    }
}
