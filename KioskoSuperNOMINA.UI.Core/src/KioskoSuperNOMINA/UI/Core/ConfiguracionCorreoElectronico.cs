/*
 * Holds one set of outgoing mail settings (SMTP server, port, SSL flag, sender account, login
 * user, password and mail subject) as a bindable object, plus a collection type for several of
 * them. Each setter stores the value first and then calls RaisePropertyChange with the property's
 * own name, so the new value is already in place when that call runs.
 * ListaConfiguracionCorreoElectronico adds nothing to ObservableCollection, which raises
 * collection-change notifications when items are added, removed or replaced.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ConfiguracionCorreoElectronico : PropertyChange
    {
        #region Variables Privadas
        private int _id;
        private string _servidorSMTP;
        private int _puertoSMTP;
        private bool _SSL;
        private string _cuentaCorreo;
        private string _usuarioCorreo;
        private string _passwordCorreo;
        private string _asuntoCorreo;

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
                // The literal passed to RaisePropertyChange is the property's own name in every
                // setter here. Renaming a property without changing its literal makes the two
                // differ.
                RaisePropertyChange("Id");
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
        /// <summary>
        /// Stored with no range check, so any int is kept as given, including zero or a negative
        /// number.
        /// </summary>
        public int PuertoSMTP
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
        /// <summary>
        /// Defaults to false until it is set.
        /// </summary>
        public bool SSL
        {
            get
            {
                return _SSL;
            }
            set
            {
                _SSL = value;
                RaisePropertyChange("SSL");
            }
        }
        public string CuentaCorreo
        {
            get
            {
                return _cuentaCorreo;
            }
            set
            {
                _cuentaCorreo = value;
                RaisePropertyChange("CuentaCorreo");
            }
        }
        public string UsuarioCorreo
        {
            get
            {
                return _usuarioCorreo;
            }
            set
            {
                _usuarioCorreo = value;
                RaisePropertyChange("UsuarioCorreo");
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

        #endregion
    }
    public class ListaConfiguracionCorreoElectronico : ObservableCollection<ConfiguracionCorreoElectronico>
    {
        public ListaConfiguracionCorreoElectronico() { }
    }
}
