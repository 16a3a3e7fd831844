/*
 * Holds a single Nombre string with a plain getter and setter; unlike the catalog classes, it has
 * no DataContract attributes.
 */
using System.Xml.Serialization;

namespace KioskoSuperNOMINA.Core
{
    public class PlantillaReporte
    {
        private string _nombre;

        public PlantillaReporte()
        {

        }
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
