using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data 
{
    /// <summary>
    /// Almacena las variables de la tabla Incidencia.
    /// </summary>
    public class IncidenciaDAO : GenericNHibernateDAO<Incidencia, int>, IIncidenciaDAO
    {
        
        /// <summary>
        /// The string is handed to the base class unchanged; its meaning is defined there.
        /// </summary>
        public IncidenciaDAO(string sf)
            : base(sf)
        {
        }



   }
}
