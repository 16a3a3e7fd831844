/*
 * Bundles the kiosk's settings as bindable properties. They cover the SQL server, user, password
 * and database name, and the SMTP server, port, account, password and subject. They also cover the
 * supervisor key and password, the Fondo and Logotipo strings, and a list of CorreoElectronico
 * accounts. Each setter stores the value and calls RaisePropertyChange with the property's name.
 * ListaConfiguracionKioskoDTO collects instances in an ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;



namespace KioskoSuperNOMINA.UI.Core
{
    public class ConfiguracionKioskoDTO : PropertyChange
    {
        private String _servidor;
        private String _usuarioSQL;
        private String _passwordSQL;
        private String _nombreBaseDatos;
        /// <summary>
        /// The SMTP port is held as text, so no numeric range check happens here. A value such as
        /// "587" must be parsed by whoever uses it.
        /// </summary>
        private String _puertoSMTP;
        private String _cuentaCorreoSMTP;
        private String _passwordCorreo;
        private String _asuntoCorreo;
        private IList<CorreoElectronico> _cuentasCorreo;
        private String _claveSupervisor;
        private String _passwordSupervisor;
        private String _fondo;
        private String _logotipo;
        private String _servidorSMTP;
        #region "Constructor"
        /// <summary>
        /// The constructor sets nothing, so every string and CuentasCorreo start null, and callers
        /// must assign a list before adding accounts to it.
        /// </summary>
        public ConfiguracionKioskoDTO()
        {

        }
        #endregion "Constructor"
        #region "Propiedades"
        /// <summary>
        /// Servidor, UsuarioSQL, PasswordSQL and NombreBaseDatos are four independent strings.
        /// Nothing here joins them into a connection string or checks that all of them are set.
        /// </summary>
        public string Servidor
        {
            get
            {
                return _servidor;
            }
            set
            {
                _servidor = value;
                RaisePropertyChange("Servidor");
            }
        }

        public string UsuarioSQL
        {
            get
            {
                return _usuarioSQL;
            }
            set
            {
                _usuarioSQL = value;
                RaisePropertyChange("UsuarioSQL");
            }
        }

        public string PasswordSQL
        {
            get
            {
                return _passwordSQL;
            }
            set
            {
                _passwordSQL = value;
                RaisePropertyChange("PasswordSQL");
            }
        }

        public string NombreBaseDatos
        {
            get
            {
                return _nombreBaseDatos;
            }
            set
            {
                _nombreBaseDatos = value;
                RaisePropertyChange("NombreBaseDatos");
            }
        }

        public string ServidorSMTP
        {
            get
            {
                return _servidorSMTP;
            }
            set
            {
                _servidorSMTP = value;
                RaisePropertyChange("ServidorSMTP");
            }
        }

        public string PuertoSMTP
        {
            get
            {
                return _puertoSMTP;
            }
            set
            {
                _puertoSMTP = value;
                RaisePropertyChange("PuertoSMTP");
            }
        }

        public string CuentaCorreoSMTP
        {
            get
            {
                return _cuentaCorreoSMTP;
            }
            set
            {
                _cuentaCorreoSMTP = value;
                RaisePropertyChange("CuentaCorreoSMTP");
            }
        }

        public string PasswordCorreo
        {
            get
            {
                return _passwordCorreo;
            }
            set
            {
                _passwordCorreo = value;
                RaisePropertyChange("PasswordCorreo");
            }
        }

        public string AsuntoCorreo
        {
            get
            {
                return _asuntoCorreo;
            }
            set
            {
                _asuntoCorreo = value;
                RaisePropertyChange("AsuntoCorreo");
            }
        }

        /// <summary>
        /// Only replacing the whole list goes through this setter and raises a notification. Adding
        /// to or removing from the existing list does not, unless the list object itself notifies.
        /// </summary>
        public IList<CorreoElectronico> CuentasCorreo
        {
            get
            {
                return _cuentasCorreo;
            }
            set
            {
                _cuentasCorreo = value;
                RaisePropertyChange("CuentasCorreo");
            }
        }
        /// <summary>
        /// ClaveSupervisor and PasswordSupervisor are stored exactly as given, with no comparison
        /// or hashing in this class.
        /// </summary>
        public String ClaveSupervisor
        {
            get
            {
                return _claveSupervisor;
            }
            set
            {
                _claveSupervisor = value;
                RaisePropertyChange("ClaveSupervisor");
            }
        }
        public String PasswordSupervisor
        {
            get
            {
                return _passwordSupervisor;
            }
            set
            {
                _passwordSupervisor = value;
                RaisePropertyChange("PasswordSupervisor");
            }
        }
        /// <summary>
        /// Fondo and Logotipo are plain strings, and this class neither reads nor checks what they
        /// contain.
        /// </summary>
        public String Fondo
        {
            get { return _fondo; }
            set
            {
                _fondo = value;
                RaisePropertyChange("Fondo");
            }
        }
        public String Logotipo
        {
            get { return _logotipo; }
            set
            {
                _logotipo = value;
                RaisePropertyChange("Logotipo");
            }
        }
        #endregion "Propiedades"
    }

    /// <summary>
    /// Adds no members to ObservableCollection&lt;ConfiguracionKioskoDTO&gt;, and its constructor
    /// is empty.
    /// </summary>
    public class ListaConfiguracionKioskoDTO : ObservableCollection<ConfiguracionKioskoDTO>
    {
        public ListaConfiguracionKioskoDTO()
        {

        }
    }
}
