using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of generic lookup rows.
    /// </summary>
    public class ListaConsultaGenerica:ObservableCollection<ConsultaGenerica>
    {
    }
}
