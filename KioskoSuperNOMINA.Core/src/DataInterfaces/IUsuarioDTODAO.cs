/*
 * Data-access contract for UsuarioDTO keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IUsuarioDTODAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<UsuarioDTO, int>
    {
    }
}
