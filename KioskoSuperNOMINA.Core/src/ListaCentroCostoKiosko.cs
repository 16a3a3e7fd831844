/*
 * Adds no members; an ObservableCollection of CentroCostoKiosko that raises change events.
 */
namespace KioskoSuperNOMINA.Core
{
    using System.Collections.ObjectModel;

    public class ListaCentroCostoKiosko : ObservableCollection<CentroCostoKiosko>
    {
    }
}
