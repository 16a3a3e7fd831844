/*
 * Holds the employee data shown on a receipt as a bindable object. This covers the Clave, Nombre,
 * Digito, RFC, CURP and IMSS strings, SalarioIntegral and SueldoBase, and the integer keys for the
 * cost center and department. It also holds FormaPago, CentroCosto and Departamento objects.
 * ListaEmpleadoRecibo collects these in an ObservableCollection.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class EmpleadoRecibo : PropertyChange
    {
        private int _clave;
        private string _nombre;
        /// <summary>
        /// Digito, RFC, CURP and IMSS are kept as strings with no format or length check here, so
        /// any leading zeros in the text are preserved.
        /// </summary>
        private string _digito;
        private string _RFC;
        private string _CURP;
        private string _IMSS;
        /// <summary>
        /// SalarioIntegral and SueldoBase are decimals set independently, and neither is derived
        /// from the other in this class.
        /// </summary>
        private decimal _salarioIntegral;
        private decimal _sueldoBase;
        /// <summary>
        /// The integer keys CentroCostoClave and DepartamentoClave sit beside the CentroCosto and
        /// Departamento objects. Nothing here keeps a key and its object in step, so setting
        /// CentroCosto does not update CentroCostoClave.
        /// </summary>
        private int _centroCostoClave;
        private int _departamentoClave;
        private FormaPago _formaPago;
        private CentroCosto _centroCosto;
        private Departamento _departamento;

        /// <summary>
        /// Every setter raises a change notification naming its property by a literal string, even
        /// when the assigned value equals the current one.
        /// </summary>
        public int Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }

        public string Digito
        {
            get
            {
                return _digito;
            }
            set
            {
                _digito = value;
                RaisePropertyChange("Digito");
            }
        }

        public string RFC
        {
            get
            {
                return _RFC;
            }
            set
            {
                _RFC = value;
                RaisePropertyChange("RFC");
            }
        }

        public string CURP
        {
            get
            {
                return _CURP;
            }
            set
            {
                _CURP = value;
                RaisePropertyChange("CURP");
            }
        }

        public string IMSS
        {
            get
            {
                return _IMSS;
            }
            set
            {
                _IMSS = value;
                RaisePropertyChange("IMSS");
            }
        }

        public decimal SalarioIntegral
        {
            get
            {
                return _salarioIntegral;
            }
            set
            {
                _salarioIntegral = value;
                RaisePropertyChange("SalarioIntegral");
            }
        }

        public decimal SueldoBase
        {
            get
            {
                return _sueldoBase;
            }
            set
            {
                _sueldoBase = value;
                RaisePropertyChange("SueldoBase");
            }
        }

        public int CentroCostoClave
        {
            get
            {
                return _centroCostoClave;
            }
            set
            {
                _centroCostoClave = value;
                RaisePropertyChange("CentroCostoClave");
            }
        }

        public int DepartamentoClave
        {
            get
            {
                return _departamentoClave;
            }
            set
            {
                _departamentoClave = value;
                RaisePropertyChange("DepartamentoClave");
            }
        }

        /// <summary>
        /// The property has the same name as its type, which C# permits.
        /// </summary>
        public FormaPago FormaPago
        {
            get
            {
                return _formaPago;
            }
            set
            {
                _formaPago = value;
                RaisePropertyChange("FormaPago");
            }
        }

        public CentroCosto CentroCosto
        {
            get
            {
                return _centroCosto;
            }
            set
            {
                _centroCosto = value;
                RaisePropertyChange("CentroCosto");
            }
        }

        public Departamento Departamento
        {
            get
            {
                return _departamento;
            }
            set
            {
                _departamento = value;
                RaisePropertyChange("Departamento");
            }
        }
    }

    /// <summary>
    /// Adds no members to ObservableCollection&lt;EmpleadoRecibo&gt;, and its constructor is empty.
    /// </summary>
    public class ListaEmpleadoRecibo : ObservableCollection<EmpleadoRecibo>
    {
        public ListaEmpleadoRecibo()
        {

        }
    }
}
