/*
 * Carries one Secuela record as Id, Clave and Nombre; DataContractSerializer writes exactly these
 * three [DataMember] properties, in alphabetical order.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Secuela
    {
        /// <summary>
        /// Unset Id and Clave read 0, and an unset Nombre reads null.
        /// </summary>
        private int _id;
        private int _clave;
        private string _nombre;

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
