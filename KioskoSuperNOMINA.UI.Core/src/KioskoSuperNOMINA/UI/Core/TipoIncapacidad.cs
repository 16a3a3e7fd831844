/*
 * Holds one TipoIncapacidad catalog entry with an integer Id and Clave and a string Nombre, each
 * setter calling RaisePropertyChange with its own name, and ListaTipoIncapacidad gives these
 * entries an ObservableCollection that reports additions and removals.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class TipoIncapacidad : PropertyChange
    {
        public TipoIncapacidad()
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

        /// <summary>
        /// Clave and Id are both integers set independently, and nothing checks that either is
        /// unique.
        /// </summary>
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

    public class ListaTipoIncapacidad : ObservableCollection<TipoIncapacidad>
    {
        public ListaTipoIncapacidad()
        {
        }
    }
}
