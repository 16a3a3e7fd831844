/*
 * Records seven independent day flags, Lunes through Domingo, each setter calling
 * RaisePropertyChange with its own day name; ListaDiasDescanso keeps a bindable list of such
 * records.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class DiasDescanso : PropertyChange
    {
        public DiasDescanso()
        {
        }

        /// <summary>
        /// All flags start false, and nothing limits how many may be true at once, so a record can
        /// mark none or all seven days.
        /// </summary>
        private bool _lunes;
        private bool _martes;
        private bool _miercoles;
        private bool _jueves;
        private bool _viernes;
        private bool _sabado;
        private bool _domingo;

        /// <summary>
        /// Each setter passes only its own day's name, so no notification names the set of days as
        /// a whole.
        /// </summary>
        public bool Lunes
        {
            get { return _lunes; }
            set
            {
                _lunes = value;
                RaisePropertyChange("Lunes");
            }
        }

        public bool Martes
        {
            get { return _martes; }
            set
            {
                _martes = value;
                RaisePropertyChange("Martes");
            }
        }

        public bool Miercoles
        {
            get { return _miercoles; }
            set
            {
                _miercoles = value;
                RaisePropertyChange("Miercoles");
            }
        }

        public bool Jueves
        {
            get { return _jueves; }
            set
            {
                _jueves = value;
                RaisePropertyChange("Jueves");
            }
        }

        public bool Viernes
        {
            get { return _viernes; }
            set
            {
                _viernes = value;
                RaisePropertyChange("Viernes");
            }
        }

        public bool Sabado
        {
            get { return _sabado; }
            set
            {
                _sabado = value;
                RaisePropertyChange("Sabado");
            }
        }

        public bool Domingo
        {
            get { return _domingo; }
            set
            {
                _domingo = value;
                RaisePropertyChange("Domingo");
            }
        }
    }

    /// <summary>
    /// Holds DiasDescanso records with ObservableCollection's add and remove notifications; a
    /// change to a flag inside an item is raised by that item, not by the list.
    /// </summary>
    public class ListaDiasDescanso : ObservableCollection<DiasDescanso>
    {
        public ListaDiasDescanso()
        {
        }
    }
}
