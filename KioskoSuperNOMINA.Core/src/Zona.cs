/*
 * Serializable catalog entry with an integer Id, an integer Clave and a Nombre, which ListaZona
 * collects in an observable list.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Zona
    {
        int _id;
        int _clave;
        string _nombre;

        /// <summary>
        /// Leaves Id and Clave at 0 and Nombre null.
        /// </summary>
        public Zona()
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
