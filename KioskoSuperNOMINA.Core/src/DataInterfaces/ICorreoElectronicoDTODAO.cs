/*
 * Data-access contract for CorreoElectronicoDTO keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICorreoElectronicoDTODAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CorreoElectronicoDTO, int>
    {
    }
}
