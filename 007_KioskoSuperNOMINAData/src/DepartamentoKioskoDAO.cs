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
    public class DepartamentoKioskoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<DepartamentoKiosko, int>, IDepartamentoKioskoDAO
    {
        public DepartamentoKioskoDAO(string sf) : base(sf) { }

    }
}
