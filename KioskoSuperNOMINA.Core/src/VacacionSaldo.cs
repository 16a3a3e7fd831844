/*
 * Holds a VacacionSaldo row with ATRAB, AUNSA, AIMPO and Clave as [DataMember] properties; AUNSA
 * and AIMPO are decimal, while ATRAB and Clave are int.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class VacacionSaldo
    {
        private int _id;
        private int _aTRAB;
        private decimal _aUNSA;
        private decimal _aIMPO;
        private int _Clave;

        /// <summary>
        /// Id has no [DataMember], so DataContractSerializer skips it and a deserialized instance
        /// has Id 0.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int ATRAB
        {
            get { return _aTRAB; }
            set { _aTRAB = value; }
        }

        [DataMember]
        public decimal AUNSA
        {
            get { return _aUNSA; }
            set { _aUNSA = value; }
        }

        [DataMember]
        public decimal AIMPO
        {
            get { return _aIMPO; }
            set { _aIMPO = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _Clave; }
            set { _Clave = value; }
        }
    }
}
