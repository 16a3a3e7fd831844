using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto Empleado
    /// </summary>
    public class EmpleadoDAO : GenericNHibernateDAO<Empleado, int>, IEmpleadoDAO
    {
        #region Constructor
        public EmpleadoDAO(String sf)
            : base(sf)
        {
        }
        #endregion

        /// <summary>
        /// Este método verifica que el empleado exista
        /// </summary>
        /// <example>VerificarEmpleadoExistente(Empleado entity)</example>
        /// <param name="entity">Recibe los datos del empleado</param>
        /// <returns>Regresa true o false</returns>
        public bool VerificarEmpleadoExistente(Empleado entity)
        {
            Boolean ok = false;
            // The date is compared as yyyyMMdd text through SQL convert style 112, so only the day
            // counts and the time of day is ignored.
            string busquedaFecha = String.Format(" and convert(varchar,emp.FechaNacimiento,112)='{0}'", entity.FechaNacimiento.ToString("yyyyMMdd"));
            // When there is no birth date but there is a hire date, the hire date is used to
            // confirm identity instead.
            if(entity.FechaNacimiento == DateTime.MinValue && entity.FechaAlta != DateTime.MinValue)
            {
                busquedaFecha = String.Format(" and convert(varchar,emp.FechaAlta,112)='{0}'", entity.FechaAlta.ToString("yyyyMMdd"));
            }
            // EstadoNacimientoClave is bound as a parameter and a null value is sent as an empty
            // string. Only Clave and the date are written into the query text.
            string hql = String.Format(" from Empleado emp where emp.Clave = {0} and emp.EstadoNacimientoClave = :estadoNacimientoClave {1}", entity.Clave.ToString(), busquedaFecha);
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            query.SetString("estadoNacimientoClave", entity.EstadoNacimientoClave ?? String.Empty);
            IList lstEmpleado = query.List();

            // A duplicate match counts as not existing, the same as no match.
            if (lstEmpleado.Count == 1)
            {
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Este método verifica que el empleado es vigente
        /// </summary>
        /// <example>VerificaEmpleadoVigente(Empleado entity)</example>
        /// <param name="entity">Recibe los datos del empleado</param>
        /// <returns>Regresa true o false</returns>
        public bool VerificaEmpleadoVigente(Empleado entity)
        {
            // Defaults to true, so an employee that isn't found, or appears more than once, is
            // reported as current.
            Boolean ok = true;            
            string hql = String.Format(" from Empleado emp where emp.Clave = {0} ", entity.Clave);
            IList lstEmpleado = FindObjectsByQuery(hql);


            if (lstEmpleado.Count == 1)
            {
                ok = ((Empleado)lstEmpleado[0]).Vigente;
            }

            return ok;
        }

        /// <summary>
        /// Este método obtiene el nombre del empleado de acuerdo a su clave
        /// </summary>
        /// <param name="clave">Recibe la clave del empleado</param>
        /// <returns>Regresa el nombre del empleado</returns>
        public string ObtenerNombreEmpleado(int clave)
        {
            // Returns an empty name when there is no single match.
            string Nombre = "";            
            string hql = String.Format(" from Empleado emp where emp.Clave = {0} ", clave);
            IList lstEmpleado = FindObjectsByQuery(hql);


            if (lstEmpleado.Count == 1)
            {
                Nombre = ((Empleado)lstEmpleado[0]).Nombre;
            }

            return Nombre;
        }

        /// <summary>
        /// Metodo que obtiene a un empleado por medio de su clave
        /// </summary>
        /// <param name="ClaveEmpleado">Recibe la clave del empleado</param>
        /// <returns>Regresa a un empleado</returns>
        public Empleado BuscarEmpleadoPorClave(int ClaveEmpleado)
        {
            // When there is no single match, this returns a new, empty Empleado instead of null,
            // so callers must check its fields.
            Empleado entity = new Empleado();
            string hql = String.Format(" from Empleado emp where emp.Clave = {0} ", ClaveEmpleado);
            IList lstEmpleado = FindObjectsByQuery(hql);

            if (lstEmpleado.Count == 1)
            {
                entity = (Empleado)lstEmpleado[0];
            }

            return entity;
        }

        /// <summary>
        /// Metodo que obtiene el saldo de vacaciones de un empleado por medio de su clave
        /// </summary>
        /// <param name="ClaveEmpleado"> Recibe la clave del empleado</param>
        /// <returns>Regresa a el saldo de vacaciones del empleado</returns>
        public VacacionSaldo BuscarSaldoVacacionPorClave(int ClaveEmpleado)
        {
            // VacacionSaldo is matched on ATRAB; with no single match, an empty object is
            // returned.
            VacacionSaldo entity = new VacacionSaldo();
            string hql = String.Format(" from VacacionSaldo emp where emp.ATRAB= {0} ", ClaveEmpleado);
            IList lstEmpleado = FindObjectsByQuery(hql);

            if (lstEmpleado.Count == 1)
            {
                entity = (VacacionSaldo)lstEmpleado[0];
            }

            return entity;
        }

        /// <summary>
        /// Este método obtiene la antigüedad de todos los empleados de acuerdo a la consulta que mande realizar
        /// </summary>
        /// <param name="hql">Recibe la consulta a realizar</param>
        /// <returns>Regresa la lista de Empleado</returns>
        public List<Empleado> AntiguedadEmpleados(string hql)
        {
            List<Empleado> entities = new List<Empleado>();
            // The caller's query must return Empleado entities.
            entities = FindObjectsByQuery(hql).Cast<Empleado>().ToList();

            return entities;
        }
    }
}
