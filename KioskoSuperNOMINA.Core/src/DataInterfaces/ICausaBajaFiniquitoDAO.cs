/*
 * Data-access contract for CausaBajaFiniquito keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICausaBajaFiniquitoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CausaBajaFiniquito, int>
    {
    }
}
