/*
 * Data-access contract for Control keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IControlDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Control, int>
    {
    }
}
