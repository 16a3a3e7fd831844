/*
 * Provides employee services for the web layer by mostly forwarding to the injected IEmpleadoDAO,
 * which is passed to the base class and also kept in _DAO. VerificaEmpleadoRecuperar works
 * differently. It checks an employee's key, active flag, birth date and hire date against the
 * employee catalog table. It does this through a database service looked up from the Spring
 * context, using the cadenaConexion value of a per-instance SessionManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using System.Web.Compilation;
using Spring.Context.Support;
using Spring.Context;
using Spring.Objects.Factory;
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosEmpleado : ServiciosBarraBotones<Empleado, Int32>, IServiciosEmpleado, VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Empleado, Int32>
    {
        /// <summary>
        /// This is the same DAO handed to the base constructor, and every employee-specific and
        /// generic CRUD call below goes through it.
        /// </summary>
        private IEmpleadoDAO _DAO;
        
        /// <summary>
        /// This is created along with the service, and only VerificaEmpleadoRecuperar reads it, for
        /// the scalar query.
        /// </summary>
        SessionManager sm = new SessionManager();



        public ServiciosEmpleado(IEmpleadoDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        public Boolean VerificarEmpleadoExistente(Empleado entity)
        {
            return _DAO.VerificarEmpleadoExistente(entity);
        }

        public Boolean VerificaEmpleadoVigente(Empleado entity)
        {
            return _DAO.VerificaEmpleadoVigente(entity);
        }

        public Boolean VerificaEmpleadoRecuperar(Empleado entity)
        {
            // The database service is looked up by name from the Spring context on every call
            // rather than injected.
            IApplicationContext c = ContextRegistry.GetContext();
            IServiciosBaseDatos servEmp = (IServiciosBaseDatos)((IObjectFactory)c).GetObject("ServiciosBaseDatos");
            // Both date strings are inserted directly inside quoted literals, so they must be
            // non-empty and all digits before any query runs; for example, "19850314" passes,
            // while "1985-03-14" returns false at once.
            if (!EsFechaNumerica(entity.FechaNacimientoString) || !EsFechaNumerica(entity.FechaAltaString))
            {
                return false;
            }
            // Style 112 renders the stored dates as yyyymmdd, so the inputs must use that form to
            // match, and only rows with NVIGENTE = 1 count.
            string sql = string.Format(@"select 
                            NTRAB from [Catalogo Empleados] WITH(nolock)
                           where NTRAB = {0} and 
                                 NVIGENTE = 1 and 
                                 convert(varchar, NFNACIMIENTO,112) = '{1}' and 
                                 convert(varchar, NEMPFECA,112) = '{2}'", entity.Clave, entity.FechaNacimientoString, entity.FechaAltaString);
            object _Empleado = servEmp.ExecuteScalar(sm.cadenaConexion, sql);
            // A null or DBNull result counts as no match, and any other value means a row was
            // found.
            if (_Empleado != null && _Empleado != System.DBNull.Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static bool EsFechaNumerica(string valor)
        {
            // The emptiness check comes first because All returns true for an empty string and
            // would throw on null.
            return !string.IsNullOrEmpty(valor) && valor.All(char.IsDigit);
        }

        public Empleado BuscarEmpleadoPorClave(int ClaveEmpleado)
        {
            return _DAO.BuscarEmpleadoPorClave(ClaveEmpleado);
        }

        public VacacionSaldo BuscarSaldoVacacionPorClave(int ClaveEmpleado)
        {
            return _DAO.BuscarSaldoVacacionPorClave(ClaveEmpleado);
        }

        public List<Empleado> AntiguedadEmpleados(string hql)
        {
            return _DAO.AntiguedadEmpleados(hql);
        }

        #region IGenericServices Members

        public Empleado Save(Empleado entity)
        {                        
            return _DAO.Save(entity);
        }

        public Empleado FindById(Int32 id)
        {

            return _DAO.FindById(id);
        }

        public IList<Empleado> FindAll()
        {
            return _DAO.FindAll();
        }

        public Empleado Update(Empleado entity)
        {
            return _DAO.Update(entity);
        }

        public void Delete(Empleado entity)
        {
            _DAO.MakeTransient(entity);
        }

        #endregion        
    }
}
