using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla FormaPago
    /// </summary>
    public class FormaPagoDAO : GenericNHibernateDAO<FormaPago, int>, IFormaPagoDAO
    {

        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public FormaPagoDAO(string sf)
            : base(sf)
        {
        }
    }
}
