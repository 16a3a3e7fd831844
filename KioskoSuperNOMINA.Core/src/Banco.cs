/*
 * Bank catalogue entry serialized by data contract, carrying an id, a numeric key and a name,
 * together with an observable list type for such entries.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class Banco
    {
        public Banco()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Clave { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }

    }

    /// <summary>
    /// Raises collection-change notifications on add, remove or reset, so bound views can refresh.
    /// </summary>
    public class ListaBanco : System.Collections.ObjectModel.ObservableCollection<Banco>
    {
        public ListaBanco()
        {

        }
    }
}
