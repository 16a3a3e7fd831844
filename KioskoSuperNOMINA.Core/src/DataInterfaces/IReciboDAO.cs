/*
 * Extends the VelleLio generic Recibo DAO with the list of receipts for a given Usuario.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IReciboDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Recibo, int>
    {
        IList<Recibo> ObtenerRecibos(Usuario entity);
    }
}
