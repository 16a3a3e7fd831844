/*
 * Data-access contract for TipoIncapacidad keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ITipoIncapacidadDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<TipoIncapacidad, int>
    {
    }
}
