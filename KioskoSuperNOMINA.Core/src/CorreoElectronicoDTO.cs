/*
 * Carries one mail item's Id, Clave, Nombre, Correo, Asunto and Combinada as [DataMember]s of a
 * data contract, with no logic of its own.
 */
namespace KioskoSuperNOMINA.Core
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CorreoElectronicoDTO
    {
        /// <summary>
        /// Fields are declared in groups. There is no explicit constructor, so the ints start at 0
        /// and the strings at null until a caller or the serializer sets them.
        /// </summary>
        private int _id, _clave;
        private string _nombre, _asunto, _correo,_combinada;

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
        [DataMember]
        public string Correo
        {
            get { return _correo; }
            set { _correo = value; }
        }
        [DataMember]
        public string Asunto
        {
            get { return _asunto; }
            set { _asunto = value; }
        }

        [DataMember]
        public string Combinada
        {
            get { return _combinada; }
            set { _combinada = value; }
        }
    }
}
