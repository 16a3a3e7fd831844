/*
 * Serializable history row whose identity is a composite key of seven integers: IPYEAR, IPMES,
 * IPTIPO, IPNO, ATRAB, ACONC and ACONS. Equals and GetHashCode both use exactly these seven, so
 * hash-based collections and LINQ Distinct treat two rows with the same key as one even when their
 * amounts, names or related objects differ. The remaining members are plain DataMember properties:
 * integer codes, the amounts AIMPO and AUNSA, text fields, and Empleado, Nomina and Concepto
 * objects carried alongside their integer keys.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Clase que contiene los periodos en los cuales un empleado tiene registros de nomina en el historico
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class HistoricoNominaDTO
    {
        private int _anio;
        private int _iPYEAR;
        private int _iPMES;
        private int _iPTIPO;
        private int _iPNO;
        /// <summary>
        /// Empleado, Nomina and Concepto are stored independently of ATRAB, ANOMI and ACONC;
        /// equality looks only at the integers, so rows with different Concepto objects but the
        /// same ACONC still compare equal.
        /// </summary>
        private Empleado _empleado;
        private int _aTRAB;
        private int _aNOMI;
        private Nomina _nomina;
        private int _aCONC;
        private Concepto _concepto;
        private decimal _aIMPO;
        private decimal _aUNSA;
        /// <summary>
        /// AINICIO is nullable, so a row without that date keeps null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _aINICIO;
        private int _aCCTO;
        private int _aDEP;
        private int _aCATEGORIA;
        private int _aTURNO;
        private string _aNORMALES;
        private string _aCONTRATO;
        private int _aCONTRATISTA;
        private int _aCONS;
        private int _aMUSUARIO;
        private int _aMFECHA;
        private string _acctoNom;
        private string _adepNom;
        private string _cuentaBanco;

        public HistoricoNominaDTO() { }

        /// <summary>
        /// Returns false for null or for any object that is not a HistoricoNominaDTO, then compares
        /// the seven key fields in turn and stops at the first difference. object.Equals on the
        /// boxed ints compares values, so each test behaves like == on that field.
        /// </summary>
        public override bool Equals(object obj)
        {
            HistoricoNominaDTO HistNomina = obj as HistoricoNominaDTO;
            if (HistNomina == null) return false;
            if (!object.Equals(this.IPYEAR, HistNomina.IPYEAR)) return false;
            if (!object.Equals(this.IPMES, HistNomina.IPMES)) return false;
            if (!object.Equals(this.IPTIPO, HistNomina.IPTIPO)) return false;
            if (!object.Equals(this.IPNO, HistNomina.IPNO)) return false;
            if (!object.Equals(this.ATRAB, HistNomina.ATRAB)) return false;
            if (!object.Equals(this.ACONC, HistNomina.ACONC)) return false;
            if (!object.Equals(this.ACONS, HistNomina.ACONS)) return false;
            return true;
        }

        /// <summary>
        /// Folds the same seven fields into a seed of 13, multiplying by 7 before each addition;
        /// int.GetHashCode returns the value itself, so a row with every key at 0 hashes to 13 ×
        /// 7^7 = 10,706,059. Larger keys wrap around in the default unchecked context instead of
        /// throwing.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 13;
            // The hash depends on settable properties, so changing any key field of a row already
            // held in a HashSet or Dictionary leaves it in the wrong bucket and lookups for it
            // fail.
            hash = (hash * 7) + IPYEAR.GetHashCode();
            hash = (hash * 7) + IPMES.GetHashCode();
            hash = (hash * 7) + IPTIPO.GetHashCode();
            hash = (hash * 7) + IPNO.GetHashCode();
            hash = (hash * 7) + ATRAB.GetHashCode();
            hash = (hash * 7) + ACONC.GetHashCode();
            hash = (hash * 7) + ACONS.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Año del calendario 2009,2010,
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public int Anio
        {
            get { return _anio; }
            set { _anio = value; }
        }

        /// <summary>
        /// IPYEAR is a key field separate from Anio; Anio takes no part in Equals or GetHashCode.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public int IPYEAR
        {
            get { return _iPYEAR; }
            set { _iPYEAR = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int IPMES
        {
            get { return _iPMES; }
            set { _iPMES = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int IPTIPO
        {
            get { return _iPTIPO; }
            set { _iPTIPO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int IPNO
        {
            get { return _iPNO; }
            set { _iPNO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public Empleado Empleado
        {
            get { return _empleado; }
            set { _empleado = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ATRAB
        {
            get { return _aTRAB; }
            set { _aTRAB = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ANOMI
        {
            get { return _aNOMI; }
            set { _aNOMI = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public Nomina Nomina
        {
            get { return _nomina; }
            set { _nomina = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ACONC
        {
            get { return _aCONC; }
            set { _aCONC = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public Concepto Concepto
        {
            get { return _concepto; }
            set { _concepto = value; }
        }

        /// <summary>
        /// AIMPO and AUNSA take no part in Equals or GetHashCode, so rows differing only in these
        /// amounts are duplicates to any hash-based collection.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public decimal AIMPO
        {
            get { return _aIMPO; }
            set { _aIMPO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public decimal AUNSA
        {
            get { return _aUNSA; }
            set { _aUNSA = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public DateTime? AINICIO
        {
            get { return _aINICIO; }
            set { _aINICIO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ACCTO
        {
            get { return _aCCTO; }
            set { _aCCTO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ADEP
        {
            get { return _aDEP; }
            set { _aDEP = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ACATEGORIA
        {
            get { return _aCATEGORIA; }
            set { _aCATEGORIA = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ATURNO
        {
            get { return _aTURNO; }
            set { _aTURNO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string ANORMALES
        {
            get { return _aNORMALES; }
            set { _aNORMALES = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string ACONTRATO
        {
            get { return _aCONTRATO; }
            set { _aCONTRATO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int ACONTRATISTA
        {
            get { return _aCONTRATISTA; }
            set { _aCONTRATISTA = value; }
        }

        /// <summary>
        /// ACONS is the last of the seven key fields; rows that match on the other six are distinct
        /// only if their ACONS values differ.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public int ACONS
        {
            get { return _aCONS; }
            set { _aCONS = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int AMUSUARIO
        {
            get { return _aMUSUARIO; }
            set { _aMUSUARIO = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int AMFECHA
        {
            get { return _aMFECHA; }
            set { _aMFECHA = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string ACCTONOM
        {
            get { return _acctoNom; }
            set { _acctoNom = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string ADEPNOM
        {
            get { return _adepNom; }
            set { _adepNom = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string CuentaBanco
        {
            get { return _cuentaBanco; }
            set { _cuentaBanco = value; }
        }
    }
}
