namespace KioskoSuperNOMINA.Web.Views.Home
{
    public partial class EditorHTML2 : System.Web.Mvc.ViewPage
    {
    }
}
