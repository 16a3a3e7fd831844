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
    public class EmpleadoReciboDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<EmpleadoRecibo, int>, IEmpleadoReciboDAO
    {
        public EmpleadoReciboDAO(string sf) : base(sf) { }

    }
}
