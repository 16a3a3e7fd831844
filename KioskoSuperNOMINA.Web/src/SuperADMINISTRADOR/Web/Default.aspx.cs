/*
 * On each load, the RefreshSessionState page reads the "counter" query-string value into a local,
 * which is null when that parameter is absent.
 */
namespace SuperADMINISTRADOR.Web {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using log4net;
    
    public class RefreshSessionState : Page {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e) {
            const string refreshCounter = "counter";

            string counter = Request.QueryString[refreshCounter];
        }
    }
}
