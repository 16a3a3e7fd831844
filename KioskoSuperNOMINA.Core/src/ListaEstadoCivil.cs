/*
 * Adds no members; an ObservableCollection of EstadoCivil that raises change events.
 */
namespace KioskoSuperNOMINA.Core
{
    using System.Collections.ObjectModel;

    public class ListaEstadoCivil : ObservableCollection<EstadoCivil>
    {
    }
}
