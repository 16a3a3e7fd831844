/*
 * Extends the VelleLio generic HistoricoNominaDTO DAO with the two HQL-driven list queries the
 * matching service interface declares, using the same signatures.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IHistoricoNominaDTODAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<HistoricoNominaDTO, int>
    {
        List<HistoricoNominaDTO> ObtenerRelacionNomina(string hql);
        List<HistoricoNominaDTO> ObtenerRelacionNominaDispersion(string hql, string param);
    }
}
