using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of payrolls.
    /// </summary>
    public class ListaNomina : ObservableCollection<Nomina>
    {

    }
}
