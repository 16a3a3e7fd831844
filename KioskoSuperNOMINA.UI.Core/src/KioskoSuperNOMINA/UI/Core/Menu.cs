/*
 * Describes one menu entry as a bindable object with Id, Nombre, Url, Icono, an Orden number and
 * Mantenimiento and Consulta flags. Padre refers to another Menu, so entries link into a parent
 * chain. The property setters raise change notifications, but the three-argument constructor
 * bypasses them. ListaMenu collects entries in an ObservableCollection.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Menu : PropertyChange
    {
        private int _id;
        private string _nombre;
        private string _url;
        private string _icono;
        /// <summary>
        /// Padre holds another Menu by reference, and a menu built by either constructor starts
        /// with Padre null.
        /// </summary>
        private Menu _padre;
        /// <summary>
        /// Orden is a plain int, and this class does not sort anything by it.
        /// </summary>
        private int _orden;
        private Boolean _mantenimiento;
        private Boolean _consulta;

        #region "Propiedades"
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                RaisePropertyChange("Url");
            }
        }

        public string Icono
        {
            get
            {
                return _icono;
            }
            set
            {
                _icono = value;
                RaisePropertyChange("Icono");
            }
        }

        public Menu Padre
        {
            get
            {
                return _padre;
            }
            set
            {
                _padre = value;
                RaisePropertyChange("Padre");
            }
        }

        public int Orden
        {
            get
            {
                return _orden;
            }
            set
            {
                _orden = value;
                RaisePropertyChange("Orden");
            }
        }

        public Boolean Mantenimiento
        {
            get
            {
                return _mantenimiento;
            }
            set
            {
                _mantenimiento = value;
                RaisePropertyChange("Mantenimiento");
            }
        }

        public Boolean Consulta
        {
            get
            {
                return _consulta;
            }
            set
            {
                _consulta = value;
                RaisePropertyChange("Consulta");
            }
        }
        #endregion "Propiedades"

        #region "Constructores"
        /// <summary>
        /// Leaves every field at its default: Id 0, both flags false and all references null.
        /// </summary>
        public Menu()
        {

        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so no notifications fire. Nombre,
        /// Url, Icono and Padre stay null and Orden stays 0.
        /// </summary>
        public Menu(int id, Boolean mantenimiento, Boolean consulta)
        {
            _id = id;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
        }
        #endregion "Constructores"
    }

    public class ListaMenu : ObservableCollection<Menu>
    {
        public ListaMenu()
        {

        }
    }

}
