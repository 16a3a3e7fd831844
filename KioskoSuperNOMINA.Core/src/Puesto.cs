/*
 * Carries one Puesto record as Id, Clave and Nombre; only these three [DataMember] properties pass
 * through DataContractSerializer, in alphabetical order.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Puesto
    {
        /// <summary>
        /// Id and Clave default to 0 and Nombre to null until assigned.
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
