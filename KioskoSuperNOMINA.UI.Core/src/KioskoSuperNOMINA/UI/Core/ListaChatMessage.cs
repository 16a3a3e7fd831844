/*
 * ObservableCollection of ChatMessage items; raises CollectionChanged when items are added or
 * removed.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaChatMessage : ObservableCollection<ChatMessage>
    {

    }
}
