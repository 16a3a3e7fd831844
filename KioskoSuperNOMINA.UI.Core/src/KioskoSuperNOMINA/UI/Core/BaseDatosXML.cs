/*
 * Holds the settings of one database entry as string properties, ranging from display details such
 * as an image and a company name to login data, a server and session-factory settings. Every
 * setter stores the value and then calls RaisePropertyChange with the property's own name, so
 * renaming a property means updating that string too. No setter checks for equality, so assigning
 * an unchanged value still raises the change. ListaBaseDatosXML keeps several entries in an
 * observable list.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class BaseDatosXML : PropertyChange
    {
        private string _imagen;
        private string _nombreEmpresa;
        private string _nombre;
        private string _login;
        private string _password;
        private string _servidor;
        private string _sessionFactory;
        private string _factoryConfigPath;
        private string _transaccional;

        public string Imagen
        {
            get { return _imagen; }
            set { _imagen = value; 
                RaisePropertyChange("Imagen");
            }
        }
        public string NombreEmpresa
        {
            get { return _nombreEmpresa; }
            set { _nombreEmpresa = value; 
                RaisePropertyChange("NombreEmpresa");
            }
        }
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; 
                RaisePropertyChange("Nombre");
            }
        }
        public string Login
        {
            get { return _login; }
            set { _login = value; 
                RaisePropertyChange("Login");
            }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; 
                RaisePropertyChange("Password");
            }
        }
        public string Servidor
        {
            get { return _servidor; }
            set { _servidor = value; 
                RaisePropertyChange("Servidor");
            }
        }
        public string SessionFactory
        {
            get { return _sessionFactory; }
            set { _sessionFactory = value; 
                RaisePropertyChange("SessionFactory");
            }
        }
        public string FactoryConfigPath
        {
            get { return _factoryConfigPath; }
            set { _factoryConfigPath = value; 
                RaisePropertyChange("FactoryConfigPath");
            }
        }
        /// <summary>
        /// Kept as a string rather than a bool; nothing here parses it, so readers get back exactly
        /// the text that was assigned, null included.
        /// </summary>
        public string Transaccional
        {
            get { return _transaccional; }
            set
            {
                _transaccional = value; 
                RaisePropertyChange("Transaccional");
            }
        }
        /// <summary>
        /// Every field starts as null until a caller or a deserializer fills it.
        /// </summary>
        public BaseDatosXML() { }
  
    }
    /// <summary>
    /// Adding or removing entries raises collection-change events, while edits inside one entry are
    /// reported by that entry's own setters.
    /// </summary>
    public class ListaBaseDatosXML : ObservableCollection<BaseDatosXML>
    {
        public ListaBaseDatosXML() { }
    }
}
