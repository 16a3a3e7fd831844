using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Expression;

using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.SearchHelper;
using KioskoSuperNOMINA.Core.DTO;

namespace KioskoSuperNOMINA.Data
{
    public class DiaLaborableDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<DiaLaborable, int>
        , IDiaLaborableDAO
    {
        public DiaLaborableDAO(string sf) : base(sf) { }

    }
}
