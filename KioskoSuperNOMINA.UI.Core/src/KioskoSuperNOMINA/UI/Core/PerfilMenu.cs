/*
 * Links a profile to one menu entry through four access flags and the menu's id, and
 * ListaPerfilMenu holds such links observably. The menu appears twice, as IdMenu and as a MenuDTO
 * object, and the code here keeps no link between the two.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public  class PerfilMenu : PropertyChange
    {
        #region Propiedades
        private bool _mantenimiento;
        private bool _consulta;
        private bool _habilitado;
        private bool _oculto;
        /// <summary>
        /// Not synchronized with Menu.Id; setting one leaves the other unchanged.
        /// </summary>
        private int _idMenu;
        private MenuDTO _menu;

        public bool Habilitado
        {
            get { return _habilitado; }
            set
            {
                _habilitado = value;
                RaisePropertyChange("Habilitado");
            }
        }

        public bool Oculto
        {
            get { return _oculto; }
            set
            {
                _oculto = value;
                RaisePropertyChange("Oculto");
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
     
        public MenuDTO Menu
        {
            get { return _menu; }
            set
            {
                _menu = value;
                RaisePropertyChange("Menu");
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
       
        public int IdMenu
        {
            get { return _idMenu; }
            set
            {
                _idMenu = value;
                RaisePropertyChange("IdMenu");
            }
        }
        #endregion

        /// <summary>
        /// Ensures that Menu is not null for code that reads its properties straight away. On a
        /// fresh object the check is always true, so an empty MenuDTO is always assigned through
        /// the setter.
        /// </summary>
        public PerfilMenu()
        {
            if (this.Menu == null)
            {
                this.Menu = new MenuDTO();
            
            }
        
        }

        /// <summary>
        /// Fills the id and the four flags through the backing fields without notifications. Unlike
        /// the parameterless constructor it leaves Menu null, so callers must set or check Menu
        /// before reading from it.
        /// </summary>
        public PerfilMenu(int id, bool mantenimiento, bool consulta,bool habilitado,  bool oculto )
        {
            _idMenu = id ;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
            _habilitado = habilitado;
            _oculto = oculto;
        }
    }
    public class ListaPerfilMenu : ObservableCollection<PerfilMenu>
    {
        public ListaPerfilMenu()
        {

        }
    }
}
