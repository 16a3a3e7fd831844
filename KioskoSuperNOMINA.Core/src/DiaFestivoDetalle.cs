/*
 * One dated entry belonging to a DiaFestivo, serialized by data contract with an id, a date and a
 * reason. Three read-only views derive from it: the year from the owner's Clave, and the month
 * number and month name from Fecha. Each view falls back to 0 or to empty text when its source is
 * missing, and their setters discard assigned values.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DiaFestivoDetalle
    {
        public DiaFestivoDetalle()
        {
        }
       
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }
       
        /// <summary>
        /// This property has no data member attribute, so the owner does not travel with the
        /// serialized entry, and Anio reads 0 after deserialization unless the owner is reattached.
        /// </summary>
        public DiaFestivo DiaFestivo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime Fecha { get; set; }
       
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Motivo { get; set; }

        /// <summary>
        /// The year comes from the owner's Clave, not from Fecha.
        /// </summary>
        public int Anio { 
            get
            {
                int retorno = 0;
                if (this.DiaFestivo != null)
                {
                    retorno = this.DiaFestivo.Clave;
                }
                return retorno;
            }
            set
            {

            }
        }
        public int Mes {
            get
            {
                int retorno = 0;
                // DateTime.MinValue is treated as an unset date and gives month 0. For example, a
                // Fecha in month 12 returns 12.
                if (this.Fecha != DateTime.MinValue)
                {
                    retorno = this.Fecha.Month;
                }
                return retorno;
            }
            set
            {
            }
        }
        public string MesNombre
        {
            get
            {
                string retorno = "";
                if (this.Fecha != DateTime.MinValue)
                {
                    retorno = VelleLio.Base.Utils.Tools.ObtenerMesNombre(this.Fecha.Month,true);
                }
                return retorno;
            }
            set
            {
            }
        }
    }
    public class ListaDiaFestivoDetalle : System.Collections.ObjectModel.ObservableCollection<DiaFestivoDetalle>
    {
        public ListaDiaFestivoDetalle()
        {

        }
    }
}
