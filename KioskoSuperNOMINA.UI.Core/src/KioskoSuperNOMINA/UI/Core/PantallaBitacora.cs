/*
 * Wraps a single string that Nombre, Clave and ClaveNombre all read and write, with
 * ListaPantallaBitacora as its bindable list.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with the shared string null.
    /// </summary>
    public class PantallaBitacora : PropertyChange
    {
        private string _nombre;

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }

        /// <summary>
        /// Shares _nombre with Nombre and ClaveNombre, so setting Clave changes all three values
        /// but raises only a notification named "Clave".
        /// </summary>
        public string Clave
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Clave");
            }
        }

        public string ClaveNombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("ClaveNombre");
            }
        }
    }

    public class ListaPantallaBitacora : System.Collections.ObjectModel.ObservableCollection<PantallaBitacora>
    {
        public ListaPantallaBitacora()
        {
        }
    }
}
