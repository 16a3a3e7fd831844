/*
 * Data-access contract for TipoIntegracion keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ITipoIntegracionDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<TipoIntegracion, int>
    {
    }
}
