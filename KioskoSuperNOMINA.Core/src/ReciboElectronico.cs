/*
 * Serializable receipt record holding its period (Anio, Mes, PeriodoTipo, PeriodoNumero), the
 * EmpleadoRecibo it belongs to, the full XML text with its UUID, a decimal Total, the EmisorRFC
 * and ReceptorRFC strings and a file name. It only stores values: Total is not computed from XML,
 * and no field is checked against another.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class ReciboElectronico
    {
        /// <summary>
        /// The four period integers have no range checks, so for example a Mes of 13 is stored as
        /// given.
        /// </summary>
        int _anio;
        int _mes;
        int _periodoTipo;
        int _periodoNumero;
        EmpleadoRecibo _empleado;
        string _XML;
        string _UUID;
        /// <summary>
        /// decimal keeps the amount exact in base ten and avoids binary floating-point rounding.
        /// </summary>
        decimal _total;
        string _emisorRFC;
        string _receptorRFC;
        string _nombreArchivo;

        public ReciboElectronico()
        { }

        [DataMember]
        public int Anio
        {
            get { return _anio; }
            set { _anio = value; }
        }

        [DataMember]
        public int Mes
        {
            get { return _mes; }
            set { _mes = value; }
        }

        [DataMember]
        public int PeriodoTipo
        {
            get { return _periodoTipo; }
            set { _periodoTipo = value; }
        }

        [DataMember]
        public int PeriodoNumero
        {
            get { return _periodoNumero; }
            set { _periodoNumero = value; }
        }

        [DataMember]
        public EmpleadoRecibo Empleado
        {
            get { return _empleado; }
            set { _empleado = value; }
        }

        [DataMember]
        public string XML
        {
            get { return _XML; }
            set { _XML = value; }
        }

        [DataMember]
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        [DataMember]
        public decimal Total
        {
            get { return _total; }
            set { _total = value; }
        }

        [DataMember]
        public string EmisorRFC
        {
            get { return _emisorRFC; }
            set { _emisorRFC = value; }
        }

        [DataMember]
        public string ReceptorRFC
        {
            get { return _receptorRFC; }
            set { _receptorRFC = value; }
        }

        [DataMember]
        public string NombreArchivo
        {
            get { return _nombreArchivo; }
            set { _nombreArchivo = value; }
        }
    }
}
