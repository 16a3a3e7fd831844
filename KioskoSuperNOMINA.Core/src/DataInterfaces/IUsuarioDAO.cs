using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Adds user-account queries for the kiosk to the generic Usuario data-access contract, whose
    /// entities are keyed by an int id.
    /// </summary>
    public interface IUsuarioDAO: VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Usuario,int>
    {
        //para validar el usuario de login con BD
        bool VerificaUsuarioExistente(Usuario entity);
        Usuario ValidaUsuario(Usuario entity);
        //para validar el usuario del menu principal con bd
        Usuario ObtenerUsuarioPorClave(Usuario entity);
        /// <summary>
        /// Takes the supervisor's internal id, not their key.
        /// </summary>
        IList<Usuario> BuscarSupervisados(int idUsuario);
        /// <summary>
        /// Converts a user key into the internal id that BuscarSupervisados expects.
        /// </summary>
        int ObtenerIdUsuarioPorClave(int Clave);
    }
}
