using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of integration types.
    /// </summary>
    public class ListaTipoIntegracion : ObservableCollection<TipoIntegracion>
    {

    }
}
