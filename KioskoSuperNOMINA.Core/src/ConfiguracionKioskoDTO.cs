using System.Collections.Generic;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Clase para definir los datos de configuración del kiosko
    /// </summary>
    public class ConfiguracionKioskoDTO
    {
        /// <summary>
        /// There are no serialization attributes, so this settings object is not exposed as a data
        /// contract.
        /// </summary>
        private string _servidor;
        private string _usuarioSQL;
        private string _passwordSQL;
        private string _nombreBaseDatos;

        /// <summary>
        /// The SMTP port is kept as a string and must be converted to a number before it is used.
        /// </summary>
        private string _puertoSMTP;
        private string _cuentaCorreoSMTP;
        /// <summary>
        /// Credentials are held in memory as plain strings.
        /// </summary>
        private string _passwordCorreo;
        private string _asuntoCorreo;
        /// <summary>
        /// The list is not created here, so it is null until assigned.
        /// </summary>
        private IList<CorreoElectronico> _cuentasCorreo;
        private string _claveSupervisor;
        private string _passwordSupervisor;
        private string _fondo;
        private string _logotipo;
        private string _servidorSMTP;

        private string _plantilla;
        private string _URLWS;
        
        /// <summary>
        /// Propiedad para la lectura o seteo del servidor de la base de datos
        /// </summary>
        public string Servidor
        {
            get { return _servidor; }
            set { _servidor = value; }
        }
        /// <summary>
        /// Propiedad para la lectura o seteo del usuario de la base de datos
        /// </summary>
        public string UsuarioSQL
        {
            get { return _usuarioSQL; }
            set { _usuarioSQL = value; }
        }
        /// <summary>
        /// Propiedad para la lectura o seteo del password de la base de datos
        /// </summary>
        public string PasswordSQL
        {
            get { return _passwordSQL; }
            set { _passwordSQL = value; }
        }
        /// <summary>
        /// Propiedad para la lectura o seteo del nombre de la base de datos
        /// </summary>
        public string NombreBaseDatos
        {
            get { return _nombreBaseDatos; }
            set { _nombreBaseDatos = value; }
        }

        /// <summary>
        /// The SMTP server, port, account and password form one mail setup and must be set together
        /// for sending to work.
        /// </summary>
        public string ServidorSMTP
        {
            get { return _servidorSMTP; }
            set { _servidorSMTP = value; }
        }

        public string PuertoSMTP
        {
            get { return _puertoSMTP; }
            set { _puertoSMTP = value; }
        }

        public string CuentaCorreoSMTP
        {
            get { return _cuentaCorreoSMTP; }
            set { _cuentaCorreoSMTP = value; }
        }

        public string PasswordCorreo
        {
            get { return _passwordCorreo; }
            set { _passwordCorreo = value; }
        }

        public string AsuntoCorreo
        {
            get { return _asuntoCorreo; }
            set { _asuntoCorreo = value; }
        }

        public IList<CorreoElectronico> CuentasCorreo
        {
            get { return _cuentasCorreo; }
            set { _cuentasCorreo = value; }
        }

        /// <summary>
        /// These are supervisor credentials for the kiosk, separate from the SQL and mail
        /// credentials.
        /// </summary>
        public string ClaveSupervisor
        {
            get { return _claveSupervisor; }
            set { _claveSupervisor = value; }
        }

        public string PasswordSupervisor
        {
            get { return _passwordSupervisor; }
            set { _passwordSupervisor = value; }
        }



        /// <summary>
        /// Fondo and Logotipo are kept as plain strings; this class does not check what they
        /// contain.
        /// </summary>
        public string Fondo
        {
            get { return _fondo; }
            set { _fondo = value; }
        }

        public string Logotipo
        {
            get { return _logotipo; }
            set { _logotipo = value; }
        }

        public string Plantilla
        {
            get { return _plantilla; }
            set { _plantilla = value; }
        }

        /// <summary>
        /// Web service address stored as text; it is not validated here.
        /// </summary>
        public string URLWS
        {
            get { return _URLWS; }
            set { _URLWS = value; }
        }
    }
}
