/*
 * Serializable key and value pair: Id holds the key and Valor its text, both plain strings that
 * are never checked and may be null.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class ConfiguracionEmpresa
    {
        string _id;
        string _valor;

        [DataMember]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }
    }
}
