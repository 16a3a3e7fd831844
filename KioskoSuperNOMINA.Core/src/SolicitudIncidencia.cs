/*
 * Holds one incidence request as a WCF data contract. It carries employee data through
 * InformacionGenerica, the Incidencia, quantity and dates, the users who create, authorize and are
 * notified, the period, and the EnumEstadoSolicitudIncidencia state. Four Render properties build
 * display strings from those members. They carry no DataMember, so the DataContractSerializer
 * leaves them out, and their setters discard the value so two-way bindings can write to them
 * without effect.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract()]
    public class SolicitudIncidencia
    {
        #region Constructores

        public SolicitudIncidencia()
        {
            
        }

        #endregion

        #region Propiedades

        [DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }
        [DataMember()]
        public String Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        [DataMember()]
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }
        /// <summary>
        /// Nullable, unlike Fecha, so a request may lack a start date. Fecha always holds a value,
        /// DateTime.MinValue if never set.
        /// </summary>
        [DataMember()]
        public DateTime? FechaInicio
        {
            get { return _fechaInicio; }
            set { _fechaInicio = value; }
        }
        [DataMember()]
        public Decimal Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }
        [DataMember()]
        public Incidencia Incidencia
        {
            get { return _incidencia; }
            set { _incidencia = value; }
        }
        [DataMember()]
        public InformacionGenerica InformacionGenerica
        {
            get { return _informacionGenerica; }
            set { _informacionGenerica = value; }
        }
        /// <summary>
        /// The three user references are UsuarioDTO rather than Usuario, may be null, and are not
        /// checked here.
        /// </summary>
        [DataMember()]
        public UsuarioDTO SupervisorAutoriza
        {
            get { return _supervisorAutoriza; }
            set { _supervisorAutoriza = value; }
        }

        [DataMember()]
        public UsuarioDTO UsuarioNotificar
        {
            get { return _usuarioNotificar; }
            set { _usuarioNotificar = value; }
        }
        [DataMember()]
        public UsuarioDTO UsuarioAlta
        {
            get { return _usuarioAlta; }
            set { _usuarioAlta = value; }
        }
        [DataMember()]
        public Int32 Periodo
        {
            get { return _periodo; }
            set { _periodo = value; }
        }
        /// <summary>
        /// Nullable, so an unset authorization date stays null rather than DateTime.MinValue.
        /// </summary>
        [DataMember()]
        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set { _fechaAutorizacion = value; }
        }
        [DataMember()]
        public String ComentarioRechazado
        {
            get { return _comentarioRechazado; }
            set { _comentarioRechazado = value; }
        }

        /// <summary>
        /// A new instance starts at Ninguno (0), the default value of the enum backing field.
        /// </summary>
        [DataMember()]
        public EnumEstadoSolicitudIncidencia Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        public string EmpleadoRender
        {
            get
            {
                string regreso = "";

                // Both InformacionGenerica and its CodigoPersona are checked, so a missing link
                // yields an empty string rather than an exception. For example, Clave 15 with
                // Nombre "ABC" gives "15 ABC".
                if (this.InformacionGenerica != null && this.InformacionGenerica.CodigoPersona != null)
                {
                    regreso = string.Format("{0} {1}", this.InformacionGenerica.CodigoPersona.Clave, this.InformacionGenerica.CodigoPersona.Nombre);
                }

                return regreso;
            }
            set
            {
                
            }

        }

        public string IncidenciaRender
        {
            get
            {
                string regreso = "";

                // A null Incidencia returns an empty string; otherwise the Incidencia's Nombre is
                // returned as is, which may itself be null.
                if (this.Incidencia != null)
                {
                    regreso = this.Incidencia.Nombre;
                }

                return regreso;
            }
            set
            {
                 
            }
        }

        public string EstadoRender
        {
            get
            {
                // Enum.ToString gives the member name, so Estado 98 prints "Notificar". A value
                // with no named member, such as 50, prints "50".
                return this.Estado.ToString();
            }
            set
            {
                
            }
        }

        public string FechaAltaRender
        {
            get
            {
                // Throws when InformacionGenerica or its Alta is null. The hour uses the 24-hour
                // "HH" format, so 14:05 and 02:05 print differently.
                return this.InformacionGenerica.Alta.Value.ToString("dd/MM/yyyy HH:mm:ss");
            }
            // Like the other Render setters, this one ignores the assigned value, so the property
            // always reflects InformacionGenerica.Alta.
            set
            {
                
            }
        }
        #endregion

        #region Atributos
        private int _id;
        private int _clave;
        private String _nombre;
        private DateTime _fecha;
        private DateTime? _fechaInicio;
        private Decimal _cantidad;
        private Incidencia _incidencia;
        private InformacionGenerica _informacionGenerica;
        private UsuarioDTO _supervisorAutoriza;
        private UsuarioDTO _usuarioNotificar;
        private UsuarioDTO _usuarioAlta;
        private Int32 _periodo;
        private DateTime? _fechaAutorizacion;
        private String _comentarioRechazado;
        private EnumEstadoSolicitudIncidencia _estado;


        #endregion

    }
    /// <summary>
    /// Raises CollectionChanged on add, remove and replace. It does not report property changes
    /// inside an item, because SolicitudIncidencia does not implement INotifyPropertyChanged.
    /// </summary>
    public class ListaSolicitudIncidencia : System.Collections.ObjectModel.ObservableCollection<SolicitudIncidencia>
    {

    }
}
