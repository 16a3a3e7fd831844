/*
 * Exposes ASMX web methods that clients call to restore a user's session and to check that the
 * server responds. Session-aware methods return plain strings instead of throwing, so callers must
 * read the text to tell success from failure.
 */
using System;
using System.Web;
using System.Web.Services;
using VelleLio.Base.View;
using KioskoSuperNOMINA.Core;
using VelleLio.Base;

namespace KioskoSuperNOMINA.Web.Api
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ValidarSesion : System.Web.Services.WebService
    {

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod(EnableSession = true, Description = "Recupera la sesion de un usuario")]
        public string RecuperarSesion()
        {
            // Any exception from SessionManager is caught and its message returned, so a failed
            // recovery still answers normally; callers succeed only on the exact string "ok".
            try
            {
                SessionManager cSesionManager = new SessionManager();
                cSesionManager.RecuperarSesion();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "ok";
        }

        [WebMethod(EnableSession = true, Description = "Verifica si el servidor esta Activo.")]
        public string EsServidorActivo()
        {
            // Always returns an empty string, so a reply of any kind is the only signal this
            // method gives.
            return "";
        }
    }
}
