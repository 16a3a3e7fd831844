/*
 * Provides NHibernate persistence for Agrupacion entities with int keys, adding nothing to the
 * inherited GenericNHibernateDAO operations it exposes through IAgrupacionDAO.
 */
using System;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Infraestructure.Core;
using NHibernate.Criterion;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto AgrupacionDAO
    /// </summary>
    public class AgrupacionDAO : GenericNHibernateDAO<Agrupacion, int>, IAgrupacionDAO
    {
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the generic base constructor.
        /// </summary>
        public AgrupacionDAO(String sf): base(sf)
        {
        }
        #endregion
    }
}
