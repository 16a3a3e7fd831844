/*
 * Data contract for an item with an integer Id, an integer Clave and a Nombre. All three are
 * [DataMember]s, so DataContractSerializer writes each one, and the class only stores them.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Concepto
    {
        private int _clave;
        private string _nombre;
        private int _id;

        public Concepto()
        {
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
