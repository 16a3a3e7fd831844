/*
 * Sends each request for the default page to the login route and renders nothing itself.
 */
using System;
using System.Web;
using System.Web.UI;

namespace KioskoSuperNOMINA
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Response.Redirect ends the response, so no code after it runs.
        /// </summary>
        public void Page_Load(object sender, System.EventArgs e)
        {
            //redirect to login
            Response.Redirect("Home/Login");
        }
    }
}
