/*
 * Business-service contract for TipoVivienda keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosTipoVivienda : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<TipoVivienda, int>
    {
    }
}
