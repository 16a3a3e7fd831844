/*
 * Carries a cost center's key, level and name for the UI, each setter raising a change
 * notification named after its property. ListaCentroCosto groups them in an observable list.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Clase de DTO, para la clase de dominio CentroCosto
    /// </summary>
    public class CentroCosto : PropertyChange
    {
        private string _clave;
        private int _nivel;
        private string _nombre;

        public string Clave
        {
            get { return _clave; }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }

        /// <summary>
        /// An int with no range check, so an unset level reads as 0.
        /// </summary>
        public int Nivel
        {
            get { return _nivel; }
            set
            {
                _nivel = value;
                RaisePropertyChange("Nivel");
            }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }
    }

    /// <summary>
    /// Declares no constructor, so it gets the default one and starts empty.
    /// </summary>
    public class ListaCentroCosto : ObservableCollection<CentroCosto>
    {
    }
}
