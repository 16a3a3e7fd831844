/*
 * Gives data access to CentroCostoKiosko entities through the generic NHibernate base, with no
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
    public class CentroCostoKioskoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<CentroCostoKiosko, int>
        , ICentroCostoKioskoDAO
    {
        public CentroCostoKioskoDAO(string sf) : base(sf) { }

    }
}
