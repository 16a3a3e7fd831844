using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    ///Clase que implementa todos los servicios del Empresa
    /// </summary>
    public class ServiciosEmpresa : ServiciosBarraBotones<Empresa, int>, IServiciosEmpresa
    {
        /// <summary>
        /// Holds the same DAO instance that is passed to the base class.
        /// </summary>
        private IEmpresaDAO _DAO;

        /// <summary>
        /// Constructor de la clase usado por el Dependency Injection
        /// </summary>
        /// <param name="dao">DAO de Empresa</param>
        public ServiciosEmpresa(IEmpresaDAO dao) : base(dao)
        {
            _DAO = dao;
        }

        /// <summary>
        /// Metodo para obtener la empresa
        /// </summary>
        public Empresa ObtenerEmpresa()
        {
            // Takes no identifier, so which company record comes back is decided by the DAO alone.
            return _DAO.ObtenerEmpresa();
        }

        /// <summary>
        /// Guarda un nuevo Empresa
        /// </summary>
        /// <param name="entity">Empresa a guardar</param>
        /// <returns>Empresa guardado</returns>
        public Empresa Save(Empresa entity)
        {
            // Saved directly, with no key check before the insert.
            return _DAO.Save(entity);
        }

        /// <summary>
        /// Encuentra un Empresa por su id
        /// </summary>
        /// <param name="id">Id del Empresa</param>
        /// <returns>Empresa encontrado</returns>
        public Empresa FindById(int id)
        {
            return _DAO.FindById(id);
        }

        /// <summary>
        /// Obtiene todos los Empresa
        /// </summary>
        /// <returns>Todos los Empresa</returns>
        public IList<Empresa> FindAll()
        {
            return _DAO.FindAll();
        }

        /// <summary>
        /// Actualiza un Empresa
        /// </summary>
        /// <param name="entity">Empresa a Actualizar</param>
        /// <returns>Empresa actualizado</returns>
        public Empresa Update(Empresa entity)
        {
            // Updated directly, with no checks in this layer.
            return _DAO.Update(entity);
        }

        /// <summary>
        /// Elimina un Empresa
        /// </summary>
        /// <param name="entity">Empresa a eliminar</param>
        public void Delete(Empresa entity)
        {
            // MakeTransient removes the company record through the DAO.
            _DAO.MakeTransient(entity);
        }
    }

}
