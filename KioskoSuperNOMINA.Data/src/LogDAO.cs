/*
 * Reads the activity log. It lists the distinct screen names and user names found in it, and
 * returns log entries inside a day range with optional screen and user filters. Both name lists
 * skip nulls and wrap each value in a PantallaBitacora. The two ObtenerListaLog overloads build
 * the same HQL, one from separate arguments and one from a ParametrosBitacora.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;


using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class LogDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Log, int>, ILogDAO
    {
        public LogDAO(string sf) : base(sf) { }

        /// <summary>
        /// Each non-null distinct Pantalla value becomes one PantallaBitacora whose Nombre holds
        /// it.
        /// </summary>
        public List<PantallaBitacora> obtenerListaPantallas()
        {
            List<PantallaBitacora> _obj = new List<PantallaBitacora>();

            string hql = string.Format("select distinct _log.Pantalla from Log _log");
            IList lista = this.FindObjectsByQuery(hql);
            foreach (string objeto in lista)
            {
                if (objeto!=null)
                { _obj.Add(new PantallaBitacora() { Nombre = (string)objeto }); }
                
            }

            return _obj;
        }

        /// <summary>
        /// Same shape as the screen list, but for NombreUsuario.
        /// </summary>
        public List<PantallaBitacora> obtenerListaUsuarios()
        {
            List<PantallaBitacora> _obj = new List<PantallaBitacora>();
            Log _log = new Log();

            string hql = string.Format("select distinct _log.NombreUsuario from Log _log");
            IList lista = this.FindObjectsByQuery(hql);
            foreach (string objeto in lista)
            {
                if (objeto != null)
                { _obj.Add(new PantallaBitacora() { Nombre = (string)objeto }); }
            }

            return _obj;
        }

        /// <summary>
        /// pantalla and usuario must not be null. A blank or whitespace value drops that filter,
        /// and single quotes are doubled before the value is placed in the query text.
        /// </summary>
        public List<Log> ObtenerListaLog(DateTime fechaInicio, DateTime fechaFin, string pantalla, string usuario)
        {
            List<Log> logLista = new List<Log>();
            Log _log = new Log();

            string strFiltroPantalla = pantalla.Trim() != "" ? " and _log.Pantalla = '" + pantalla.Replace("'", "''") + "'" : "";
            string strFiltroUsuario = usuario.Trim()!=""?" and _log.NombreUsuario = '" + usuario.Replace("'", "''") + "'":"";
            // Style 112 of the SQL Server convert gives yyyyMMdd text. Comparing it against both
            // ends makes the range whole days, inclusive. For example, 20240105 through 20240105
            // returns every entry of that single day.
            string hql = string.Format("from Log _log where ( convert(varchar,_log.Fecha,112)>='{0}' and convert(varchar,_log.Fecha,112)<='{1}' ) {2} {3}", fechaInicio.ToString("yyyyMMdd"), fechaFin.ToString("yyyyMMdd"), strFiltroPantalla, strFiltroUsuario);
            IList lista = this.FindObjectsByQuery(hql);
            foreach(Log objetoLog in lista)
            {
                logLista.Add( objetoLog);
            }

            return logLista;
        }

        /// <summary>
        /// Takes the dates, screen and user from one ParametrosBitacora with the same rules, so
        /// Pantalla and Usuario must not be null.
        /// </summary>
        public List<Log> ObtenerListaLog(ParametrosBitacora parametros)
        {
            List<Log> logLista = new List<Log>();
            Log _log = new Log();

            string strFiltroPantalla = parametros.Pantalla.Trim() != "" ? " and _log.Pantalla = '" + parametros.Pantalla.Replace("'", "''") + "'" : "";
            string strFiltroUsuario = parametros.Usuario.Trim() != "" ? " and _log.NombreUsuario = '" + parametros.Usuario.Replace("'", "''") + "'" : "";
            string hql = string.Format("from Log _log where ( convert(varchar,_log.Fecha,112)>='{0}' and convert(varchar,_log.Fecha,112)<='{1}' ) {2} {3}", parametros.FechaInicio.ToString("yyyyMMdd"), parametros.FechaFin.ToString("yyyyMMdd"), strFiltroPantalla, strFiltroUsuario);
            IList lista = this.FindObjectsByQuery(hql);
            foreach (Log objetoLog in lista)
            {
                logLista.Add(objetoLog);
            }

            return logLista;
        }
    }
}
