/*
 * Represents one working-day item identified by Id and a numeric Clave with a display Nombre, plus
 * an ObservableCollection subclass for lists of them. Each setter stores the value and then calls
 * RaisePropertyChange with the property's own name. Nothing is validated, so duplicate or zero
 * Clave values are kept as given.
 */
#region Using
using System.Collections.ObjectModel;
#endregion
namespace KioskoSuperNOMINA.UI.Core
{
    public class DiaLaborable : PropertyChange
    {
        #region Variables Privadas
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
    public class ListaDiaLaborable : ObservableCollection<DiaLaborable>
    {
        public ListaDiaLaborable() { }
    }

}
