/*
 * Looks up SolicitudIncapacidad records for one employee by building HQL text with string.Format
 * and running it through the base class's FindObjectsByQuery. One method returns all of the
 * employee's records. The other also matches the expedition date by calendar day and returns at
 * most one record.
 */
using System;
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
    public class SolicitudIncapacidadDAO : GenericNHibernateDAO<SolicitudIncapacidad, int>, ISolicitudIncapacidadDAO
    {
        public SolicitudIncapacidadDAO(string sf)
            : base(sf)
        {        
        }

        public List<SolicitudIncapacidad> ObtenerIncapacidadesUsuario(int idEmpleado)
        {
            List<SolicitudIncapacidad> result = new List<SolicitudIncapacidad>();
            SolicitudIncapacidad sia = new SolicitudIncapacidad();

            // The id is an int, so it enters the HQL text as digits only.
            string shdQuery = string.Format("from SolicitudIncapacidad as _si " +
                "where _si.Empleado.Id in ({0}) ", idEmpleado);
            result = FindObjectsByQuery(shdQuery).Cast<SolicitudIncapacidad>().ToList();

            return result;
        }

        public SolicitudIncapacidad ObtenerIncapacidadesUsuarioFecha(int idEmpleado, DateTime _fechaExpedicion)
        {
            List<SolicitudIncapacidad> result = new List<SolicitudIncapacidad>();
            SolicitudIncapacidad sia = new SolicitudIncapacidad();

            // SQL Server style 112 renders the stored value as yyyymmdd, matching the yyyyMMdd
            // parameter, so the time of day is ignored in the comparison.
            string shdQuery = string.Format("from SolicitudIncapacidad as _si " +
                "where _si.Empleado.Id in ({0}) " +
                "and convert(varchar,_si.FechaExpedicion,112) = '{1}' ", idEmpleado, _fechaExpedicion.ToString("yyyyMMdd"));
            result = FindObjectsByQuery(shdQuery).Cast<SolicitudIncapacidad>().ToList();

            // Takes the first match when several fall on the same day; null when none does.
            return result.FirstOrDefault();
        }
    }
}
