/*
 * Business-service contract for CausaBajaFiniquito keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosCausaBajaFiniquito : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<CausaBajaFiniquito, int>
    {
    }
}
