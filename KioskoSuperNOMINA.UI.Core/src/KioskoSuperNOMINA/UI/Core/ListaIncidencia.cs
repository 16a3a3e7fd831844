/*
 * Adds no members; only names an ObservableCollection of Incidencia items.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaIncidencia : ObservableCollection<Incidencia>
    {

    }
}
