/*
 * Holds a job position's id, integer key and name, each setter notifying through PropertyChange,
 * and ListaPuesto gathers positions in an observable list.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Puesto : PropertyChange
    {
        private int _id;
        private int _clave;
        private string _nombre;

        public Puesto()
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

    /// <summary>
    /// Declares no constructor, so it uses the default one and starts empty.
    /// </summary>
    public class ListaPuesto : ObservableCollection<Puesto>
    {
    }
}
