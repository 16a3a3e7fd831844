using System;
using System.IO;
using System.Web;
using System.Net;
using System.Net.Mail;

using log4net;

using VelleLio.Base.View;

namespace VelleLio.Base.Modules
{
    public class GlobalErrorModule : IHttpModule
    {
	

        SessionManager sm = new SessionManager();

        #region IHttpModule Members

        public void Init(HttpApplication app)
        {
            app.Error += new EventHandler(OnError);
            app.BeginRequest += new EventHandler(OnBeginRequest);
           
        }

        public void OnAuthenticateRequest(object source, EventArgs e)
        {
        }

        public void OnAuthorizeRequest(object source, EventArgs e)
        {
        }

        public void OnPreRequestHandlerExecute(object source, EventArgs e)
        {
        }

        public void OnBeginRequest(object source, EventArgs e)
        {
        }

        public void OnEndRequest(object source, EventArgs e)
        {
        }

        public void OnError(object source, EventArgs e)
        {

            // grabs the application object out of the sender parameter
            HttpApplication app = (HttpApplication)source;

            // gets the context from the application
            HttpContext context = app.Context;

            // get the current error and exception from the server
            Exception exc = context.Server.GetLastError();

            // Response.End ends a request by aborting its thread; under Mono that abort also reaches
            // this event, but it is no error.
            if (exc is System.Threading.ThreadAbortException)
                return;

            if (exc as HttpException != null)
            {
                context.Response.StatusCode = ((HttpException)exc).GetHttpCode();

                // redirects HTTP exceptions to the not-found page
                if (!IsAjaxRequest(context.Request))
                {
                    context.Response.Redirect("~/Home/Error404/", false);
                }
            }
            else
            {
                context.Response.StatusCode = 500;

                // redirects any other error to a custom error page
                if (!IsAjaxRequest(context.Request))
                {
                    context.Response.Redirect("~/Home/ErrorSL/", false);
                }
            }

            // Have to call ClearError so ASP.Net doesn't take over
            // with the default error handler.
            context.Response.TrySkipIisCustomErrors = true;

            ILog logger = LogManager.GetLogger(context.Request.Url.ToString());

            logger.Error(exc);

            context.ClearError();
        }

        private static Boolean IsAjaxRequest(HttpRequest request)
        {
            if (request == null) { throw new ArgumentNullException("request"); }

            return (request["X-Requested-With"] == "XMLHttpRequest")
                   || ((request.Headers != null) && (request.Headers["X-Requested-With"] == "XMLHttpRequest"));
        }

        public NetworkCredential Credential
        {
            get
            {
                return new NetworkCredential("usuario.ejemplo", "CONTRASENA_PLACEHOLDER");
            }
        }

        public void Update(string status)
        {
            string URL = "http://twitter.com/statuses/update.xml?status={0}";
            WebRequest request = System.Net.WebRequest.Create(String.Format(URL, status));
            request.ContentLength = 0;
            request.ContentType = "application/x-www-form-urlencoded";
            request.Credentials = Credential;
            request.Method = "POST";
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
