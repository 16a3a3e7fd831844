/*
 * Collection of SolicitudIncidencia items that raises notifications when items are added or
 * removed.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaSolicitudIncidencia : ObservableCollection<SolicitudIncidencia>
    {
        public ListaSolicitudIncidencia() { }
    }
}
