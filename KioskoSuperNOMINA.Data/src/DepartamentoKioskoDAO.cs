/*
 * Gives data access to DepartamentoKiosko entities through the generic NHibernate base, with no
 * queries of its own.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class DepartamentoKioskoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<DepartamentoKiosko, int>, IDepartamentoKioskoDAO
    {
        public DepartamentoKioskoDAO(string sf) : base(sf) { }

    }
}
