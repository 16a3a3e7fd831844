/*
 * Holds only a report template name; it does not derive from PropertyChange, so setting Nombre
 * raises no change notification, and ListaPlantillaReporte collects templates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class PlantillaReporte
    {
        private string _nombre;
        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }

        public PlantillaReporte()
        {
        }
    }
    public class ListaPlantillaReporte : System.Collections.ObjectModel.ObservableCollection<PlantillaReporte>
    {

    }
}
