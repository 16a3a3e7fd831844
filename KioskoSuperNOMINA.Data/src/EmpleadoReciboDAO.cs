/*
 * Gives data access to EmpleadoRecibo entities through the generic NHibernate base and adds no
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
    public class EmpleadoReciboDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<EmpleadoRecibo, int>, IEmpleadoReciboDAO
    {
        public EmpleadoReciboDAO(string sf) : base(sf) { }

    }
}
