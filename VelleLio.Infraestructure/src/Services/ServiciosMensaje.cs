using System;
using System.Collections.Generic;
using System.Linq;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Clase que se encarga de gestionar los mensajes que se envian
    /// entre los usuarios al inicio de sesión
    /// </summary>
    public class ServiciosMensaje : IServiciosMensaje
    {
        /// <summary>
        /// lista de mensajes
        /// </summary>
        public static IList<Mensaje> listaMensajes = new List<Mensaje>();

        private static readonly object bloqueoMensajes = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sesion"></param>
        public ServiciosMensaje(string sesion)
        { }

        /// <summary>
        /// Método que envia un mensaje a un usuario q ya inicio sesión
        /// </summary>
        /// <param name="mensaje">Mensaje que se quiere enviar</param>
        /// <param name="idUsuario">Id del usuario que se le quiere enviar el mensaje</param>
        /// <param name="usuarioEnvia">Id del usuario que envia el mensaje</param>
        /// <param name="nombreUsuarioEnvia">Nombre del usuario que lo envia</param>
        public void EnviarMensaje(string mensaje, int idUsuario, int usuarioEnvia, string nombreUsuarioEnvia)
        {
            // Ids start at 0 on an empty list and otherwise are the current maximum plus one. They
            // are unique only among messages still held. With ids 0, 1 and 2, removing 2 lets the
            // next message get 2 again.
            lock (bloqueoMensajes)
            {
                int id=0;
                if (listaMensajes.Count > 0)
                {
                    id = listaMensajes.Max(p => p.Id)+1;   
                }
                
                listaMensajes.Add(new Mensaje(id, mensaje, usuarioEnvia, idUsuario, nombreUsuarioEnvia));
            }
        }

        /// <summary>
        /// Método que obtiene los mensajes que le mandaron a un usuario
        /// </summary>
        /// <param name="idUsuario">Id del usuario que quiere leer sus mensajes</param>
        /// <returns>Lista con los mensajes</returns>
        public IList<Mensaje> LeerMensaje(int idUsuario)
        {
            // ToList returns a copy, so later removals from the shared static list do not change
            // the result. Reading does not remove anything.
            lock (bloqueoMensajes)
            {
                IEnumerable<Mensaje> lista = listaMensajes.Where(listam => listam.UsuarioRecive == idUsuario);
                return lista.Cast<Mensaje>().ToList();
            }
        }

        /// <summary>
        /// Método que se encarga de eliminar los mensajes que aya leido un usuario
        /// </summary>
        /// <param name="mensajesEnviar">Mensajes que se quieren eliminar</param>
        public void EliminarMensajesUsuario(IList<Mensaje> mensajesEnviar)
        {
            // Matching is by Id, not by reference, so any instance carrying a stored message's Id
            // removes it. Ids not found are ignored.
            List<int> idMensajeLista = new List<int>();
            foreach (var mensaje in mensajesEnviar)
            {
                idMensajeLista.Add(mensaje.Id);
            }

            lock (bloqueoMensajes)
            {
                foreach (var idMensaje in idMensajeLista)
                {
                    foreach (var mensajeList in listaMensajes)
                    {
                        if (mensajeList.Id == idMensaje)
                        {
                            // The break is required. Removing inside the foreach invalidates the
                            // enumerator, and continuing would throw InvalidOperationException.
                            listaMensajes.Remove(mensajeList);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método que elimina todos los mensajes que tenga un usuario
        /// </summary>
        /// <param name="idUsuario">Id del usuario que se quieren eliminar sus mensajes</param>
        public void EliminarMensajesUsuario(Int32 idUsuario)
        {
            
        }
    }
}
