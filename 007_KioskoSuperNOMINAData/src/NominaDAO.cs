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
    public class NominaDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Nomina, int>, INominaDAO
    {
        public NominaDAO(string sf) : base(sf) { }

    }
}
