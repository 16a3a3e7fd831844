using System.Web;
using System.Web.SessionState;

namespace VelleLio.Base.View
{
    /// <summary>
    /// Keeps the session id the browser sends when the server no longer holds that session (it restarted),
    /// as IIS does with cookie sessions, so that the session is refilled from its file in SesionesActivas.
    /// Mono's session module would otherwise always give such a request a new id.
    /// </summary>
    public class CookieSessionIDManager : SessionIDManager
    {
        public override string CreateSessionID(HttpContext context)
        {
            return GetSessionID(context) ?? base.CreateSessionID(context);
        }
    }
}
