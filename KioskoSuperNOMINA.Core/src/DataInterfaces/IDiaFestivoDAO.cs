/*
 * Extends the VelleLio generic DiaFestivo DAO with removal of a DiaFestivo's detail rows and a
 * per-year detail query.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IDiaFestivoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<DiaFestivo, int>
    {
        void EliminarDetalles(DiaFestivo entity);
        List<DiaFestivoDetalle> ObtenerDiasFestivosPorAnio(int anio);
    }
}
