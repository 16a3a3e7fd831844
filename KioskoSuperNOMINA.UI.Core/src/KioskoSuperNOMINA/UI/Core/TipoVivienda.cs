/*
 * Holds a housing type's id, integer key and name, each setter storing the value and then raising
 * a change named after the property. ListaTipoVivienda keeps these entries in an observable list
 * for binding.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class TipoVivienda : PropertyChange
    {
        /// <summary>
        /// Both integer identifiers default to 0, and no check keeps Id and Clave consistent.
        /// </summary>
        private int _id;
        private int _clave;
        private string _nombre;

        public TipoVivienda()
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

    public class ListaTipoVivienda : ObservableCollection<TipoVivienda>
    {
        public ListaTipoVivienda()
        { }
    }
}
