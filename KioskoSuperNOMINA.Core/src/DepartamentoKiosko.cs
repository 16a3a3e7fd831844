/*
 * Department record serialized by data contract, with an id, a numeric key, a name and a nested
 * cost centre object, plus an observable collection of departments for binding.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DepartamentoKiosko
    {
        public DepartamentoKiosko()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Clave { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
        /// <summary>
        /// The nested cost centre is serialized as part of the department and stays null until it
        /// is assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public CentroCostoKiosko CentroCosto { get; set; }
    }

    public class ListaDepartamentoKiosko : System.Collections.ObjectModel.ObservableCollection<DepartamentoKiosko>
    {
        public ListaDepartamentoKiosko()
        {
        }
    }
}
