/*
 * ObservableCollection of Zona; adding or removing items raises CollectionChanged.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaZona : ObservableCollection<Zona>
    {
        public ListaZona()
            : base()
        {

        }
    }
}
