/*
 * Holds one EstadoPais entry with its current Clave, Nombre and Abreviacion alongside matching
 * ClaveAnterior, NombreAnterior and AbreviacionAnterior values, plus NombrePais, a numeric
 * ClaveNumero, ClaveNombre, SubClave and two range strings. Nothing in the class copies a current
 * value into its Anterior partner or builds ClaveNombre from Clave and Nombre; each property is a
 * plain stored value whose setter calls RaisePropertyChange, so callers must fill every pair
 * themselves.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class EstadoPais : PropertyChange
    {
        private int _id;
        private string _clave;
        private string _claveAnterior;
        private string _nombrePais;
        /// <summary>
        /// ClaveNumero is an integer separate from the string Clave, and nothing keeps the two in
        /// agreement.
        /// </summary>
        private int _claveNumero;
        /// <summary>
        /// Only this field has an initializer, so NombreAnterior reads as an empty string on a new
        /// object while ClaveAnterior, AbreviacionAnterior and the other strings read as null; code
        /// comparing old and new values has to allow for both.
        /// </summary>
        private string _nombreAnteior = string.Empty;
        private string _nombre;
        private string _claveNombre;
        private string _subClave;
        private string _abreviacion;

        public string Abreviacion
        {
            get { return _abreviacion; }
            set
            {
                _abreviacion = value;
                RaisePropertyChange("Abreviacion");
            }
        }

        private string _abreviacionAnterior;

        public string AbreviacionAnterior
        {
            get { return _abreviacionAnterior; }
            set
            {
                _abreviacionAnterior = value;
                RaisePropertyChange("AbreviacionAnterior");
            }
        }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public string Clave
        {
            get { return _clave; }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }

        public string ClaveAnterior
        {
            get { return _claveAnterior; }
            set
            {
                _claveAnterior = value;
                RaisePropertyChange("ClaveAnterior");
            }
        }

        public string NombrePais
        {
            get { return _nombrePais; }
            set
            {
                _nombrePais = value;
                RaisePropertyChange("NombrePais");
            }
        }

        public int ClaveNumero
        {
            get { return _claveNumero; }
            set
            {
                _claveNumero = value;
                RaisePropertyChange("ClaveNumero");
            }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }

        public string NombreAnterior
        {
            // NombreAnterior reads and writes _nombreAnteior, the field declared with the
            // empty-string initializer above.
            get { return _nombreAnteior; }
            set
            {
                _nombreAnteior = value;
                RaisePropertyChange("NombreAnterior");
            }
        }

        public string ClaveNombre
        {
            get { return _claveNombre; }
            set
            {
                _claveNombre = value;
                RaisePropertyChange("ClaveNombre");
            }
        }

        public string SubClave
        {
            get { return _subClave; }
            set
            {
                _subClave = value;
                RaisePropertyChange("SubClave");
            }
        }
        /// <summary>
        /// Rango1 and Rango2 are kept as strings, so any ordering or numeric comparison between
        /// them is left to the caller.
        /// </summary>
        private string _rango2;
        public string Rango2
        {
            get { return _rango2; }
            set {
                _rango2 = value;
                RaisePropertyChange("Rango2");
            }
        }

        private string _rango1;
        public string Rango1
        {
            get { return _rango1; }
            set {
                _rango1 = value;
                RaisePropertyChange("Rango1");
            }
        }

        /// <summary>
        /// The parameterless constructor does no work; all state comes from the field defaults and
        /// later property assignments.
        /// </summary>
        public EstadoPais()
        {
        }
    }

    public class ListaEstadoPais : ObservableCollection<EstadoPais>
    {
        public ListaEstadoPais()
        {
        }
    }
}
