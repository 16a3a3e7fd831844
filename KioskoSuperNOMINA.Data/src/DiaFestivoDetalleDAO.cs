using System.Collections.Generic;
using System.Linq;
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;

namespace KioskoSuperNOMINA.Data
{
    public class DiaFestivoDetalleDAO : GenericNHibernateDAO<DiaFestivoDetalle, int>, IDiaFestivoDetalleDAO
    {
        public DiaFestivoDetalleDAO(string sf)
            : base(sf)
        {        
        }

        /// <summary>
        /// Returns the detail rows of the holiday calendar whose Clave (the year) equals idDiaFestivo. The
        /// value is an int, so it is written into the HQL text as digits only. An empty list comes back when
        /// nothing matches.
        /// </summary>
        public List<DiaFestivoDetalle> ObtenerFestivosEjercicio(int idDiaFestivo)
        {
            List<DiaFestivoDetalle> result = new List<DiaFestivoDetalle>();
            DiaFestivoDetalle sia = new DiaFestivoDetalle();

            string shdQuery = string.Format("from DiaFestivoDetalle as _si " +
                "where _si.DiaFestivo.Clave in ({0}) ", idDiaFestivo);
            result = FindObjectsByQuery(shdQuery).Cast<DiaFestivoDetalle>().ToList();

            return result;
        }
    }
}
