/*
 * Gives data access to Concepto entities through the generic NHibernate base and adds no queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class ConceptoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Concepto, int>, IConceptoDAO
    {
        public ConceptoDAO(string sf) : base(sf) { }

    }
}
