/*
 * Data-access contract for EstadoCivil keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IEstadoCivilDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<EstadoCivil, int>
    {
    }
}
