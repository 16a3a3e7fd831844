/*
 * Infonavit discount type entry holding an id, numeric key and name; each setter stores its value
 * and calls RaisePropertyChange with the matching property name.
 */
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Lookup entry for an Infonavit discount type.
    /// </summary>
    public class TipoDescuentoInfonavit : PropertyChange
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
                // Id and Clave are separate values; nothing here checks that either is unique or
                // nonzero.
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
                // Notifies on every assignment, with no check for an unchanged value.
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
                // Nombre stays null until assigned, unlike Usuario and UsuarioDTO, whose
                // constructors start names empty.
                RaisePropertyChange("Nombre");
            }
        }

        #endregion


    }
}
