using System.ComponentModel;
namespace KioskoSuperNOMINA.Core
{
    /// <summary>
    /// Entidad de clave y nombre para los reportes
    /// </summary>
    public class RptClaveNombre
    {
        /// <summary>
        /// The key is a string here, unlike the integer Clave in the catalogs, so keys can be shown
        /// exactly as the report receives them.
        /// </summary>
        private string _clave;
        private string _nombre;

        ///<summary>
        /// Propiedad para la lectura o seteo de la clave
        /// </summary>
        [Description("Clave@0@true@0|5")]
        public string Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }
        ///<summary>
        /// Propiedad para la lectura o seteo del nombre
        /// </summary>
        [Description("Nombre@0@true@1|80")]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
    }
}
