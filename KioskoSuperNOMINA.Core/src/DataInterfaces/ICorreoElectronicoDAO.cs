/*
 * Data-access contract for CorreoElectronico keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICorreoElectronicoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CorreoElectronico, int>
    {
    }
}
