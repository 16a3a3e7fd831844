/*
 * Period record exchanged by data contract, with a type, a number, a name, start and end dates,
 * month, year and an active flag. Two extra string properties format the start and end dates as
 * day/month/year text for display. They carry no data member attribute, so they are not
 * serialized, and their setters discard any value assigned.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CatalogoPeriodos
    {
        public CatalogoPeriodos()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Tipo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int No { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime Inicio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime Fin { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Mes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Mesp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Year { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Activo { get; set; }

        /// <summary>
        /// The slash in the format string is replaced by the current culture's date separator, so
        /// the output can vary by culture. An unset Inicio renders as 01/01/0001 with that
        /// separator.
        /// </summary>
        public string renderInicio
        {
            get
            {
                return Inicio.ToString("dd/MM/yyyy");
            }
            // The empty setter accepts assignments, such as from a two-way binding, and discards
            // the value.
            set
            {
            }
        }
        public string renderFin
        {
            get
            {
                return Fin.ToString("dd/MM/yyyy");
            }
            set
            {
            }
        }
    }
}
