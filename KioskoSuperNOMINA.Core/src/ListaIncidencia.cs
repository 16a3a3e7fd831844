/*
 * ObservableCollection of Incidencia; adding or removing items raises CollectionChanged.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaIncidencia : ObservableCollection<Incidencia>
    {
        public ListaIncidencia()
            : base()
        {

        }
    }
}
