/*
 * ObservableCollection of ConsultaGenerica rows; raises CollectionChanged on adds and removals.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaConsultaGenerica:ObservableCollection<ConsultaGenerica>
    {
    }
}
