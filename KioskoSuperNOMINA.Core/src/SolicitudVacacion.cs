/*
 * Holds one SolicitudVacacion: the Empleado and its clave, start and end dates, day counts,
 * DiasDescanso, balance, capture and authorization data, the EnumEstadoSolicitudVacacion state and
 * an InformacionGenerica block. Every stored value except the SelRender flag is a [DataMember].
 * The Render properties compute display text from those members on each read and ignore writes.
 * FechaRender and FechaAltaRender read nested values without null checks, so they need those
 * values filled first.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class SolicitudVacacion
    {
        private int _id;
        private int _clave;
        private Empleado _empleado;
        private int _claveEmpleado;
        private string _nombre;
        /// <summary>
        /// The dates are nullable, so a request can exist without FechaInicio, FechaFin,
        /// FechaCaptura or FechaAutorizacion; of these, only FechaRender assumes a value.
        /// </summary>
        private DateTime? _fechaInicio;
        private DateTime? _fechaFin;
        private int _diasTotal;
        private int _diasSeptimo;
        private DiasDescanso _diasDescanso;
        private decimal _saldo;
        private decimal _diasCorresponden;
        private DateTime? _fechaCaptura;
        private UsuarioDTO _usuarioAutoriza;
        private DateTime? _fechaAutorizacion;
        private string _comentarioRechazado;
        /// <summary>
        /// Estado reads as the enum's zero value when it was never assigned.
        /// </summary>
        private EnumEstadoSolicitudVacacion _estado;
        private string _respuestas;
        private InformacionGenerica _informacionGenerica;
        private UsuarioDTO _supervisorAutoriza;
        private bool _selrender;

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
        public Empleado Empleado
        {
            get { return _empleado; }
            set { _empleado = value; }
        }

        [DataMember]
        public int ClaveEmpleado
        {
            get { return _claveEmpleado; }
            set { _claveEmpleado = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public DateTime? FechaInicio
        {
            get { return _fechaInicio; }
            set { _fechaInicio = value; }
        }

        [DataMember]
        public DateTime? FechaFin
        {
            get { return _fechaFin; }
            set { _fechaFin = value; }
        }

        [DataMember]
        public int DiasTotal
        {
            get { return _diasTotal; }
            set { _diasTotal = value; }
        }

        [DataMember]
        public int DiasSeptimo
        {
            get { return _diasSeptimo; }
            set { _diasSeptimo = value; }
        }

        [DataMember]
        public DiasDescanso DiasDescanso
        {
            get { return _diasDescanso; }
            set { _diasDescanso = value; }
        }

        [DataMember]
        public decimal Saldo
        {
            get { return _saldo; }
            set { _saldo = value; }
        }

        [DataMember]
        public decimal DiasCorresponden
        {
            get { return _diasCorresponden; }
            set { _diasCorresponden = value; }
        }

        [DataMember]
        public DateTime? FechaCaptura
        {
            get { return _fechaCaptura; }
            set { _fechaCaptura = value; }
        }

        [DataMember]
        public UsuarioDTO UsuarioAutoriza
        {
            get { return _usuarioAutoriza; }
            set { _usuarioAutoriza = value; }
        }

        [DataMember]
        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set { _fechaAutorizacion = value; }
        }

        [DataMember]
        public string ComentarioRechazado
        {
            get { return _comentarioRechazado; }
            set { _comentarioRechazado = value; }
        }

        [DataMember]
        public EnumEstadoSolicitudVacacion Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        [DataMember]
        public string Respuestas
        {
            get { return _respuestas; }
            set { _respuestas = value; }
        }

        [DataMember]
        public InformacionGenerica InformacionGenerica
        {
            get { return _informacionGenerica; }
            set { _informacionGenerica = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorAutoriza
        {
            get { return _supervisorAutoriza; }
            set { _supervisorAutoriza = value; }
        }

        /// <summary>
        /// Returns Clave and Nombre of InformacionGenerica.CodigoPersona joined by one space, so
        /// clave 15 and nombre N give "15 N". If InformacionGenerica or CodigoPersona is null, it
        /// returns an empty string.
        /// </summary>
        public string EmpleadoRender
        {
            get
            {
                var empleadoRender = "";
                if (InformacionGenerica!=null
                    && InformacionGenerica.CodigoPersona != null)
                {
                    empleadoRender = string.Format("{0} {1}", 
                        InformacionGenerica.CodigoPersona.Clave,
                        InformacionGenerica.CodigoPersona.Nombre);
                }
                return empleadoRender;
            }
            // None of the Render properties is a [DataMember], and their empty setters drop any
            // value assigned to them.
            set { }
        }


        /// <summary>
        /// Returns InformacionGenerica.Comentario, or an empty string when InformacionGenerica is
        /// null or the comment is null or empty, so callers never receive null.
        /// </summary>
        public string ComentariosRender
        {
            get
            {
                var ComentariosRender = "";
                if (InformacionGenerica!=null)
                {
                    ComentariosRender = string.IsNullOrEmpty(InformacionGenerica.Comentario) ? "" : InformacionGenerica.Comentario;
                }
                return ComentariosRender;
            }
            set { }
        }


        /// <summary>
        /// Requires FechaInicio to have a value, because Value on an empty DateTime? throws
        /// InvalidOperationException. dd and MM pad day and month to two digits, and / is replaced
        /// by the current culture's date separator.
        /// </summary>
        public string FechaRender
        {
            get { return FechaInicio.Value.ToString("dd/MM/yyyy"); }
            set { }
        }

        /// <summary>
        /// Requires InformacionGenerica to be non-null and its Alta to have a value, otherwise
        /// reading this throws; as in FechaRender, / and : follow the current culture's separators.
        /// </summary>
        public string FechaAltaRender
        {
            // "HH" is the 24-hour hour, so 14:30 is shown as 14:30:00.
            get { return InformacionGenerica.Alta.Value.ToString("dd/MM/yyyy HH:mm:ss"); }
            set { }
        }

        /// <summary>
        /// Enum ToString gives the member name, or the underlying number when Estado holds a value
        /// that is not a named member.
        /// </summary>
        public string EstadoRender
        {
            get { return Estado.ToString(); }
            set { }
        }

        /// <summary>
        /// The only Render property that stores a value; it has no [DataMember], so a selection
        /// made on one side is not carried through serialization.
        /// </summary>
        public bool SelRender
        {
            get { return _selrender; }
            set { _selrender = value; }
        }
    }
}
