/*
 * Housing type catalogue entry serialized by data contract with an id, a numeric key and a name,
 * plus an observable collection for list binding.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class TipoVivienda
    {
        public TipoVivienda()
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
    /// Notifies observers on add, remove or reset, so bound lists update.
    /// </summary>
    public class ListaTipoVivienda : System.Collections.ObjectModel.ObservableCollection<TipoVivienda>
    {
        public ListaTipoVivienda()
        {

        }
    }
}
