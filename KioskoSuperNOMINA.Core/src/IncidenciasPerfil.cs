/*
 * Serializable contract for an incidence tied to a perfil. It holds Id, Clave, Nombre, idPerfil,
 * an esAnual flag and an integer formaCaptura, each a DataMember over its own private field with
 * no validation. ListaIncidenciasPerfil wraps these records in an observable list.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract()]
    public class IncidenciasPerfil
    {
        #region Constructores

        public IncidenciasPerfil()
        {
            
        }

        #endregion

        #region Propiedades


        [DataMember()]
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
        /// <summary>
        /// DataMember has no Name here, so idPerfil, esAnual and formaCaptura keep their lowercase
        /// names in serialized output. Clients must match that casing.
        /// </summary>
        [DataMember]
        public int idPerfil
        {
            get { return _idperfil; }
            set { _idperfil = value; }
        }
        [DataMember()]
        public bool esAnual
        {
            get { return _anual; }
            set { _anual = value; }
        }
        /// <summary>
        /// A bare int with no enum, so this class does not constrain which values are accepted.
        /// </summary>
        [DataMember()]
        public int formaCaptura
        {
            get { return _formacaptura; }
            set { _formacaptura = value; }
        }
     
        #endregion

        #region Atributos
        private int _id;
        private int _clave;
        private String _nombre;
        private int _idperfil;
        private bool _anual;
        private int _formacaptura;
        #endregion

    }
    /// <summary>
    /// Raises CollectionChanged on add, remove and replace, so a bound list refreshes when its
    /// items change.
    /// </summary>
    public class ListaIncidenciasPerfil : System.Collections.ObjectModel.ObservableCollection<IncidenciasPerfil>
    {
    }
}
