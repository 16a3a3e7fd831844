/*
 * Adds no members; only names an ObservableCollection of ConceptoRecibo items.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaConceptoRecibo : ObservableCollection<ConceptoRecibo>
    {
    }
}
