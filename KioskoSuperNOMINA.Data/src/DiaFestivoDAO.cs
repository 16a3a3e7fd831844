/*
 * Handles holiday data: it deletes a holiday's stored detail rows that are no longer in the
 * entity's Detalle collection, and lists the detail rows of the holiday whose Clave equals a given
 * year. Both build HQL text, and the delete runs as a bulk statement on the current NHibernate
 * session.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;


using System.Collections.Generic;
using System.Data;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class DiaFestivoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<DiaFestivo, int>, IDiaFestivoDAO
    {
        public DiaFestivoDAO(string sf) : base(sf) { }

        /// <summary>
        /// Keeps only the details still present in entity.Detalle. For example, ids 3 and 7 give
        /// "not in(3,7)". With no details, every detail row of the holiday is deleted. Any failure
        /// in the bulk delete is rethrown as an exception with a fixed message.
        /// </summary>
        public void EliminarDetalles(DiaFestivo entity)
        {
            if(entity.Detalle.Count>0)
            {
                try
                {
                    DiaFestivoDetalle dfd = new DiaFestivoDetalle();
                    this._sf.GetCurrentSession().CreateQuery(string.Format("delete DiaFestivoDetalle as dfd where dfd.DiaFestivo.Id = {0} and dfd.Id not in({1})", entity.Id, string.Join(",", entity.Detalle.Select(P => P.Id).ToArray()))).ExecuteUpdate();
                }
                catch
                {
                    throw new VelleLio.Base.Excepciones.VelleLioException("Error al Eliminar Días Festivos, ya tiene una relación");
                }
            }
            else
            {
                try
                {
                    this._sf.GetCurrentSession().CreateQuery(string.Format("delete DiaFestivoDetalle as dfd where dfd.DiaFestivo.Id = {0}", entity.Id)).ExecuteUpdate();
                }
                catch
                {
                    throw new VelleLio.Base.Excepciones.VelleLioException("Error al Eliminar Días Festivos, ya tiene una relación");
                }
            }
        }

        public List<DiaFestivoDetalle> ObtenerDiasFestivosPorAnio(int anio)
        {
            List<DiaFestivoDetalle> ListaResponse = new List<DiaFestivoDetalle>();

            DiaFestivoDetalle _diaFestivoDetalle = new DiaFestivoDetalle();
            // The year is compared with the parent DiaFestivo's Clave, so each year's holidays
            // hang off one DiaFestivo.
            string hql = string.Format("from DiaFestivoDetalle as dfd where dfd.DiaFestivo.Clave = {0} ", anio);
            ListaResponse = this.FindObjectsByQuery(hql).Cast<DiaFestivoDetalle>().ToList();
            return ListaResponse;
        }
    }
}
