using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Observable list of user accounts for binding.
    /// </summary>
    public class ListaUsuario : ObservableCollection<Usuario>
    {
    }
}
