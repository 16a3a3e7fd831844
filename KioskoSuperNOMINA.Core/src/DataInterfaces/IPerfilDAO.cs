/*
 * Extends the VelleLio generic Perfil DAO with a lookup of the Perfil for a user id.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IPerfilDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Perfil, int>
    {
        Perfil BuscarPerfilPorUsuario(int id);
    }
}
