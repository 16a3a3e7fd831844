/*
 * Data-access contract over EmpleadosMovimientosVAC keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IVacacionesControlDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<EmpleadosMovimientosVAC, int>
    {
    }
}
