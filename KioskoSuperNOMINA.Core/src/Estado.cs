/*
 * Data contract pairing a string Clave with a Nombre, both [DataMember]s. Unlike Concepto, Clave
 * here is text rather than an int.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Estado
    {
        string _nombre;
        string _clave;
        [DataMember]
        public string Clave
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
