/*
 * Type catalogue entry referenced by SolicitudIncapacidad, serialized by data contract with an id,
 * a numeric key and a name.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class TipoIncapacidad
    {
        public TipoIncapacidad()
        { 
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Clave { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
    }
}
