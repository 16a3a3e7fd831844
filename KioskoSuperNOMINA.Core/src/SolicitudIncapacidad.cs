/*
 * Incapacity request serialized by data contract. It holds an employee, issue and application
 * dates, a decimal day count, an end date, a type, a relapse flag, sequel and control objects, a
 * series text, general information, an authorizing user and time, and a state. Unlike
 * SolicitudFiniquito, its dates are non-nullable, so an unset FechaAutorizacion holds
 * DateTime.MinValue rather than null, and it has no display properties.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class SolicitudIncapacidad
    {
        public SolicitudIncapacidad()
        {
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Empleado Empleado { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime FechaExpedicion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime FechaAplicacion { get; set; }
        /// <summary>
        /// Dias is a decimal, so fractional day counts are representable. Nothing in this class
        /// ties it to FechaAplicacion or FechaFin.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal Dias { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime FechaFin { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public TipoIncapacidad TipoIncapacidad { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool EsRecaida { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Secuela Secuela { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Control Control { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Serie { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public InformacionGenerica InformacionGenerica { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public UsuarioDTO UsuarioAutoriza { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime FechaAutorizacion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public EnumEstadoSolicitudIncapacidad Estado { get; set; }
    }
}
