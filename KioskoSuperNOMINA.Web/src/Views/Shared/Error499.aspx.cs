/*
 * Code-behind class for the shared Error499 view, holding only its head control.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace KioskoSuperNOMINA.Web.Views.Shared
{
    public class Error499
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
