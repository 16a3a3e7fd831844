/*
 * Serializable payroll-slip view of an employee: identity strings Nombre, Digito, RFC, CURP and
 * IMSS, two decimal pay amounts, integer keys next to full CentroCosto and Departamento objects,
 * and a FormaPago object. Every field is a DataMember, so the referenced FormaPago, CentroCosto
 * and Departamento objects are serialized together with the record. No member is computed or
 * validated.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class EmpleadoRecibo{
        private int _clave;
        private string _nombre;
        private string _digito;
        private string _RFC;
        private string _CURP;
        private string _IMSS;
        /// <summary>
        /// The pay amounts use decimal, so values keep exact base-10 cents rather than binary
        /// floating-point rounding.
        /// </summary>
        private decimal _salarioIntegral;
        private decimal _sueldoBase;

        /// <summary>
        /// CentroCostoClave and DepartamentoClave are stored apart from the CentroCosto and
        /// Departamento objects; setting one never updates the other, so callers must fill both to
        /// keep them in step.
        /// </summary>
        private int _centroCostoClave;
        private int _departamentoClave;
        private FormaPago _formaPago;
        private CentroCosto _centroCosto;
        private Departamento _departamento;

        [System.Runtime.Serialization.DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Digito
        {
            get { return _digito; }
            set { _digito = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string RFC
        {
            get { return _RFC; }
            set { _RFC = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string CURP
        {
            get { return _CURP; }
            set { _CURP = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string IMSS
        {
            get { return _IMSS; }
            set { _IMSS = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public decimal SalarioIntegral
        {
            get { return _salarioIntegral; }
            set { _salarioIntegral = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public decimal SueldoBase
        {
            get { return _sueldoBase; }
            set { _sueldoBase = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int CentroCostoClave
        {
            get { return _centroCostoClave; }
            set { _centroCostoClave = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int DepartamentoClave
        {
            get { return _departamentoClave; }
            set { _departamentoClave = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public FormaPago FormaPago
        {
            get { return _formaPago; }
            set { _formaPago = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public CentroCosto CentroCosto
        {
            get { return _centroCosto; }
            set { _centroCosto = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public Departamento Departamento
        {
            get { return _departamento; }
            set { _departamento = value; }
        }
    }
}
