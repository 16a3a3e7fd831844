/*
 * Registers the routes: .axd handler requests are ignored, and every other path maps to
 * controller/action/id, defaulting to Home/Login with an optional id.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace KioskoSuperNOMINA
{
    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Login", id = UrlParameter.Optional });
        }
    }
}
