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
    /// Clase de acceso a datos del objeto BancoDAO
    /// </summary>
    public class BancoDAO : GenericNHibernateDAO<Banco, int>, IBancoDAO
    {
        #region Constructor
        /// <summary>
        /// Exposes just the base class's generic operations for Banco.
        /// </summary>
        public BancoDAO(String sf): base(sf)
        {
        }
        #endregion
    }
}
