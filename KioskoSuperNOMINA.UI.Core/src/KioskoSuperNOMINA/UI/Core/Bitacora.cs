/*
 * Holds one log entry (Id, user id and name, Pantalla, Descripcion, Fecha and Ip) as a bindable
 * object. Every setter stores the value and then calls RaisePropertyChange with the property's own
 * name. ListaLog groups entries in an ObservableCollection, which reports additions and removals.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Log : PropertyChange
    {
        private int _id;
        private int _idUsuario;
        private string _nombreUsuario;
        private string _pantalla;
        private string _descripcion;
        /// <summary>
        /// The constructor never sets Fecha, so an entry nobody stamps reads as DateTime.MinValue,
        /// the default for a DateTime field.
        /// </summary>
        private DateTime _fecha;
        private string _ip;

        #region "Constructor"
        public Log()
        {

        }
        #endregion "Constructor"

        #region "Propiedades"
        public int Id
        {
            get
            {
                return _id;
            }
            // The setter does not compare against the old value, so assigning the same Id twice
            // raises two notifications. The string passed is a literal and must be edited by hand
            // if the property is renamed.
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }
        public int IdUsuario
        {
            get
            {
                return _idUsuario;
            }
            set
            {
                _idUsuario = value;
                RaisePropertyChange("IdUsuario");
            }
        }
        public string NombreUsuario
        {
            get
            {
                return _nombreUsuario;
            }
            set
            {
                _nombreUsuario = value;
                RaisePropertyChange("NombreUsuario");
            }
        }
        public string Pantalla
        {
            get
            {
                return _pantalla;
            }
            set
            {
                _pantalla = value;
                RaisePropertyChange("Pantalla");
            }
        }
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                _descripcion = value;
                RaisePropertyChange("Descripcion");
            }
        }
        public DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
                RaisePropertyChange("Fecha");
            }
        }
        public string Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
                RaisePropertyChange("Ip");
            }
        }
        #endregion "Propiedades"
    }

    /// <summary>
    /// Adds no members to ObservableCollection&lt;Log&gt;, and its only constructor is empty.
    /// </summary>
    public class ListaLog : ObservableCollection<Log>
    {
        public ListaLog()
        {

        }
    }
}
