/*
 * Data-access contract for Incidencia keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IIncidenciaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Incidencia, int>
    {
    }
}
