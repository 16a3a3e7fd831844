/*
 * Every call goes straight to an ILogDAO, with no checks or transformations in between; deletion
 * goes through MakeTransient. The listing methods feed the bitácora printout's choices, and the
 * two ObtenerListaLog overloads offer the same filter either as separate date, screen and user
 * arguments or bundled in a ParametrosBitacora.
 */
using System;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// The kiosk's access log (bitácora): entries written by the screens and their lists for the printout.
    /// </summary>
    public class ServiciosLog : ServiciosBarraBotones<Log, int>, IServiciosLog
    {
        /// <summary>
        /// The base class is given this DAO as well; this typed reference exposes the log-specific
        /// lists.
        /// </summary>
        private readonly ILogDAO _DAO;

        public ServiciosLog(ILogDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        public Log Save(Log entity)
        {
            return _DAO.Save(entity);
        }

        public Log Update(Log entity)
        {
            return _DAO.Update(entity);
        }

        public void Delete(Log entity)
        {
            _DAO.MakeTransient(entity);
        }

        public Log FindById(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Log> FindAll()
        {
            return _DAO.FindAll();
        }

        public List<PantallaBitacora> obtenerListaPantallas()
        {
            return _DAO.obtenerListaPantallas();
        }

        /// <summary>
        /// Users come back as PantallaBitacora items, the same type as the screen list, so one list
        /// shape serves both filters.
        /// </summary>
        public List<PantallaBitacora> obtenerListaUsuarios()
        {
            return _DAO.obtenerListaUsuarios();
        }

        public List<Log> ObtenerListaLog(DateTime fechaInicio, DateTime fechaFin, string pantalla, string usuario)
        {
            return _DAO.ObtenerListaLog(fechaInicio, fechaFin, pantalla, usuario);
        }

        /// <summary>
        /// Same query as the overload above, with its filters packed in one parameters object.
        /// </summary>
        public List<Log> ObtenerListaLog(ParametrosBitacora parametros)
        {
            return _DAO.ObtenerListaLog(parametros);
        }
    }
}
