/*
 * Offers create, read, update and delete for email configuration records by passing each call
 * straight to the injected DAO, which is also given to the ServiciosBarraBotones base. No method
 * adds checks or changes data along the way, so results, nulls and errors come back exactly as the
 * DAO gives them.
 */
using System.Collections;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosConfiguracionCorreoElectronico : ServiciosBarraBotones<ConfiguracionCorreoElectronico, int>, IServiciosConfiguracionCorreoElectronico
    {
        /// <summary>
        /// Holds the same DAO instance the base constructor receives, so these methods and the base
        /// share one data source.
        /// </summary>
        IConfiguracionCorreoElectronicoDAO _DAO;

        public ServiciosConfiguracionCorreoElectronico(IConfiguracionCorreoElectronicoDAO dao)
            : base(dao) 
        {
            _DAO = dao;
        }

        public ConfiguracionCorreoElectronico Save(ConfiguracionCorreoElectronico entity)
        {
            return _DAO.Save(entity);
        }

        public ConfiguracionCorreoElectronico FindById(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<ConfiguracionCorreoElectronico> FindAll()
        {
            return _DAO.FindAll();
        }

        public ConfiguracionCorreoElectronico Update(ConfiguracionCorreoElectronico entity)
        {
            return _DAO.Update(entity);
        }

        public void Delete(ConfiguracionCorreoElectronico entity)
        {
            // Removal goes through the DAO's MakeTransient, not a method named Delete.
            _DAO.MakeTransient(entity);
        }
    }
}
