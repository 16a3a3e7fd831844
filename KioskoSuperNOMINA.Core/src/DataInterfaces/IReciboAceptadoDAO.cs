/*
 * Extends the VelleLio generic ReciboAceptado DAO with a Boolean check for a Recibo and a user id.
 */
using System;
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IReciboAceptadoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ReciboAceptado, int>
    {
        Boolean reciboAceptado(Recibo rec, int idUsuario);
    }
}
