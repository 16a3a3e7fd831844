/*
 * Serializable contact record pairing an integer Id and Clave with a Nombre and a Correo string;
 * all four are DataMembers with plain get/set, and Correo gets no format check, so any text, empty
 * or null, is stored as given.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class CorreoElectronico
    {
        private int _id;
        private int _clave;
        private string _nombre;
        private string _correo;

        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Correo
        {
            get { return _correo; }
            set { _correo = value; }
        }
    }
}
