/*
 * Holds one row of a generic lookup result as plain bindable properties that do nothing beyond
 * storing values. Every setter stores its value and then calls the inherited RaisePropertyChange
 * with that property's own name, even when the value is unchanged.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    public class ConsultaGenerica: PropertyChange
    {
        #region Atributos
        private int _id;
        private string _clave;
        private string _subClave;
        private string _nombre;
        private string _claveNombre;
        private string _extra;
        private bool _estaBaja;
        #endregion

        #region Propiedades
        public int Id 
        {
            get { return _id; }
            set { _id = value; RaisePropertyChange("Id");}
        }

        public string Clave 
        {
            get { return _clave; }
            set { _clave = value; RaisePropertyChange("Clave");}
        }

        public string SubClave
        {
            get { return _subClave; }
            set { _subClave = value; RaisePropertyChange("SubClave"); }
        }

        

        public string Nombre 
        {
            get { return _nombre; }
            set { _nombre = value; RaisePropertyChange("Nombre");}
        }

        /// <summary>
        /// Unlike the other string fields, which start null, NombreBaja starts as an empty string.
        /// </summary>
        private string _nombreBaja = "";
        public string NombreBaja
        {
            get { return _nombreBaja; }
            set { _nombreBaja = value; RaisePropertyChange("NombreBaja"); }
        }

        /// <summary>
        /// ClaveNombre is stored on its own and is never built from Clave and Nombre here, so it
        /// must be set separately to match them.
        /// </summary>
        public string ClaveNombre 
        {
            get { return _claveNombre; }
            set { _claveNombre = value; RaisePropertyChange("ClaveNombre");}
        }

        public string Extra
        {
            get { return _extra; }
            set { _extra = value; RaisePropertyChange("Extra");}
        }

        public bool EstaBaja 
        {
            get { return _estaBaja; }
            set { _estaBaja = value; RaisePropertyChange("EstaBaja");}
        }
        #endregion 
    }
}
