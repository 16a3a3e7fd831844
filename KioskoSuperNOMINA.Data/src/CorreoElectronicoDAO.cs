/*
 * Data access for CorreoElectronico entities keyed by int. All behaviour comes from the generic
 * NHibernate base, which receives the constructor's string unchanged.
 */
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;

namespace KioskoSuperNOMINA.Data
{
    public class CorreoElectronicoDAO : GenericNHibernateDAO<CorreoElectronico, int>, ICorreoElectronicoDAO
    {
        public CorreoElectronicoDAO(string sf)
            : base(sf)
        { 
        }
    }
}
