/*
 * Carries one concept line of a payroll receipt as a WCF data contract. It holds Clave and
 * Descripcion, the decimals DiasHoras, Importe and SaldoActual, and the Anio, Mes, PeriodoTipo,
 * PeriodoNumero, NoEmpleado and NominaClave integers that place the line. Every property is a
 * DataMember with a plain backing field and no validation, so any value a caller or a deserializer
 * assigns is stored as given.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Unlike the other contracts here, this one has no Id member; Clave is its only integer
    /// identifier.
    /// </summary>
    [DataContract()]
    public class ConceptoRecibo 
    {
        [DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }
        [DataMember()]
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
        /// <summary>
        /// DiasHoras, Importe and SaldoActual are decimal, so a value such as 1.5 or 0.1 keeps
        /// exact base-10 precision instead of a binary approximation.
        /// </summary>
        [DataMember()]
        public decimal DiasHoras
        {
            get { return _diasHoras; }
            set { _diasHoras = value; }
        }
        [DataMember()]
        public decimal Importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
       
        [DataMember()]
        public decimal SaldoActual
        {
            get { return _saldoActual; }
            set { _saldoActual = value; }
        }
        /// <summary>
        /// Anio, Mes, PeriodoTipo and PeriodoNumero are unchecked ints. A Mes of 0 or 13 is kept
        /// and serialized unchanged.
        /// </summary>
        [DataMember()]
        public int Anio
        {
            get { return _anio; }
            set { _anio = value; }
        }
        [DataMember()]
        public int Mes
        {
            get { return _mes; }
            set { _mes = value; }
        }
        [DataMember()]
        public int PeriodoTipo
        {
            get { return _periodoTipo; }
            set { _periodoTipo = value; }
        }
        [DataMember()]
        public int PeriodoNumero
        {
            get { return _periodoNumero; }
            set { _periodoNumero = value; }
        }
        /// <summary>
        /// NoEmpleado and NominaClave are bare ints; nothing in this class ties them to an Empleado
        /// or Nomina object.
        /// </summary>
        [DataMember()]
        public int NoEmpleado
        {
            get { return _noEmpleado; }
            set { _noEmpleado = value; }
        }
        [DataMember()]
        public int NominaClave
        {
            get { return _nominaClave; }
            set { _nominaClave = value; }
        }
       
        #region Atributos

        /// <summary>
        /// Backing fields start at their defaults: 0 for the ints, 0m for the decimals and null for
        /// _descripcion. A concept that is never filled serializes with those values.
        /// </summary>
        private int _clave;
        private string _descripcion;
        private decimal _diasHoras;
        private decimal _importe;
        private decimal _saldoActual;
        private int _anio;
        private int _mes;
        private int _periodoTipo;
        private int _periodoNumero;
        private int _noEmpleado;
        private int _nominaClave;


      
        #endregion
    }
}
