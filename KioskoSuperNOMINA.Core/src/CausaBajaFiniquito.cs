/*
 * Serializable catalog entry with an integer Id, an integer Clave and a Nombre string, each a
 * DataMember so a DataContractSerializer carries all three, plus ListaCausaBajaFiniquito to group
 * entries. The properties are plain get/set with no validation, so null names and zero keys pass
 * through unchanged.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class CausaBajaFiniquito
    {
        #region "Atributos"

        private int _id;
        private int _clave;
        private string _nombre;

        #endregion

        #region "Constructores"

        public CausaBajaFiniquito() { }

        #endregion

        #region "Propiedades"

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

        #endregion
    }

    /// <summary>
    /// Adds no members of its own; bound views learn of inserted or removed entries through
    /// CollectionChanged, but not of edits to an entry's properties, since the entry raises no
    /// change events.
    /// </summary>
    public class ListaCausaBajaFiniquito : ObservableCollection<CausaBajaFiniquito> { }
}
