/*
 * Provides NHibernate persistence for CorreoElectronicoDTO entities with int keys, relying solely
 * on the inherited GenericNHibernateDAO operations behind ICorreoElectronicoDTODAO.
 */
using System;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto CorreoElectronicoDTODAO
    /// </summary>
    public class CorreoElectronicoDTODAO : GenericNHibernateDAO<CorreoElectronicoDTO, int>, ICorreoElectronicoDTODAO
    {
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the generic base constructor.
        /// </summary>
        public CorreoElectronicoDTODAO(String sf)
            : base(sf)
        {
        }
        #endregion
    }
}
