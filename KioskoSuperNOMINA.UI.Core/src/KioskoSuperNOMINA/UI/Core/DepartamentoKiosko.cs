/*
 * Models a department with Id, Clave and Nombre plus a CentroCostoKiosko reference; each setter
 * raises RaisePropertyChange with its own name, and ListaDepartamentoKiosko holds departments in
 * an ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class DepartamentoKiosko : PropertyChange
    {
        private int _id;
        private Int32 _clave;
        private String _nombre;
        private CentroCostoKiosko _centroCosto;

        public DepartamentoKiosko()
        {
        }

        #region Departamento

        public int Id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChange("Id"); }
        }

        public Int32 Clave
        {
            get { return this._clave; }
            set { this._clave = value; RaisePropertyChange("Clave"); }
        }

        public String Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; RaisePropertyChange("Nombre"); }
        }

        /// <summary>
        /// Holds a reference to a CentroCostoKiosko object, not a copy of its values; it starts
        /// null, replacing it raises "CentroCosto", and edits made inside the referenced object
        /// raise only that object's own notifications.
        /// </summary>
        public CentroCostoKiosko CentroCosto
        {
            get { return this._centroCosto; }
            set { this._centroCosto = value; RaisePropertyChange("CentroCosto"); }
        }

        #endregion

    }
    public class ListaDepartamentoKiosko : System.Collections.ObjectModel.ObservableCollection<DepartamentoKiosko>
    {

    }
}
