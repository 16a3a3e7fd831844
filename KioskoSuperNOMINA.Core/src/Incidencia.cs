/*
 * Serializable catalog entry with an integer Id, an integer Clave and a Nombre. The constructor
 * leaves them at 0, 0 and null, and ListaIncidencia collects these entries.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Incidencia
    {
        int _id;
        int _clave;
        string _nombre;

        public Incidencia()
        { }

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
