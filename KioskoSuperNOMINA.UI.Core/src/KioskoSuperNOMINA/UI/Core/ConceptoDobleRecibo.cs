/*
 * Pairs one perception line and one deduction line side by side in a single bindable row. Each
 * half has an integer Clave, a Descripcion, a decimal DiasHoras quantity and a decimal Importe.
 * Each setter stores its value and calls RaisePropertyChange with the property's name.
 * ListaConceptoDobleRecibo collects these rows in an ObservableCollection, and nothing ties a
 * row's two halves together.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ConceptoDobleRecibo : PropertyChange
    {
        private int _clavePercepcion;
        private string _descripcionPercepcion;
        /// <summary>
        /// decimal keeps base-10 values exact, so a DiasHoras value of 7.5 or an Importe of 1234.56
        /// is stored without binary rounding.
        /// </summary>
        private decimal _diasHorasPercepcion;
        private decimal _importePercepcion;
        /// <summary>
        /// A row filled on the perception side only leaves this side at its defaults:
        /// ClaveDeduccion 0, DescripcionDeduccion null and both decimals 0.
        /// </summary>
        private int _claveDeduccion;
        private string _descripcionDeduccion;
        private decimal _diasHorasDeduccion;
        private decimal _importeDeduccion;

        /// <summary>
        /// Like every setter in this class, it raises a notification on each assignment, whether or
        /// not the value changed. The property is named by a literal string.
        /// </summary>
        public int ClavePercepcion
        {
            get
            {
                return _clavePercepcion;
            }
            set
            {
                _clavePercepcion = value;
                RaisePropertyChange("ClavePercepcion");
            }
        }

        public string DescripcionPercepcion
        {
            get
            {
                return _descripcionPercepcion;
            }
            set
            {
                _descripcionPercepcion = value;
                RaisePropertyChange("DescripcionPercepcion");
            }
        }

        public decimal DiasHorasPercepcion
        {
            get
            {
                return _diasHorasPercepcion;
            }
            set
            {
                _diasHorasPercepcion = value;
                RaisePropertyChange("DiasHorasPercepcion");
            }
        }

        public decimal ImportePercepcion
        {
            get
            {
                return _importePercepcion;
            }
            set
            {
                _importePercepcion = value;
                RaisePropertyChange("ImportePercepcion");
            }
        }

        public int ClaveDeduccion
        {
            get
            {
                return _claveDeduccion;
            }
            set
            {
                _claveDeduccion = value;
                RaisePropertyChange("ClaveDeduccion");
            }
        }

        public string DescripcionDeduccion
        {
            get
            {
                return _descripcionDeduccion;
            }
            set
            {
                _descripcionDeduccion = value;
                RaisePropertyChange("DescripcionDeduccion");
            }
        }

        public decimal DiasHorasDeduccion
        {
            get
            {
                return _diasHorasDeduccion;
            }
            set
            {
                _diasHorasDeduccion = value;
                RaisePropertyChange("DiasHorasDeduccion");
            }
        }

        public decimal ImporteDeduccion
        {
            get
            {
                return _importeDeduccion;
            }
            set
            {
                _importeDeduccion = value;
                RaisePropertyChange("ImporteDeduccion");
            }
        }
    }

    /// <summary>
    /// Adds no members to ObservableCollection&lt;ConceptoDobleRecibo&gt;, and its constructor is
    /// empty.
    /// </summary>
    public class ListaConceptoDobleRecibo : ObservableCollection<ConceptoDobleRecibo>
    {
        public ListaConceptoDobleRecibo()
        {

        }
    }
}
