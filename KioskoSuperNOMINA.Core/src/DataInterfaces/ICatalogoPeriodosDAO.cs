/*
 * Data-access contract for CatalogoPeriodos keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICatalogoPeriodosDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CatalogoPeriodos, int>
    {
    }
}
