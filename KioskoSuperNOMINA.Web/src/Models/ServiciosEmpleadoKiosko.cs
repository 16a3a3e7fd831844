/*
 * Every call ends in the IEmpleadoKioskoDAO, with no logic of its own except one key check. Each
 * CRUD method has a plain name that forwards to its SL counterpart, so both spellings run the same
 * code. The query and yearly-process methods go to the DAO directly. Saving is the one step that
 * does more: before the DAO saves, it calls the base class's ExisteEntidadPorClave on the Clave
 * field.
 */
using System;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// The kiosk's own record of each employee (vacation balance and movements, IMSS movements) and the
    /// yearly vacation processes.
    /// </summary>
    public class ServiciosEmpleadoKiosko : ServiciosBarraBotones<EmpleadoKiosko, int>, IServiciosEmpleadoKiosko
    {
        /// <summary>
        /// The base class receives the same DAO; this typed reference is what reaches the
        /// employee-specific operations such as the yearly vacation processes.
        /// </summary>
        private readonly IEmpleadoKioskoDAO _DAO;

        public ServiciosEmpleadoKiosko(IEmpleadoKioskoDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        public IList<EmpleadoKiosko> FindByQueryFiltered(string query)
        {
            // The 0 and 100000 are fixed here, so callers supply only the query text.
            return _DAO.FindByQueryFiltered(query, 0, 100000);
        }

        /// <summary>
        /// periodo and idUsuario pass through unchanged; all the processing happens in the DAO.
        /// </summary>
        public void ProcesarVacacionesInicioAnio(int periodo, int idUsuario)
        {
            _DAO.ProcesarVacacionesInicioAnio(periodo, idUsuario);
        }

        /// <summary>
        /// Same pass-through as the start-of-year process, for the cancellation of untaken
        /// vacation.
        /// </summary>
        public void CancelarVacacionesNoDisfrutadas(int periodo, int idUsuario)
        {
            _DAO.CancelarVacacionesNoDisfrutadas(periodo, idUsuario);
        }

        public EmpleadoKiosko Save(EmpleadoKiosko entity)
        {
            return this.SaveSL(entity);
        }
        public EmpleadoKiosko SaveSL(EmpleadoKiosko entity)
        {
            // The field-name array and the value array are parallel: position 0 pairs the Clave
            // field with entity.Clave.
            string[] porCampos = { "Clave" };
            // Runs before the save, so whatever the base class does about an existing Clave
            // happens before anything reaches the DAO. Its result is not used here.
            this.ExisteEntidadPorClave(porCampos, new object[] { entity.Clave });
            return _DAO.Save(entity);
        }

        public EmpleadoKiosko FindById(int id)
        {
            return this.FindByIdSL(id);
        }
        public EmpleadoKiosko FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<EmpleadoKiosko> FindAll()
        {
            return this.FindAllSL();
        }
        public IList<EmpleadoKiosko> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public EmpleadoKiosko Update(EmpleadoKiosko entity)
        {
            return this.UpdateSL(entity);
        }
        public EmpleadoKiosko UpdateSL(EmpleadoKiosko entity)
        {
            return _DAO.Update(entity);
        }

        public void Delete(EmpleadoKiosko entity)
        {
            this.DeleteSL(entity);
        }
        public void DeleteSL(EmpleadoKiosko entity)
        {
            // Deletion is carried out by the DAO's MakeTransient.
            _DAO.MakeTransient(entity);
        }
    }
}
