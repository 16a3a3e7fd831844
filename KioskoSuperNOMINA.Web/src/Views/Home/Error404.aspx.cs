/*
 * Code-behind for the 404 view: it only exposes the page's head control.
 */
using System.Web;
using System.Web.UI;
using System.Web.Mvc;

namespace KioskoSuperNOMINA.Web.Views.Home
{
    public partial class Error404 : System.Web.Mvc.ViewPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
