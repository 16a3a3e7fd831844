/*
 * Business-service contract for Puesto keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosPuesto : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Puesto, int>
    {
    }
}
