using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace KioskoSuperNOMINA.Web.Views.Home {
    public partial class Error499 : System.Web.Mvc.ViewPage {
    }
}
