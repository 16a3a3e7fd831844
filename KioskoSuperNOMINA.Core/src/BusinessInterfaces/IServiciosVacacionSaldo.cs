/*
 * Business-service contract for VacacionSaldo keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosVacacionSaldo : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<VacacionSaldo, int>
    {
    }
}
