using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Observable list of severance requests for binding.
    /// </summary>
    public class ListaSolicitudFiniquito : ObservableCollection<SolicitudFiniquito>
    {
    }
}
