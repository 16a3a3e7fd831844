/*
 * Receipt object that gathers what is needed to show one pay receipt. It holds period keys (year,
 * month, period type and number, receipt number and payroll year), nested period, payroll,
 * employee and company objects, concept lines, totals, a logo path and an acceptance flag. It also
 * carries invoice-document fields: the XML text, UUID, total, issuer and receiver RFC, and a file
 * path and name. Every member is a data member, so the whole graph, concept lists included, is
 * serialized together.
 */
using System.Collections.Generic;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class Recibo
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Anio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Mes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int PeriodoTipo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int PeriodoNumero { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int NoRecibo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int AnioNomina { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string FormatoCentroCostoDepartamento { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public Periodo Periodo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nomina Nomina { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public EmpleadoRecibo Empleado { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Empresa Empresa { get; set; }
        /// <summary>
        /// Conceptos, ConceptosPercepciones and ConceptosDeducciones are independent lists. Nothing
        /// in this class keeps them consistent with each other or with the totals, so the code that
        /// fills them must do so.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public IList<ConceptoRecibo> Conceptos { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public IList<ConceptoRecibo> ConceptosPercepciones { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public IList<ConceptoRecibo> ConceptosDeducciones { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public IList<ConceptoDobleRecibo> ConceptosDobles { get; set; }
        /// <summary>
        /// The totals are stored values and are not computed from the concept lists.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal TotalPercepciones { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal TotalDeducciones { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal NetoPagado { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal SaldoActual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string RutaLogotipo { get; set; }

        /// <summary>
        /// The same five key fields used here (Anio, Mes, PeriodoTipo, PeriodoNumero, AnioNomina)
        /// also appear on ReciboAceptado.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Aceptado { get; set; }


        [System.Runtime.Serialization.DataMemberAttribute]
        public string XML { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string UUID {get;set;}
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal Total { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string EmisorRFC {get;set;}
        [System.Runtime.Serialization.DataMemberAttribute]
        public string ReceptorRFC {get;set;}
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Ruta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string NombreArchivo { get; set; }

    }
}
