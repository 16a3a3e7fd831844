/*
 * Describes a DiaFestivo entry with an Id, a Nombre, a Detalle list and a Clave that defaults to
 * the year. Its setters store the value and call RaisePropertyChange. ListaDiaFestivo collects
 * entries in an ObservableCollection.
 */
using System;
using System.Collections.ObjectModel;


namespace KioskoSuperNOMINA.UI.Core
{
    public class DiaFestivo : PropertyChange
    {
        private int _id;
        private int _clave;
        private string _nombre;
        private ListaDiaFestivoDetalle _detalle;

        #region "Constructor"
        /// <summary>
        /// Every instance gets an empty Detalle list, so Detalle is non-null right after
        /// construction. Clave is set to the current local year from DateTime.Now. Both assignments
        /// go through setters, so notifications fire during construction.
        /// </summary>
        public DiaFestivo()
        {
            if (Detalle == null)
            {
                Detalle = new ListaDiaFestivoDetalle();
            }
            Clave = DateTime.Now.Year;
        }
        #endregion "Constructor"

        #region "Propiedades"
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

        public int Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }
        public ListaDiaFestivoDetalle Detalle
        {
            get
            {
                return _detalle;
            }
            set
            {
                _detalle = value;
                RaisePropertyChange("Detalle");
            }
        }

        #endregion "Propiedades"

    }

    public class ListaDiaFestivo : ObservableCollection<DiaFestivo>
    {
        public ListaDiaFestivo()
        {

        }
    }
}
