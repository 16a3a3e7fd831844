/*
 * Models a cost centre with an integer Id, an integer Clave and a Nombre; each setter passes its
 * own property name to RaisePropertyChange, and ListaCentroCostoKiosko gathers instances in an
 * ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class CentroCostoKiosko : PropertyChange
    {
        private int _id;
        private Int32 _clave;
        private String _nombre;

        public CentroCostoKiosko()
        {
        }

        #region Centro Costo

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

        #endregion

    }
    /// <summary>
    /// Empty ObservableCollection subclass, so adding or removing cost centres raises the
    /// collection's change events.
    /// </summary>
    public class ListaCentroCostoKiosko : System.Collections.ObjectModel.ObservableCollection<CentroCostoKiosko>
    {

    }
}
