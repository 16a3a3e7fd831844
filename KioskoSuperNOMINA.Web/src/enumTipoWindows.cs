/*
 * Windows version codes whose numbers mix small codes and year-like values.
 */
namespace KioskoSuperNOMINA.Web
{
   public enum enumTipoWindows
    {
        /// <summary>
        /// The number order does not follow the release order, so compare members, not numbers.
        /// </summary>
        Ninguno = 0,
        Windows2000 = 2000,
        WindowsXP = 1,
        Windows2003 = 2003,
        WindowsVista=2,
        Windows2008=2008,
        Windows7=7,
        Windows8=9,
        Windows81=81

    }
}
