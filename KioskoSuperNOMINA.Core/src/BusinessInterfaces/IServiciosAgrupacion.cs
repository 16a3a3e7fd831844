/*
 * Business-service contract for Agrupacion keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosAgrupacion : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Agrupacion, int>
    {
    }
}
