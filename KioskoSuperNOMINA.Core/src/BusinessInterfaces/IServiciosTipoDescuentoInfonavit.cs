/*
 * Business-service contract for TipoDescuentoInfonavit keyed by int, declaring no members of its
 * own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosTipoDescuentoInfonavit : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<TipoDescuentoInfonavit, int>
    {
    }
}
