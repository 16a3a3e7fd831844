/*
 * Models a kiosk user: identity and contact data, a password string, status and role flags, a
 * receipt list, a profile, and numbered approver slots for four request areas. Every property
 * pairs a backing field with a setter that stores the value without validation or comparison. The
 * constructor fills strings, ids, status and the receipt list through those same setters.
 * ClaveRender and NombreRender expose Clave and Nombre as display text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Signed-in kiosk user. Each setter raises change notification under the property's own name,
    /// so a renamed property must have its string renamed too or bound screens stop updating.
    /// </summary>
    public class Usuario : PropertyChange
    {
        #region Atributos

        /// <summary>
        /// Id and Clave are both plain ints; the constructor sets each to 0, the same as their
        /// defaults.
        /// </summary>
        private int _id;
        private int _clave;
        private string _Nombre;
        /// <summary>
        /// Holds whatever string is assigned; this class applies no transformation to it.
        /// </summary>
        private string _password;
        private string _email;
        private string _telefono;
        private string _celular;
        /// <summary>
        /// Nextel and MSN are free text like the other contact fields, with no format check.
        /// </summary>
        private string _nextel;
        private string _msn;
        /// <summary>
        /// Any int is accepted; no set of allowed status values is enforced here.
        /// </summary>
        private int _estatus;
        private bool _esSupervisor;
        private bool _esEmpleado;
        /// <summary>
        /// Declared as IList, so any list implementation can be assigned.
        /// </summary>
        private IList<Recibo> _recibos;
        /// <summary>
        /// Never assigned by the constructor, so Perfil reads null until a caller sets it; code
        /// that reaches into Perfil has to check first.
        /// </summary>
        private Perfil _perfil;
        /// <summary>
        /// Up to five approvers per area (vacations, incidents, settlements, sick leave). Any slot
        /// may be null; the constructor leaves all of them unset.
        /// </summary>
        private UsuarioDTO _supervisorVacaciones1;
        private UsuarioDTO _supervisorVacaciones2;
        private UsuarioDTO _supervisorVacaciones3;
        private UsuarioDTO _supervisorVacaciones4;
        private UsuarioDTO _supervisorVacaciones5;
        /// <summary>
        /// Incident, settlement and sick-leave approver fields follow in the same numbered order,
        /// and each backs the property with the same number.
        /// </summary>
        private UsuarioDTO _supervisorIncidencias1;
        private UsuarioDTO _supervisorIncidencias2;
        private UsuarioDTO _supervisorIncidencias3;
        private UsuarioDTO _supervisorIncidencias4;
        private UsuarioDTO _supervisorIncidencias5;
        private UsuarioDTO _supervisorFiniquitos1;
        private UsuarioDTO _supervisorFiniquitos2;
        private UsuarioDTO _supervisorFiniquitos3;
        private UsuarioDTO _supervisorFiniquitos4;
        private UsuarioDTO _supervisorFiniquitos5;
        private UsuarioDTO _supervisorIncapacidades1;
        private UsuarioDTO _supervisorIncapacidades2;
        private UsuarioDTO _supervisorIncapacidades3;
        private UsuarioDTO _supervisorIncapacidades4;
        private UsuarioDTO _supervisorIncapacidades5;
        private bool _esAdministradorFiniquitos;
        private bool _esAdministradorIncidencias;
        private bool _esAdministradorVacaciones;
        private bool _esAdministradorIncapacidades;
        /// <summary>
        /// Defaults to DateTime.MinValue because the constructor never sets it.
        /// </summary>
        private DateTime _fechaRecordarContrasena;

        /// <summary>
        /// Declared inside the field region but public like the other properties; compare against
        /// DateTime.MinValue to detect the unassigned default.
        /// </summary>
        public DateTime FechaRecordarContrasena
        {
            get { return _fechaRecordarContrasena; }
            set { _fechaRecordarContrasena = value; RaisePropertyChange("FechaRecordarContrasena"); }
        }

        #endregion

        #region Propiedades

        public int Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChange("Id"); }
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
                // The backing field is spelled _Nombre, unlike the lower-case names of the other
                // fields; NombreRender reads this property, not the field.
                return _Nombre;
            }
            set
            {
                _Nombre = value;
                RaisePropertyChange("Nombre");
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                // A change to Password raises a notification named "Password" like any other
                // property.
                RaisePropertyChange("Password");
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                // No format check; both an empty string, as set by the constructor, and null are
                // accepted.
                _email = value;
                RaisePropertyChange("Email");
            }
        }

        public string Telefono
        {
            get
            {
                return _telefono;
            }
            set
            {
                // Telefono and Celular are plain strings, so digits, spaces and symbols are kept
                // exactly as entered.
                _telefono = value;
                RaisePropertyChange("Telefono");
            }
        }

        public string Celular
        {
            get
            {
                return _celular;
            }
            set
            {
                _celular = value;
                RaisePropertyChange("Celular");
            }
        }

        public string Nextel
        {
            get
            {
                return _nextel;
            }
            set
            {
                _nextel = value;
                RaisePropertyChange("Nextel");
            }
        }

        public string MSN
        {
            get
            {
                return _msn;
            }
            set
            {
                _msn = value;
                // The notification name "MSN" is upper-case to match the property; a mismatch
                // would leave bindings stale.
                RaisePropertyChange("MSN");
            }
        }

        public int Estatus
        {
            get
            {
                return _estatus;
            }
            set
            {
                _estatus = value;
                // No check against other flags; Estatus and the role booleans can be set in any
                // combination.
                RaisePropertyChange("Estatus");
            }
        }

        public bool EsSupervisor
        {
            get
            {
                return _esSupervisor;
            }
            set
            {
                // Nothing here derives EsSupervisor from the approver slots, so a user can be
                // named in another user's slot while this stays false.
                _esSupervisor = value;
                RaisePropertyChange("EsSupervisor");
            }
        }

        public bool EsEmpleado
        {
            get
            {
                return _esEmpleado;
            }
            set
            {
                // EsEmpleado and EsSupervisor are independent; both may be true, or both false as
                // after construction.
                _esEmpleado = value;
                RaisePropertyChange("EsEmpleado");
            }
        }

        /// <summary>
        /// Replacing the list raises a notification, but adding to it does not; the constructor
        /// gives it an empty List, so it starts non-null.
        /// </summary>
        public IList<Recibo> Recibos
        {
            get
            {
                return _recibos;
            }
            set
            {
                // Assigning null is allowed; after that, code that enumerates Recibos must check
                // for null.
                _recibos = value;
                RaisePropertyChange("Recibos");
            }
        }

        public Perfil Perfil
        {
            get
            {
                return _perfil;
            }
            set
            {
                // The Perfil reference is stored as is; changes inside that object raise no Perfil
                // notification here.
                _perfil = value;
                RaisePropertyChange("Perfil");
            }
        }

        /// <summary>
        /// Slots are independent properties, so nothing here keeps them filled in order or free of
        /// duplicates.
        /// </summary>
        public UsuarioDTO SupervisorVacaciones1
        {
            get
            {
                return _supervisorVacaciones1;
            }
            set
            {
                _supervisorVacaciones1 = value;
                // Assigning null clears a slot and still raises its notification.
                RaisePropertyChange("SupervisorVacaciones1");
            }
        }

        public UsuarioDTO SupervisorVacaciones2
        {
            get
            {
                return _supervisorVacaciones2;
            }
            set
            {
                _supervisorVacaciones2 = value;
                // Each slot is a separate field, so moving an approver from slot 2 to slot 1 takes
                // two assignments and raises two notifications.
                RaisePropertyChange("SupervisorVacaciones2");
            }
        }

        public UsuarioDTO SupervisorVacaciones3
        {
            get
            {
                return _supervisorVacaciones3;
            }
            set
            {
                _supervisorVacaciones3 = value;
                RaisePropertyChange("SupervisorVacaciones3");
            }
        }

        public UsuarioDTO SupervisorVacaciones4
        {
            get
            {
                return _supervisorVacaciones4;
            }
            set
            {
                _supervisorVacaciones4 = value;
                RaisePropertyChange("SupervisorVacaciones4");
            }
        }

        public UsuarioDTO SupervisorVacaciones5
        {
            get
            {
                return _supervisorVacaciones5;
            }
            set
            {
                _supervisorVacaciones5 = value;
                // Slot 5 is the last. No collection holds the slots, so code that loops over them
                // has to name each of the five properties.
                RaisePropertyChange("SupervisorVacaciones5");
            }
        }

        public UsuarioDTO SupervisorIncidencias1
        {
            get
            {
                return _supervisorIncidencias1;
            }
            set
            {
                _supervisorIncidencias1 = value;
                // Incident approvers follow the same five-slot pattern, each slot with its own
                // field and notification name; reading them in order means checking each for null.
                RaisePropertyChange("SupervisorIncidencias1");
            }
        }

        public UsuarioDTO SupervisorIncidencias2
        {
            get
            {
                return _supervisorIncidencias2;
            }
            set
            {
                _supervisorIncidencias2 = value;
                RaisePropertyChange("SupervisorIncidencias2");
            }
        }

        public UsuarioDTO SupervisorIncidencias3
        {
            get
            {
                return _supervisorIncidencias3;
            }
            set
            {
                _supervisorIncidencias3 = value;
                RaisePropertyChange("SupervisorIncidencias3");
            }
        }

        public UsuarioDTO SupervisorIncidencias4
        {
            get
            {
                return _supervisorIncidencias4;
            }
            set
            {
                _supervisorIncidencias4 = value;
                RaisePropertyChange("SupervisorIncidencias4");
            }
        }

        public UsuarioDTO SupervisorIncidencias5
        {
            get
            {
                return _supervisorIncidencias5;
            }
            set
            {
                _supervisorIncidencias5 = value;
                RaisePropertyChange("SupervisorIncidencias5");
            }
        }
        
        public UsuarioDTO SupervisorFiniquitos1
        {
            get
            {
                return _supervisorFiniquitos1;
            }
            set
            {
                _supervisorFiniquitos1 = value;
                // Settlement approvers repeat the pattern; a gap, such as slots 1 and 3 set with
                // slot 2 null, is allowed.
                RaisePropertyChange("SupervisorFiniquitos1");
            }
        }

        public UsuarioDTO SupervisorFiniquitos2
        {
            get
            {
                return _supervisorFiniquitos2;
            }
            set
            {
                _supervisorFiniquitos2 = value;
                RaisePropertyChange("SupervisorFiniquitos2");
            }
        }

        public UsuarioDTO SupervisorFiniquitos3
        {
            get
            {
                return _supervisorFiniquitos3;
            }
            set
            {
                _supervisorFiniquitos3 = value;
                RaisePropertyChange("SupervisorFiniquitos3");
            }
        }

        public UsuarioDTO SupervisorFiniquitos4
        {
            get
            {
                return _supervisorFiniquitos4;
            }
            set
            {
                _supervisorFiniquitos4 = value;
                RaisePropertyChange("SupervisorFiniquitos4");
            }
        }

        public UsuarioDTO SupervisorFiniquitos5
        {
            get
            {
                return _supervisorFiniquitos5;
            }
            set
            {
                _supervisorFiniquitos5 = value;
                RaisePropertyChange("SupervisorFiniquitos5");
            }
        }

        public UsuarioDTO SupervisorIncapacidades1
        {
            get { return _supervisorIncapacidades1; }
            // Sick-leave approver slots use the one-line form but behave the same as the other
            // areas.
            set { _supervisorIncapacidades1 = value; RaisePropertyChange("SupervisorIncapacidades1"); }
        }

        public UsuarioDTO SupervisorIncapacidades2
        {
            get { return _supervisorIncapacidades2; }
            set { _supervisorIncapacidades2 = value; RaisePropertyChange("SupervisorIncapacidades2"); }
        }

        public UsuarioDTO SupervisorIncapacidades3
        {
            get { return _supervisorIncapacidades3; }
            set { _supervisorIncapacidades3 = value; RaisePropertyChange("SupervisorIncapacidades3"); }
        }

        public UsuarioDTO SupervisorIncapacidades4
        {
            get { return _supervisorIncapacidades4; }
            set { _supervisorIncapacidades4 = value; RaisePropertyChange("SupervisorIncapacidades4"); }
        }

        public UsuarioDTO SupervisorIncapacidades5
        {
            get { return _supervisorIncapacidades5; }
            set { _supervisorIncapacidades5 = value; RaisePropertyChange("SupervisorIncapacidades5"); }
        }


        /// <summary>
        /// Administrator flags are per area and independent of EsSupervisor and EsEmpleado; the
        /// constructor leaves them false.
        /// </summary>
        public bool EsAdministradorFiniquitos
        {
            get
            {
                return _esAdministradorFiniquitos;
            }
            set
            {
                _esAdministradorFiniquitos = value;
                // Setting one area's administrator flag leaves the other three unchanged.
                RaisePropertyChange("EsAdministradorFiniquitos");
            }
        }

        public bool EsAdministradorIncidencias
        {
            get
            {
                return _esAdministradorIncidencias;
            }
            set
            {
                _esAdministradorIncidencias = value;
                RaisePropertyChange("EsAdministradorIncidencias");
            }
        }

        public bool EsAdministradorVacaciones
        {
            get
            {
                return _esAdministradorVacaciones;
            }
            set
            {
                _esAdministradorVacaciones = value; 
                RaisePropertyChange("EsAdministradorVacaciones");
            }
        }

        public bool EsAdministradorIncapacidades
        {
            get { return _esAdministradorIncapacidades; }
            set { _esAdministradorIncapacidades = value; RaisePropertyChange("EsAdministradorIncapacidades"); }
        }

        #endregion

        #region Propieades Para Renderizar

        /// <summary>
        /// Read-only text for binding. The empty setter lets a TwoWay binding write without error,
        /// and the value is discarded.
        /// </summary>
        public string ClaveRender
        {
            get
            {
                // Tracks Clave, but the Clave setter raises only "Clave", so a binding to
                // ClaveRender is not refreshed when Clave changes.
                return this.Clave.ToString();
            }
            set { }
        }

        /// <summary>
        /// Same as ClaveRender: empty setter, and no change notification of its own when Nombre
        /// changes.
        /// </summary>
        public string NombreRender
        {
            get
            {
                // Returns Nombre unchanged, so it shows an empty string after construction and
                // null if Nombre is later set to null.
                return this.Nombre;
            }
            set { }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Strings start empty rather than null so bound text boxes and string concatenation never
        /// meet null. Estatus starts at 1; EsEmpleado and the administrator flags stay false.
        /// </summary>
        public Usuario()
        {
            // Each line goes through its setter, so RaisePropertyChange runs once per assignment
            // while the object is being built.
            Celular = "";
            // Clave 0 makes ClaveRender return "0" on a new user.
            Clave = 0;
            Email = "";
            EsSupervisor = false;
            // The default status is 1, not 0; code that tests Estatus sees 1 on a new user.
            Estatus = 1;
            // Id 0 is the int default, so this assignment changes no value but still calls
            // RaisePropertyChange.
            Id = 0;
            MSN = "";
            Nextel = "";
            Nombre = "";
             Password = "";
            // A new List is created for each instance, so two new users do not start with a shared
            // receipt list.
            Recibos = new List<Recibo>();
           Telefono = "";
        }

        #endregion
    }
}
