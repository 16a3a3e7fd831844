using System;

namespace VelleLio.Base.Excepciones
{
    /// <summary>
    /// Se lanza al grabar un registro cuya clave ya existe; lleva la siguiente clave libre.
    /// </summary>
    public class ClaveExistenteException : Exception
    {
        public string ClaveNueva { get; set; }

        public ClaveExistenteException(String message, string claveNueva)
            : base(message)
        {
            ClaveNueva = claveNueva;
        }
    }
}
