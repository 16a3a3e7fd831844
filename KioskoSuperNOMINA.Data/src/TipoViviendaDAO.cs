using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla TipoVivienda
    /// </summary>
    public class TipoViviendaDAO : GenericNHibernateDAO<TipoVivienda, int>, ITipoViviendaDAO
    {

        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public TipoViviendaDAO(string sf)
            : base(sf)
        {
        }
    }
}
