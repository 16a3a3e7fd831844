/*
 * Gives data access to IncidenciasPerfil entities through the generic NHibernate base and adds no
 * queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class IncidenciasPerfilDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<IncidenciasPerfil, int>, IIncidenciasPerfilDAO
    {
        public IncidenciasPerfilDAO(string sf) : base(sf) { }

    }
}
