/*
 * Extends the VelleLio generic HistoricoNominaDTO service with two list queries driven by a
 * caller-built HQL string. The dispersion variant takes one extra string parameter.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosHistoricoNominaDTO : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<HistoricoNominaDTO, int>
    {
        List<HistoricoNominaDTO> ObtenerRelacionNomina(string hql);
        List<HistoricoNominaDTO> ObtenerRelacionNominaDispersion(string hql, string param);
    }
}
