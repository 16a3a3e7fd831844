/*
 * Adds no members; only names an ObservableCollection of CorreoElectronicoDTO items.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaCorreoElectronicoDTO:ObservableCollection<CorreoElectronicoDTO>
    {
    }
}
