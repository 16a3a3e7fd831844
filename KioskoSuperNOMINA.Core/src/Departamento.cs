/*
 * Serializable department record with a string Clave, an integer Nivel and a Nombre, all
 * DataMembers, with no checks between them.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Departamento
    {
        string _clave;
        int _nivel;
        string _nombre;

        [DataMember]
        public string Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        /// <summary>
        /// Nivel reads 0 when it is never set or is missing from a payload.
        /// </summary>
        [DataMember]
        public int Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        public Departamento()
        { }
    }
}
