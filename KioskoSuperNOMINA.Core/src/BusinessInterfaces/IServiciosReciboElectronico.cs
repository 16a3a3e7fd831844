/*
 * Extends the VelleLio generic ReciboElectronico service with a lookup that takes a Recibo and
 * returns a Recibo, not a ReciboElectronico.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosReciboElectronico : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<ReciboElectronico,int>
    {
        Recibo ObtenerReciboElectronico(Recibo entity);
    }
}
