/*
 * Reads EmpleadoKiosko data and rebuilds per-period vacation movements through the current
 * NHibernate session. ObtenerEmpleadosVigentes runs a caller-supplied query for HistoricoNominaDTO
 * rows, then fills in cost-center and department names by matching zero-padded codes against the
 * whole CentroCosto table. ProcesarVacacionesInicioAnio and CancelarVacacionesNoDisfrutadas walk
 * the employees with no FechaBaja, replace the movement for the given period with a newly built
 * one, and save the employee. The first adds the new grant to the previous period's Saldo, while
 * the second drops that balance and records it as cancelled. Neither method opens or commits a
 * transaction itself.
 */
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
    /// Clase de acceso a datos del objeto EmpleadoKiosko
    /// </summary>
    public class EmpleadoKioskoDAO : GenericNHibernateDAO<EmpleadoKiosko, int>, IEmpleadoKioskoDAO
    {      
        #region Constructor
        /// <summary>
        /// Hands sf unchanged to the generic base constructor.
        /// </summary>
        public EmpleadoKioskoDAO(String sf)
            : base(sf)
        {
        }
        #endregion

        #region Métodos de Interfaz

        /// <summary>
        /// Este método obtiene todos los empleados que se encuentran activos e inactivos a partir de la fecha, por medio del query enviado
        /// </summary>
        /// <param name="hql">Recibe la consulta a realizar</param>
        /// <returns>Regresa la lista de HistoricoNominaDTO</returns>
        public List<HistoricoNominaDTO> ObtenerEmpleadosVigentes(string hql)
        {
            IList<CentroCosto> ccto = new List<CentroCosto>();
            List<HistoricoNominaDTO> entities = new List<HistoricoNominaDTO>();
            HistoricoNominaDTO inci = new HistoricoNominaDTO();

            // The hql must select HistoricoNominaDTO objects, because each result is cast and any
            // other type makes the cast throw.
            entities = FindObjectsByQuery(hql).Cast<HistoricoNominaDTO>().ToList();
            // All CentroCosto rows are loaded once and then filtered in memory for every employee,
            // rather than queried per row.
            hql = "select o from CentroCosto o";
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            ccto = query.List<CentroCosto>();

            // The first row's Clave length sets the padding width for every lookup, and an empty
            // CentroCosto table makes this index throw.
            string clave = ccto[0].Clave;
            
            // For example, a Clave of length 4 gives ceros "000" and the format "000#", so NCCTO 7
            // becomes "0007".
            int len = clave.Length - 1;
            string ceros = new string('0', len);
            for (int i = 0; i < entities.Count; i++)
            {
                // Level 1 rows are cost centers keyed by the padded NCCTO alone. If several rows
                // match, the last Nombre wins, and with no match ACCTONOM keeps its queried value.
                string cad = entities[i].Empleado.NCCTO.ToString(ceros + "#");
                var centros = ccto.Where(centro => (centro.Clave == cad) && centro.Nivel == 1);
                if (centros.Count() > 0)
                {
                    foreach (var centro in centros)
                    {
                        entities[i].ACCTONOM = centro.Nombre;
                    }
                }

                // Level 2 keys join the padded NCCTO and NDEP with a space, so NCCTO 7 and NDEP 12
                // give "0007 0012". ADEPNOM is then filled by the same last-match rule.
                cad = entities[i].Empleado.NCCTO.ToString(ceros + "#") + " " + entities[i].Empleado.NDEP.ToString(ceros + "#");

                var dep = ccto.Where(centro => (centro.Clave == cad) && centro.Nivel == 2);
                if (dep.Count() > 0)
                {
                    foreach (var centro in dep)
                    {
                        entities[i].ADEPNOM = centro.Nombre;
                    }
                }
            }
            // The returned list holds the same DTOs the query produced, with the names filled in
            // place.
            return entities;
        }        

        /// <summary>
        /// Este método procesa las vacaciones de todos los empleados que obtengan el inicio de su anitguedad a partir de la fecha de la aplicación
        /// </summary>
        /// <param name="periodo">Recibe el periodo</param>
        /// <param name="idUsuario">Recibe el usuario que esta ejecutando la accion</param>
        public void ProcesarVacacionesInicioAnio(int periodo, int idUsuario)
        {
            string hql;
            int antiguedad;
            int saldo = 0;
            EmpleadosMovimientosVAC em = null;
            IList<EmpleadoKiosko> empleados = new List<EmpleadoKiosko>();
            // The HQL filters on FechaBaja = null, so only employees without a leave date get
            // processed.
            hql = "select o from EmpleadoKiosko o where o.FechaBaja = null  ";
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            empleados = query.List<EmpleadoKiosko>();
            
            foreach (EmpleadoKiosko item in empleados)
            {
                // Both counters restart for each employee, so with no periodo-1 movement the
                // carried balance is 0.
                int actual = 0;
                saldo = 0;
                // An employee with no movement collection gets a new list, and the new movement
                // starts from a balance of 0.
                if (item.MovimientoVAC == null)
                {
                    item.MovimientoVAC = new List<EmpleadosMovimientosVAC>();
                    em = new EmpleadosMovimientosVAC();
                }
                else
                {
                    // A movement for the target period is marked for replacement, and one for
                    // periodo-1 supplies the balance to carry. If several match, the last one
                    // wins.
                    foreach (var mov in item.MovimientoVAC)
                    {
                        if (mov.Periodo == periodo)
                        {
                            em = mov;                            
                        }

                        if(mov.Periodo == (periodo-1))
                        {
                            saldo = mov.Saldo;
                            actual = mov.Saldo;
                        }
                    }

                    // Dropping the existing row for the period before adding the rebuilt one keeps
                    // a rerun for the same period from adding a second row.
                    if (em != null)
                    {
                        item.MovimientoVAC.Remove(em);
                    }
                                        
                    em = new EmpleadosMovimientosVAC();
                }

                // Only a positive AniosAntiguedad for the period produces a new movement and a
                // Save. Other employees are not saved here.
                antiguedad = item.AniosAntiguedad(periodo);
                if (antiguedad>0)
                {
                    // For example, a previous Saldo of 5 and DiasVAC of 12 give Saldo,
                    // PorDisfrutar and SaldoVAC 17, Anterior 5 and Actual 12.
                    saldo += item.ClaseLaboral.DiasVAC(antiguedad);
                    em.Periodo = periodo;
                    em.Canceladas = 0;
                    em.Disfrutadas = 0;
                    em.Fecha = DateTime.Now;
                    em.PorDisfrutar = saldo;
                    em.Proceso = 1;
                    em.Saldo = saldo;
                    em.Usuario = idUsuario;
                    em.Empleado = item;
                    item.MovimientoVAC.Add(em);
                    item.SaldoVAC = saldo; 
                    em.Anterior = actual;
                    em.Actual = item.ClaseLaboral.DiasVAC(antiguedad);
                    // Save is called on the employee only, and nothing is flushed or committed
                    // within this method.
                    _sf.GetCurrentSession().Save(item);
                }                                
            }
        }

        /// <summary>
        /// Este método procesa las vacaciones no disfrutadas del periodo anterior
        /// </summary>
        /// <param name="periodo">Recibe el periodo</param>
        /// <param name="idUsuario">Recibe el usuario que esta ejecutando la accion</param>
        public void CancelarVacacionesNoDisfrutadas(int periodo, int idUsuario)
        {
            string hql;
            int antiguedad;
            int saldo = 0;
            EmpleadosMovimientosVAC em = null;
            IList<EmpleadoKiosko> empleados = new List<EmpleadoKiosko>();

            // Unlike the start-of-year process, this one also requires Estado = 3. It rebuilds the
            // period's row the same way, but the previous period's balance is cancelled, not carried.
            hql = "select o from EmpleadoKiosko o where o.FechaBaja = null and o.Estado = 3";
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            empleados = query.List<EmpleadoKiosko>();

            foreach (EmpleadoKiosko item in empleados)
            {
                // The reset, the scan for the period and periodo-1 movements, and the replacement
                // of the period row work as in ProcesarVacacionesInicioAnio. Here actual ends up
                // as the balance that gets cancelled.
                int actual = 0;
                saldo = 0;
                if (item.MovimientoVAC == null)
                {
                    item.MovimientoVAC = new List<EmpleadosMovimientosVAC>();
                    em = new EmpleadosMovimientosVAC();
                }
                else
                {
                    foreach (var mov in item.MovimientoVAC)
                    {
                        if (mov.Periodo == periodo)
                        {
                            em = mov;                            
                        }

                        if (mov.Periodo == (periodo - 1))
                        {
                            saldo = mov.Saldo;
                            actual = mov.Saldo;
                        }
                    }

                    if (em != null)
                    {
                        item.MovimientoVAC.Remove(em);
                    }

                    em = new EmpleadosMovimientosVAC();
                }

                // Only employees with positive seniority for the period get a rebuilt movement and
                // are saved.
                antiguedad = item.AniosAntiguedad(periodo);
                if (antiguedad > 0)
                {
                    // Example: a previous Saldo of 5 with 10 days granted gives Anterior and
                    // Canceladas 5, and Saldo and PorDisfrutar 10.
                    saldo = item.ClaseLaboral.DiasVAC(antiguedad);
                    em.Periodo = periodo;
                    // The whole previous-period Saldo is recorded as cancelled, and Disfrutadas
                    // restarts at 0.
                    em.Canceladas = actual;
                    em.Disfrutadas = 0;
                    em.Fecha = DateTime.Now;
                    em.PorDisfrutar = saldo;
                    em.Proceso = 1;
                    em.Anterior = actual;
                    em.Actual = item.ClaseLaboral.DiasVAC(antiguedad);
                    em.Saldo = saldo;                    
                    em.Usuario = idUsuario;
                    item.MovimientoVAC.Add(em);
                    // SaldoVAC is overwritten with the new grant alone, so nothing from the
                    // previous period carries into the employee's balance.
                    item.SaldoVAC = saldo;
                    // Save is called on the employee, with no flush or commit here.
                    _sf.GetCurrentSession().Save(item);
                }
            }
        }
        #endregion
    }
}
