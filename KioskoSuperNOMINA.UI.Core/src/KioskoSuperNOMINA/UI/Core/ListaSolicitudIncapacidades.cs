/*
 * Adds no members; only names an ObservableCollection of SolicitudIncapacidad items.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaSolicitudIncapacidades : ObservableCollection<SolicitudIncapacidad>
    {
    }
}
