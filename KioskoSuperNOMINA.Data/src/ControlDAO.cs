using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla Control
    /// </summary>
    public class ControlDAO : GenericNHibernateDAO<Control, int>, IControlDAO
    {

        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public ControlDAO(string sf)
            : base(sf)
        {
        }
    }
}
