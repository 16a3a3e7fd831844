/*
 * Adds no members; an ObservableCollection of Puesto that raises change events.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaPuesto : ObservableCollection<Puesto>
    {
    }
}
