/*
 * Represents a finiquito request as a bindable object whose setters call RaisePropertyChange. It
 * holds the employee and CausaBajaFiniquito, urgency flag and hour, indemnization flags and
 * percentage, salary and generic information. It also holds the authorizing user and date, a state
 * and an end date. The constructor fills defaults so a new request starts in state Nuevo with
 * non-null InformacionGenerica and HoraUrgente. Read-only *Render properties turn the state, the
 * employee and fixed labels into strings. ListaSolicitudFiniquito collects requests in an
 * ObservableCollection.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class SolicitudFiniquito : PropertyChange
    {
        private int _id;
        /// <summary>
        /// The request's own Clave and Nombre are separate from Empleado.Clave and Empleado.Nombre,
        /// which EmpleadoRender uses.
        /// </summary>
        private int _clave;
        private string _nombre;
        private Empleado _empleado;
        private CausaBajaFiniquito _causaBajaFiniquito;
        private Boolean _tipoUrgente;
        private string _horaUrgente;
        private Boolean _esIndemnizacion;
        /// <summary>
        /// PorcentajeIndemnizacion and SalarioFiniquito are decimals stored as given. Nothing here
        /// computes an amount from them or from the Es3MesesSueldo, Es20DiasPorAnio and
        /// EsPrimaAntiguedad flags.
        /// </summary>
        private decimal _porcentajeIndemnizacion;
        private decimal _salarioFiniquito;
        private Boolean _es3MesesSueldo;
        private Boolean _es20DiasPorAnio;
        private Boolean _esPrimaAntiguedad;
        private InformacionGenerica _informacionGenerica;
        private UsuarioDTO _usuarioAutoriza;
        private DateTime? _fechaAutorizacion;
        /// <summary>
        /// The constructor sets Estado to Nuevo, and nothing in this class moves it to another
        /// state.
        /// </summary>
        private EnumEstadoSolicitudFiniquito _estado;
        private DateTime? _fechaFin;

        /// <summary>
        /// Because the constructor calls setters, a new object has already raised notifications for
        /// InformacionGenerica, Estado and the flags before any handler can be attached from
        /// outside.
        /// </summary>
        public SolicitudFiniquito()
        {
            if (this.InformacionGenerica == null)
            {
                // Comentario is set to an empty string instead of null, so code reading it can
                // call string methods on a fresh request without a null check.
                InformacionGenerica informacionGenerica = new InformacionGenerica();
                informacionGenerica.Comentario = "";
                this.InformacionGenerica = informacionGenerica;
            }
            this.Estado = EnumEstadoSolicitudFiniquito.Nuevo;
            // These flags are already false by default. Es20DiasPorAnio and
            // PorcentajeIndemnizacion are not assigned here and keep false and 0.
            TipoUrgente = false;
            EsIndemnizacion = false;
            Es3MesesSueldo = false;
            EsPrimaAntiguedad = false;
            // HoraUrgente starts as an empty string and is free text, not a parsed time.
            if (HoraUrgente == null) HoraUrgente = "";
        }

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

        public Empleado Empleado
        {
            get
            {
                return _empleado;
            }
            set
            {
                _empleado = value;
                RaisePropertyChange("Empleado");
            }
        }

        public CausaBajaFiniquito CausaBajaFiniquito
        {
            get
            {
                return _causaBajaFiniquito;
            }
            set
            {
                _causaBajaFiniquito = value;
                RaisePropertyChange("CausaBajaFiniquito");
            }
        }

        public Boolean TipoUrgente
        {
            get
            {
                return _tipoUrgente;
            }
            set
            {
                _tipoUrgente = value;
                RaisePropertyChange("TipoUrgente");
            }
        }

        public string HoraUrgente
        {
            get
            {
                return _horaUrgente;
            }
            set
            {
                _horaUrgente = value;
                RaisePropertyChange("HoraUrgente");
            }
        }

        public Boolean EsIndemnizacion
        {
            get
            {
                return _esIndemnizacion;
            }
            set
            {
                _esIndemnizacion = value;
                RaisePropertyChange("EsIndemnizacion");
            }
        }

        public decimal PorcentajeIndemnizacion
        {
            get
            {
                return _porcentajeIndemnizacion;
            }
            set
            {
                _porcentajeIndemnizacion = value;
                RaisePropertyChange("PorcentajeIndemnizacion");
            }
        }

        public decimal SalarioFiniquito
        {
            get
            {
                return _salarioFiniquito;
            }
            set
            {
                _salarioFiniquito = value;
                RaisePropertyChange("SalarioFiniquito");
            }
        }

        public Boolean Es3MesesSueldo
        {
            get
            {
                return _es3MesesSueldo;
            }
            set
            {
                _es3MesesSueldo = value;
                RaisePropertyChange("Es3MesesSueldo");
            }
        }

        public Boolean Es20DiasPorAnio
        {
            get
            {
                return _es20DiasPorAnio;
            }
            set
            {
                _es20DiasPorAnio = value;
                RaisePropertyChange("Es20DiasPorAnio");
            }
        }


        public Boolean EsPrimaAntiguedad
        {
            get
            {
                return _esPrimaAntiguedad;
            }
            set
            {
                _esPrimaAntiguedad = value;
                RaisePropertyChange("EsPrimaAntiguedad");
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

        public UsuarioDTO UsuarioAutoriza
        {
            get
            {
                return _usuarioAutoriza;
            }
            set
            {
                _usuarioAutoriza = value;
                RaisePropertyChange("UsuarioAutoriza");
            }
        }

        /// <summary>
        /// FechaAutorizacion and FechaFin are nullable and stay null until set.
        /// </summary>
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

        public EnumEstadoSolicitudFiniquito Estado
        {
            get
            {
                return _estado;
            }
            set
            {
                _estado = value;
                RaisePropertyChange("Estado");
            }
        }

        public DateTime? FechaFin
        {
            get
            {
                return _fechaFin;
            }
            set
            {
                _fechaFin = value;
                RaisePropertyChange("FechaFin");
            }
        }

        /// <summary>
        /// Returns the enum member's name, for example "Nuevo" on a new request, and a value with
        /// no named member prints as its number. The setter discards the value. Since Estado's
        /// setter notifies only "Estado", no notification names this property when the state
        /// changes.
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
        /// Joins Empleado's Clave and Nombre with a space; Clave 105 with a null Nombre gives "105
        /// ", since String.Format writes null as empty. A null Empleado yields an empty string.
        /// </summary>
        public string EmpleadoRender
        {
            get
            {
                String empleado = "";
                if (this.Empleado != null)
                {
                    empleado = String.Format("{0} {1}", this.Empleado.Clave, this.Empleado.Nombre);
                }
                return empleado;
            }
            set { }
        }
        /// <summary>
        /// VerRender, AplicarRender and CancelarRender return fixed labels regardless of the
        /// request's data, and their setters discard any assigned value.
        /// </summary>
        public string VerRender
        {
            get
            {
                return "Ver";
            }
            set { }
        }
        public string AplicarRender
        {
            get
            {
                return "Aplicar";
            }
            set { }
        }
        public string CancelarRender
        {
            get
            {
                return "Cancelar";
            }
            set { }
        }
    }

    /// <summary>
    /// Adds no members to ObservableCollection&lt;SolicitudFiniquito&gt;, and its constructor is
    /// empty.
    /// </summary>
    public class ListaSolicitudFiniquito : ObservableCollection<SolicitudFiniquito>
    {
        public ListaSolicitudFiniquito()
        {

        }
    }
}
