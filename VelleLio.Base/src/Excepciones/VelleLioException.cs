/*
 * Defines an exception that carries a numeric error code alongside its message. The code is zero
 * unless the constructor is given one.
 */
using System;


namespace VelleLio.Base.Excepciones
{
    public class VelleLioException : Exception
    {

        private int _numeroError;
        public int NumeroError
        {
            get { return _numeroError; }
            set { _numeroError = value; }
        }

        public VelleLioException(String message, int numeroError = 0)
            : base(message)
        {
            _numeroError = numeroError;
        }

	}
}
