/*
 * Holds five values, two ints and three strings, each in a private field behind a get/set property
 * marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace VelleLio.Base.Utils
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, so the private backing
    /// fields stay out of the payload.
    /// </summary>
    [DataContract]
    public class SocketMessage
    {
        int _idUsuario;

        [DataMember]
        public int IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }
        string _nombreBaseDatos;

        [DataMember]
        public string NombreBaseDatos
        {
            get { return _nombreBaseDatos; }
            set { _nombreBaseDatos = value; }
        }
        string _message;
        
        [DataMember]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        int _porcentage;

        /// <summary>
        /// There is no range check, so any int value is stored as given.
        /// </summary>
        [DataMember]
        public int Porcentage
        {
            get { return _porcentage; }
            set { _porcentage = value; }
        }
        string _tituloActividad;

        [DataMember]
        public string TituloActividad
        {
            get { return _tituloActividad; }
            set { _tituloActividad = value; }
        }
    
    }
}
