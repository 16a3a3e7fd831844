/*
 * Holds one movement record tied to an EmpleadoKiosko: the Periodo and Proceso numbers, six day
 * counters from Anterior to Saldo, and the Usuario and Fecha of the entry. Every property is
 * stored as given and raises RaisePropertyChange with its own name when set, and
 * ListaEmpleadosMovimientosVAC holds a bindable list of them.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    public class EmpleadosMovimientosVAC : PropertyChange
    {
        public EmpleadosMovimientosVAC()
        {
        }

        private int _id;
        private EmpleadoKiosko _empleado;
        private int _periodo;
        private int _proceso;
        /// <summary>
        /// The six counters are independent integers: nothing here computes Saldo from Anterior,
        /// Actual, Disfrutadas, PorDisfrutar or Canceladas, so whatever fills this record must
        /// supply a consistent Saldo itself, and negative values are not rejected.
        /// </summary>
        private int _anterior;
        private int _actual;
        private int _disfrutadas;
        private int _pordisfrutar;
        private int _canceladas;
        private int _saldo;
        private int _usuario;
        /// <summary>
        /// Fecha is DateTime.MinValue when the record is built without one.
        /// </summary>
        private System.DateTime _fecha;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public EmpleadoKiosko Empleado
        {
            get { return _empleado; }
            set
            {
                _empleado = value;
                RaisePropertyChange("Empleado");
            }
        }

        public int Periodo
        {
            get { return _periodo; }
            set
            {
                _periodo = value;
                RaisePropertyChange("Periodo");
            }
        }

        public int Proceso
        {
            get { return _proceso; }
            set
            {
                _proceso = value;
                RaisePropertyChange("Proceso");
            }
        }

        public int Anterior
        {
            get { return _anterior; }
            set
            {
                _anterior = value;
                RaisePropertyChange("Anterior");
            }
        }

        public int Actual
        {
            get { return _actual; }
            set
            {
                _actual = value;
                RaisePropertyChange("Actual");
            }
        }

        public int Disfrutadas
        {
            get { return _disfrutadas; }
            set
            {
                _disfrutadas = value;
                RaisePropertyChange("Disfrutadas");
            }
        }

        /// <summary>
        /// The setter raises "PorDisfrutar" while the backing field is _pordisfrutar; bindings must
        /// use the property's capitalisation.
        /// </summary>
        public int PorDisfrutar
        {
            get { return _pordisfrutar; }
            set
            {
                _pordisfrutar = value;
                RaisePropertyChange("PorDisfrutar");
            }
        }

        public int Canceladas
        {
            get { return _canceladas; }
            set
            {
                _canceladas = value;
                RaisePropertyChange("Canceladas");
            }
        }

        public int Saldo
        {
            get { return _saldo; }
            set
            {
                _saldo = value;
                RaisePropertyChange("Saldo");
            }
        }

        public int Usuario
        {
            get { return _usuario; }
            set
            {
                _usuario = value;
                RaisePropertyChange("Usuario");
            }
        }

        public System.DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                _fecha = value;
                RaisePropertyChange("Fecha");
            }
        }
    }

    /// <summary>
    /// Written with the fully qualified ObservableCollection name since the file imports no
    /// namespaces.
    /// </summary>
    public class ListaEmpleadosMovimientosVAC : System.Collections.ObjectModel.ObservableCollection<EmpleadosMovimientosVAC>
    {
        public ListaEmpleadosMovimientosVAC()
        {
        }
    }
}
