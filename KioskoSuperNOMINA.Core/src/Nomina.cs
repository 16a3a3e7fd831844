/*
 * Serializable contract carrying an Id, a Clave and a Nombre. Each DataMember property reads and
 * writes its own private field with no validation.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract()]
    public class Nomina
    {
        [DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }
        [DataMember()]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

    #region Atributos
        
        /// <summary>
        /// Fields start at their defaults, so an unset Nomina serializes with Id 0, Clave 0 and a
        /// null Nombre.
        /// </summary>
        private int _clave;
        private string _nombre;
        private int _id;
    #endregion
    }
}
