/*
 * Exception type with no extra data, just a caller-supplied message for the base class.
 */
using System;

namespace VelleLio.Base.Excepciones
{
    public class ValidaXSDException : Exception
    {
        public ValidaXSDException(string message)
            : base(message)
        { }
    }
}
