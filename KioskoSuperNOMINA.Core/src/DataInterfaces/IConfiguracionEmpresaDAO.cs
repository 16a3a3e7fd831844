/*
 * Data-access contract for ConfiguracionEmpresa keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IConfiguracionEmpresaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ConfiguracionEmpresa, int>
    {
    }
}
