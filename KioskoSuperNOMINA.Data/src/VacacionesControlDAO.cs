/*
 * Provides NHibernate persistence for EmpleadosMovimientosVAC entities with int keys, the
 * per-period rows EmpleadoKioskoDAO builds, using only inherited GenericNHibernateDAO operations.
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
    /// <summary>
    /// Clase de acceso a datos del objeto EmpleadosMovimientosVAC
    /// </summary>
    public class VacacionesControlDAO : GenericNHibernateDAO<EmpleadosMovimientosVAC, int>, IVacacionesControlDAO
    {
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the generic base constructor.
        /// </summary>
        public VacacionesControlDAO(String sf) : base(sf)
        {
        }
        #endregion
    }
}
