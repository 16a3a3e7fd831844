/*
 * Data-access contract for TipoVivienda keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ITipoViviendaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<TipoVivienda, int>
    {
    }
}
