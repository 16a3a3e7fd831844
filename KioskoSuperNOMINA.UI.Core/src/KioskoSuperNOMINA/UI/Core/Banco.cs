/*
 * Represents a bank catalog entry shaped like the other catalog classes: integer Id and Clave and
 * a string Nombre, each setter passing its own property name to RaisePropertyChange.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Banco : PropertyChange
    {
        public Banco()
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
    /// Adds no members to ObservableCollection&lt;Banco&gt;, so it behaves exactly like that
    /// collection, including its add and remove notifications.
    /// </summary>
    public class ListaBanco : ObservableCollection<Banco>
    {
        public ListaBanco()
        {
        }
    }
}
