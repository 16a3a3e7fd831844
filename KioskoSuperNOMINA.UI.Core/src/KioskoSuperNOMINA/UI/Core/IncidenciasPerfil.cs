/*
 * Holds one incidence entry linked to a profile by integer id, with Id, Clave, Nombre and two
 * integer settings, esAnual and formaCaptura. Each setter stores the value and raises a change
 * notification. ListaIncidenciasPerfil collects entries in an ObservableCollection.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class IncidenciasPerfil : PropertyChange
    {
        private int _id;
        private int _clave;
        private string _nombre;
        private int _idPerfil;
        private int _esanual;
        private int _formacaptura;

        #region "Propiedades"

        /// <summary>
        /// Notification names are literal strings that match the property casing exactly, such as
        /// "idPerfil" and "esAnual". Renaming a property therefore means editing its string too.
        /// </summary>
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
        /// idPerfil is a plain integer rather than an object reference, and nothing here checks
        /// that the id exists.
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
        /// esAnual and formaCaptura are ints, not bools. This class accepts any int value for them
        /// and gives none a meaning.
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

        public int formaCaptura
        {
            get
            {
                return _formacaptura;
            }
            set
            {
                _formacaptura = value;
                RaisePropertyChange("formaCaptura");
            }
        }

        #endregion "Propiedades"

    }

    public class ListaIncidenciasPerfil : ObservableCollection<IncidenciasPerfil>
    {
        public ListaIncidenciasPerfil()
        {

        }
    }
}
