/*
 * Gives data access to DiaLaborable entities through the generic NHibernate base and adds no
 * queries.
 */
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class DiaLaborableDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<DiaLaborable, int>
        , IDiaLaborableDAO
    {
        public DiaLaborableDAO(string sf) : base(sf) { }

    }
}
