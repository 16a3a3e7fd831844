/*
 * Extends the VelleLio generic DiaFestivo service with a query that returns the DiaFestivoDetalle
 * rows for a given year.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosDiaFestivo : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<DiaFestivo, int>
    {
        List<DiaFestivoDetalle> ObtenerDiasFestivosPorAnio(int anio);
    }
}
