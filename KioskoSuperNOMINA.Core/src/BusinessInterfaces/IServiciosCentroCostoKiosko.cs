/*
 * Extends the VelleLio generic CentroCostoKiosko service, keyed by int, with a lookup filtered by
 * a caller-supplied query string.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosCentroCostoKiosko : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<CentroCostoKiosko, int>
    {
        IList<CentroCostoKiosko> FindByQueryFiltered(string query);
    }
}
