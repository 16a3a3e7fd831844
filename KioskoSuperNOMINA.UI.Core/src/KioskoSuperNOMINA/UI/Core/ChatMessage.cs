/*
 * Holds one chat message's text, timestamp, sending user and room id as bindable data. Each setter
 * stores the value, then calls the inherited RaisePropertyChange with the property's own name,
 * with no validation.
 */
using System;
using System.Windows;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// One chat message.
    /// </summary>
    public class ChatMessage : PropertyChange
    {
        #region Atributos
        private string _message;
        private DateTime _date;
        /// <summary>
        /// Holds the full Usuario, password field included, not a UsuarioDTO.
        /// </summary>
        private Usuario _user;
        /// <summary>
        /// A string identifier; it is not validated here.
        /// </summary>
        private string _idChatRoom;
        #endregion

        #region Propiedades
        
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                // The name passed here has to match the property exactly, or bindings to Message
                // are not told of the change.
                RaisePropertyChange("Message");
            }
        }
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                RaisePropertyChange("Date");
            }
        }
        public Usuario User
        {
            get
            {
                return _user;
            }
            set
            {
                // Only the reference is stored, so later edits made through the same Usuario
                // object show here without a User notification.
                _user = value;
                RaisePropertyChange("User");
            }
        }

        public string IdChatRoom
        {
            get
            {
                return _idChatRoom;
            }
            set
            {
                _idChatRoom = value;
                RaisePropertyChange("IdChatRoom");
            }
        }
        #endregion 
    }
}
