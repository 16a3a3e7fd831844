/*
 * ObservableCollection of Nomina items; raises CollectionChanged on adds and removals.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaNomina : ObservableCollection<Nomina>
    {

    }
}
