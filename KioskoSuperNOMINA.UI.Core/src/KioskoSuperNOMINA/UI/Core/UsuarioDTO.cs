/*
 * Holds an Id, Clave and Nombre as bindable properties, plus a computed ClaveNombre text.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class UsuarioDTO: PropertyChange
    {
       private int _id;
       private int _clave;
       private string _nombre;

       /// <summary>
       /// The check always succeeds on a new instance, so Nombre starts as an empty string and
       /// raises one notice during construction.
       /// </summary>
       public UsuarioDTO()
       {
           if (Nombre == null)
           {
               Nombre = "";
           }
       }

        #region Atributos
        public int Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChange("Id"); }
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

        public string ClaveNombre
        {
            // Computed on each read, with no setter and no notice. Clave is padded to at least
            // seven digits, so Clave 42 and Nombre N give 0000042 N.
            get
            {
                return String.Format("{0} {1}", Clave.ToString("000000#"), Nombre);
            }
        }
        #endregion 
    }
}
