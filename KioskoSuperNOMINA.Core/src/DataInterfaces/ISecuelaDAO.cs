/*
 * Data-access contract for Secuela keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ISecuelaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Secuela, int>
    {
    }
}
