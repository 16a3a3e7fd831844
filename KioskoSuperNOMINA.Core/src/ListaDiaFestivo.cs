/*
 * Adds no members; an ObservableCollection of DiaFestivo that raises change events.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaDiaFestivo : ObservableCollection<DiaFestivo>
    {
    }
}
