/*
 * Carries one EstadoCivil record as Id, Clave and Nombre; DataContractSerializer carries exactly
 * these three [DataMember] properties, in alphabetical order.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class EstadoCivil
    {
        /// <summary>
        /// Id and Clave start at 0 and Nombre at null until set.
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
