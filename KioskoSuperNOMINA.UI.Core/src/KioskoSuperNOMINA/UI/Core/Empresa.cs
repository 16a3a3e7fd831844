/*
 * Models a company with a numeric Clave, Nombre, RFC and Cuenta; every setter passes its property
 * name to RaisePropertyChange, and ListaEmpresa holds companies in an ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Empresa:PropertyChange
    {
        private Int32 _clave;
        private String _nombre;
        private String _RFC;
        private String _cuenta;

        #region Empresa

        /// <summary>
        /// Unlike most models here there is no Id; Clave is the only numeric member, defaulting to
        /// 0 until set.
        /// </summary>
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

        public String RFC
        {
            get { return this._RFC; }
            set { this._RFC = value; RaisePropertyChange("RFC"); }
        }

        public String Cuenta
        {
            get { return this._cuenta; }
            set { this._cuenta = value; RaisePropertyChange("Cuenta"); }
        }
        #endregion
        /// <summary>
        /// The constructor sets nothing, so the strings start null and Clave starts at 0.
        /// </summary>
        public Empresa()
        {
        }
    }
    public class ListaEmpresa : System.Collections.ObjectModel.ObservableCollection<Empresa>
    {

    }
}
