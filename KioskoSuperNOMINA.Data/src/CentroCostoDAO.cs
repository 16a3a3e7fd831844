/*
 * Reads CentroCosto rows with HQL run through the inherited FindObjectsByQuery: either one row
 * matched by Clave, or the whole table as a typed list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Almacena las variables de la tabla CentroCosto
    /// </summary>
    public class CentroCostoDAO : GenericNHibernateDAO<CentroCosto, int>, ICentroCostoDAO
    {

        public CentroCostoDAO(string sf)
            : base(sf)
        {
        }

        /// <summary>
        /// Método que obtiene el Centro Costo por la clave
        /// </summary>
        public CentroCosto ObtenerCentroCosto(string clave)
        {
            // This empty CentroCosto is the result when the query finds no row or more than one,
            // so callers get an empty entity rather than null.
            CentroCosto entiy = new CentroCosto();

            // Doubling single quotes keeps a clave such as A'1 inside the HQL string literal. A
            // null clave is searched as an empty string.
            string hql = string.Format(" from CentroCosto cc where cc.Clave='{0}'", (clave ?? string.Empty).Replace("'", "''"));
            IList list = this.FindObjectsByQuery(hql);
            if (list.Count == 1)
            {
                entiy = (CentroCosto)list[0];
            }

            return entiy;
        }

        public IList<CentroCosto> ObtenerCentroCostosLista()
        {
            CentroCosto entiy = new CentroCosto();

            string hql = string.Format(" from CentroCosto");
            IList list = this.FindObjectsByQuery(hql);
            return list.Cast<CentroCosto>().ToList();
        }
    }
}
