/*
 * Business-service contract for Concepto keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosConcepto : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Concepto, int>
    {
    }
}
