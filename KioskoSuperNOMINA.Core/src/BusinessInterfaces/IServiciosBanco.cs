/*
 * Business-service contract for Banco keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosBanco : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Banco, int>
    {
    }
}
