/*
 * Contract for objects that report whether they are valid and return a list of validation
 * messages.
 */
using System.Collections.Generic;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IValidar
    {
        bool EsValido {get;}
        IList<string> ValidarEntidad();
    }
}
