/*
 * Business-service contract for TipoIncapacidad keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosTipoIncapacidad : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<TipoIncapacidad, int>
    {
    }
}
