/*
 * Carries the outcome of a server call. It holds separate error and success flags with their own
 * messages, an error number, detalles, an error log, a file to download and a record count. It
 * also holds demo and database-state flags, the connected-users list, empresa and sucursal
 * numbers, usuario and contrasena strings, a session id and a Usuario object. It derives from
 * PropertyChange, but its setters only store values and raise no notifications. DatosConexion
 * extends it.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ServerResult : PropertyChange
    {
        /// <summary>
        /// error and success are independent. A new result has both false and nothing keeps them
        /// opposite, so a caller must set each flag it relies on.
        /// </summary>
        private bool _error;
        private string _errorMessage;
        private bool _success;
        private string _message;
        private bool _estadoBaseDatos;
        private ListaUsuarioConectado _usuariosConectados;
        private int _empresa;
        private int _sucursal;
        /// <summary>
        /// numError is exposed as NumError and is 0 until set, so 0 alone cannot tell a cleared
        /// error from one never set.
        /// </summary>
        private int numError;
        private string _usuario;
        private string _contrasena;
        private string _detalles;
        private string _fileToDownload;
        private string _errorLog;
        private int _numeroRegistros;
        private bool _esDemo;
        /// <summary>
        /// This field backs IdSession only.
        /// </summary>
        private String _sessionId;
        private Usuario _objUsuario;

        public string IdSession
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        /// <summary>
        /// numeroRegistros is a plain int with no check against any list length.
        /// </summary>
        public int numeroRegistros
        {
            get { return _numeroRegistros; }
            set { _numeroRegistros = value; }
        }


        public int sucursal
        {
            get { return _sucursal; }
            set { _sucursal = value; }
        }

        public string contrasena
        {
            get { return _contrasena; }
            set { _contrasena = value; }
        }

        public string usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        public bool error
        {
            get { return _error; }
            set { _error = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        /// <summary>
        /// usuariosConectados starts null, and nothing here creates it.
        /// </summary>
        public ListaUsuarioConectado usuariosConectados
        {
            get { return _usuariosConectados; }
            set { _usuariosConectados = value; }
        }
        public bool estadoBaseDatos
        {
            get { return _estadoBaseDatos; }
            set { _estadoBaseDatos = value; }
        }
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        public int NumError
        {
            get { return numError; }
            set { numError = value; }
        }

        public string detalles
        {
            get
            {
                return _detalles;
            }
            set
            {
                _detalles = value;
            }
        }

        /// <summary>
        /// fileToDownload, detalles and errorLog are free strings that stay null until set, with no
        /// format check.
        /// </summary>
        public string fileToDownload
        {
            get
            {
                return _fileToDownload;
            }
            set
            {
                _fileToDownload = value;
            }
        }

        public string errorLog
        {
            get
            {
                return _errorLog;
            }
            set
            {
                _errorLog = value;
            }
        }

        public bool esDemo
        {
            get { return _esDemo; }
            set { _esDemo = value; }
        }


        public Usuario ObjUsuario
        {
            get
            {
                return _objUsuario;
            }

            set
            {
                _objUsuario = value;
            }
        }
    }
}
