/*
 * Extends the VelleLio generic ReciboAceptado service with a boolean check that takes a Recibo and
 * a user id.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosReciboAceptado : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<ReciboAceptado, int>
    {
        bool  reciboAceptado(Recibo rec, int idUsuario);
    }
}
