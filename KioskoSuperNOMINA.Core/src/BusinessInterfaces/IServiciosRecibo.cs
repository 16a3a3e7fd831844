/*
 * Extends the VelleLio generic Recibo service with the list of receipts for a Usuario and a report
 * result returned as an untyped object.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using System.Collections;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosRecibo : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Recibo,int>
    {
        IList<Recibo> ObtenerRecibos(Usuario entity);
        object ObtenerReporteRecibo();      
    }
}
