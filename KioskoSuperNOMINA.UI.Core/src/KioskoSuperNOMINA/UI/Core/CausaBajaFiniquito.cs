/*
 * Holds one CausaBajaFiniquito catalog entry as an integer Id and Clave and a string Nombre, each
 * raising RaisePropertyChange when assigned, and ListaCausaBajaFiniquito collects them in an
 * ObservableCollection that reports additions and removals.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    public class CausaBajaFiniquito : PropertyChange
    {
        public CausaBajaFiniquito()
        {
        }

        private int _id;
        private int _clave;
        private string _nombre;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public int Clave
        {
            get { return _clave; }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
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
    }

    /// <summary>
    /// Uses the fully qualified ObservableCollection name because this file has no using directive
    /// for System.Collections.ObjectModel.
    /// </summary>
    public class ListaCausaBajaFiniquito : System.Collections.ObjectModel.ObservableCollection<CausaBajaFiniquito>
    {
        public ListaCausaBajaFiniquito()
        {
        }
    }
}
