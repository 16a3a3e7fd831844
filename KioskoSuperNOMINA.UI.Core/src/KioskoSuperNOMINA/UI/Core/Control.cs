/*
 * Holds an item with an id, an integer key and a name, each notifying on change through
 * PropertyChange, and ListaControl collects them observably.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Named Control, so a file that also imports a UI framework's Control type must qualify this
    /// one with its namespace.
    /// </summary>
    public class Control : PropertyChange
    {
        /// <summary>
        /// Id and Clave are separate ints that both default to 0, and nothing here ties one to the
        /// other.
        /// </summary>
        private int _id;
        private int _clave;
        private string _nombre;

        public Control()
        { }
  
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

    public class ListaControl : ObservableCollection<Control>
    {
        public ListaControl()
        { }
    }
}
