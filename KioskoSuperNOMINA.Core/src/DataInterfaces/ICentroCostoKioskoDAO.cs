/*
 * Data-access contract for CentroCostoKiosko keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICentroCostoKioskoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CentroCostoKiosko, int>
    {
    }
}
