/*
 * Describes one menu entry of a profile (id, name, sub-menu list, permission flag, icon and
 * display order) with setters that pass their names to RaisePropertyChange; ListaMenuPerfil
 * collects entries in an ObservableCollection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class MenuPerfil : PropertyChange
    {
        int _id;
        string _nombre;
        /// <summary>
        /// Starts null; nothing in this class creates it, so readers must allow for a missing
        /// sub-menu list.
        /// </summary>
        ListaSubMenuPerfil _subMenu;
        bool _tienePermiso;

        string _icono;
        int _orden;

        public int Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChange("Id"); }
        }
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; RaisePropertyChange("Nombre"); }
        }
        public ListaSubMenuPerfil SubMenu
        {
            get { return _subMenu; }
            set { _subMenu = value; RaisePropertyChange("SubMenu"); }
        }
        public bool TienePermiso
        {
            get { return _tienePermiso; }
            set { _tienePermiso = value; RaisePropertyChange("TienePermiso"); }
        }

        public string Icono
        {
            get { return _icono; }
            set { _icono = value; RaisePropertyChange("Icono"); }
        }
        /// <summary>
        /// Alias over the same _icono field as Icono; setting it raises "Image" while setting Icono
        /// raises "Icono", so each setter reports only its own name though both getters return the
        /// new value.
        /// </summary>
        public string Image
        {
            get { return _icono; }
            set { _icono = value; RaisePropertyChange("Image"); }
        }

        public int Orden
        {
            get { return _orden; }
            set { _orden = value; RaisePropertyChange("Orden"); }
        }
    }
    public class ListaMenuPerfil : System.Collections.ObjectModel.ObservableCollection<MenuPerfil>
    {

    }
}
