/*
 * ObservableCollection of Usuario items; raises CollectionChanged on adds and removals.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaUsuario : ObservableCollection<Usuario>
    {

    }
}
