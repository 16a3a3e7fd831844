using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data
{
     /// <summary>
     /// Almacena las variables de la tabla VacacionSaldo
     /// </summary>
    public class VacacionSaldoDAO:GenericNHibernateDAO<VacacionSaldo,int>,IVacacionSaldoDAO
    {
        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public VacacionSaldoDAO(string sf):base(sf)
        {

        }
    }
}
