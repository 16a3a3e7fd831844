/*
 * Holds the settings for sending mail over SMTP: server, port, SSL flag, sender account, login
 * user and password, and subject. It is a data contract in which every property is a [DataMember],
 * so each one passes through DataContractSerializer. The class only stores values and does not
 * open a connection or check anything.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class ConfiguracionCorreoElectronico
    {
        /// <summary>
        /// Fields with no modifier are private. Until they are set, Id and PuertoSMTP are 0, SSL is
        /// false and every string is null.
        /// </summary>
        int _id;
        string _servidorSMTP;
        int _puertoSMTP;
        bool _SSL;
        string _cuentaCorreo;
        string _usuarioCorreo;
        string _passwordCorreo;
        string _asuntoCorreo;

        public ConfiguracionCorreoElectronico()
        {

        }

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string ServidorSMTP
        {
            get { return _servidorSMTP; }
            set { _servidorSMTP = value; }
        }

        [DataMember]
        public int PuertoSMTP
        {
            get { return _puertoSMTP; }
            set { _puertoSMTP = value; }
        }

        [DataMember]
        public bool SSL
        {
            get { return _SSL; }
            set { _SSL = value; }
        }

        [DataMember]
        public string CuentaCorreo
        {
            get { return _cuentaCorreo; }
            set { _cuentaCorreo = value; }
        }

        [DataMember]
        public string UsuarioCorreo
        {
            get { return _usuarioCorreo; }
            set { _usuarioCorreo = value; }
        }

        [DataMember]
        public string PasswordCorreo
        {
            get { return _passwordCorreo; }
            set { _passwordCorreo = value; }
        }

        [DataMember]
        public string AsuntoCorreo
        {
            get { return _asuntoCorreo; }
            set { _asuntoCorreo = value; }
        }
    }
}
