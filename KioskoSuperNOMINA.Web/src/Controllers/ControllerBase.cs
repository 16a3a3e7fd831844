/*
 * Base MVC controller whose class-level attribute disables ASP.NET request input validation.
 */
namespace KioskoSuperNOMINA.Web.Controllers
{
    [System.Web.Mvc.ValidateInput(false)]
    public class ControllerBase : System.Web.Mvc.Controller
    {
    }
}
