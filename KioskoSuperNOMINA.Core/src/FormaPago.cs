/*
 * Serializable catalog entry with an integer Id, an integer Clave and a Nombre. Id and Clave are
 * independent, neither is checked for uniqueness here, and ListaFormaPago collects these entries.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class FormaPago
    {
        int _clave;
        string _nombre;
        int _id;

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
