/*
 * Gives data access to Secuela entities through the generic NHibernate base and adds no queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class SecuelaDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Secuela, int>, ISecuelaDAO
    {
        public SecuelaDAO(string sf) : base(sf) { }

    }
}
