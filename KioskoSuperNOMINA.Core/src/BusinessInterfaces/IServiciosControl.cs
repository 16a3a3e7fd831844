/*
 * Business-service contract for Control keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosControl : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Control, int>
    {
    }
}
