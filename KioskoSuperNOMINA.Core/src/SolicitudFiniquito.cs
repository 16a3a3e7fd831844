/*
 * Settlement request serialized by data contract. It links an employee and a termination cause,
 * urgency and delivery time, an indemnity percentage and salary, flags for which payments apply,
 * an authorizing user and time, a state and an end date. Several Render properties turn these
 * values into display strings. None of them is a data member, so they are recomputed from the
 * serialized fields wherever the object is read, and their setters ignore assigned values. The
 * renders that read nested objects or nullable dates return empty text when those are null.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class SolicitudFiniquito
    {
        public SolicitudFiniquito()
        {


        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id {get;set;}
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Clave { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Empleado Empleado { get; set; }
        /// <summary>
        /// For example, an employee with Clave 15 and name text N gives "15 N", and a null employee
        /// gives empty text.
        /// </summary>
        public string EmpleadoRender { 
            get
            {
                string valor = "";
                if (Empleado != null)
                {
                    valor = string.Format("{0} {1}", Empleado.Clave, Empleado.Nombre);
                }
                return valor; 
            }
            set
            {

            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public CausaBajaFiniquito CausaBajaFiniquito { get; set; }
        /// <summary>
        /// Shows only the cause's name, and is empty when no cause is set.
        /// </summary>
        public string CausaBajaFiniquitoRender
        {
            get
            {
                string valor = "";
                if (CausaBajaFiniquito != null)
                {
                    valor = CausaBajaFiniquito.Nombre;
                }
                return valor;
            }
            set
            {

            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool TipoUrgente { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime? HoraEntrega { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string HoraUrgente { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool EsIndemnizacion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal PorcentajeIndemnizacion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal SalarioFiniquito { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Es3MesesSueldo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Es20DiasPorAnio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool EsPrimaAntiguedad { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public InformacionGenerica InformacionGenerica { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public UsuarioDTO UsuarioAutoriza { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime? FechaAutorizacion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public EnumEstadoSolicitudFiniquito Estado { get; set; }
        public string EstadoRender
        {
            get
            {
                // Uses the enum member name as text, or the number itself if Estado holds a value
                // with no named member.
                return Estado.ToString();
            }
            set
            {

            }
        }
        public string TipoSolicitudRender
        {
            get
            {
                string valor = "";
                // Urgent requests append HoraUrgente after the word. A null HoraUrgente formats as
                // nothing and leaves "Urgente " with a trailing space.
                if (TipoUrgente)
                {
                    valor = string.Format("Urgente {0}", HoraUrgente);
                }
                else
                {
                    valor = "Normal";
                }
                return valor;
            }
            set
            {

            }
        }
        public string IndemnizacionRender
        {
            get
            {
                string valor = "";
                // The percentage and the salary are each appended only when positive. For example,
                // 25 and 1500 give "25.00 %  1,500.00", and 0 and 0 give empty text. Group and
                // decimal separators follow the current culture.
                if (PorcentajeIndemnizacion > 0)
                {
                    valor = string.Format("{0} %  ", PorcentajeIndemnizacion.ToString("#,##0.00"));
                }
                if (SalarioFiniquito > 0)
                {
                    valor += SalarioFiniquito.ToString("#,##0.00");
                }
                return valor;
            }
            set
            {

            }
        }
        public string DetalleRender
        {
            get
            {
                string valor = "";
                
                    // Builds a pipe-separated list and adds a separator only when something
                    // already precedes it. For example, 3M and Prima set without 20D gives
                    // "3M|Prima", and all three set gives "3M|20D|Prima".
                    valor = Es3MesesSueldo ? "3M" : "";
                    valor += Es20DiasPorAnio ? (valor.Length>0?"|":"")+"20D" : "";
                    valor += EsPrimaAntiguedad ? (valor.Length > 0 ? "|" : "") + "Prima" : "";
                return valor;
            }
            set
            {

            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime? FechaFin { get; set; }
        public string FechaFinRender
        {
            get
            {
                // An unset end date renders as empty text instead of throwing on Value.
                if (!FechaFin.HasValue)
                {
                    return "";
                }
                return FechaFin.Value.ToString("dd/MM/yyyy");
            }
            set
            {

            }
        }
    }
}
