/*
 * Lightweight serializable user reference with Id, Clave and Nombre. InformacionGenerica formats
 * Clave and Nombre from it, and Usuario uses it for every supervisor slot.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class UsuarioDTO
    {
        int _id;
        int _clave;
        string _nombre;

        public UsuarioDTO()
        { }

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
