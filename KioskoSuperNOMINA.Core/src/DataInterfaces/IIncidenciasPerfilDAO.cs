/*
 * Data-access contract for IncidenciasPerfil keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IIncidenciasPerfilDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<IncidenciasPerfil, int>
    {
    }
}
