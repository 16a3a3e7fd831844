/*
 * Models one employee's record (identity and tax numbers, address, pay, banking, organisational
 * links, credit discount, personal data and status) as a PropertyChange subclass in which most
 * setters pass their property name to RaisePropertyChange. The constructor puts a new employee
 * into a starting state: hire date set to the current time, an empty Direccion, Estado Nuevo and
 * an empty IMSS movement list. AniosAntiguedad and NombreCompleto compute values from the stored
 * fields on each call, and ListaEmpleadoKiosko collects employees in an ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class EmpleadoKiosko : PropertyChange
    {
        private int _id;
        private Int32 _clave;
        /// <summary>
        /// Value type, so it is never null; the constructor overwrites its default with
        /// DateTime.Now.
        /// </summary>
        private DateTime _fechaIngreso;
        private String _apellidoPaterno;
        private String _apellidoMaterno;
        private String _nombre;
        private String _rFC;
        private String _numeroSeguroSocial;
        private String _cURP;
        /// <summary>
        /// Reference to a Direccion object; the constructor fills it, so reading Direccion's
        /// members right after construction does not meet null.
        /// </summary>
        private Direccion _direccion;
        private String _registroPatronal;
        /// <summary>
        /// Decimal keeps amounts in base ten, so values such as 0.10 are stored exactly rather than
        /// rounded as binary floating point would.
        /// </summary>
        private Decimal _salarioDiario;
        private Zona _zona;
        private DiaLaborable _diaLaborable;
        private TipoIntegracion _tipoIntegracion;
        private ClaseLaboral _claseLaboral;
        private FormaPago _formaPago;
        private Banco _banco;
        private Agrupacion _agrupacion;
        private CentroCostoKiosko _centroCosto;
        private DepartamentoKiosko _departamento;
        private Puesto _puesto;
        /// <summary>
        /// Int64 rather than Int32, so numbers above 2,147,483,647 fit.
        /// </summary>
        private Int64 _numeroCredito;
        private Decimal _valorDescuento;
        /// <summary>
        /// Nullable, so it can be left unset as null; FechaNacimiento and FechaBaja work the same
        /// way, while FechaIngreso always holds a value.
        /// </summary>
        private DateTime? _iniciaDescuento;
        private TipoDescuentoInfonavit _tipoDescuentoInfonavit;
        private DateTime? _fechaNacimiento;
        private String _lugarNacimiento;
        private String _nombrePadre;
        private String _nombreMadre;
        private String _cuentaBanco;
        private String _unidadMedicinaFamiliar;
        private TipoVivienda _tipoVivienda;
        /// <summary>
        /// A new object has false here, so an unset record reads as not masculine.
        /// </summary>
        private Boolean _sexoMasculino;
        private EstadoCivil _estadoCivil;
        private EnumEstadoEmpleadoKiosko _estado;
        private String _cuenta;
        private String _sucursal;
        private String _contactoEmergencia;
        private String _tipoSangre;
        private String _alergias;
        private DateTime? _fechaBaja;
        private String _telefono;
        private String _celular;
        private String _telefonoContactar;
        /// <summary>
        /// Movement lists are held by reference; only the IMSS list is created by the constructor.
        /// </summary>
        private ListaEmpleadoMovimientoIMSS _movimientoIMSS;
        private ListaEmpleadosMovimientosVAC _movimientoVAC;
        /// <summary>
        /// Plain int that defaults to 0.
        /// </summary>
        private int _saldoVAC;

        public EmpleadoKiosko()
        {
            // DateTime.Now is local time including the time of day, so a new employee's hire date
            // is generally not at midnight.
            this.FechaIngreso = DateTime.Now;
            // The field is still null at this point, so this branch always runs and every new
            // employee gets its own Direccion instead of a shared one.
            if (Direccion == null)
            {
                Direccion = new Direccion();
            }
            // Every freshly constructed employee starts as Nuevo; any other state must be assigned
            // after construction.
            Estado = EnumEstadoEmpleadoKiosko.Nuevo;
            // Also always true here, so each new employee gets an empty IMSS movement list;
            // MovimientoVAC has no such step and stays null until assigned.
            if (MovimientoIMSS == null)
            {
                MovimientoIMSS = new ListaEmpleadoMovimientoIMSS();
            }
        }

        #region Empleado

        public int Id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChange("Id"); }
        }

        public Int32 Clave
        {
            get { return this._clave; }
            set { this._clave = value; RaisePropertyChange("Clave"); }
        }

        public DateTime FechaIngreso
        {
            get { return this._fechaIngreso; }
            set { this._fechaIngreso = value; RaisePropertyChange("FechaIngreso"); }
        }

        public String ApellidoPaterno
        {
            get { return this._apellidoPaterno; }
            set { this._apellidoPaterno = value; RaisePropertyChange("ApellidoPaterno"); }
        }

        public String ApellidoMaterno
        {
            get { return this._apellidoMaterno; }
            set { this._apellidoMaterno = value; RaisePropertyChange("ApellidoMaterno"); }
        }

        public String Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; RaisePropertyChange("Nombre"); }
        }

        public String RFC
        {
            get { return this._rFC; }
            set { this._rFC = value; RaisePropertyChange("RFC"); }
        }

        public String NumeroSeguroSocial
        {
            get { return this._numeroSeguroSocial; }
            set { this._numeroSeguroSocial = value; RaisePropertyChange("NumeroSeguroSocial"); }
        }

        public String CURP
        {
            get { return this._cURP; }
            set { this._cURP = value; RaisePropertyChange("CURP"); }
        }

        public Direccion Direccion
        {
            get { return this._direccion; }
            set { this._direccion = value; RaisePropertyChange("Direccion"); }
        }

        public String RegistroPatronal
        {
            get { return this._registroPatronal; }
            set { this._registroPatronal = value; RaisePropertyChange("RegistroPatronal"); }
        }

        public Decimal SalarioDiario
        {
            get { return this._salarioDiario; }
            set { this._salarioDiario = value; RaisePropertyChange("SalarioDiario"); }
        }

        public Zona Zona
        {
            get { return this._zona; }
            set { this._zona = value; RaisePropertyChange("Zona"); }
        }

        public DiaLaborable DiaLaborable
        {
            get { return this._diaLaborable; }
            set { this._diaLaborable = value; RaisePropertyChange("DiaLaborable"); }
        }

        public TipoIntegracion TipoIntegracion
        {
            get { return this._tipoIntegracion; }
            set { this._tipoIntegracion = value; RaisePropertyChange("TipoIntegracion"); }
        }

        public ClaseLaboral ClaseLaboral
        {
            get { return this._claseLaboral; }
            set { this._claseLaboral = value; RaisePropertyChange("ClaseLaboral"); }
        }

        public FormaPago FormaPago
        {
            get { return this._formaPago; }
            set { this._formaPago = value; RaisePropertyChange("FormaPago"); }
        }

        public Banco Banco
        {
            get { return this._banco; }
            set { this._banco = value; RaisePropertyChange("Banco"); }
        }

        public Agrupacion Agrupacion
        {
            get { return this._agrupacion; }
            set { this._agrupacion = value; RaisePropertyChange("Agrupacion"); }
        }

        public CentroCostoKiosko CentroCosto
        {
            get { return this._centroCosto; }
            set { this._centroCosto = value; RaisePropertyChange("CentroCosto"); }
        }

        public DepartamentoKiosko Departamento
        {
            get { return this._departamento; }
            set { this._departamento = value; RaisePropertyChange("Departamento"); }
        }

        public Puesto Puesto
        {
            get { return this._puesto; }
            set { this._puesto = value; RaisePropertyChange("Puesto"); }
        }

        public Int64 NumeroCredito
        {
            get { return this._numeroCredito; }
            set { this._numeroCredito = value; RaisePropertyChange("NumeroCredito"); }
        }

        public Decimal ValorDescuento
        {
            get { return this._valorDescuento; }
            set { this._valorDescuento = value; RaisePropertyChange("ValorDescuento"); }
        }

        public DateTime? IniciaDescuento
        {
            get { return this._iniciaDescuento; }
            set { this._iniciaDescuento = value; RaisePropertyChange("IniciaDescuento"); }
        }

        public TipoDescuentoInfonavit TipoDescuentoInfonavit
        {
            get { return this._tipoDescuentoInfonavit; }
            set { this._tipoDescuentoInfonavit = value; RaisePropertyChange("TipoDescuentoInfonavit"); }
        }

        public DateTime? FechaNacimiento
        {
            get { return this._fechaNacimiento; }
            set { this._fechaNacimiento = value; RaisePropertyChange("FechaNacimiento"); }
        }

        public String LugarNacimiento
        {
            get { return this._lugarNacimiento; }
            set { this._lugarNacimiento = value; RaisePropertyChange("LugarNacimiento"); }
        }

        public String NombrePadre
        {
            get { return this._nombrePadre; }
            set { this._nombrePadre = value; RaisePropertyChange("NombrePadre"); }
        }

        public String NombreMadre
        {
            get { return this._nombreMadre; }
            set { this._nombreMadre = value; RaisePropertyChange("NombreMadre"); }
        }

        public String CuentaBanco
        {
            get { return this._cuentaBanco; }
            set { this._cuentaBanco = value; RaisePropertyChange("CuentaBanco"); }
        }

        public String UnidadMedicinaFamiliar
        {
            get { return this._unidadMedicinaFamiliar; }
            set { this._unidadMedicinaFamiliar = value; RaisePropertyChange("UnidadMedicinaFamiliar"); }
        }

        public TipoVivienda TipoVivienda
        {
            get { return this._tipoVivienda; }
            set { this._tipoVivienda = value; RaisePropertyChange("TipoVivienda"); }
        }

        public Boolean SexoMasculino
        {
            get { return this._sexoMasculino; }
            set { this._sexoMasculino = value; RaisePropertyChange("SexoMasculino"); }
        }

        public EstadoCivil EstadoCivil
        {
            get { return this._estadoCivil; }
            set { this._estadoCivil = value; RaisePropertyChange("EstadoCivil"); }
        }

        public EnumEstadoEmpleadoKiosko Estado
        {
            get { return this._estado; }
            set { this._estado = value; RaisePropertyChange("Estado"); }
        }

        public String Cuenta
        {
            get { return this._cuenta; }
            set { this._cuenta = value; RaisePropertyChange("Cuenta"); }
        }

        public String Sucursal
        {
            get { return this._sucursal; }
            set { this._sucursal = value; RaisePropertyChange("Sucursal"); }
        }

        public String ContactoEmergencia
        {
            get { return this._contactoEmergencia; }
            set { this._contactoEmergencia = value; RaisePropertyChange("ContactoEmergencia"); }
        }

        public String TipoSangre
        {
            get { return this._tipoSangre; }
            set { this._tipoSangre = value; RaisePropertyChange("TipoSangre"); }
        }

        public String Alergias
        {
            get { return this._alergias; }
            set { this._alergias = value; RaisePropertyChange("Alergias"); }
        }

        public DateTime? FechaBaja
        {
            get { return this._fechaBaja; }
            set { this._fechaBaja = value; RaisePropertyChange("FechaBaja"); }
        }

        public String Telefono
        {
            get { return this._telefono; }
            set { this._telefono = value; RaisePropertyChange("Telefono"); }
        }

        public String Celular
        {
            get { return this._celular; }
            set { this._celular = value; RaisePropertyChange("Celular"); }
        }

        public String TelefonoContactar
        {
            get { return this._telefonoContactar; }
            set { this._telefonoContactar = value; RaisePropertyChange("TelefonoContactar"); }
        }

        /// <summary>
        /// Its setter stores the list without calling RaisePropertyChange; the constructor makes
        /// sure a list exists from the start.
        /// </summary>
        public ListaEmpleadoMovimientoIMSS MovimientoIMSS
        {
            get { return this._movimientoIMSS; }
            set { this._movimientoIMSS = value; }
        }

        /// <summary>
        /// Neither created by the constructor nor announced on set, so code reading it on a new
        /// employee must handle null.
        /// </summary>
        public ListaEmpleadosMovimientosVAC MovimientoVAC
        {
            get { return this._movimientoVAC; }
            set { this._movimientoVAC = value; }
        }

        /// <summary>
        /// Stored as given, without change notification and without any calculation from
        /// MovimientoVAC in this class.
        /// </summary>
        public int SaldoVAC
        {
            get { return _saldoVAC; }
            set { this._saldoVAC = value; }
        }

        /// <summary>
        /// Counts calendar years only: anioactual minus the year of FechaIngreso, ignoring month
        /// and day. A hire in the last month of year N gives 1 for anioactual N+1 although only
        /// weeks have passed; an anioactual before the hire year gives a negative difference, which
        /// is clamped to 0.
        /// </summary>
        public int AniosAntiguedad(int anioactual)
        {
            var anios = anioactual - FechaIngreso.Year;
            if (anios < 0)
            {
                anios = 0;
            }
            return anios;
        }

        public string NombreCompleto
        {
            get
            {
                if (Nombre == null)
                {
                    return "";
                }
                // A null Nombre gives "" at once; otherwise a null surname concatenates as an
                // empty string, so a missing ApellidoMaterno leaves two spaces between
                // ApellidoPaterno and Nombre. The order is paternal surname, maternal surname,
                // then given name.
                return ApellidoPaterno + ' ' + ApellidoMaterno + ' ' + Nombre;
            }
            // The setter discards whatever is assigned; the getter always recomputes from the
            // three name fields.
            set
            {
            }
        }
        #endregion
    }
    /// <summary>
    /// Empty ObservableCollection subclass giving employees a named list type that raises
    /// collection-change events on add and remove.
    /// </summary>
    public class ListaEmpleadoKiosko : System.Collections.ObjectModel.ObservableCollection<EmpleadoKiosko>
    {

    }
}
