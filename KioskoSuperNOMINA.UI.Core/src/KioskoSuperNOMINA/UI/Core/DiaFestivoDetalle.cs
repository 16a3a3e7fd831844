/*
 * Represents one holiday entry: a dated reason tied to a DiaFestivo, plus a list type that holds
 * several entries. Setters store the value and then call RaisePropertyChange with the property
 * name. FechaRender derives display text from the nullable Fecha.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class DiaFestivoDetalle : PropertyChange
    {
        #region Variables Privadas
        private int _id;
        private DiaFestivo _diaFestivo;
        /// <summary>
        /// Nullable, so an entry can exist without a date.
        /// </summary>
        private DateTime? _fecha;
        private string _motivo;
        #endregion
        #region Propiedades
        public int Id
        { 
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChange("Id"); 
            }
        }
        public DiaFestivo DiaFestivo
        { 
            get
            {
                return _diaFestivo;
            }
            set
            {
                _diaFestivo = value;
                RaisePropertyChange("DiaFestivo"); 
            }
        }
        public DateTime? Fecha
        { 
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
                RaisePropertyChange("Fecha"); 
            }
        }
        public string Motivo
        { 
            get
            {
                return _motivo;
            }
            set
            {
                _motivo = value;
                RaisePropertyChange("Motivo"); 
            }
        }
        #endregion
        #region Render
        /// <summary>
        /// Fecha is formatted as day/month/four-digit year, and with no Fecha the text is empty.
        /// The "/" in the pattern stands for the current culture's date separator, so the output
        /// can differ by culture. The empty setter accepts an assignment but discards it.
        /// </summary>
        public string FechaRender
        {
            get
            {
                string Fecha = "";
                if (this.Fecha != null)
                {
                    Fecha = this.Fecha.Value.ToString("dd/MM/yyyy");
                }
                return Fecha;
            }
            set
            {

            }
        } 
        #endregion
    }
    public class ListaDiaFestivoDetalle : ObservableCollection<DiaFestivoDetalle>
    {
        public ListaDiaFestivoDetalle() { }
    }
}
