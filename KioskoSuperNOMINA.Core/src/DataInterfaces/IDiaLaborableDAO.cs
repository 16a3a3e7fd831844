/*
 * Data-access contract for DiaLaborable keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IDiaLaborableDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<DiaLaborable, int>
    {
    }
}
