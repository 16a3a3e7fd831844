/*
 * Data contract with one string field exposed through three [DataMember] properties, Nombre, Clave
 * and ClaveNombre. Setting any of them changes what all three return, and each is serialized with
 * the same value.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class PantallaBitacora
    {
        string _nombre;
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public string Clave
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public string ClaveNombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
