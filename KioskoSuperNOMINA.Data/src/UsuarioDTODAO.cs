using System;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto UsuarioDTO
    /// </summary>
    public class UsuarioDTODAO : GenericNHibernateDAO<UsuarioDTO, int>, IUsuarioDTODAO
    {
        #region Constructor
        /// <summary>
        /// Exposes only the generic operations for UsuarioDTO through the base class.
        /// </summary>
        public UsuarioDTODAO(String sf): base(sf)
        {
        }
        #endregion
    }
}
