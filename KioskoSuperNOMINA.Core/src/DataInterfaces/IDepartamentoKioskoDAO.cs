/*
 * Data-access contract for DepartamentoKiosko keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IDepartamentoKioskoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<DepartamentoKiosko, int>
    {
    }
}
