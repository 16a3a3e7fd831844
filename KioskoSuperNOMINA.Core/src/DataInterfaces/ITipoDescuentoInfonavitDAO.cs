/*
 * Data-access contract for TipoDescuentoInfonavit keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ITipoDescuentoInfonavitDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<TipoDescuentoInfonavit, int>
    {
    }
}
