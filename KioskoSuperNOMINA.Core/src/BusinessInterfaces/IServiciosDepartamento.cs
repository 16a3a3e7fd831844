/*
 * Business-service contract for Departamento keyed by int, declaring no members of its own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosDepartamento : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Departamento, int>
    {
    }
}
