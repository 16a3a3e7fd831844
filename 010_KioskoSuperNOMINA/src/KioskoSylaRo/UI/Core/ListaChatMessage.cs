using System.Windows;
using System.Collections.ObjectModel;

namespace KioskoSylaRo.UI.Core
{
    /// <summary>
    /// Observable list of chat messages; bound views update on add.
    /// </summary>
    public class ListaChatMessage : ObservableCollection<ChatMessage>
    {

    }
}
