/*
 * Data-access contract for Concepto keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IConceptoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Concepto, int>
    {
    }
}
