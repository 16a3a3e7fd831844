/*
 * Serializable user account with contact data, an integer Estatus, role flags, a Perfil, five
 * supervisor slots in each of four areas (Vacaciones, Incidencias, Finiquitos, Incapacidades) and
 * four matching administrator flags. Supervisors are held as UsuarioDTO references, so each slot
 * carries only Id, Clave and Nombre instead of a nested Usuario. PerfilRender and EstatoRender
 * derive display text on every get; they have no DataMember, so serialization leaves them out, and
 * assignments to them are ignored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Usuario
    {
        /// <summary>
        /// Id and Clave are separate integers, and no member here derives one from the other.
        /// </summary>
        int _id;
        int _clave;
        string _Nombre;
        string _password;
        /// <summary>
        /// Email, Telefono, Celular, Nextel and MSN are free-form strings with no format checks.
        /// </summary>
        string _email;
        string _telefono;
        string _celular;
        string _nextel;
        string _msn;
        /// <summary>
        /// EstatoRender reads only the value 1 as active; every other value, including 0, renders
        /// as inactive.
        /// </summary>
        int _estatus;
        /// <summary>
        /// EsSupervisor and EsEmpleado are independent flags, so a user may have both, either or
        /// neither.
        /// </summary>
        bool _esSupervisor;
        bool _esEmpleado;
        /// <summary>
        /// Stays null until a caller assigns a list, because no constructor creates one, unlike
        /// Menu's SubMenu.
        /// </summary>
        IList<Recibo> _recibos;

        /// <summary>
        /// Perfil is a full object rather than a DTO, and PerfilRender reads only its Nombre.
        /// </summary>
        Perfil _perfil;
        /// <summary>
        /// Each area has five numbered slots filled independently; nothing requires lower numbers
        /// to be filled first or stops the same user from appearing in several slots.
        /// </summary>
        UsuarioDTO _supervisorVacaciones1;
        UsuarioDTO _supervisorVacaciones2;
        UsuarioDTO _supervisorVacaciones3;
        UsuarioDTO _supervisorVacaciones4;
        UsuarioDTO _supervisorVacaciones5;

        UsuarioDTO _supervisorIncidencias1;
        UsuarioDTO _supervisorIncidencias2;
        UsuarioDTO _supervisorIncidencias3;
        UsuarioDTO _supervisorIncidencias4;
        UsuarioDTO _supervisorIncidencias5;

        UsuarioDTO _supervisorFiniquitos1;
        UsuarioDTO _supervisorFiniquitos2;
        UsuarioDTO _supervisorFiniquitos3;
        UsuarioDTO _supervisorFiniquitos4;
        UsuarioDTO _supervisorFiniquitos5;

        /// <summary>
        /// Same five-slot layout as the other areas, and the four areas do not share or copy slots.
        /// </summary>
        UsuarioDTO _supervisorIncapacidades1;
        UsuarioDTO _supervisorIncapacidades2;
        UsuarioDTO _supervisorIncapacidades3;
        UsuarioDTO _supervisorIncapacidades4;
        UsuarioDTO _supervisorIncapacidades5;

        /// <summary>
        /// The administrator flags are separate from the supervisor slots, so setting one neither
        /// fills nor clears the others.
        /// </summary>
        bool _esAdministradorFiniquitos;
        bool _esAdministradorIncidencias;
        bool _esAdministradorVacaciones;
        bool _esAdministradorIncapacidades;
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        DateTime _fechaRecordarContrasena;

        /// <summary>
        /// Leaves references null, integers 0 and flags false, so a new Usuario has Estatus 0 and
        /// renders as Inactivo.
        /// </summary>
        public Usuario()
        { }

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
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [DataMember]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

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
        public string Nextel
        {
            get { return _nextel; }
            set { _nextel = value; }
        }

        [DataMember]
        public string MSN
        {
            get { return _msn; }
            set { _msn = value; }
        }

        [DataMember]
        public int Estatus
        {
            get { return _estatus; }
            set { _estatus = value; }
        }

        [DataMember]
        public bool EsSupervisor
        {
            get { return _esSupervisor; }
            set { _esSupervisor = value; }
        }

        [DataMember]
        public bool EsEmpleado
        {
            get { return _esEmpleado; }
            set { _esEmpleado = value; }
        }

        /// <summary>
        /// Recibo elements are a DataMember, so they are serialized together with the user.
        /// </summary>
        [DataMember]
        public IList<Recibo> Recibos {
            get { return _recibos; }
            set { _recibos = value; }
        }
        /// <summary>
        /// Perfil is the only input to PerfilRender, so replacing it changes the rendered text on
        /// the next get.
        /// </summary>
        [DataMember]
        public Perfil Perfil
        {
            get { return this._perfil; }
            set { this._perfil = value; }
        }

        /// <summary>
        /// Any supervisor slot may be null, since nothing in this class fills it.
        /// </summary>
        [DataMember]
        public UsuarioDTO SupervisorVacaciones1
        {
            get { return _supervisorVacaciones1; }
            set { _supervisorVacaciones1 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorVacaciones2
        {
            get { return _supervisorVacaciones2; }
            set { _supervisorVacaciones2 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorVacaciones3
        {
            get { return _supervisorVacaciones3; }
            set { _supervisorVacaciones3 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorVacaciones4
        {
            get { return _supervisorVacaciones4; }
            set { _supervisorVacaciones4 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorVacaciones5
        {
            get { return _supervisorVacaciones5; }
            set { _supervisorVacaciones5 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncidencias1
        {
            get { return _supervisorIncidencias1; }
            set { _supervisorIncidencias1 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncidencias2
        {
            get { return _supervisorIncidencias2; }
            set { _supervisorIncidencias2 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncidencias3
        {
            get { return _supervisorIncidencias3; }
            set { _supervisorIncidencias3 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncidencias4
        {
            get { return _supervisorIncidencias4; }
            set { _supervisorIncidencias4 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncidencias5
        {
            get { return _supervisorIncidencias5; }
            set { _supervisorIncidencias5 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorFiniquitos1
        {
            get { return _supervisorFiniquitos1; }
            set { _supervisorFiniquitos1 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorFiniquitos2
        {
            get { return _supervisorFiniquitos2; }
            set { _supervisorFiniquitos2 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorFiniquitos3
        {
            get { return _supervisorFiniquitos3; }
            set { _supervisorFiniquitos3 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorFiniquitos4
        {
            get { return _supervisorFiniquitos4; }
            set { _supervisorFiniquitos4 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorFiniquitos5
        {
            get { return _supervisorFiniquitos5; }
            set { _supervisorFiniquitos5 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncapacidades1
        {
            get { return _supervisorIncapacidades1; }
            set { _supervisorIncapacidades1 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncapacidades2
        {
            get { return _supervisorIncapacidades2; }
            set { _supervisorIncapacidades2 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncapacidades3
        {
            get { return _supervisorIncapacidades3; }
            set { _supervisorIncapacidades3 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncapacidades4
        {
            get { return _supervisorIncapacidades4; }
            set { _supervisorIncapacidades4 = value; }
        }

        [DataMember]
        public UsuarioDTO SupervisorIncapacidades5
        {
            get { return _supervisorIncapacidades5; }
            set { _supervisorIncapacidades5 = value; }
        }

        /// <summary>
        /// Each administrator flag is independent of EsSupervisor, so a user can administer an area
        /// without being flagged as supervisor.
        /// </summary>
        [DataMember]
        public bool EsAdministradorFiniquitos
        {
            get { return _esAdministradorFiniquitos; }
            set { _esAdministradorFiniquitos = value; }
        }

        [DataMember]
        public bool EsAdministradorIncidencias
        {
            get { return _esAdministradorIncidencias; }
            set { _esAdministradorIncidencias = value; }
        }
        [DataMember]
        public bool EsAdministradorVacaciones
        {
            get { return _esAdministradorVacaciones; }
            set { _esAdministradorVacaciones = value; }
        }

        [DataMember]
        public bool EsAdministradorIncapacidades
        {
            get { return _esAdministradorIncapacidades; }
            set { _esAdministradorIncapacidades = value; }
        }

        /// <summary>
        /// This value is only stored; nothing in this class compares it with the current time.
        /// </summary>
        [DataMember]
        public DateTime FechaRecordarContrasena
        {
            get { return _fechaRecordarContrasena; }
            set { _fechaRecordarContrasena = value; }
        }

        /// <summary>
        /// Returns Perfil.Nombre, or an empty string when Perfil is null; a Perfil whose Nombre is
        /// null yields null.
        /// </summary>
        public string PerfilRender
        {
            get
            {
                string perfil = "";
                if (this.Perfil != null)
                {
                    perfil = this.Perfil.Nombre;
                }
                return perfil;
            }
            // Assignments are discarded, and the getter always derives the value from Perfil.
            set 
            { }
        }

        public string EstatoRender
        {
            get
            {
                // For example, Estatus 1 gives "Activo", and Estatus 0, 2 or -1 gives "Inactivo".
                return (this.Estatus == 1) ? "Activo" : "Inactivo";
            }
            // Assignments are discarded, and Estatus is the only input.
            set
            { }
        }

    }
}
