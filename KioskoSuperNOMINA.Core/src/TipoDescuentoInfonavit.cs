/*
 * Serializable catalog entry of Id, Clave and Nombre, each a DataMember with plain get/set, plus
 * ListaTipoDescuentoInfonavit, an ObservableCollection that raises CollectionChanged when entries
 * are added, removed or replaced. Entries themselves raise no change events, and nothing checks
 * for duplicate Clave values.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class TipoDescuentoInfonavit
    {
        #region "Atributos"

        private int _id;
        private int _clave;
        private string _nombre;

        #endregion

        #region "Constructores"

        public TipoDescuentoInfonavit() { }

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

    public class ListaTipoDescuentoInfonavit : ObservableCollection<TipoDescuentoInfonavit> { }
}
