using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of payslip lines.
    /// </summary>
    public class ListaConceptoRecibo : ObservableCollection<ConceptoRecibo>
    {
    }
}
