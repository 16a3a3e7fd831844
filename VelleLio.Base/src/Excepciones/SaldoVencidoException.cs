/*
 * Plain exception type that carries only the message passed to its constructor.
 */
using System;

namespace VelleLio.Base.Excepciones
{
    public class SaldoVencidoException : Exception
    {
        public SaldoVencidoException(string message)
            : base(message)
        { }
    }
}
