/*
 * ObservableCollection of EstadoCivil items; raises CollectionChanged on adds and removals.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaEstadoCivil : ObservableCollection<EstadoCivil>
    {

    }

}
