/*
 * Describes a submenu entry as one profile sees it: id, name, icon, sort order, the maintenance
 * and query flags, and whether the profile holds permission for it. Every setter stores the value
 * and notifies with the property's name, and ListaSubMenuPerfil holds the entries observably.
 * Unlike MenuDTO it has no parent link.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public  class SubMenuPerfil : PropertyChange
    {
        private int _id;
        private string _nombre;
        private bool _mantenimiento;
        private bool _consulta;
        private bool _tienePermiso;
        private string _icono;
        private int _orden;

       
        /// <summary>
        /// Independent of Consulta and Mantenimiento, since the class keeps no rule between them,
        /// so a false TienePermiso does not clear the other two flags.
        /// </summary>
        public bool TienePermiso
        {
            get { return _tienePermiso; }
            set
            {
                _tienePermiso = value;
                RaisePropertyChange("TienePermiso");
            }
        }
      
        public bool Consulta
        {
            get { return _consulta; }
            set
            {
                _consulta = value;
                RaisePropertyChange("Consulta");
            }
        }
       
        public bool Mantenimiento
        {
            get { return _mantenimiento; }
            set
            {
                _mantenimiento = value;
                RaisePropertyChange("Mantenimiento");
            }
        }
       
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }
       
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }
       
        public string Icono
        {
            get { return _icono; }
            set
            {
                _icono = value;
                RaisePropertyChange("Icono");
            }
        }
   
        /// <summary>
        /// A sort key only; changing it raises a notification but does not reorder any list holding
        /// the entry.
        /// </summary>
        public int Orden
        {
            get { return _orden; }
            set
            {
                _orden = value;
                RaisePropertyChange("Orden");
            }
        }
    }
    public class ListaSubMenuPerfil : ObservableCollection<SubMenuPerfil>
    {
        public ListaSubMenuPerfil()
        {

        }
    }
}
