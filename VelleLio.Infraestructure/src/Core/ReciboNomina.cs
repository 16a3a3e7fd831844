
/*
 * Flat container for the printable fields of a payroll receipt: certification data, seals and
 * certificates, issuer and recipient details, period, one perception line, one deduction line and
 * totals. It performs no parsing or validation, so callers fill and read each property directly.
 */
namespace VelleLio.Infraestructure.Core
{
    public class ReciboNomina
    {
        /// <summary>
        /// Dates are kept as strings exactly as supplied; no format is imposed or checked, and the
        /// default is null.
        /// </summary>
        private string _fechaCertificacion;
        public string FechaCertificacion
        {
            get { return _fechaCertificacion; }
            set { _fechaCertificacion = value; }
        }

        /// <summary>
        /// The original chain, seals and certificates are stored as opaque text; nothing here
        /// verifies them against each other.
        /// </summary>
        private string _cadenaOriginal;
        public string CadenaOriginal
        {
            get { return _cadenaOriginal; }
            set { _cadenaOriginal = value; }
        }

        private string _selloSAT;
        public string SelloSAT
        {
            get { return _selloSAT; }
            set { _selloSAT = value; }
        }

        private string _selloEmisor;
        public string SelloEmisor
        {
            get { return _selloEmisor; }
            set { _selloEmisor = value; }
        }

        private string _certificadoSAT;
        public string CertificadoSAT
        {
            get { return _certificadoSAT; }
            set { _certificadoSAT = value; }
        }

        private string _certificadoEmisor;
        public string CertificadoEmisor
        {
            get { return _certificadoEmisor; }
            set { _certificadoEmisor = value; }
        }

        /// <summary>
        /// Uuid is a plain string; no format or uniqueness check is made.
        /// </summary>
        private string _uuid;
        public string Uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }

        /// <summary>
        /// MetodoDePago and FormaDePago are free text with no allowed-value check.
        /// </summary>
        private string _metodoDePago;
        public string MetodoDePago
        {
            get { return _metodoDePago; }
            set { _metodoDePago = value; }
        }

        private string _fechaEmision;
        public string FechaEmision
        {
            get { return _fechaEmision; }
            set { _fechaEmision = value; }
        }

        private string _lugarExpedicion;
        public string LugarExpedicion
        {
            get { return _lugarExpedicion; }
            set { _lugarExpedicion = value; }
        }

        /// <summary>
        /// Serie alone starts as an empty string, so reading it before assignment yields "" instead
        /// of null, unlike every other string property here.
        /// </summary>
        private string _serie = "";
        public string Serie
        {
            get { return _serie; }
            set { _serie = value; }
        }
        

        private string _folio;
        public string Folio
        {
            get { return _folio; }
            set { _folio = value; }
        }

        /// <summary>
        /// Issuer and recipient fields are independent strings; RFC and CURP values are not checked
        /// for length or pattern.
        /// </summary>
        private string _emisorNombre;
        public string EmisorNombre
        {
            get { return _emisorNombre; }
            set { _emisorNombre = value; }
        }

        private string _emisorRFC;
        public string EmisorRFC
        {
            get { return _emisorRFC; }
            set { _emisorRFC = value; }
        }

        private string _emisorRegimen;
        public string EmisorRegimen
        {
            get { return _emisorRegimen; }
            set { _emisorRegimen = value; }
        }

        private string _receptorNombre;
        public string ReceptorNombre
        {
            get { return _receptorNombre; }
            set { _receptorNombre = value; }
        }

        private string _rfcReceptor;
        public string RfcReceptor
        {
            get { return _rfcReceptor; }
            set { _rfcReceptor = value; }
        }

        /// <summary>
        /// NumEmpleado, Periodo and SueldoBase stay strings, so the salary here is not numeric and
        /// cannot feed arithmetic without parsing.
        /// </summary>
        private string _numEmpleado;
        public string NumEmpleado
        {
            get { return _numEmpleado; }
            set { _numEmpleado = value; }
        }

        private string _periodo;
        public string Periodo
        {
            get { return _periodo; }
            set { _periodo = value; }
        }

        private string _curp;
        public string Curp
        {
            get { return _curp; }
            set { _curp = value; }
        }

        private string _sueldoBase;
        public string SueldoBase
        {
            get { return _sueldoBase; }
            set { _sueldoBase = value; }
        }

        private string _formaDePago;
        public string FormaDePago
        {
            get { return _formaDePago; }
            set { _formaDePago = value; }
        }

        /// <summary>
        /// Only one perception line (key, concept, amount) fits in an instance, so a receipt with
        /// several perceptions cannot be held in one object.
        /// </summary>
        private string _clavePersepcion;
        public string ClavePersepcion
        {
            get { return _clavePersepcion; }
            set { _clavePersepcion = value; }
        }

        private string _coneptoPersepcion;
        public string ConeptoPersepcion
        {
            get { return _coneptoPersepcion; }
            set { _coneptoPersepcion = value; }
        }

        /// <summary>
        /// Decimal amounts default to 0 until set, so an unset perception or deduction reads as
        /// zero rather than as missing.
        /// </summary>
        private decimal _importePersepcion;
        public decimal ImportePersepcion
        {
            get { return _importePersepcion; }
            set { _importePersepcion = value; }
        }

        /// <summary>
        /// The deduction line mirrors the perception line: one key, concept and amount per
        /// instance.
        /// </summary>
        private string _claveDeduccion;
        public string ClaveDeduccion
        {
            get { return _claveDeduccion; }
            set { _claveDeduccion = value; }
        }

        private string _coneptoDeduccion;
        public string ConeptoDeduccion
        {
            get { return _coneptoDeduccion; }
            set { _coneptoDeduccion = value; }
        }

        private decimal _importeDeduccion;
        public decimal ImporteDeduccion
        {
            get { return _importeDeduccion; }
            set { _importeDeduccion = value; }
        }

        /// <summary>
        /// TotalPagado is not derived from ImportePersepcion and ImporteDeduccion; it is stored
        /// exactly as assigned, with no computation from them.
        /// </summary>
        private decimal _totalPagado;
        public decimal TotalPagado
        {
            get { return _totalPagado; }
            set { _totalPagado = value; }
        }

        /// <summary>
        /// TotalLetra is independent text, not generated from TotalPagado, so the caller must set
        /// both consistently.
        /// </summary>
        private string _totalLetra;
        public string TotalLetra
        {
            get { return _totalLetra; }
            set { _totalLetra = value; }
        }


    }
}
