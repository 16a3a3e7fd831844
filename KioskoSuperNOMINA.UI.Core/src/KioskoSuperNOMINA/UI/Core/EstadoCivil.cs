/*
 * Marital status entry with an id, numeric key and name, each a bindable property whose setter
 * stores the value and then raises a change named after it.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Marital status lookup entry.
    /// </summary>
    public class EstadoCivil : PropertyChange
    {
        #region Atributos
        private int _id;
        private int _clave;
        private string _nombre;
        #endregion

        #region Propiedades

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public int Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
                // Id and Clave are stored independently; uniqueness and agreement between them are
                // left to callers.
                RaisePropertyChange("Clave");
            }
        }

        public string Nombre
        {
            get
            {
                // Nombre starts null because no constructor sets it.
                return _nombre;
            }
            set
            {
                _nombre = value;
                // Notifies bound screens of every assignment, even when the value is the same.
                RaisePropertyChange("Nombre");

            }
        }
        #endregion 
    }
}
