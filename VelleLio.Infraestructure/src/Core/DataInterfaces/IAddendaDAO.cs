/*
 * Declares addenda data access: one addenda by name, or all registered addendas.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    public interface IAddendaDAO
    {
        Addenda ObtenerAddenda(string nombreAddenda);
        IList<Addenda> ObtenerAddendas();
    }
}
