/*
 * Plain data holder for a numeric id, a key string and a name. Every setter accepts any value,
 * null strings included, and nothing here validates them.
 */
namespace VelleLio.Infraestructure.Core
{
    public class TipoPolizaImportacion
    {
        private int _id;
        private string _clave;
        private string _nombre;

        /// <summary>
        /// The empty constructor leaves Id at zero and both strings null until the setters fill
        /// them.
        /// </summary>
        public TipoPolizaImportacion()
        {
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public string Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
            }
        }
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
            }
        }
    }
}
