/*
 * Data-access contract for Nomina keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface INominaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Nomina, int>
    {
    }
}
