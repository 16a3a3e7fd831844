/*
 * Pairs an integer key with a name, with change notification on both, and ListaConcepto keeps such
 * entries in an observable list.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Concepto : PropertyChange
    {
        private int _clave;
        private string _nombre;

        public Concepto()
        { }
  
        /// <summary>
        /// An int, so an unset key reads as 0 rather than null.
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

    public class ListaConcepto : ObservableCollection<Concepto>
    {
        public ListaConcepto()
        { }
    }
}
