/*
 * Extends the VelleLio generic ConceptoRecibo DAO with a query returning the concept lines that
 * belong to a given Recibo.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IConceptoReciboDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ConceptoRecibo,int>
    {
        IList<ConceptoRecibo> ObtenerConceptosPorRecibo(Recibo entity);
    }
}
