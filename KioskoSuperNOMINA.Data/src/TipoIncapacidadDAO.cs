/*
 * Gives data access to TipoIncapacidad entities through the generic NHibernate base and adds no
 * queries.
 */
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;


namespace KioskoSuperNOMINA.Data
{
    public class TipoIncapacidadDAO : GenericNHibernateDAO<TipoIncapacidad, int>, ITipoIncapacidadDAO
    {
        public TipoIncapacidadDAO(string sf) : base(sf) { }

  
        
    }
}
