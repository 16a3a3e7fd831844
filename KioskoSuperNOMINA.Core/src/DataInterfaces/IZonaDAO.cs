/*
 * Data-access contract for Zona keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IZonaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Zona, int>
    {
    }
}
