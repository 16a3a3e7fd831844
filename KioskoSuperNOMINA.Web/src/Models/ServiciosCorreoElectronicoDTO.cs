/*
 * Service for the CorreoElectronicoDTO catalog. Each method forwards straight to the injected DAO,
 * which is also handed to the ServiciosBarraBotones base class. No method validates input or
 * checks keys before writing.
 */
using System.Collections.Generic;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Implementacion de los servicios del catalogo de CorreoElectronicoDTO
    /// </summary>
    public class ServiciosCorreoElectronicoDTO : ServiciosBarraBotones<CorreoElectronicoDTO, int>, IServiciosCorreoElectronicoDTO
    {
        /// <summary>
        /// This holds the same DAO instance given to the base constructor, kept here for the typed
        /// calls below.
        /// </summary>
        private ICorreoElectronicoDTODAO _DAO;

        /// <summary>
        /// Constructor por default de los servicios del catalogo CorreoElectronicoDTO
        /// </summary>
        public ServiciosCorreoElectronicoDTO(ICorreoElectronicoDTODAO dao) : base(dao) { _DAO = dao; }
        /// <summary>
        /// The entity goes to the DAO unchanged, with no duplicate-key check.
        /// </summary>
        public CorreoElectronicoDTO Save(CorreoElectronicoDTO entity)
        {
            return _DAO.Save(entity);
        }

        public CorreoElectronicoDTO FindById(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<CorreoElectronicoDTO> FindAll()
        {
            return _DAO.FindAll();
        }

        public CorreoElectronicoDTO Update(CorreoElectronicoDTO entity)
        {
            return _DAO.Update(entity);
        }
        /// <summary>
        /// Deleting is done through the DAO's MakeTransient.
        /// </summary>
        public void Delete(CorreoElectronicoDTO entity)
        {
            _DAO.MakeTransient(entity);
        }

    }
}
