/*
 * Gives data access to Nomina entities through the generic NHibernate base and adds no queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class NominaDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Nomina, int>, INominaDAO
    {
        public NominaDAO(string sf) : base(sf) { }

    }
}
