/*
 * Business-service contract for CorreoElectronicoDTO keyed by int, declaring no members of its
 * own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosCorreoElectronicoDTO : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<CorreoElectronicoDTO, int>
    {
    }
}
