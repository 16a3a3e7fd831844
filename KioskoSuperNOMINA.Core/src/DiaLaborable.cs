/*
 * Serializable catalog entry of Id, Clave and Nombre, all DataMembers with plain get/set, plus
 * ListaDiaLaborable, an ObservableCollection that signals adds and removals to bound views. No
 * validation runs, so duplicate Clave values and null names are kept as given.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class DiaLaborable
    {
        #region "Atributos"

        private int _id;
        private int _clave;
        private string _nombre;

        #endregion

        #region "Constructores"

        public DiaLaborable() { }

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

    public class ListaDiaLaborable : ObservableCollection<DiaLaborable> { }
}
