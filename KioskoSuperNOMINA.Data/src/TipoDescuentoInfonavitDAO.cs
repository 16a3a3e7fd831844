/*
 * Gives data access to TipoDescuentoInfonavit entities through the generic NHibernate base and
 * adds no queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class TipoDescuentoInfonavitDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<TipoDescuentoInfonavit, int>, ITipoDescuentoInfonavitDAO
    {
        public TipoDescuentoInfonavitDAO(string sf) : base(sf) { }

    }
}
