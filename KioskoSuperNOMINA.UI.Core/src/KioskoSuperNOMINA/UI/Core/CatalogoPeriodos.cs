/*
 * Describes one period entry from a catalog: its Tipo and No, a Nombre, the Inicio and Fin dates,
 * and the month and year it belongs to, with ListaCatalogoPeriodos holding a bindable list of
 * them. Every property is a stored value whose setter calls RaisePropertyChange with its own name,
 * and nothing here derives one property from another.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class CatalogoPeriodos : PropertyChange
    {
        public CatalogoPeriodos()
        {
        }

        private int _id;
        private int _tipo;
        private int _no;
        private string _nombre;
        /// <summary>
        /// Both dates are DateTime.MinValue until set, and no check keeps Inicio on or before Fin.
        /// </summary>
        private System.DateTime _inicio;
        private System.DateTime _fin;
        /// <summary>
        /// Mes holds the month as a number and _mesp holds a separate string; the two are set
        /// independently and this class does not keep them in step.
        /// </summary>
        private int _mes;
        private string _mesp;
        /// <summary>
        /// Year is a plain integer with no range check.
        /// </summary>
        private int _year;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public int Tipo
        {
            get { return _tipo; }
            set
            {
                _tipo = value;
                RaisePropertyChange("Tipo");
            }
        }

        public int No
        {
            get { return _no; }
            set
            {
                _no = value;
                RaisePropertyChange("No");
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

        public System.DateTime Inicio
        {
            get { return _inicio; }
            set
            {
                _inicio = value;
                RaisePropertyChange("Inicio");
            }
        }

        public System.DateTime Fin
        {
            get { return _fin; }
            set
            {
                _fin = value;
                RaisePropertyChange("Fin");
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

        public string Mesp
        {
            get { return _mesp; }
            set
            {
                _mesp = value;
                RaisePropertyChange("Mesp");
            }
        }

        public int Year
        {
            get { return _year; }
            set
            {
                _year = value;
                RaisePropertyChange("Year");
            }
        }
    }

    public class ListaCatalogoPeriodos : ObservableCollection<CatalogoPeriodos>
    {
        public ListaCatalogoPeriodos()
        {
        }
    }
}
