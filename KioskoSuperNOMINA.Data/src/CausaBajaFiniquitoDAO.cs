using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla CausaBajaFiniquito
    /// </summary>
    public class CausaBajaFiniquitoDAO : GenericNHibernateDAO<CausaBajaFiniquito, int>, ICausaBajaFiniquitoDAO
    {
        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public CausaBajaFiniquitoDAO(string sf)
            : base(sf)
        {
        }

    }
}
