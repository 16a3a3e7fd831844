/*
 * Holds one vacation balance row of three values, ATRAB, AUNSA and AIMPO, plus a Clave; the three
 * raise RaisePropertyChange with their names on set, and ListaVacacionSaldo collects rows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class VacacionSaldo : PropertyChange
    {
        /// <summary>
        /// ATRAB is an int while AUNSA and AIMPO are decimals, so only the latter two can carry
        /// fractions.
        /// </summary>
        private int _aTRAB;
        private decimal _aUNSA;
        private decimal _aIMPO;
        private int _clave;


        public VacacionSaldo()
        {

        }
        public int ATRAB
        {
            get { return this._aTRAB; }
            set { this._aTRAB = value; RaisePropertyChange("ATRAB"); }
        }

        public decimal AUNSA
        {
            get { return this._aUNSA; }
            set { this._aUNSA = value; RaisePropertyChange("AUNSA"); }
        }

        public decimal AIMPO
        {
            get { return this._aIMPO; }
            set { this._aIMPO = value; RaisePropertyChange("AIMPO"); }
        }

        /// <summary>
        /// Unlike the other three properties, Clave's setter does not call RaisePropertyChange.
        /// </summary>
        public int Clave
        {
            get { return this._clave; }
            set { this._clave = value; }
        }
    }

    public class ListaVacacionSaldo : System.Collections.ObjectModel.ObservableCollection<VacacionSaldo>
    {
    }
}
