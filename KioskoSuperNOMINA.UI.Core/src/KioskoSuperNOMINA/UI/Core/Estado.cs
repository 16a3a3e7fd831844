/*
 * Holds one Estado entry as two strings, Clave and Nombre, with no Id field, and ListaEstado
 * collects them in an ObservableCollection; each setter notifies through RaisePropertyChange with
 * its property name.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Estado : PropertyChange
    {
        public Estado()
        {
        }

        private string _nombre;

        private string _clave;

        public string Clave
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

    public class ListaEstado : ObservableCollection<Estado>
    {
        public ListaEstado()
        {
        }
    }
}
