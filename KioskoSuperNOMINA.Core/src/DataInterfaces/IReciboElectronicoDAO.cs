/*
 * Extends the VelleLio generic ReciboElectronico DAO with a lookup that takes a Recibo and returns
 * a Recibo.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IReciboElectronicoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ReciboElectronico, int>
    {
        Recibo ObtenerReciboElectronico(Recibo entity);
    }
}
