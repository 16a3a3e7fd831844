/*
 * Queries EmpleadoMovimientoIMSS rows for one employee Clave through HQL run by the inherited
 * FindObjectsByQuery. It returns either one movement matched by calendar day and Tipo, or all of
 * the employee's movements with the newest first.
 */
using System;
using System.Collections.Generic;

using VelleLio.Infraestructure.Data;

using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces; 
using System.Linq;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla EmpleadoMovimientoIMSS.
    /// </summary>
    public class EmpleadoMovimientoIMSSDAO : GenericNHibernateDAO<EmpleadoMovimientoIMSS, int>, IEmpleadoMovimientoIMSSDAO
    {

        public EmpleadoMovimientoIMSSDAO(string sf)
            : base(sf)
        {
        }

        /// <summary>
        /// Método que busca los movimiento de IMSS de un empleado
        /// </summary>
        public EmpleadoMovimientoIMSS BuscarMovimientoImss(int IdEmpleado, DateTime Fecha, string Tipo)
        {
            // This empty entity is returned unchanged when the query finds zero movements or
            // several, so callers get an empty entity rather than null.
            EmpleadoMovimientoIMSS entity = new EmpleadoMovimientoIMSS();

            // SQL Server's convert with style 112 renders the stored Fecha as yyyyMMdd text, and
            // Fecha is formatted the same way. The time of day is therefore ignored, and any
            // movement on that calendar day matches.
            String filtroFecha = String.Format(" and convert(varchar,movto.Fecha,112)='{0}'", Fecha.ToString("yyyyMMdd"));

            string hql = string.Format(" from EmpleadoMovimientoIMSS movto where movto.Clave = {0} {1} and movto.Tipo = '{2}' ", IdEmpleado, filtroFecha, (Tipo ?? string.Empty).Replace("'", "''"));

            var list = this.FindObjectsByQuery(hql);

            if (list.Count == 1)
            {
                entity = (EmpleadoMovimientoIMSS)list[0];
            }

            return entity;
        }

        /// <summary>
        /// Método que busca los movimiento de IMSS de un empleado
        /// </summary>
        public List<EmpleadoMovimientoIMSS> BuscarMovimientoImssEmpleado(int IdEmpleado)
        { 
           List<EmpleadoMovimientoIMSS> entity= new List<EmpleadoMovimientoIMSS>();
            // Sorting by fecha in descending order puts the most recent movement first. An
            // employee with no movements yields an empty list.
            string hql = string.Format(" from EmpleadoMovimientoIMSS movto where movto.Clave = {0} order by fecha desc", IdEmpleado);
            entity = this.FindObjectsByQuery(hql).Cast<EmpleadoMovimientoIMSS>().ToList();
            return entity;
        }
    }
}
