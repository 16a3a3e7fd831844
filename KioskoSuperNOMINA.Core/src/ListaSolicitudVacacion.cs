/*
 * Adds no members; an ObservableCollection of SolicitudVacacion that raises change events.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaSolicitudVacacion : ObservableCollection<SolicitudVacacion>
    {
    }
}
