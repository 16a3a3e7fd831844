/*
 * Gives data access to EstadoCivil entities through the generic NHibernate base and adds no
 * queries.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;



using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class EstadoCivilDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<EstadoCivil, int>, IEstadoCivilDAO
    {
        public EstadoCivilDAO(string sf) : base(sf) { }

    }
}
