/*
 * Business-service contract for UsuarioDTO keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosUsuarioDTO : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<UsuarioDTO, int>
    {
    }
}
