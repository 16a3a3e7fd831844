/*
 * Describes one user session: the session and user ids, whether it is online, when it started, who
 * owns it, a message, the IP, a computer id and an access key. Two read-only properties choose
 * icon paths so a list of sessions can show state and a delete action. ListaSesionUsuario collects
 * sessions observably.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Does not derive from PropertyChange, so setting a property raises no notification, and a
    /// bound view only sees the values present when it reads them.
    /// </summary>
    public class SesionUsuario  
    {
        #region Propiedades
        private Int64 _id; // SesionId
        private Int32 _idUsuario; // Id del Usuario
        private Boolean _enLinea;
        /// <summary>
        /// The start time is kept as a string, so this class does no date parsing or formatting.
        /// </summary>
        string horaInicioSesion;
        private string _nombreUsuario;
        private string _mensaje;
        private string _ip;
        private string _appComputerId;
        private string _claveAcceso;

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Int32 IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }
        public Boolean EnLinea
        {
            get { return _enLinea; }
            set { _enLinea = value; }
        }   
        /// <summary>
        /// Returns the accept icon path when EnLinea is true and the other icon path when it is
        /// false. It has no setter, so it always follows EnLinea.
        /// </summary>
        public string EnLineaRender
        {
            get {
                if (EnLinea == true)
                {return "Content/css/iconos/accept.png";}else{ return "Content/css/iconos/quis.png";}
            }

        }
        public string HoraInicioSesion
        {
            get { return horaInicioSesion; }
            set { horaInicioSesion = value; }
        }
        /// <summary>
        /// Returns the same delete-session icon path whatever the session state.
        /// </summary>
        public string EliminarRender
        {
            get
            {
                return "Content/css/iconos/eliminar_sesion.png";
            }
        }
        public string NombreUsuario
        {
            get { return _nombreUsuario; }
            set { _nombreUsuario = value; }
        }
        public string Mensaje
        {
            get { return _mensaje; }
            set { _mensaje = value; }
        }

        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public string AppComputerId
        {
            get { return _appComputerId; }
            set { _appComputerId = value; }
        }

        public string ClaveAcceso
        {
            get { return _claveAcceso; }
            set { _claveAcceso = value; }
        }
        #endregion Propiedades
    }

    public class ListaSesionUsuario : ObservableCollection<SesionUsuario>
    {
    }
}
