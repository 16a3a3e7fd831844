/*
 * Holds one row that pairs a Percepcion entry with a Deduccion entry, each side with its clave,
 * description, DiasHoras value and Importe. All eight properties are [DataMember], so both sides
 * always travel together through DataContractSerializer, even when one side is unused.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class ConceptoDobleRecibo
    {
        /// <summary>
        /// When a row fills only the Percepcion side, the Deduccion fields keep their defaults:
        /// clave 0, description null, and DiasHoras and Importe 0m.
        /// </summary>
        private int _clavePercepcion;
        private string _descripcionPercepcion;
        /// <summary>
        /// DiasHoras values and Importe amounts are decimal, so a value such as 7.5 keeps its
        /// fractional part exactly.
        /// </summary>
        private decimal _diasHorasPercepcion;
        private decimal _importePercepcion;

        private int _claveDeduccion;
        private string _descripcionDeduccion;
        private decimal _diasHorasDeduccion;
        private decimal _importeDeduccion;

        [DataMember]
        public int ClavePercepcion
        {
            get { return _clavePercepcion; }
            set { _clavePercepcion = value; }
        }

        [DataMember]
        public string DescripcionPercepcion
        {
            get { return _descripcionPercepcion; }
            set { _descripcionPercepcion = value; }
        }

        [DataMember]
        public decimal DiasHorasPercepcion
        {
            get { return _diasHorasPercepcion; }
            set { _diasHorasPercepcion = value; }
        }

        [DataMember]
        public decimal ImportePercepcion
        {
            get { return _importePercepcion; }
            set { _importePercepcion = value; }
        }

        [DataMember]
        public int ClaveDeduccion
        {
            get { return _claveDeduccion; }
            set { _claveDeduccion = value; }
        }

        [DataMember]
        public string DescripcionDeduccion
        {
            get { return _descripcionDeduccion; }
            set { _descripcionDeduccion = value; }
        }

        [DataMember]
        public decimal DiasHorasDeduccion
        {
            get { return _diasHorasDeduccion; }
            set { _diasHorasDeduccion = value; }
        }

        [DataMember]
        public decimal ImporteDeduccion
        {
            get { return _importeDeduccion; }
            set { _importeDeduccion = value; }
        }
    }
}
