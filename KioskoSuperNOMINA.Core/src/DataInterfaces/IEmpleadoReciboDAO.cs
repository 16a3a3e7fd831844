/*
 * Data-access contract for EmpleadoRecibo keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IEmpleadoReciboDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<EmpleadoRecibo, int>
    {
    }
}
