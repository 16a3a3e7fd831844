using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.SearchHelper;
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.DTO;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Expression;
using NHibernate.SqlCommand;


namespace KioskoSuperNOMINA.Data
{
    public class TipoIncapacidadDAO : GenericNHibernateDAO<TipoIncapacidad, int>, ITipoIncapacidadDAO
    {
        public TipoIncapacidadDAO(string sf) : base(sf) { }

  
        
    }
}
