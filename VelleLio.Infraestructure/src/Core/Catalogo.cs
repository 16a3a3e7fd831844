/*
 * Holds a single name string with a plain getter and setter, and does no checks on it.
 */
using VelleLio.Base;

namespace VelleLio.Infraestructure.Core
{
    public class Catalogo
    {
        private string _nombre;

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
