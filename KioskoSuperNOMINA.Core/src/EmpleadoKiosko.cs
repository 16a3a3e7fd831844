/*
 * Models one employee as a DataContractSerializer contract: identity and hiring data, RFC,
 * NumeroSeguroSocial and CURP, bank payment details, organizational placement, INFONAVIT discount
 * data, personal data, and the employee's IMSS and vacation movement lists. Most members are plain
 * get/set pairs over private fields. Only AniosAntiguedad, the Render properties and
 * NombreCompleto compute anything. Those computed properties carry no [DataMember], so they are
 * left out of serialized output and are recalculated on every read from the stored members they
 * depend on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class EmpleadoKiosko
    {       
        private int _id;
        private int _clave;
        /// <summary>
        /// A non-nullable DateTime, so a hire date that was never set holds DateTime.MinValue, year
        /// 1. FechaIngresoRender then shows day 01, month 01, year 0001, and AniosAntiguedad counts
        /// from year 1.
        /// </summary>
        private DateTime _fechaIngreso;
        private string _apellidoPaterno;
        private string _apellidoMaterno;
        private string _nombre;
        private string _rFC;
        private string _numeroSeguroSocial;
        private string _cURP;
        private Direccion _direccion;
        private string _registroPatronal;
        /// <summary>
        /// A decimal keeps the daily wage exact in base ten, so sums of wages pick up no binary
        /// rounding error.
        /// </summary>
        private decimal _salarioDiario;
        private Zona _zona;
        private DiaLaborable _diaLaborable;
        private TipoIntegracion _tipoIntegracion;
        private Banco _banco;
        private ClaseLaboral _claseLaboral;
        private FormaPago _formaPago;
        private string _cuenta;
        private string _sucursal;
        private Agrupacion _agrupacion;
        private CentroCostoKiosko _centroCosto;
        private DepartamentoKiosko _departamento;
        private Puesto _puesto;
        //INFONAVIT
        private long _numeroCredito;
        private decimal _valorDescuento;
        /// <summary>
        /// Nullable, unlike _fechaIngreso, so a missing start date is null rather than
        /// DateTime.MinValue; the same holds for _fechaNacimiento and _fechaBaja.
        /// </summary>
        private DateTime? _iniciaDescuento;
        private TipoDescuentoInfonavit _tipoDescuentoInfonavit;
        private DateTime? _fechaNacimiento;
        private string _lugarNacimiento;
        private string _nombrePadre;
        private string _nombreMadre;
        private string _cuentaBanco;
        private string _unidadMedicinaFamiliar;
        private TipoVivienda _tipoVivienda;
        /// <summary>
        /// A single bool holds sex, true meaning masculine. Because false is also the unset value,
        /// a record that never had it set reads as not masculine.
        /// </summary>
        private bool _sexoMasculino;
        private EstadoCivil _estadoCivil;
        private EnumEstadoEmpleadoKiosko _estado;
        private string _contactoEmergencia;
        private string _tipoSangre;
        private string _alergias;
        private DateTime? _fechaBaja;

        //Sus otros ENTIDAD o Lineas
        private IList<EmpleadoMovimientoIMSS> _movimientoIMSS;
        /// <summary>
        /// The constructor creates neither list, so MovimientoIMSS and MovimientoVAC are null until
        /// assigned, and callers must check for null before iterating or adding.
        /// </summary>
        private IList<EmpleadosMovimientosVAC> _movimientosVAC;
        private int _saldoVAC;

        

       /// <summary>
       /// Leaves every field at its default: numeric fields 0, bools false, FechaIngreso
       /// DateTime.MinValue, and strings, lists and nullable dates null.
       /// </summary>
       public EmpleadoKiosko()
        {

        }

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
        public DateTime FechaIngreso
        {
            get { return _fechaIngreso; }
            set { _fechaIngreso = value; }
        }       

       [DataMember]
        public string ApellidoPaterno
        {
            get { return _apellidoPaterno; }
            set { _apellidoPaterno = value; }
        }
       [DataMember]
        public string ApellidoMaterno
        {
            get { return _apellidoMaterno; }
            set { _apellidoMaterno = value; }
        }
       [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
       [DataMember]
        public string RFC
        {
            get { return _rFC; }
            set { _rFC = value; }
        }
       [DataMember]
        public string NumeroSeguroSocial
        {
            get { return _numeroSeguroSocial; }
            set { _numeroSeguroSocial = value; }
        }
       [DataMember]
        public string CURP
        {
            get { return _cURP; }
            set { _cURP = value; }
        }
       [DataMember]
        public Direccion Direccion
        {
            get { return _direccion; }
            set { _direccion = value; }
        }

        


       [DataMember]
        public string RegistroPatronal
       {
           get { return _registroPatronal; }
           set { _registroPatronal = value; }
       }
       [DataMember]
       public decimal SalarioDiario
       {
           get { return _salarioDiario; }
           set { _salarioDiario = value; }
       }
       [DataMember]
       public Zona Zona
       {
           get { return _zona; }
           set { _zona = value; }
       }
       [DataMember]
       public DiaLaborable DiaLaborable
       {
           get { return _diaLaborable; }
           set { _diaLaborable = value; }
       }
       [DataMember]
       public TipoIntegracion TipoIntegracion
       {
           get { return _tipoIntegracion; }
           set { _tipoIntegracion = value; }
       }
       [DataMember]
       public Banco Banco
       {
           get { return _banco; }
           set { _banco = value; }
       }
       [DataMember]
       public ClaseLaboral ClaseLaboral
       {
           get { return _claseLaboral; }
           set { _claseLaboral = value; }
       }
       [DataMember]
       public FormaPago FormaPago
       {
           get { return _formaPago; }
           set { _formaPago = value; }
       }
       [DataMember]
       public string Cuenta
        {
            get { return _cuenta; }
            set { _cuenta = value; }
        }
       [DataMember]
       public string Sucursal
        {
            get { return _sucursal; }
            set { _sucursal = value; }
        }
       [DataMember]
       public Agrupacion Agrupacion
       {
           get { return _agrupacion; }
           set { _agrupacion = value; }
       }
       [DataMember]
       public CentroCostoKiosko CentroCosto
       {
           get { return _centroCosto; }
           set { _centroCosto = value; }
       }
       [DataMember]
       public DepartamentoKiosko Departamento
       {
           get { return _departamento; }
           set { _departamento = value; }
       }
       [DataMember]
       public Puesto Puesto
       {
           get { return _puesto; }
           set { _puesto = value; }
       }

        //INFONAVIT
       [DataMember]
       public long NumeroCredito
       {
           get { return _numeroCredito; }
           set { _numeroCredito = value; }
       }
       [DataMember]
       public decimal ValorDescuento
       {
           get { return _valorDescuento; }
           set { _valorDescuento = value; }
       }
       [DataMember]
       public DateTime? IniciaDescuento
       {
           get { return _iniciaDescuento; }
           set { _iniciaDescuento = value; }
       }
       [DataMember]
       public TipoDescuentoInfonavit TipoDescuentoInfonavit
       {
           get { return _tipoDescuentoInfonavit; }
           set { _tipoDescuentoInfonavit = value; }
       }


       [DataMember]
       public DateTime? FechaNacimiento
        {
            get { return _fechaNacimiento; }
            set { _fechaNacimiento = value; }
        }
       [DataMember]
       public string LugarNacimiento
       {
           get { return _lugarNacimiento; }
           set { _lugarNacimiento = value; }
       }
       [DataMember]
       public string NombrePadre
       {
           get { return _nombrePadre; }
           set { _nombrePadre = value; }
       }
       [DataMember]
       public string NombreMadre
       {
           get { return _nombreMadre; }
           set { _nombreMadre = value; }
       }
       [DataMember]
       public string CuentaBanco
        {
            get { return _cuentaBanco; }
            set { _cuentaBanco = value; }
        }
       [DataMember]
       public string UnidadMedicinaFamiliar
        {
            get { return _unidadMedicinaFamiliar; }
            set { _unidadMedicinaFamiliar = value; }
        }
       [DataMember]
       public TipoVivienda TipoVivienda
        {
            get { return _tipoVivienda; }
            set { _tipoVivienda = value; }
        }
       [DataMember]
       public bool SexoMasculino
        {
            get { return _sexoMasculino; }
            set { _sexoMasculino = value; }
        }
       [DataMember]
       public EstadoCivil EstadoCivil
        {
            get { return _estadoCivil; }
            set { _estadoCivil = value; }
        }
       [DataMember]
       public EnumEstadoEmpleadoKiosko Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }
       [DataMember]
       public string ContactoEmergencia
        {
            get { return _contactoEmergencia; }
            set { _contactoEmergencia = value; }
        }
       [DataMember]
       public string TipoSangre
        {
            get { return _tipoSangre; }
            set { _tipoSangre = value; }
        }
       [DataMember]
       public string Alergias
        {
            get { return _alergias; }
            set { _alergias = value; }
        }
       [DataMember]
       public DateTime? FechaBaja
       {
           get { return _fechaBaja; }
           set { _fechaBaja = value; }
       }
        //SUS ENTIDADES DE LA lista (LINEAS)
       [DataMember]
       public IList<EmpleadoMovimientoIMSS> MovimientoIMSS
       {
           // Serialized as part of the employee. EmpleadoMovimientoIMSS keeps its Empleado
           // property out of its contract, so writing these movements does not lead back to this
           // employee.
           get { return _movimientoIMSS; }
           set { _movimientoIMSS = value; }
       }
       [DataMember]
       public IList<EmpleadosMovimientosVAC> MovimientoVAC
       {
           get { return _movimientosVAC; }
           set { _movimientosVAC = value; }
       }
       /// <summary>
       /// SaldoVAC is stored on its own and is not computed from MovimientoVAC, so the two agree
       /// only if whoever loads the employee keeps them in step.
       /// </summary>
       [DataMember]
       public int SaldoVAC
       {
           get { return _saldoVAC; }
           set { _saldoVAC = value; }
       }

       #region Metodo
       /// <summary>
       /// Counts seniority as a difference of calendar years only. With a hire year of 2010, an
       /// argument of 2015 returns 5 whatever the hire month and day, so a hire late in a year
       /// already counts 1 the next year. A negative difference, from an argument earlier than the
       /// hire year, is clamped to 0.
       /// </summary>
       public int AniosAntiguedad(int anioactual)
       {
           var antig = anioactual - FechaIngreso.Year;
           if(antig < 0)
               antig = 0;
           return antig;
       }
               
       #endregion

       /// <summary>
       /// These three contact members are serialized like the rest, and their backing fields follow
       /// just below. Field placement has no effect on the contract: with no Order given,
       /// DataContractSerializer orders members alphabetically by name.
       /// </summary>
       [DataMember]
       public string Telefono
       {
           get { return _telefono; }
           set { _telefono = value; }
       }
       [DataMember]
       public string Celular
       {
           get { return _celular; }
           set { _celular = value; }
       }
       [DataMember]
       public string TelefonoContactar
       {
           get { return _telefonoContactar; }
           set { _telefonoContactar = value; }
       }
       string _telefono;
       string _celular;
       string _telefonoContactar;

       /// <summary>
       /// Returns an empty string when FechaNacimiento is null and otherwise the formatted date.
       /// The setter discards whatever is assigned, so the value always comes from FechaNacimiento.
       /// </summary>
       public string FechaNacimientoRender
       {
           get
           {
               var a = "";
                 if(FechaNacimiento != null)
                     a = FechaNacimiento.Value.ToString(("dd/MM/yyyy"));
               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Has no null branch because FechaIngreso is a DateTime, so an unset hire date renders as
       /// day 01, month 01, year 0001.
       /// </summary>
       public string FechaIngresoRender
       {
           get
           {
               var a = "";
               a = FechaIngreso.ToString(("dd/MM/yyyy"));
               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Returns the linked Puesto's Nombre, or an empty string when Puesto is null. A Puesto
       /// whose own Nombre is null yields null, not an empty string.
       /// </summary>
       public string PuestoRender
       {
           get
           {
               var a = "";
               if(this.Puesto != null)
                    a = this.Puesto.Nombre;
               
               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Returns Agrupacion's Nombre, or an empty string when Agrupacion is null.
       /// </summary>
       public string PeriodoRender
       {
           get
           {
               var a = "";
               if (this.Agrupacion != null)
                   a = this.Agrupacion.Nombre;

               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Returns CentroCosto's Nombre, or an empty string when CentroCosto is null.
       /// </summary>
       public string CentroCostoRender
       {
           get
           {
               var a = "";
               if (this.CentroCosto != null)
                   a = this.CentroCosto.Nombre;

               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Returns Departamento's Nombre, or an empty string when Departamento is null.
       /// </summary>
       public string DepartamentoRender
       {
           get
           {
               var a = "";
               if (this.Departamento != null)
                   a = this.Departamento.Nombre;

               return a;
           }
           set
           {

           }
       }
       /// <summary>
       /// Joins ApellidoPaterno, ApellidoMaterno and Nombre in that order with single spaces, but
       /// only when Nombre is not null; otherwise it returns an empty string. A null surname
       /// becomes an empty part, so ApellidoPaterno "A", ApellidoMaterno null and Nombre "C" give
       /// "A  C" with two spaces.
       /// </summary>
       public string NombreCompleto
       {
           get
           {
               var a = "";
               if (this.Nombre != null)
                   a = this.ApellidoPaterno + " " + this.ApellidoMaterno + " " + this.Nombre;

               return a;
           }
           set
           {

           }
       }
    }
}
