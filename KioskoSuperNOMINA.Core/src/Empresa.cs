/*
 * Company record serialized by data contract, holding a numeric key, a name, an RFC string and an
 * account string, with no derived members.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class Empresa
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Clave { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string RFC { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Cuenta { get; set; }
    }
}
