/*
 * Holds an Id, an integer Clave and a Nombre as bindable properties. Each setter stores its value
 * and then calls the inherited RaisePropertyChange with the property's name, even when the value
 * is unchanged.
 */
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Nomina : PropertyChange
    {
        #region Atributos

        private int _clave;
        private int _id;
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
        /// <summary>
        /// Clave is an int, so codes with letters or leading zeros cannot be stored.
        /// </summary>
        public int Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }
        #endregion 
    }
}
