/*
 * Data-access contract for Banco keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IBancoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Banco, int>
    {
    }
}
