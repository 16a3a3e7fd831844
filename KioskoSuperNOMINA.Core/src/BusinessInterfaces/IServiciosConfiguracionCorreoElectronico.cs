/*
 * Business-service contract for ConfiguracionCorreoElectronico keyed by int, declaring no members
 * of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosConfiguracionCorreoElectronico : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<ConfiguracionCorreoElectronico, int>
    {
    }
}
