/*
 * Manages vacation requests. Read queries pass straight to the data-access object, while saving
 * splits one request into single-day records and charges them against the employee's vacation
 * balance. SaveSL reads the current user from the SessionManager and resolves several services
 * from the Spring context. It then walks forward from the start date, skips rest days, holidays
 * and days already booked, and stores one record for each accepted day. CambiarEstado stamps a
 * request and sends it through Update, where UpdateSL adds audit and approval data taken from the
 * session user.
 */
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosSolicitudVacacion : ServiciosBarraBotones<SolicitudVacacion, int>
       , IServiciosSolicitudVacacion
    {
        private readonly ISolicitudVacacionDAO _DAO;

        /// <summary>
        /// This session wrapper supplies UsuarioJSON and idUsuario to SaveSL and UpdateSL.
        /// </summary>
        SessionManager sm = new SessionManager();

        public ServiciosSolicitudVacacion(ISolicitudVacacionDAO dao)
            : base(dao)
        { _DAO = dao; }

        public List<SolicitudVacacion> ObtenerSolicitudesVacacionesUsuario(int idUsuario)
        {
            return _DAO.ObtenerSolicitudesVacacionesUsuario(idUsuario);
        }

        public List<SolicitudVacacion> ObtenerVacacionesUsuario(int idUsuario)
        {
            return _DAO.ObtenerVacacionesUsuario(idUsuario);
        }

        public List<SolicitudVacacion> ObtenerVacacionesPendientes(int idUsuario, int nivel)
        {
            return _DAO.ObtenerVacacionesPendientes(idUsuario, nivel);
        }

        public IList<SolicitudVacacion> FindByQueryFiltered(string query)
        {
            // The DAO always receives the fixed values 0 and 100000, and callers cannot change
            // them.
            return _DAO.FindByQueryFiltered(query, 0, 100000);
        }

        public void CambiarEstado(int idSolicitud, EnumEstadoSolicitudVacacion estado, int idSupervisor, string comentario)
        {
            // This goes through FindById and Update rather than the DAO, so the stamping in
            // UpdateSL also runs.
            var s = FindById(idSolicitud);
            s.Estado = estado;
            s.SupervisorAutoriza = new UsuarioDTO() { Id = idSupervisor };
            s.FechaAutorizacion = DateTime.Now;
            // ComentarioRechazado is written for every state, including approvals.
            s.ComentarioRechazado = comentario;
            // For Autorizado or Rechazado, UpdateSL replaces the supervisor set above with the id
            // resolved from the session user and stamps FechaAutorizacion again.
            this.Update(s);
        }

        public SolicitudVacacion Save(SolicitudVacacion entity)
        {
            return this.SaveSL(entity);
        }

        public SolicitudVacacion SaveSL(SolicitudVacacion entity)
        {
            var mensajeFechas = "";
            var primeraFecha = false;
            var totalDias = 0;
            // The requested start is kept because the loop overwrites entity.FechaInicio with the
            // first accepted day but still steps from the original date.
            var fechaInicioCopia = entity.FechaInicio;

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario serviciosUsuario = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            IServiciosDiaFestivo serviciosDiaFestivo = (IServiciosDiaFestivo)ctx.GetObject("ServiciosDiaFestivo");
            IServiciosEmpleado serviciosEmpleado = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
            IServiciosEmpleadoKiosko serviciosEmpleadoKiosko = (IServiciosEmpleadoKiosko)ctx.GetObject("ServiciosEmpleadoKiosko");

            var usuario = (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);

            // FechaInicio must be set, because .Value throws when it is null. Holidays are loaded
            // for the start year only.
            var listaFestivos = serviciosDiaFestivo.ObtenerDiasFestivosPorAnio(entity.FechaInicio.Value.Year);

            if (entity.InformacionGenerica == null) entity.InformacionGenerica = new InformacionGenerica();
            entity.InformacionGenerica.Alta = DateTime.Now;
            // CodigoPersona gets the user id resolved from the session clave, not the clave
            // itself.
            entity.InformacionGenerica.CodigoPersona = new UsuarioDTO() { Id = serviciosUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario)) };

            var empleado = serviciosEmpleado.BuscarEmpleadoPorClave(Convert.ToInt32(sm.idUsuario));
            // The first EmpleadoKiosko with a matching Clave is used. An empty result throws at
            // [0], before anything is saved.
            var empleadoKiosko = serviciosEmpleadoKiosko.FindByQueryFiltered("from EmpleadoKiosko o where o.Clave = " + empleado.Clave)[0];

            entity.Empleado = empleado;
            entity.Estado = EnumEstadoSolicitudVacacion.Pendiente;


            // replace counts skipped calendar days and i counts accepted ones, so the next
            // candidate date is start + i + replace. For example, with a Friday start, DiasTotal 2
            // and Saturday and Sunday as rest days, Friday is accepted, Saturday and Sunday raise
            // replace to 2, Monday is accepted, and the loop ends.
            var replace = 0;
            var hay = false;
            var pos = 0;
            var i = 0;
            while (i < entity.DiasTotal)
            {
                var _fechaSolicitud = fechaInicioCopia.Value.AddDays(i + replace);
                var _agregar = true;
                // Only one weekday flag can match a given date, so a rest day raises replace by
                // exactly one.
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Monday && entity.DiasDescanso.Lunes) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Tuesday && entity.DiasDescanso.Martes) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Wednesday && entity.DiasDescanso.Miercoles) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Thursday && entity.DiasDescanso.Jueves) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Friday && entity.DiasDescanso.Viernes) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Saturday && entity.DiasDescanso.Sabado) { _agregar = false; replace++; }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Sunday && entity.DiasDescanso.Domingo) { _agregar = false; replace++; }

                // Dates are compared as yyyyMMdd strings so that time-of-day parts are ignored.
                // The test runs only if the rest-day checks passed, so a skipped day is never
                // counted twice.
                if (_agregar == true) { if (listaFestivos.Where(f => f.Fecha.ToString("yyyyMMdd") == _fechaSolicitud.ToString("yyyyMMdd")).ToList().Count > 0) { _agregar = false; replace++; } }
                // A day that already has a pending or authorized request (state 2 or 3) for this
                // employee is skipped. This check matches on FechaInicio, which the single-day
                // records below set to the booked day itself.
                if (_agregar == true) { var _consulta = string.Format("from SolicitudVacacion o where o.Empleado.Clave = " + Convert.ToInt32(sm.idUsuario) + " and  (o.Estado = 2 or o.Estado = 3) and  convert(varchar,o.FechaInicio,112) = '{0}'", _fechaSolicitud.ToString("yyyyMMdd")); var _lista = this.FindByQueryFiltered(_consulta); if (_lista.Count() > 0) { _agregar = false; replace++; } }

                if (_agregar == true)
                {
                    mensajeFechas = mensajeFechas + _fechaSolicitud.ToString("dd/MM/yyy") + "\r\n";
                    // The first accepted day sets both FechaInicio and FechaFin, and later days
                    // only move FechaFin forward. The parent entity itself is never saved here; it
                    // is only returned with these dates.
                    if (primeraFecha == false) { entity.FechaInicio = _fechaSolicitud; entity.FechaFin = _fechaSolicitud; primeraFecha = true; } else { entity.FechaFin = _fechaSolicitud; }
                    totalDias++;

                    // Each accepted day becomes a separate one-day request with a new clave. It
                    // shares the parent's employee, Pendiente state and the same
                    // InformacionGenerica instance.
                    var entityTemp = new SolicitudVacacion()
                    {
                        Clave = _DAO.ObtenerClaveSiguiente(),
                        ClaveEmpleado = entity.ClaveEmpleado,
                        Empleado = entity.Empleado,
                        Estado = entity.Estado, FechaCaptura = DateTime.Now,
                        FechaInicio = _fechaSolicitud,
                        DiasTotal = 1,
                        InformacionGenerica = entity.InformacionGenerica
                    };
                    _DAO.Save(entityTemp);
                    // i advances only when a day is accepted, so skipped days never count toward
                    // DiasTotal.
                    i++;
                }
            }

            // This finds the first MovimientoVAC whose Periodo equals the year of the first
            // accepted day.
            for (int k = 0; k < empleadoKiosko.MovimientoVAC.Count; k++)
            {
                if (empleadoKiosko.MovimientoVAC[k].Periodo == entity.FechaInicio.Value.Year)
                {
                    pos = k;
                    hay = true;
                    break;
                }
            }

            // With a matching period, totalDias is added to Disfrutadas and subtracted from both
            // that period's Saldo and SaldoVAC. For example, Saldo 10 and SaldoVAC 12 with 2 days
            // become 8 and 10. Without a match the balances are unchanged, but the kiosk employee
            // is still updated.
            if (hay == true)
            {
                empleadoKiosko.MovimientoVAC[pos].Disfrutadas = empleadoKiosko.MovimientoVAC[pos].Disfrutadas + totalDias;
                empleadoKiosko.MovimientoVAC[pos].Saldo = empleadoKiosko.MovimientoVAC[pos].Saldo - totalDias;
                empleadoKiosko.SaldoVAC = empleadoKiosko.SaldoVAC - totalDias;
            }
            serviciosEmpleadoKiosko.Update(empleadoKiosko);
            return entity;
        }

        public SolicitudVacacion FindById(int id)
        {
            return this.FindByIdSL(id);
        }

        public SolicitudVacacion FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<SolicitudVacacion> FindAll()
        {
            return this.FindAllSL();
        }

        public IList<SolicitudVacacion> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public SolicitudVacacion Update(SolicitudVacacion entity)
        {
            return this.UpdateSL(entity);
        }

        public SolicitudVacacion UpdateSL(SolicitudVacacion entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario serviciosUsuario = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            IServiciosEmpleadoKiosko serviciosEmpleadoKiosko = (IServiciosEmpleadoKiosko)ctx.GetObject("ServiciosEmpleadoKiosko");

            // InformacionGenerica is created if it is missing so that the Cambio stamp has an
            // object to write to.
            if (entity.InformacionGenerica == null) entity.InformacionGenerica = new InformacionGenerica();
            entity.InformacionGenerica.Cambio = DateTime.Now;
            // Only Autorizado or Rechazado record an approver, taken from the session user. Other
            // states only refresh Cambio.
            if (entity.Estado == EnumEstadoSolicitudVacacion.Autorizado || entity.Estado == EnumEstadoSolicitudVacacion.Rechazado)
            {
                entity.SupervisorAutoriza = new UsuarioDTO() { Id = serviciosUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario)) };
                entity.FechaAutorizacion = DateTime.Now;
            }

            return _DAO.Update(entity);
        }

        public void Delete(SolicitudVacacion entity)
        {
            this.DeleteSL(entity);
        }

        public void DeleteSL(SolicitudVacacion entity)
        {
            // Removal goes through MakeTransient. The employee's vacation balances are not
            // restored here.
            _DAO.MakeTransient(entity);
        }
    }
}
