/*
 * Pairs an hour with a user count; unlike the other classes here it does not derive from
 * PropertyChange, so its setters store values without any change notification.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ConcurrenciaUsuarios
    {
        public ConcurrenciaUsuarios()
        {
        }

        private int _numeroUsuarios;
        private int _hora;
        public int NumeroUsuarios
        {
            get { return _numeroUsuarios; }
            set { _numeroUsuarios = value; }
        }

        public int Hora
        {
            get { return _hora; }
            set { _hora = value; }
        }
    }

    public class ListaConcurrenciaUsuarios : ObservableCollection<ConcurrenciaUsuarios>
    {
        public ListaConcurrenciaUsuarios()
        {
        }
    }
}
