/*
 * Stores one company setting as a string Id and string Valor pair, each setter passing its own
 * name to RaisePropertyChange, and ListaConfiguracionEmpresa collects such pairs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ConfiguracionEmpresa : PropertyChange
    {
        private string _id;
        private string _valor;

        #region ConfiguracionEmpresa

        /// <summary>
        /// Unlike the integer Id of the other models here, this key is a string.
        /// </summary>
        public string Id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChange("Id"); }
        }

        public string Valor
        {
            get { return this._valor; }
            set { this._valor = value; RaisePropertyChange("Valor"); }
        }

        #endregion
        public ConfiguracionEmpresa()
        {
        }
    }
    public class ListaConfiguracionEmpresa : System.Collections.ObjectModel.ObservableCollection<ConfiguracionEmpresa>
    {

    }
}
