/*
 * Business-service contract for CatalogoPeriodos keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosCatalogoPeriodos : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<CatalogoPeriodos, int>
    {
    }
}
