using System;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    ///Clase que implementa todos los servicios del EmpleadoMovimientoIMSS
    /// </summary>
    public class ServiciosEmpleadoMovimientoIMSS : ServiciosBarraBotones<EmpleadoMovimientoIMSS, int>, IServiciosEmpleadoMovimientoIMSS
    {
        /// <summary>
        /// Specific DAO interface, needed for the movement searches that the base contract does not
        /// offer.
        /// </summary>
        private readonly IEmpleadoMovimientoIMSSDAO _DAO;

        /// <summary>
        /// Constructor de la clase usado por el Dependency Injection
        /// </summary>
        /// <param name="dao">DAO de EmpleadoMovimientoIMSS</param>
        public ServiciosEmpleadoMovimientoIMSS(IEmpleadoMovimientoIMSSDAO dao) : base(dao)
        {
            _DAO = dao;
        }

        /// <summary>
        /// Guarda un nuevo EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a guardar</param>
        /// <returns>EmpleadoMovimientoIMSS guardado</returns>
        public EmpleadoMovimientoIMSS Save(EmpleadoMovimientoIMSS entity)
        {
            // Delegates to SaveSL so both entry points share one save path.
            return SaveSL(entity);
        }

        /// <summary>
        /// Guarda un nuevo EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a guardar</param>
        /// <returns>EmpleadoMovimientoIMSS guardado</returns>
        public EmpleadoMovimientoIMSS SaveSL(EmpleadoMovimientoIMSS entity)
        {
            // Saved directly, with no duplicate check on employee, date or type.
            return _DAO.Save(entity);
        }

        /// <summary>
        /// Finds one movement matching all three filters: employee id, date and movement type. Each
        /// is passed to the DAO unchanged. What an unmatched search returns is decided by the DAO.
        /// </summary>
        public EmpleadoMovimientoIMSS BuscarMovimientoImss(int IdEmpleado, DateTime Fecha, string Tipo)
        {
            return _DAO.BuscarMovimientoImss(IdEmpleado, Fecha, Tipo);
        }

        /// <summary>
        /// Lists every movement for one employee. The return type is a concrete List rather than
        /// IList, so callers can use List-only methods.
        /// </summary>
        public List<EmpleadoMovimientoIMSS> BuscarMovimientoImssEmpleado(int IdEmpleado)
        {
            return _DAO.BuscarMovimientoImssEmpleado(IdEmpleado);
        }

        /// <summary>
        /// Encuentra un EmpleadoMovimientoIMSS por su id
        /// </summary>
        /// <param name="id">Id del EmpleadoMovimientoIMSS</param>
        /// <returns>EmpleadoMovimientoIMSS encontrado</returns>
        public EmpleadoMovimientoIMSS FindById(int id)
        {
            // Delegates to FindByIdSL so both entry points share one lookup.
            return FindByIdSL(id);
        }

        /// <summary>
        /// Encuentra un EmpleadoMovimientoIMSS por su id
        /// </summary>
        /// <param name="id">Id del EmpleadoMovimientoIMSS</param>
        /// <returns>EmpleadoMovimientoIMSS encontrado</returns>
        public EmpleadoMovimientoIMSS FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        /// <summary>
        /// Obtiene todos los EmpleadoMovimientoIMSS
        /// </summary>
        /// <returns>Todos los EmpleadoMovimientoIMSS</returns>
        public IList<EmpleadoMovimientoIMSS> FindAll()
        {
            // Delegates to FindAllSL so both entry points return the same list.
            return FindAllSL();
        }

        /// <summary>
        /// Obtiene todos los EmpleadoMovimientoIMSS
        /// </summary>
        /// <returns>Todos los EmpleadoMovimientoIMSS</returns>
        public IList<EmpleadoMovimientoIMSS> FindAllSL()
        {
            return _DAO.FindAll();
        }

        /// <summary>
        /// Actualiza un EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a Actualizar</param>
        /// <returns>EmpleadoMovimientoIMSS actualizado</returns>
        public EmpleadoMovimientoIMSS Update(EmpleadoMovimientoIMSS entity)
        {
            // Delegates to UpdateSL so both entry points share one update path.
            return UpdateSL(entity);
        }

        /// <summary>
        /// Actualiza un EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a Actualizar</param>
        /// <returns>EmpleadoMovimientoIMSS actualizado</returns>
        public EmpleadoMovimientoIMSS UpdateSL(EmpleadoMovimientoIMSS entity)
        {
            // Updated directly, with no checks in this layer.
            return _DAO.Update(entity);
        }

        /// <summary>
        /// Elimina un EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a eliminar</param>
        public void Delete(EmpleadoMovimientoIMSS entity)
        {
            // Delegates to DeleteSL so both entry points share one removal path.
            DeleteSL(entity);
        }

        /// <summary>
        /// Elimina un EmpleadoMovimientoIMSS
        /// </summary>
        /// <param name="entity">EmpleadoMovimientoIMSS a eliminar</param>
        public void DeleteSL(EmpleadoMovimientoIMSS entity)
        {
            // MakeTransient detaches the movement from persistence, which deletes its record.
            _DAO.MakeTransient(entity);
        }
    }

}
