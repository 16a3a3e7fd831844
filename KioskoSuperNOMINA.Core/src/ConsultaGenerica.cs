/*
 * Generic lookup row exchanged by data contract. It holds current and previous key, name and
 * abbreviation values, a numeric key, a combined key-name string, an extra text field and a flag
 * marking it as withdrawn.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class ConsultaGenerica
    {
        public ConsultaGenerica()
        {

        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Clave { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ClaveAnterior { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int ClaveNumero { get; set; }

        /// <summary>
        /// Both backing fields start as empty strings, so NombreAnterior and NombreBaja read as
        /// empty, not null, on an instance created with new until they are assigned.
        /// </summary>
        private string _nombreAnterior = string.Empty;
        private string _nombreBaja = "";

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }

        /// <summary>
        /// This is a plain pass-through property, so assigning null stores null and replaces the
        /// empty default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string NombreAnterior
        {
            get { return _nombreAnterior; }
            set { _nombreAnterior = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string NombreBaja
        {
            get { return _nombreBaja; }
            set { _nombreBaja = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ClaveNombre { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Extra { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool EstaBaja { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Abreviacion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AbreviacionAnterior { get; set; }
    }
}
