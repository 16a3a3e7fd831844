/*
 * Code-behind for the Home login view, holding only its page head control.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace KioskoSuperNOMINA.Views.Home
{
    public class Login : System.Web.Mvc.ViewPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
