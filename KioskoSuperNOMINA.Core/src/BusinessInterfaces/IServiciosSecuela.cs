/*
 * Business-service contract for Secuela keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosSecuela : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Secuela, int>
    {
    }
}
