/*
 * Models one incidencia request for display: whom it concerns, which incidencia, amount, period,
 * dates, and the users who created, authorize or are notified about it, plus its state. The state
 * lives in Estado. EstadoEntero is a second view of it as a 1-to-8 code, cached in _estadoEntero
 * and reset whenever Estado is assigned, and EstadoEnteroRender turns that code into a label. The
 * other Render properties build display text from the remaining properties and substitute empty
 * text for missing parts. AltaRender is the exception: it needs InformacionGenerica.Alta to hold a
 * value.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class SolicitudIncidencia : PropertyChange
    {
        #region Variables Privadas
        private int _id;
        private int _clave;
        private string _nombre;
        private DateTime _fecha;
        private decimal _cantidad;
        private int _periodo;

        /// <summary>
        /// Cache of the 1-to-8 code behind EstadoEntero. A value of 0 means it has not yet been
        /// derived from Estado.
        /// </summary>
        private int _estadoEntero;
        private Incidencia _incidencia;
        private InformacionGenerica _informacionGenerica;
        private UsuarioDTO _supervisorAutoriza;
        private UsuarioDTO _usuarioNotificar;
        private UsuarioDTO _usuarioAlta;

        private DateTime? _fechaAutorizacion;
        private DateTime? _fechaInicio;

        private string _comentarioRechazado;

        /// <summary>
        /// The state itself. EstadoEntero and both state render properties derive from it.
        /// </summary>
        private EnumEstadoSolicitudIncidencia _estado;
        #endregion
        #region Constructores
        /// <summary>
        /// A new request is dated now and starts as Nuevo, so EstadoEntero reads 2. Both reference
        /// fields are still null here, so both checks pass. The object starts with a new Incidencia
        /// and an InformacionGenerica whose CodigoPersona is a new UsuarioDTO, so IncidenciaRender
        /// and EmpleadoRender find non-null objects.
        /// </summary>
        public SolicitudIncidencia() 
        {
            this.Fecha = DateTime.Now;
            this.Estado = EnumEstadoSolicitudIncidencia.Nuevo;
            if (this.Incidencia == null)
            {
                this.Incidencia = new Incidencia();
            }
            if (this.InformacionGenerica == null)
            {
                InformacionGenerica _informacion = new InformacionGenerica();
                _informacion.CodigoPersona = new UsuarioDTO();
                this.InformacionGenerica = _informacion;
            }


        }
        #endregion

        #region Propiedades
        public int Id
        { 
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChange("Id"); 
            }
        }
        public int Clave
        { 
            get
            {
                return _clave;
            }
            set
            {
                _clave= value;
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
        public DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
                RaisePropertyChange("Fecha"); 
            }
        }
        public decimal Cantidad
        {
            get
            {
                return _cantidad;
            }
            set
            {
                _cantidad = value;
                RaisePropertyChange("Cantidad");
            }
        }
        public int Periodo
        {
            get
            {
                return _periodo;
            }
            set
            {
                _periodo = value;
                RaisePropertyChange("Periodo");
            }
        }
        public int EstadoEntero
        {
            get
            {
                // Zero means the code has not been set yet, so it is derived from Estado and then
                // cached. A later change to Estado clears the cache.
                if (_estadoEntero == 0)
                {
                    // The code is the state's position in the enum's declaration order, not its
                    // numeric value. Notificar (98) gives 6, Enterado (97) gives 7 and Rechazado
                    // (99) gives 8.
                    switch (Estado)
                    {
                        case EnumEstadoSolicitudIncidencia.Ninguno:
                            _estadoEntero = 1;
                            break;
                        case EnumEstadoSolicitudIncidencia.Nuevo:
                            _estadoEntero = 2;
                            break;
                        case EnumEstadoSolicitudIncidencia.Pendiente:
                            _estadoEntero = 3;
                            break;
                        case EnumEstadoSolicitudIncidencia.Autorizado:
                            _estadoEntero = 4;
                            break;
                        case EnumEstadoSolicitudIncidencia.Aplicado:
                            _estadoEntero = 5;
                            break;
                        case EnumEstadoSolicitudIncidencia.Notificar:
                            _estadoEntero = 6;
                            break;
                        case EnumEstadoSolicitudIncidencia.Enterado:
                            _estadoEntero = 7;
                            break;
                        case EnumEstadoSolicitudIncidencia.Rechazado:
                            _estadoEntero = 8;
                            break;
                        // A value outside the named states leaves the cache at 0, so it is
                        // re-derived on every read and the getter returns 0.
                        default:
                            break;
                    }
                    
                }
                return _estadoEntero;
            }
            // Writes the cache first. The switch then reads it back through the getter, which
            // returns the value just written when it is nonzero, and assigns the matching Estado.
            // Estado's setter zeroes the cache, so the next read re-derives the same code. Setting
            // 0 makes the getter derive the code from the current Estado, which is then reassigned
            // unchanged. A value outside 1 to 8 leaves Estado untouched and stays cached, so
            // EstadoEnteroRender gives "" until Estado is next assigned. Only Estado's name is
            // passed to RaisePropertyChange, never EstadoEntero's.
            set
            {
                _estadoEntero = value;
                switch (EstadoEntero)
                {
                    case 1:
                        this.Estado = EnumEstadoSolicitudIncidencia.Ninguno;
                        break;
                    case 2:
                        this.Estado = EnumEstadoSolicitudIncidencia.Nuevo;
                        break;
                    case 3:
                        this.Estado = EnumEstadoSolicitudIncidencia.Pendiente;
                        break;
                    case 4:
                        this.Estado = EnumEstadoSolicitudIncidencia.Autorizado;
                        break;
                    case 5:
                        this.Estado = EnumEstadoSolicitudIncidencia.Aplicado;
                        break;
                    case 6:
                        this.Estado = EnumEstadoSolicitudIncidencia.Notificar;
                        break;
                    case 7:
                        this.Estado = EnumEstadoSolicitudIncidencia.Enterado;
                        break;
                    case 8:
                        this.Estado = EnumEstadoSolicitudIncidencia.Rechazado;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Labels the 1-to-8 code with the state name, and gives empty text for 0 or any other
        /// value. For named states it matches EstadoRender, but it goes through the cache.
        /// </summary>
        public string EstadoEnteroRender
        {
            get
            {
                switch (EstadoEntero)
                {
                    case 1:
                        return "Ninguno";
                    case 2:
                        return "Nuevo";
                    case 3:
                        return "Pendiente";
                    case 4:
                        return "Autorizado";
                    case 5:
                        return "Aplicado";
                    case 6:
                        return "Notificar";
                    case 7:
                        return "Enterado";
                    case 8:
                        return "Rechazado";
                    default:
                        return "";
                }
            }
        }
        public Incidencia Incidencia
        { 
            get
            {
                return _incidencia;
            }
            set
            {
                _incidencia = value;
                RaisePropertyChange("Incidencia"); 
            }
        }
        public InformacionGenerica InformacionGenerica
        { 
            get
            {
                return _informacionGenerica;
            }
            set
            {
                _informacionGenerica = value;
                RaisePropertyChange("InformacionGenerica"); 
            }
        }
        public UsuarioDTO SupervisorAutoriza
        {
            get
            {
                return _supervisorAutoriza;
            }
            set
            {
                _supervisorAutoriza = value;
                RaisePropertyChange("SupervisorAutoriza");
            }
        }
        public UsuarioDTO UsuarioNotificar
        {
            get
            {
                return _usuarioNotificar;
            }
            set
            {
                _usuarioNotificar = value;
                RaisePropertyChange("UsuarioNotificar");
            }
        }
        public UsuarioDTO UsuarioAlta
        {
            get
            {
                return _usuarioAlta;
            }
            set
            {
                _usuarioAlta = value;
                RaisePropertyChange("UsuarioAlta");
            }
        }
        public DateTime? FechaAutorizacion
        {
            get
            {
                return _fechaAutorizacion;
            }
            set
            {
                _fechaAutorizacion = value;
                RaisePropertyChange("FechaAutorizacion");
            }
        }
        public DateTime? FechaInicio
        {
            get
            {
                return _fechaInicio;
            }
            set
            {
                _fechaInicio = value;
                RaisePropertyChange("FechaInicio");
            }
        }

        public string ComentarioRechazado
        {
            get
            {
                return _comentarioRechazado;
            }
            set
            {
                _comentarioRechazado = value;
                RaisePropertyChange("ComentarioRechazado");
            }
        }

       
        #endregion
        #region Render
        /// <summary>
        /// Requires InformacionGenerica to be non-null and its Alta to hold a value. Otherwise
        /// reading this property throws instead of returning empty text.
        /// </summary>
        public string AltaRender
        {
            get
            { 
                return this.InformacionGenerica.Alta.Value.ToString("dd/MM/yyyy");
            }
            set
            {
            }
        }
        /// <summary>
        /// Gives empty text when FechaInicio is null. It has no setter, unlike most Render
        /// properties here.
        /// </summary>
        public string FechaInicioRender 
        { 
            get
            {
                if (FechaInicio != null)
                {
                    return FechaInicio.Value.ToString("dd/MM/yyyy");
                }
                else
                {
                    return "";
                }
            }
        }
       /// <summary>
       /// Esta se utiliza para el modelVista del FormInfoIncidencias
       /// ya que estoy guardando en un modelView que tiene Incidencias
       /// </summary>
        public string AltaUsuarioRender
        {
            get
            {
                // Gives UsuarioAlta's Clave as text, or empty text when no creating user is set.
                if (UsuarioAlta != null)
                {
                    return UsuarioAlta.Clave.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
            }
        }
        public string FechaRender
        {
            get
            {
                DateTime _fecha = Fecha;
                // Any Fecha in the year 2000 or earlier, including the default DateTime in year 1,
                // renders as empty text. Later dates use day/month/year with the culture's date
                // separator.
                if (_fecha.Year > 2000)
                {
                    return Fecha.ToString("dd/MM/yyyy");
                }
                else
                {
                    return "";
                }
            }
            set
            {
            }
        }
       
        public string CantidadRender
        { 
            get
            {
                // Shows group separators and two decimals: 1234.5 gives 1,234.50 and 0 gives 0.00
                // under a culture with comma groups and a point decimal. The actual separators
                // follow the current culture.
                return this.Cantidad.ToString("#,##0.00");
            }
        }
        
        public string IncidenciaRender
        {
            get
            {
                string _incidenciaRender = "";
                // Joins Clave and Nombre with one space, so a Clave of 7 and a Nombre of "X" give
                // "7 X". With no Incidencia the text is empty.
                if (this.Incidencia != null)
                {
                    _incidenciaRender = String.Format("{0} {1}", this.Incidencia.Clave, this.Incidencia.Nombre);
                }
                return _incidenciaRender;
            }
            set
            {
            }
        }

        public string ComentarioRender
        {
            get
            {
                string _comentarioRender = "";
                // Gives empty text without InformacionGenerica. Otherwise it returns Comentario
                // exactly as stored, which may itself be null.
                if (this.InformacionGenerica != null)
                {
                    _comentarioRender = this.InformacionGenerica.Comentario;
                }
                 return _comentarioRender;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Fixed link text. Like the other Render setters here, the setter discards any assignment.
        /// </summary>
        public string EliminarRender
        {
            get
            {
                return "Eliminar";
            }
            set
            {
            }
        }

        public string EmpleadoRender
        {
            get
            {
                string nombreEmpleado = "";
                // Both InformacionGenerica and its CodigoPersona must be present. Otherwise the
                // employee name is empty.
                if (this.InformacionGenerica != null && this.InformacionGenerica.CodigoPersona !=null)
                {
                    nombreEmpleado = this.InformacionGenerica.CodigoPersona.Nombre;
                }
                return nombreEmpleado;
            }
            set
            {
            }
        }

        

        public EnumEstadoSolicitudIncidencia Estado {
            get
            {
                return _estado;
            }
            set
            {
                _estado = value;
                // EstadoEntero's setter relies on this reset: it writes the cache, assigns Estado,
                // and this line clears the cache so the next read re-derives the code. The reset
                // happens even when the same state is assigned again.
                _estadoEntero = 0;
                RaisePropertyChange("Estado");
            }
        }

        public string EstadoRender
        {
            get
            {
                // Uses the enum member name, such as "Rechazado". A number with no named member
                // prints as its digits, where EstadoEnteroRender would give empty text.
                return this.Estado.ToString();
            }
            set
            {
            }
        }

       
        public string VerRender
        {
            get
            {
                //Indica lo que se mostrará en el Link del Render del GridView
                return "Ver";
            }
            set
            {
            }
        }
        public string AutorizarRender
        {
            get
            {
                //Indica lo que se mostrará en el Link del Render del GridView
                return "Autorizar";
            }
            set
            {
            }
        }
        public string RechazarRender
        {
            get
            {
                //Indica lo que se mostrará en el Link del Render del GridView
                return "Rechazar";
            }
            set
            {
            }
        }
        public string EnteradoRender
        {
            get
            {
                //Indica lo que se mostrará en el Link del Render del GridView
                return "Enterado";
            }
            set
            {
            }
        }
        #endregion
        

    }

    
}
