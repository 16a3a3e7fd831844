/*
 * Provides NHibernate persistence for ConfiguracionEmpresa entities with int keys, relying solely
 * on the inherited GenericNHibernateDAO operations exposed through IConfiguracionEmpresaDAO.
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
    /// Clase de acceso a datos del objeto ConfiguracionEmpresaDAO
    /// </summary>
    public class ConfiguracionEmpresaDAO : GenericNHibernateDAO<ConfiguracionEmpresa, int>, IConfiguracionEmpresaDAO
    {
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the generic base constructor.
        /// </summary>
        public ConfiguracionEmpresaDAO(String sf): base(sf)
        {
        }
        #endregion
    }
}
