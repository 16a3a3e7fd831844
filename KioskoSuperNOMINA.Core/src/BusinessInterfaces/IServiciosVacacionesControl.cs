/*
 * Extends the VelleLio generic EmpleadosMovimientosVAC service, int-keyed, with a lookup filtered
 * by a caller-supplied query string.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosVacacionesControl : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<EmpleadosMovimientosVAC,int>
    {
        IList<EmpleadosMovimientosVAC> FindByQueryFiltered(string query);
    }
}
