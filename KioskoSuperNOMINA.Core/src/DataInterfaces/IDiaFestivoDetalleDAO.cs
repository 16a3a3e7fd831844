/*
 * Extends the VelleLio generic DiaFestivoDetalle DAO with a query for the detail rows of one
 * DiaFestivo id.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IDiaFestivoDetalleDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<DiaFestivoDetalle, int>
    {
        List<DiaFestivoDetalle> ObtenerFestivosEjercicio(int idDiaFestivo);
    }
}
