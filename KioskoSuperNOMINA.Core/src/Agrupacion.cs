/*
 * A serializable data contract with an integer Id, an integer Clave and a Nombre string. Each
 * member is a DataMember property that reads and writes its own private field with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract()]
    public class Agrupacion
    {
        #region Constructores

        public Agrupacion()
        {
        }

        #endregion

        #region Propiedades

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }
        [DataMember()]
        public String Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }


        #endregion

        #region Atributos


        private int _id;
        private int _clave;
        private String _nombre;
        #endregion

    }
    /// <summary>
    /// ObservableCollection raises CollectionChanged when items are added, removed or replaced.
    /// Bound lists therefore refresh without extra code.
    /// </summary>
    public class ListaAgrupacion : System.Collections.ObjectModel.ObservableCollection<Agrupacion>
    {
    }
}
