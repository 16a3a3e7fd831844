/*
 * Extends the VelleLio generic DiaFestivoDetalle service with a query listing the detail rows that
 * belong to one DiaFestivo id.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosDiaFestivoDetalle : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<DiaFestivoDetalle, int>
    {
        List<DiaFestivoDetalle> ObtenerFestivosEjercicio(int idDiaFestivo);
    }
}
