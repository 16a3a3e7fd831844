/*
 * Holds an Id, an integer Clave and a Nombre as bindable properties, the same shape as Nomina.
 * Each setter stores its value and calls the inherited RaisePropertyChange with the property's
 * name.
 */
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    public class TipoIntegracion : PropertyChange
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
                RaisePropertyChange("Clave");
            }
        }
        /// <summary>
        /// Nombre can stay null, since nothing here initializes it, unlike UsuarioDTO's
        /// constructor.
        /// </summary>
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
