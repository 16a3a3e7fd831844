/*
 * Holds an Incidencia record as bindable properties, all integers except Nombre. Each setter
 * stores its value and then calls the inherited RaisePropertyChange with a name string, even when
 * the value is unchanged.
 */
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Incidencia : PropertyChange
    {
        #region Atributos
        private int _id;
        private int _clave;
        private string _nombre;
        private int _idPerfil;
        private int _esanual;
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

        /// <summary>
        /// The property name is lower case and the change notice uses the same spelling, so
        /// bindings must name idPerfil exactly.
        /// </summary>
        public int idPerfil
        {
            get
            {
                return _idPerfil;
            }
            set
            {
                _idPerfil = value;
                RaisePropertyChange("idPerfil");
            }
        }

        /// <summary>
        /// esAnual is an int, not a bool, and its notice uses the lower-case name esAnual.
        /// </summary>
        public int esAnual
        {
            get
            {
                return _esanual;
            }
            set
            {
                _esanual = value;
                RaisePropertyChange("esAnual");
            }
        }
        #endregion 
    }
}
