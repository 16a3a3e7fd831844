/*
 * ObservableCollection of TipoDescuentoInfonavit items; raises CollectionChanged on adds and
 * removals.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaTipoDescuentoInfonavit : ObservableCollection<TipoDescuentoInfonavit>
    {

    }
}
