/*
 * Carries one payslip concept: its key, text, days or hours, amount and running balance, plus the
 * employee, payroll, year, month and period keys that place it. Every property is a field with a
 * setter that stores the value and notifies under its own name. Nothing here relates one value to
 * another or checks ranges.
 */
namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// One payslip line, identified by employee, payroll, year, month and period.
    /// </summary>
    public class ConceptoRecibo : PropertyChange
    {
        #region Atributos
                
        private int _clave;
        private string _descripcion;
        /// <summary>
        /// Decimal, so fractional days or hours are kept without rounding.
        /// </summary>
        private decimal _diasHoras;
        /// <summary>
        /// Decimal keeps amounts exact in base ten, so 0.10 plus 0.20 is exactly 0.30, which double
        /// would not give.
        /// </summary>
        private decimal _importe;
        /// <summary>
        /// Independent of Importe; assigning an amount does not update the balance.
        /// </summary>
        private decimal _saldoActual;
        private int _anio;
        /// <summary>
        /// Mes has no range check, so 0 or 13 is stored as given.
        /// </summary>
        private int _mes;
        /// <summary>
        /// PeriodoTipo and PeriodoNumero are stored without validation, with no range or
        /// combination checked here.
        /// </summary>
        private int _periodoTipo;
        private int _periodoNumero;
        private int _noEmpleado;
        /// <summary>
        /// Unset keys read as 0, the int default, since nothing here assigns them.
        /// </summary>
        private int _nominaClave;

        #endregion

        #region Propiedades
     
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; RaisePropertyChange("Clave"); }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; RaisePropertyChange("Descripcion"); }
        }

        public decimal DiasHoras
        {
            get { return _diasHoras; }
            // Negative values are accepted as well as fractions.
            set { _diasHoras = value; RaisePropertyChange("DiasHoras"); }
        }

        public decimal Importe
        {
            get { return _importe; }
            set { _importe = value; RaisePropertyChange("Importe"); }
        }

        public decimal SaldoActual
        {
            get { return _saldoActual; }
            set { _saldoActual = value; RaisePropertyChange("SaldoActual"); }
        }

        public int Anio
        {
            get { return _anio; }
            set { _anio = value; RaisePropertyChange("Anio"); }
        }

        public int Mes
        {
            get { return _mes; }
            set { _mes = value; RaisePropertyChange("Mes"); }
        }

        public int PeriodoTipo
        {
            get { return _periodoTipo; }
            set { _periodoTipo = value; RaisePropertyChange("PeriodoTipo"); }
        }

        public int PeriodoNumero
        {
            get { return _periodoNumero; }
            set { _periodoNumero = value; RaisePropertyChange("PeriodoNumero"); }
        }

        public int NoEmpleado
        {
            get { return _noEmpleado; }
            set { _noEmpleado = value; RaisePropertyChange("NoEmpleado"); }
        }

        public int NominaClave
        {
            get { return _nominaClave; }
            set { _nominaClave = value; RaisePropertyChange("NominaClave"); }
        }

        #endregion
    }
}
