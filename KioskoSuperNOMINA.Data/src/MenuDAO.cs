#region Directivas

using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;

#endregion

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase del Data del tabla Menu 
    /// </summary>
    public class MenuDAO : GenericNHibernateDAO<Menu, int>, IMenuDAO
    {
        /// <summary>
        /// The session factory name is passed straight to the generic base; this class adds no
        /// behavior of its own.
        /// </summary>
        public MenuDAO(string sf):base(sf)
        {
            
        }
    }
}
