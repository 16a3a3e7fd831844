/*
 * Records the key of one ReciboAceptado: an Id plus Anio, Mes, PeriodoTipo, PeriodoNumero and
 * AnioNomina, the same names and integer types that Recibo uses for its period fields. Each setter
 * stores its value and calls RaisePropertyChange, and ListaReciboAceptado keeps these records in
 * an observable list.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// No constructor is declared, so every field starts at zero until assigned.
    /// </summary>
    public class ReciboAceptado : PropertyChange
    {
        #region Campos

        private int _id;
        private int _anio;
        private int _mes;
        private int _periodoTipo;
        private int _periodoNumero;
        /// <summary>
        /// AnioNomina is kept apart from Anio, as in Recibo, and no check ties the two together.
        /// </summary>
        private int _anioNomina;

        #endregion Campos

        #region Propedades

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public int Anio
        {
            get { return _anio; }
            set
            {
                _anio = value;
                RaisePropertyChange("Anio");
            }
        }

        public int Mes
        {
            get { return _mes; }
            set
            {
                _mes = value;
                RaisePropertyChange("Mes");
            }
        }

        public int PeriodoTipo
        {
            get { return _periodoTipo; }
            set
            {
                _periodoTipo = value;
                RaisePropertyChange("PeriodoTipo");
            }
        }

        public int PeriodoNumero
        {
            get { return _periodoNumero; }
            set
            {
                _periodoNumero = value;
                RaisePropertyChange("PeriodoNumero");
            }
        }

        public int AnioNomina
        {
            get { return _anioNomina; }
            set
            {
                _anioNomina = value;
                RaisePropertyChange("AnioNomina");
            }
        }

        #endregion Propedades
    }

    /// <summary>
    /// Adds no members of its own to ObservableCollection&lt;ReciboAceptado&gt;.
    /// </summary>
    public class ListaReciboAceptado : ObservableCollection<ReciboAceptado>
    {
        public ListaReciboAceptado()
        {
        }
    }
}
