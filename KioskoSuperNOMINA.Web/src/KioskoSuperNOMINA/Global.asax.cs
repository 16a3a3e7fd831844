/*
 * At application start, registers the routes and then loads log4net settings from the
 * application's configuration file.
 */
using System.Web;
using System.Web.Routing;

namespace KioskoSuperNOMINA
{
	public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Runs once, before any request is routed.
            RegisterRoutes(RouteTable.Routes);

            // Configurar log4net
            log4net.Config.XmlConfigurator.Configure();
        }
    }
}
