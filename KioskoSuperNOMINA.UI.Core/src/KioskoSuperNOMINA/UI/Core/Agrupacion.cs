/*
 * Holds one grouping catalog entry as an integer Id and Clave and a string Nombre, each setter
 * notifying through the inherited RaisePropertyChange, plus ListaAgrupacion, an
 * ObservableCollection that reports items being added or removed.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Agrupacion : PropertyChange
    {
        public Agrupacion()
        {
        }

        private int _id;
        private int _clave;
        private string _nombre;

        public int Id
        {
            get { return _id; }
            // Every assignment stores the value and notifies, even when the value is unchanged,
            // since no comparison is made first.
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

    public class ListaAgrupacion : ObservableCollection<Agrupacion>
    {
        public ListaAgrupacion()
        {
        }
    }
}
