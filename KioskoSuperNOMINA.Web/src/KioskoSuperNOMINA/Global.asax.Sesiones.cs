using VelleLio.Base.Data;

namespace KioskoSuperNOMINA
{
    public partial class MvcApplication
    {
        /// <summary>
        /// Las sesiones de NHibernate que la petición dejó abiertas se cierran con ella.
        /// </summary>
        protected void Application_EndRequest()
        {
            NHibernateHelper.Instance.CerrarSesiones();
        }
    }
}
