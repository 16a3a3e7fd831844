/*
 * Declares user messaging: sending text between user ids, reading a user's messages and deleting a
 * list of messages.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    public interface IServiciosMensaje
    {
        void EnviarMensaje(string mensaje, int idUsuario, int usuarioEnvia, string nombreUsuarioEnvia);
        IList<Mensaje> LeerMensaje(int idUsuario);
        void EliminarMensajesUsuario(IList<Mensaje> mensajesEnviar);
    }
}
