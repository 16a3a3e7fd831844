/*
 * Holds one e-mail entry for binding: id, numeric key, name, address, subject and a combined text.
 * Each setter stores its value and notifies under the property's own name. No field is checked or
 * derived from another.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// E-mail recipient entry for binding.
    /// </summary>
    public class CorreoElectronicoDTO: PropertyChange
    {
        #region Atributos
        
        private int _id;
        private int _clave;
        private string _nombre;
        private string _asunto;
        private string _correo;
        private string _combinada;

        #endregion

        #region Propiedades
        
        public int Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChange("Id"); }
        }

        public int Clave
        {
            get { return _clave; }
            // Clave is numeric and separate from Id; the two are not cross-checked.
            set { _clave = value; RaisePropertyChange("Clave"); }
        }

        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; RaisePropertyChange("Nombre"); }
        }

        public string Correo
        {
            get { return _correo; }
            // Any string is accepted, including empty or malformed addresses; null stays null
            // because no constructor fills defaults.
            set { _correo = value; RaisePropertyChange("Correo"); }
        }

        public string Asunto
        {
            get { return _asunto; }
            set { _asunto = value; RaisePropertyChange("Asunto"); }
        }

        /// <summary>
        /// Stored as given; nothing here derives it from the other fields.
        /// </summary>
        public string Combinada
        {
            get { return _combinada; }
            set { _combinada = value; RaisePropertyChange("Combinada"); }
        }
        
        #endregion 
    }
}
