/*
 * Gives data access to Puesto entities through the generic NHibernate base and adds no queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class PuestoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Puesto, int>, IPuestoDAO
    {
        public PuestoDAO(string sf) : base(sf) { }

    }
}
