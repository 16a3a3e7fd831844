/*
 * Carries one progress message, tying a user id and a database name to a text, a percentage and an
 * activity title. Every property notifies on change through PropertyChange, and ListaSocketMessage
 * is its observable list.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class SocketMessage : PropertyChange
    {
        private int _idUsuario;
        private string _nombreBaseDatos;
        private string _message;
        private int _porcentage;
        private string _tituloActividad;

        #region Propiedades
        /// <summary>
        /// An int key with no check, so 0 is what an unset message reports.
        /// </summary>
        public int IdUsuario
        {
            get { return _idUsuario; }
            set
            {
                _idUsuario = value;
                RaisePropertyChange("IdUsuario");
            }
        }

        public string NombreBaseDatos
        {
            get { return _nombreBaseDatos; }
            set
            {
                _nombreBaseDatos = value;    
                RaisePropertyChange("NombreBaseDatos");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChange("Message");
            }
        }

        /// <summary>
        /// An int with no range check, so values outside 0 to 100 are stored as given.
        /// </summary>
        public int Porcentage
        {
            get { return _porcentage; }
            set
            {
                _porcentage = value;
                RaisePropertyChange("Porcentage");
            }
        }

        public string TituloActividad
        {
            get { return _tituloActividad; }
            set
            {
                _tituloActividad = value;
                RaisePropertyChange("TituloActividad");
            }
        }

        #endregion
    }

    public class ListaSocketMessage : ObservableCollection<SocketMessage>
    {
    }
}
