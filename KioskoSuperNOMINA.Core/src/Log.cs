/*
 * Records one logged action: who did it (IdUsuario, NombreUsuario), on which Pantalla, what
 * Descripcion, when (Fecha) and from which Ip. All seven properties, Id included, are
 * [DataMember].
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Log
    {
        private int _id;
        private int _idUsuario;
        private string _nombreUsuario;
        private string _pantalla;
        private string _descripcion;
        /// <summary>
        /// Fecha is a non-nullable DateTime, so an entry that was never given a date carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _fecha;
        /// <summary>
        /// Ip is a plain string with no format check, so any text assigned is stored exactly as
        /// given.
        /// </summary>
        private string _ip;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }

        [DataMember]
        public string NombreUsuario
        {
            get { return _nombreUsuario; }
            set { _nombreUsuario = value; }
        }

        [DataMember]
        public string Pantalla
        {
            get { return _pantalla; }
            set { _pantalla = value; }
        }

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        [DataMember]
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }

        [DataMember]
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
    }
}
