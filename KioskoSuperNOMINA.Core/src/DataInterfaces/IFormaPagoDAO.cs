/*
 * Data-access contract for FormaPago keyed by int, adding no members.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IFormaPagoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<FormaPago, int>
    {
    }
}
