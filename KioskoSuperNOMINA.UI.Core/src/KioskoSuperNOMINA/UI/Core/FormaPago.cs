/*
 * Models a payment method with Id, Clave and Nombre, each raising RaisePropertyChange with its
 * name on set; EmpleadoKiosko refers to one through its FormaPago property, and ListaFormaPago
 * collects them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// No constructor is declared, so the default one leaves Id and Clave at 0 and Nombre null.
    /// </summary>
    public class FormaPago:PropertyChange
    {
        private Int32 _clave;
        private String _nombre;
        private int _id;

        #region Forma de Pago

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
    public class ListaFormaPago : System.Collections.ObjectModel.ObservableCollection<FormaPago>
    {

    }
}
