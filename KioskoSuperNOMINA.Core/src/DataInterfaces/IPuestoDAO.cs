/*
 * Data-access contract for Puesto keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IPuestoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Puesto, int>
    {
    }
}
