/*
 * On the first call for this page object, copies the assembly description and the optional
 * query-string values grupo, basedatos and distribuidor into a new SessionManager. A parameter
 * that is not in the URL sets its filter to null rather than leaving an earlier value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelleLio.Base.Utils;
using VelleLio.Base.View;

namespace KioskoSuperNOMINA.Web
{
    public class Default_SL : System.Web.UI.Page
    {

        /// <summary>
        /// ASP.NET builds a new page object for each request, so this guard only stops a repeat
        /// Page_Load on the same instance.
        /// </summary>
        private bool _loaded = false;

        public void Page_Load(object sender, EventArgs e)
        {
            if (!_loaded)
            {
                string assemblyDescrip = Tools.GetAssemblyDescription();
                SessionManager sesion = new SessionManager();
                sesion.AssemblyDescription = assemblyDescrip;

                // The same present-or-null pattern is used for all three filters.
                if (HttpContext.Current.Request.QueryString["grupo"] != null)
                    sesion.filtroGrupo = (String)HttpContext.Current.Request.QueryString["grupo"];
                else
                    sesion.filtroGrupo = null;

                if (HttpContext.Current.Request.QueryString["basedatos"] != null)
                    sesion.filtroBasedatos = (String)HttpContext.Current.Request.QueryString["basedatos"];
                else
                    sesion.filtroBasedatos = null;

                if (HttpContext.Current.Request.QueryString["distribuidor"] != null)
                    sesion.filtroDistribuidor = (String)HttpContext.Current.Request.QueryString["distribuidor"];
                else
                    sesion.filtroDistribuidor = null;


                _loaded = true;
            }
        }
    }
}
