/*
 * Groups a start and end date with a screen name and a user name, each setter passing its name to
 * RaisePropertyChange; ListaParametrosBitacora can hold several such sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ParametrosBitacora : PropertyChange
    {
        /// <summary>
        /// Both dates start at DateTime.MinValue until assigned, and each setter stores its value
        /// as given.
        /// </summary>
        private DateTime _fechaInicio;

        public DateTime FechaInicio
        {
            get { return _fechaInicio; }
            set { _fechaInicio = value; RaisePropertyChange("FechaInicio"); }
        }
        private DateTime _fechaFin;

        public DateTime FechaFin
        {
            get 
            { 
                return _fechaFin;
            }
            set
            {
                _fechaFin = value;
                RaisePropertyChange("FechaFin");
            }
        }

        private string _pantalla;

        public string Pantalla
        {
            get { return _pantalla; }
            set { _pantalla = value; RaisePropertyChange("Pantalla"); }
        }
        private string _usuario;

        public string Usuario
        {
            get { return _usuario; }
            set { _usuario = value; RaisePropertyChange("Usuario"); }
        }
    }
    /// <summary>
    /// Empty ObservableCollection subclass for holding several parameter sets.
    /// </summary>
    public class ListaParametrosBitacora : System.Collections.ObjectModel.ObservableCollection<ParametrosBitacora>
    {

    }
}
