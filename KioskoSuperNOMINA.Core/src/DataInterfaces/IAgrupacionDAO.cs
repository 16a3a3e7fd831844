/*
 * Data-access contract for Agrupacion keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IAgrupacionDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Agrupacion, int>
    {
    }
}
