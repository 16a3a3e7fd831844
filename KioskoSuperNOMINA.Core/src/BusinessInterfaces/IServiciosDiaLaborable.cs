/*
 * Business-service contract for DiaLaborable keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosDiaLaborable : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<DiaLaborable, int>
    {
    }
}
