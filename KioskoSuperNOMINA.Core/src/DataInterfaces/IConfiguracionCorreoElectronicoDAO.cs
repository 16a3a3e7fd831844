/*
 * Data-access contract for ConfiguracionCorreoElectronico keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IConfiguracionCorreoElectronicoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ConfiguracionCorreoElectronico, int>
    {
    }
}
