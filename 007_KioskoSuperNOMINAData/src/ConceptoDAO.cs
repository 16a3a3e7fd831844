using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Expression;

using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.SearchHelper;
using KioskoSuperNOMINA.Core.DTO;

namespace KioskoSuperNOMINA.Data
{
    public class ConceptoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Concepto, int>, IConceptoDAO
    {
        public ConceptoDAO(string sf) : base(sf) { }

    }
}
