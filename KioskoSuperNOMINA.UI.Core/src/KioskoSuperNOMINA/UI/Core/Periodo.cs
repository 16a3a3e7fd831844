/*
 * Describes a period by type code, sequence number, name, year and month, each stored in a field
 * and announced through RaisePropertyChange with the property's name. ListaPeriodo keeps periods
 * in an observable list for binding.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Periodo : PropertyChange
    {
        /// <summary>
        /// An integer code with no validation; an unset period reads as 0.
        /// </summary>
        private int _tipo;
        private int _numero;
        private string _nombre;
        private int _anio;
        private int _mes;

        public int Tipo
        {
            get { return _tipo; }
            set
            {
                _tipo = value;
                RaisePropertyChange("Tipo");
            }
        }

        public int Numero
        {
            get { return _numero; }
            set
            {
                _numero = value;
                RaisePropertyChange("Numero");
            }
        }
        
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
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
    
        /// <summary>
        /// No range check is made, so any int is accepted, including 0 for a month that was never
        /// set.
        /// </summary>
        public int Mes
        {
            get { return _mes; }
            set
            {
                _mes = value;
                RaisePropertyChange("Mes");
            }
        }
    }

    public class ListaPeriodo : ObservableCollection<Periodo>
    {
        public ListaPeriodo()
        { }
    }
}
