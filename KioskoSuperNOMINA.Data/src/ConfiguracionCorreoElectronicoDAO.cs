/*
 * Gives ConfiguracionCorreoElectronico entities the generic NHibernate data access inherited from
 * GenericNHibernateDAO and adds no queries of its own; the constructor only passes sf to the base.
 */
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
     /// <summary>
    /// Almacena las variables de la tabla ConfiguracionCorreoElectronico.
    /// </summary>
    public class ConfiguracionCorreoElectronicoDAO : GenericNHibernateDAO<ConfiguracionCorreoElectronico, int>, IConfiguracionCorreoElectronicoDAO
    {

        public ConfiguracionCorreoElectronicoDAO(string sf)
            : base(sf)
        {
        }

      
    }
}
