using System;
using System.Linq;
using NHibernate;
using NHibernate.Dialect;
using NHibernate.Criterion;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Base;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto PerfilDAO
    /// </summary>
    public class PerfilDAO : GenericNHibernateDAO<Perfil, int>, IPerfilDAO
    {
        #region Constructor
        public PerfilDAO(String sf): base(sf)
        {
        }
        #endregion

        /// <summary>
        /// Método que obtiene el perfil por la clave del usuario
        /// </summary>
        /// <param name="id">Recibe la clave del usuario a buscar</param>
        /// <returns>Regresa el objeto de tipo Perfil</returns>
        public Perfil BuscarPerfilPorUsuario(int id)
        {
            // The subquery selects the Perfil of the user whose Clave equals id, so id is a user
            // Clave, not an Id.
            DetachedCriteria userQuery = DetachedCriteria.For(typeof(Usuario))
                .Add(Restrictions.Eq("Clave", id))
                .SetProjection( Projections.ProjectionList()
                    .Add(Projections.Property("Perfil"))                                          
                );

             // Menus are joined in the same query so they come back loaded with the profile.
             ICriteria criteria = _sf.GetCurrentSession().CreateCriteria(typeof(Perfil))
                .SetFetchMode("Menus", FetchMode.Join)
                .Add(Subqueries.PropertyEq("Id", userQuery));

            // Returns null when no profile matches. UniqueResult throws if more than one Perfil
            // row comes back, and the subquery itself fails if several users share that Clave.
            Perfil entity = (Perfil)criteria.UniqueResult();

            return entity;
        }
    }
}
