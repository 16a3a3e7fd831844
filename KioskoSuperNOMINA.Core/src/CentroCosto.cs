/*
 * Cost centre record serialized by data contract, identified by a string key and carrying a level
 * number and a name.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CentroCosto
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Clave { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Nivel { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
    }
}
