/*
 * Two plain data classes marked for data-contract serialization, so DataContractSerializer or
 * DataContractJsonSerializer can turn them into XML or JSON and back. Each property only reads or
 * writes its own private string field, with no checks or conversion.
 */
using System.Web.Mvc;
using System.Web.Security;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace KioskoSuperNOMINA.Web.Controllers
{
	/// <summary>
	/// Pairs a control identifier with its help text. The class has no access modifier, so it is
	/// internal to this assembly, but both members still serialize.
	/// </summary>
	[DataContract]
    class Control
    {
        string _idControl;

        [DataMember]
        public string IdControl
        {
            get { return _idControl; }
            set { _idControl = value; }
        }
        string _ayudaControl;
        [DataMember]
        public string AyudaControl
        {
            get { return _ayudaControl; }
            set { _ayudaControl = value; }
        }

    }

	/// <summary>
	/// Holds the settings of one data connection along with its display data. Every property is a
	/// DataMember, so Login and Password are written out with the rest in any serialized form.
	/// </summary>
	[DataContract]
    public class BaseDatosXML
    {
        string _imagen;

        [DataMember]
        public string Imagen
        {
            get { return _imagen; }
            set { _imagen = value; }
        }
        string _nombreEmpresa;
        [DataMember]
        public string NombreEmpresa
        {
            get { return _nombreEmpresa; }
            set { _nombreEmpresa = value; }
        }
        string _nombre;
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        string _login;
        [DataMember]
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        string _password;
        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }


        string _servidor;
        [DataMember]
        public string Servidor
        {
            get { return _servidor; }
            set { _servidor = value; }
        }
        string _sessionFactory;
        [DataMember]
        public string SessionFactory
        {
            get { return _sessionFactory; }
            set { _sessionFactory = value; }
        }

        string _factoryConfigPath;
        [DataMember]
        public string FactoryConfigPath
        {
            get { return _factoryConfigPath; }
            set { _factoryConfigPath = value; }
        }
        /// <summary>
        /// Kept as text rather than a flag, so whoever reads it must parse the value.
        /// </summary>
        string _transaccional;
        [DataMember]
        public string Transaccional
        {
            get { return _transaccional; }
            set { _transaccional = value; }
        }
    }
}
