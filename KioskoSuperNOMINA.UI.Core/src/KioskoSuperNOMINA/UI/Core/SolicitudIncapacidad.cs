/*
 * Holds one SolicitudIncapacidad record as properties whose setters call the inherited
 * RaisePropertyChange. The constructor gives each lookup and InformacionGenerica a default
 * instance, and stamps FechaExpedicion and FechaAutorizacion with the current time. Setting Dias
 * derives FechaFin from FechaAplicacion, so the order of assignments matters. Read-only Render
 * properties turn the dates, Estado and the Clave/Nombre lookups into display text and discard
 * assigned values.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class SolicitudIncapacidad: PropertyChange
    {

        #region Atributos
        private int _id;
        private Empleado _empleado;
        private DateTime _fechaExpedicion;
        private DateTime? _fechaAplicacion;
        private decimal _dias;
        private DateTime? _fechaFin;
        private TipoIncapacidad _tipoIncapacidad;
        private bool _esRecaida;
        private Secuela _secuela;
        private Control _control;
        private string _serie;
        private InformacionGenerica _informacionGenerica;

        private UsuarioDTO _usuarioAutoriza;
        private DateTime? _fechaAutorizacion;
        private EnumEstadoSolicitudIncapacidad _estado;

        #endregion

        #region Constructor
        /// <summary>
        /// Each null check succeeds because the fields are fresh, so every instance starts with
        /// default Control, TipoIncapacidad, Secuela and InformacionGenerica objects. Empleado and
        /// UsuarioAutoriza stay null, and Estado keeps the enum's default value.
        /// </summary>
        public SolicitudIncapacidad()
        {
            FechaExpedicion = DateTime.Now;
            EsRecaida = false;

            if (this.Control == null)
            {
                this.Control = new Control();
            }

            if (this.TipoIncapacidad == null)
            {
                this.TipoIncapacidad = new TipoIncapacidad();
            }

            if (this.Secuela == null)
            {
                this.Secuela = new Secuela();

            }

            if (this.InformacionGenerica == null)
            {
                this.InformacionGenerica = new InformacionGenerica();
            }

            // FechaAutorizacion is filled even though no UsuarioAutoriza has been assigned.
            FechaAutorizacion = DateTime.Now;
        }
        #endregion 

        #region Propiedades
        
        public int Id 
        {
            get { return _id;}
            set{_id = value; RaisePropertyChange("Id");}
        }

        public Empleado Empleado
        {
            get { return _empleado; }
            set { _empleado = value; RaisePropertyChange("Empleado");}
        }

        public DateTime FechaExpedicion
        {
            get { return _fechaExpedicion; }
            set { _fechaExpedicion = value; RaisePropertyChange("FechaExpedicion");}
        }

        public DateTime? FechaAplicacion
        {
            get { return _fechaAplicacion; }
            set { _fechaAplicacion = value; RaisePropertyChange("FechaAplicacion"); }
        }

        /// <summary>
        /// FechaFin counts Dias inclusively: it becomes FechaAplicacion plus Dias minus one days.
        /// So 3 gives FechaAplicacion plus 2 days, 1 gives the same day, and 1.5 adds twelve hours.
        /// </summary>
        public decimal Dias
        {
            get{return _dias;}
            set
            {
                // Without FechaAplicacion, or with zero or negative Dias, FechaFin keeps its old
                // value. The FechaAplicacion setter never recomputes FechaFin, so FechaAplicacion
                // must be set before Dias.
                if (FechaAplicacion != null && value > 0)
                {
                    // FechaFin and its notice come before _dias is stored, so a FechaFin listener
                    // that reads Dias still sees the old count.
                    this.FechaFin = FechaAplicacion.Value.AddDays((double)(value - 1));
                }
                _dias = value; 
                RaisePropertyChange("Dias");
            }
        }

        public DateTime? FechaFin 
        {
            get { return _fechaFin; } 
            set { _fechaFin = value; RaisePropertyChange("FechaFin");}
        }

        public TipoIncapacidad TipoIncapacidad
        {
            get { return _tipoIncapacidad; }
            set { _tipoIncapacidad = value; RaisePropertyChange("TipoIncapacidad");}
        }

        public bool EsRecaida
        {
            get { return _esRecaida; }
            set { _esRecaida = value; RaisePropertyChange("EsRecaida");}
        }

        public Secuela Secuela
        {
            get { return _secuela; }
            set { _secuela = value; RaisePropertyChange("Secuela");}
        }

        public Control Control
        {
            get { return _control; }
            set { _control = value; RaisePropertyChange("Control");}
        }

        public string Serie
        {
            get { return _serie; }
            set { _serie = value; RaisePropertyChange("Serie");}
        }

        public InformacionGenerica InformacionGenerica
        {
            get { return _informacionGenerica; }
            set { _informacionGenerica = value; RaisePropertyChange("InformacionGenerica");}
        }

        public UsuarioDTO UsuarioAutoriza
        {
            get { return _usuarioAutoriza; }
            set { _usuarioAutoriza = value; RaisePropertyChange("UsuarioAutoriza");}
        }

        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set { _fechaAutorizacion = value; RaisePropertyChange("FechaAutorizacion");}
        }

        public EnumEstadoSolicitudIncapacidad Estado
        {
            get { return _estado; }
            set { _estado = value; RaisePropertyChange("Estado");}
        }

        #endregion 

        #region Propiedades render

        /// <summary>
        /// FechaExpedicion is not nullable, so this always returns a date; the slash follows the
        /// culture's date separator.
        /// </summary>
        public string FechaExpedicionRender
        {
            get
            {
                return FechaExpedicion.ToString("dd/MM/yyyy");
            }
            set { }
        }

        /// <summary>
        /// Enum ToString gives the member name, or the number when the value matches no named
        /// member.
        /// </summary>
        public string EstadoRender 
        {
            get
            {
                return Estado.ToString();
            }
            set { }
        }

        /// <summary>
        /// Gives Clave and Nombre separated by a space, or an empty string if TipoIncapacidad was
        /// set to null after construction.
        /// </summary>
        public string TipoIncapacidadRender 
        {
            get
            {
                String render = "";

                if (TipoIncapacidad != null)
                {
                    render = String.Format("{0} {1}", TipoIncapacidad.Clave, TipoIncapacidad.Nombre);
                }

                return render; 
            }

            set { }
        }

        public string SecueladRender  
        {
            get
            {
                String render = "";

                if (Secuela != null)
                {
                    render = String.Format("{0} {1}", Secuela.Clave, Secuela.Nombre);
                }

                return render; 
            }

            set { }
        }

        /// <summary>
        /// Follows the same pattern as the other lookup renders; a null Nombre formats as nothing
        /// after the space.
        /// </summary>
        public string ControldRender  
        {
            get
            {
                String render = "";

                if (Control != null)
                {
                    render = String.Format("{0} {1}", Control.Clave, Control.Nombre);
                }

                return render; 
            }

            set { }
        }

        /// <summary>
        /// Empty while FechaAplicacion is unset, unlike FechaExpedicionRender.
        /// </summary>
        public string FechaAplicacionRender 
        {
            get
            {
                if (!FechaAplicacion.HasValue)
                {
                    return "";
                }
                return FechaAplicacion.Value.ToString("dd/MM/yyyy");
            }

            set { }
        
        }

        /// <summary>
        /// Returns the same constant text for every instance, whatever its data.
        /// </summary>
        public string EliminarRender  
        {
            get
            {
                return "Eliminar";

            }
            set { }
        }

        #endregion 
    }
}
