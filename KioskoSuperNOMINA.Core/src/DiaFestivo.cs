/*
 * Carries one DiaFestivo record with Id, Clave and Nombre plus its list of DiaFestivoDetalle rows,
 * and all four are serialized as [DataMember] properties.
 */
#region

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class DiaFestivo
    {
        private int _id;
        private int _clave;
        private string _nombre;
        /// <summary>
        /// Detalle stays null until a list is assigned; the getter hands out that same list
        /// instance, so changes made through it affect this object.
        /// </summary>
        private IList<DiaFestivoDetalle> _detalle;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public IList<DiaFestivoDetalle> Detalle
        {
            get { return _detalle; }
            set { _detalle = value; }
        }
    }
}
