/*
 * Adds no members; only names an ObservableCollection of TipoIntegracion items.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaTipoIntegracion : ObservableCollection<TipoIntegracion>
    {

    }
}
