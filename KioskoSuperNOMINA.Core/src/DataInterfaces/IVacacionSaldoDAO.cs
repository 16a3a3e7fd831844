/*
 * Data-access contract for VacacionSaldo keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IVacacionSaldoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<VacacionSaldo, int>
    {
    }
}
