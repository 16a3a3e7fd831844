/*
 * Record keyed by the same period fields as Recibo (year, month, period type, period number and
 * payroll year), plus an id and a user id.
 */
namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class ReciboAceptado
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }
        /// <summary>
        /// IdUsuario has no data member attribute, so it is left out of data contract serialization
        /// and is not transmitted with the record.
        /// </summary>
        public int IdUsuario { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Anio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Mes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int PeriodoTipo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int PeriodoNumero { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int AnioNomina { get; set; }
    }
}
