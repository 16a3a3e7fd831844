/*
 * Provides NHibernate persistence for CatalogoPeriodos entities with int keys, using only
 * inherited GenericNHibernateDAO operations.
 */
using System;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class CatalogoPeriodosDAO : GenericNHibernateDAO<CatalogoPeriodos, int>, ICatalogoPeriodosDAO
    {
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the base constructor.
        /// </summary>
        public CatalogoPeriodosDAO(String sf): base(sf)
        {
        }
        #endregion
    }
}
