using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla Zona
    /// </summary>
    public class ZonaDAO : GenericNHibernateDAO<Zona, int>, IZonaDAO
    {

        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public ZonaDAO(string sf)
            : base(sf)
        {
        }
    }
}
