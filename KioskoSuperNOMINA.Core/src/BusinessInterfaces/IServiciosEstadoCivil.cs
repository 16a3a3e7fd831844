/*
 * Business-service contract for EstadoCivil keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosEstadoCivil : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<EstadoCivil, int>
    {
    }
}
