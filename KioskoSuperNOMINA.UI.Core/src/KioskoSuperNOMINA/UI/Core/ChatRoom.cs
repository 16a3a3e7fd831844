/*
 * Models one conversation as a list of participants and a list of messages under a random string
 * id, each property notifying on change.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ChatRoom : PropertyChange
    {
        private string _id;
        private ListaUsuario _users;
        private ListaChatMessage _messages;

        /// <summary>
        /// Builds a room that is ready for use, so callers can add to both lists at once. The id is
        /// a new GUID in its default 36-character hyphenated form. The message list is seeded with
        /// one entry stamped with local time, so a fresh room already reports a message count of 1.
        /// </summary>
        public ChatRoom()
        {
            Users = new ListaUsuario();
            Messages = new ListaChatMessage();
            Id = Guid.NewGuid().ToString();
            Messages.Add(new ChatMessage() { Date=DateTime.Now, Message="Se ha iniciado la conversación."});
        }

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public ListaUsuario Users
        {
            get { return _users; }
            set
            {
                _users = value;
                RaisePropertyChange("Users");
            }
        }
        public ListaChatMessage Messages
        {
            get { return _messages; }
            set
            {
                _messages = value;
                RaisePropertyChange("Messages");
            }
        }
    }
}
