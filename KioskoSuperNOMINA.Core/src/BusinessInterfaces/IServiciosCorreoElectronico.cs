/*
 * Business-service contract for CorreoElectronico keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosCorreoElectronico : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<CorreoElectronico, int>
    {
    }
}
