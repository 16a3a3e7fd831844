/*
 * Models a vacation request for the UI: the employee, the requested dates and day counts, the
 * balance, authorization data and a state that starts as Nuevo. Stored properties raise change
 * notifications through PropertyChange. The Render properties and Comentarios derive display text
 * from those values or return fixed action labels, and they ignore assignments. The employee name
 * and the comments shown come from InformacionGenerica, not from Empleado or Nombre.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    public class SolicitudVacacion : PropertyChange
    {
        /// <summary>
        /// Every new request starts in the Nuevo state. Estado's setter runs here, so a
        /// notification is raised during construction, while no handler is attached yet.
        /// </summary>
        public SolicitudVacacion()
        {
            Estado = EnumEstadoSolicitudVacacion.Nuevo;
        }

        private int _id;
        private int _clave;
        private Empleado _empleado;
        private string _nombre;
        /// <summary>
        /// Nullable dates in which null means not set; the render properties for FechaInicio turn
        /// null into an empty string.
        /// </summary>
        private DateTime? _fechaInicio;
        private DateTime? _fechaFin;
        private int _diasTotal;
        private int _diasSeptimo;
        private decimal _saldo;
        private DiasDescanso _diasDescanso;
        /// <summary>
        /// Unlike DiasTotal this count is a decimal, so it can hold fractional days.
        /// </summary>
        private decimal _diasCorresponden;
        private DateTime? _fechaCaptura;
        private UsuarioDTO _usuarioAutoriza;
        private DateTime? _fechaAutorizacion;
        private string _comentarioRechazado;
        private EnumEstadoSolicitudVacacion _estado;
        private string _respuestas;
        private InformacionGenerica _informacionGenerica;
        private Boolean _selrender;
        private UsuarioDTO _supervisorAutoriza;
       
        public int Id
        {
            get { return _id; }

            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }
        public int Clave
        {
            get { return _clave; }

            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }
        
        public Empleado Empleado
        {
            get { return _empleado; }

            set
            {
                _empleado = value;
                RaisePropertyChange("Empleado");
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
        public DateTime? FechaInicio
        {
            get { return _fechaInicio; }

            set
            {
                _fechaInicio = value;
                RaisePropertyChange("FechaInicio");
            }
        }
        /// <summary>
        /// Gives FechaInicio as day, month and four-digit year, or an empty string when it is null,
        /// with '/' replaced by the current culture's date separator.
        /// </summary>
        public string FechaRender
        {
            get
            {
                string render = "";
                if (FechaInicio != null)
                {
                    render = FechaInicio.Value.ToString("dd/MM/yyyy");
                }

                return render;
            }
            // The setter discards the value, as in the other Render properties and in Comentarios,
            // so the text always follows the source property.
            set { }

        }
        public DateTime? FechaFin
        {
            get { return _fechaFin; }

            set
            {
                _fechaFin = value;
                RaisePropertyChange("FechaFin");
            }
        }

        public int DiasTotal
        {
            get { return _diasTotal; }

            set
            {
                _diasTotal = value;
                RaisePropertyChange("DiasTotal");
            }
        }
        /// <summary>
        /// Plain digits of DiasTotal, so 15 gives '15'; DiasTotalRender formats the same count with
        /// two decimals.
        /// </summary>
        public string DiasRender
        {
            get
            {
                return DiasTotal.ToString();
            }
            set { }

        }

        public int DiasSeptimo
        {
            get { return _diasSeptimo; }
            set
            {
                _diasSeptimo = value;
                RaisePropertyChange("DiasSeptimo");
            }
        }
        public decimal Saldo
        {
            get { return _saldo; }
            set
            {
                _saldo = value;
                RaisePropertyChange("Saldo");
            }
        }
        public DiasDescanso DiasDescanso
        {
            get { return _diasDescanso; }
            set
            {
                _diasDescanso = value;
                RaisePropertyChange("DiasDescanso");
            }
        }
        public decimal DiasCorresponden
        {
            get { return _diasCorresponden; }
            set
            {
                _diasCorresponden = value;
                RaisePropertyChange("DiasCorresponden");
            }
        }
        public DateTime? FechaCaptura
        {
            get { return _fechaCaptura; }
            set
            {
                _fechaCaptura = value;
                RaisePropertyChange("FechaCaptura");
            }
        }
        public UsuarioDTO UsuarioAutoriza
        {
            get { return _usuarioAutoriza; }
            set
            {
                _usuarioAutoriza = value;
                RaisePropertyChange("UsuarioAutoriza");
            }
        }
        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set
            {
                _fechaAutorizacion = value;
                RaisePropertyChange("FechaAutorizacion");
            }
        }
        public string ComentarioRechazado
        {
            get { return _comentarioRechazado; }
            set
            {
                _comentarioRechazado = value;
                RaisePropertyChange("ComentarioRechazado");
            }
        }
        public EnumEstadoSolicitudVacacion Estado
        {
            get { return _estado; }
            set
            {
                _estado = value;
                RaisePropertyChange("Estado");
            }
        }

        public string Respuestas
        {
            get { return _respuestas; }
            set
            {
                _respuestas = value;
                RaisePropertyChange("Respuestas");
            }
        }
       
        /// <summary>
        /// Calls ToString on the nullable DateTime, so null gives an empty string and a value gives
        /// the culture's default date and time. Unlike FechaRender, the time part is included.
        /// </summary>
        public string FechaInicioRender
        {
            get
            {
                return FechaInicio.ToString();
            }
            set { }

        }
        /// <summary>
        /// The pattern '#,##0.00' groups thousands and always keeps a leading digit and two
        /// decimals, so 3 gives '3.00' and 1500 gives '1,500.00' with invariant-style separators.
        /// </summary>
        public string DiasTotalRender
        {
            get
            {
                return DiasTotal.ToString("#,##0.00");
            }
            set { }

        }
        /// <summary>
        /// Returns Respuestas as it is, null included.
        /// </summary>
        public string RespuestasRender
        {
            get
            {
                return Respuestas;
            }
            set { }

        }
        /// <summary>
        /// A fixed action label, the same for every request; VerRender, AutorizarRender and
        /// RechazarRender work the same way with their own words.
        /// </summary>
        public string EliminarRender
        {
            get
            {
                return "Eliminar";
            }
            set { }

        }
        /// <summary>
        /// Gives the enum member name of Estado, so a fresh request shows 'Nuevo'; a value with no
        /// named member comes out as its number.
        /// </summary>
        public string EstadoRender
        {
            get
            {
                return Estado.ToString();
            }
            set { }
        }
        public InformacionGenerica InformacionGenerica
        {
            get { return _informacionGenerica; }
            set
            {
                _informacionGenerica = value;
                RaisePropertyChange("InformacionGenerica");
            }
        }
        /// <summary>
        /// Reads the name through InformacionGenerica.CodigoPersona and checks each link for null,
        /// returning an empty string when either one is missing. Empleado is not consulted.
        /// </summary>
        public string EmpleadoRender
        {
            get
            {
                string render = "";
                if (InformacionGenerica != null)
                {
                    if (InformacionGenerica.CodigoPersona != null)
                    {
                        render = InformacionGenerica.CodigoPersona.Nombre;
                    }
                }

                return render;
            }
            set { }
        }
        /// <summary>
        /// Returns the comment from InformacionGenerica, or an empty string when that object is
        /// null or its comment is null or empty, so the result is never null.
        /// </summary>
        public string Comentarios
        {
            get
            {
                string render = "";
                if (InformacionGenerica != null)
                {
                    if (!string.IsNullOrEmpty(InformacionGenerica.Comentario))
                    {
                        render = InformacionGenerica.Comentario;
                    }
                }

                return render;
            }
            set { }
        }
        public string VerRender
        {
            get
            {
                return "Ver";
            }
            set { }
        }
        public string AutorizarRender
        {
            get
            {
                return "Autorizar";
            }
            set { }
        }
        public string RechazarRender
        {
            get
            {
                return "Rechazar";
            }
            set { }
        }
        /// <summary>
        /// Unlike the other Render members this one stores its value and notifies on change, so it
        /// holds state that callers set.
        /// </summary>
        public bool SelRender
        {
            get { return _selrender; }
            set
            {
                _selrender = value; RaisePropertyChange("SelRender");
            }
        }

        /// <summary>
        /// Kept apart from UsuarioAutoriza; nothing in this class sets either one or relates the
        /// two.
        /// </summary>
        public UsuarioDTO SupervisorAutoriza
        {
            get { return _supervisorAutoriza; }
            set
            {
                _supervisorAutoriza = value;
                RaisePropertyChange("SupervisorAutoriza");
            }
        }
    }
   
    /// <summary>
    /// An observable list of requests with no members of its own.
    /// </summary>
    public class ListaSolicitudVacacion : ObservableCollection<SolicitudVacacion>
    { 
  
    }
}
