/*
 * Business-service contract for Incidencia keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosIncidencia : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Incidencia, int>
    {
    }
}
