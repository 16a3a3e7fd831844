/*
 * Holds a connected user's name, and ListaUsuarioConectado lists such users observably.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class UsuarioConectado : PropertyChange
    {
        private string _nombre;

        public string Nombre
        {
            get { return _nombre; }
            // Unlike the other setters in these classes, this one raises no change notification
            // even though the class derives from PropertyChange.
            set { _nombre = value; }
        }
    }

    public class ListaUsuarioConectado : ObservableCollection<UsuarioConectado>
    {
    }
}
