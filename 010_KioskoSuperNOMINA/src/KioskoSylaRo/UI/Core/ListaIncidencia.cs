using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of incident types for binding.
    /// </summary>
    public class ListaIncidencia : ObservableCollection<Incidencia>
    {

    }
}
