using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Observable list of profiles for binding.
    /// </summary>
    public class ListaPerfil : ObservableCollection<Perfil>
    {
    }
}
