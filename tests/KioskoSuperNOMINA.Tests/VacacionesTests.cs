/*
 * Exercises the vacation endpoints end to end over HTTP. Each test builds fresh people with Equipo
 * (or Rollo), logs one of them in with Sesion and posts what the client would post. It then checks
 * the reply against what VacacionesFixtura reads back from the tables, the mail box and the PDF
 * viewer. A request of several days becomes one tblSolicitudVacacion row per working day, and each
 * row takes one day from SaldoVAC. Rows appear in state 2 when pending, 3 when authorized, 5 when
 * cancelled and 99 when outside the pending and authorized lists. Printouts are checked by first
 * saving report parameters and then reading Reportes/Visualizador on the same session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static KioskoSuperNOMINA.Tests.VacacionesFixtura;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Vacations (Configuracion/*Vacacion*, holidays, year roll-over, vacation table by job class and their printouts),
    /// over HTTP with the parameters the Silverlight client sends. Each test makes its own people (VacacionesFixtura).
    /// </summary>
    public class VacacionesTests
    {
        /// <summary>
        /// Only its year is used: the holiday endpoints are expected to return the current year's
        /// calendar, so the test holiday goes on 31 December of that year.
        /// </summary>
        private static readonly DateTime Hoy = DateTime.Today;

        // ---- Employee: requests, list, balance, holidays ----

        [Fact]
        public void UnaSolicitudAvisaASusSupervisoresYAlEmpleadoYLaMismaFechaOtraVezSeRechaza()
        {
            // Tests whose endpoint sends mail set the mail server up first, because CorreosA later
            // reads the mails it has taken in.
            Correos.ConfigurarServidor();
            // The default balance is 10, in a row of the fixture's own year, so every balance
            // below starts from 10.
            var eq = new Equipo();
            // A comment that makes the Base64 hold a '+', which the client sends as "_mas_".
            string solicitud = Solicitud(eq.Viernes, 1, comentario: "ida>");
            // The loop keeps appending '>' characters to the comment until the Base64 of the JSON
            // holds a '+'. The post below then really goes through the "_mas_" replacement in
            // Cliente. With i = 0 nothing is appended, so the loop ends on the first comment that
            // works.
            for (int i = 0; !Kiosko.B64(solicitud).Contains("+"); i++)
                solicitud = Solicitud(eq.Viernes, 1, comentario: "ida>" + new string('>', i));
            // This is taken before the post, so CorreosA counts only the mails of this request.
            DateTime desde = DateTime.Now;

            using (var kiosko = Sesion(eq.Empleado))
            {
                // The request is one day on the fixture's Friday, Base64-encoded the way the
                // client sends it.
                string respuesta = kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(solicitud));
                // The reply names both supervisors before the requester, each with the
                // "vac"-and-number address that NuevaPersona gave them.
                Assert.Equal("{success:true,message:'" +
                    "Notificación enviada a Supervisor : SARA SUPERVISORA ( " + eq.Supervisor.Email + ") \r\n" +
                    "Notificación enviada a Supervisor : SERGIO SUPERVISOR ( " + eq.Supervisor2.Email + ") \r\n" +
                    "Notificación enviada a Solicitante: ANA EMPLEADA ( " + eq.Empleado.Email + ") \r\n'}", respuesta);
                // Exactly one mail goes to each notified person, and none is repeated.
                Assert.Single(CorreosA(eq.Supervisor.Email, desde));
                Assert.Single(CorreosA(eq.Supervisor2.Email, desde));
                Assert.Single(CorreosA(eq.Empleado.Email, desde));
                // A one-day request yields a single row on its start date, in state 2.
                Assert.Equal(new[] { Tuple.Create(eq.Viernes, 2) }, Dias(eq.Empleado));

                // The same start date sent a second time is refused with this message, and no
                // second row is written.
                Assert.Equal("{success:false,message:'La fecha de solicitud ya ha sido capturada anteriormente por favor verifique.'}",
                    kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(solicitud)));
                Assert.Single(Dias(eq.Empleado));
            }
        }

        [Fact]
        public void LaListaDelEmpleadoTraeSuSaldoSusDiasDeDescansoYSusSolicitudesPendientesOAutorizadas()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
            {
                // Three days from the Friday, resting on Saturday and Sunday, land on Friday,
                // Monday (+3) and Tuesday (+4). The balance goes from 10 to 7.
                kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(Solicitud(eq.Viernes, 3)));
                // This moves the Tuesday row out of the pending and authorized states, so the list
                // must leave it out.
                BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 99 where Id = @p0", IdSolicitud(eq.Empleado, eq.Viernes.AddDays(4)));

                // No parameter is sent: the session decides whose list comes back.
                string lista = kiosko.Post("Configuracion/ObtenerSolicitudesVacacionesUsuario");
                // The reply is the balance, '@', the job class's rest options and then the JSON
                // array. Here that is 10 − 3 = 7 and "SNNNNNSS".
                Assert.StartsWith("7@SNNNNNSS[{", lista);
                Assert.Contains("\"FechaInicio\":\"" + Fecha(eq.Viernes) + "\"", lista);
                Assert.Contains("\"FechaInicio\":\"" + Fecha(eq.Viernes.AddDays(3)) + "\"", lista);
                Assert.DoesNotContain("\"FechaInicio\":\"" + Fecha(eq.Viernes.AddDays(4)) + "\"", lista);
            }
        }

        [Fact]
        public void EliminarUnaSolicitudDevuelveSuDiaAlSaldo()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
            {
                // Two days fall on Friday and the following Monday, and the balance goes from 10
                // to 8.
                kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(Solicitud(eq.Viernes, 2)));
                Assert.Equal(8, SaldoVAC(eq.Empleado));

                // The parameter carries the Id of the Friday's request row.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/EliminarSolicitudVacaciones",
                    "idSolicitudVacaciones", IdSolicitud(eq.Empleado, eq.Viernes).ToString()));
                // Only the Monday row is left, still pending.
                Assert.Equal(new[] { Tuple.Create(eq.Viernes.AddDays(3), 2) }, Dias(eq.Empleado));
                Assert.Equal(9, SaldoVAC(eq.Empleado));
                // The values are Anterior 0, Actual 10, Disfrutadas 1, Canceladas 0, Saldo 9 and
                // Usuario 0. The year's row counts only the remaining day as taken.
                Assert.Equal(new[] { 0, 10, 1, 0, 9, 0 }, Movimiento(eq.Empleado.IdKiosko, eq.Anio));
            }
        }

        [Fact]
        public void ObtenerVacacionesUsuarioTraeLasSolicitudesDelEmpleadoEnCualquierEstado()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
            {
                kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(Solicitud(eq.Viernes, 2)));
                // State 99 keeps the row out of ObtenerSolicitudesVacacionesUsuario, but this
                // endpoint must still return it.
                BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 99 where Id = @p0", IdSolicitud(eq.Empleado, eq.Viernes));

                string lista = kiosko.Post("Configuracion/ObtenerVacacionesUsuario");
                Assert.StartsWith("[{", lista);
                Assert.Contains("\"Estado\":99,\"FechaAutorizacion\":null,\"FechaCaptura\"", lista);
                Assert.Contains("\"FechaInicio\":\"" + Fecha(eq.Viernes.AddDays(3)) + "\"", lista);
                // Splitting on the employee's number followed by the next property counts his
                // request objects: the pieces minus one, here 2 (Friday and Monday).
                Assert.Equal(2, lista.Split(new[] { "\"Clave\":" + eq.Empleado.Clave + ",\"EstadoNacimientoClave\"" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void BuscarSaldoVacacionPorClaveTraeElSaldoDeLaNomina()
        {
            var eq = new Equipo();
            // The payroll balance row has fractional values, so the test can see how the endpoint
            // writes them.
            BaseDatos.Ejecutar("insert into [Saldo Vacaciones] (ATRAB, AUNSA, AIMPO) values (@p0, 7.5, 1234.5)", eq.Empleado.Clave);
            // The expected JSON writes both amounts with two decimals and repeats the employee's
            // number as Clave.
            using (var kiosko = Sesion(eq.Empleado))
                Assert.Equal("{\"AIMPO\":1234.50,\"ATRAB\":" + eq.Empleado.Clave + ",\"AUNSA\":7.50,\"Clave\":" + eq.Empleado.Clave + "}",
                    kiosko.Post("Configuracion/BuscarSaldoVacacionPorClave", "ClaveEmpleado", eq.Empleado.Clave.ToString()));
        }

        [Fact]
        public void ObtenerDiasFestivosTraeLosDelAnioEnCurso()
        {
            var eq = new Equipo();
            // ConFestivo uses the year as the calendar's Clave. The motive it hands over is
            // unique, so Entre can pick this holiday's object out of the whole list.
            ConFestivo(Hoy.Year, new DateTime(Hoy.Year, 12, 31), motivo =>
            {
                using (var kiosko = Sesion(eq.Empleado))
                    Assert.Contains("{\"Fecha\":\"" + Fecha(new DateTime(Hoy.Year, 12, 31)) + "\",\"Id\":",
                        Entre(kiosko.Post("Configuracion/ObtenerDiasFestivos"), motivo));
            });
        }

        [Fact]
        public void ObtenerFestivosEjercicioTraeLosDelAnioEnCurso()
        {
            var eq = new Equipo();
            // The same holiday and the same check as the previous test are run against the second
            // endpoint.
            ConFestivo(Hoy.Year, new DateTime(Hoy.Year, 12, 31), motivo =>
            {
                using (var kiosko = Sesion(eq.Empleado))
                    Assert.Contains("{\"Fecha\":\"" + Fecha(new DateTime(Hoy.Year, 12, 31)) + "\",\"Id\":",
                        Entre(kiosko.Post("Configuracion/ObtenerFestivosEjercicio"), motivo));
            });
        }

        [Fact]
        public void GuardarActualizarVacacionesGuardaLaSolicitudYLaActualizaTalCual()
        {
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
            {
                // GuardarActualizarVacaciones returns the saved request. For one day from a
                // Friday, FechaFin equals FechaInicio, the state is 2 and the balance drops to 9.
                string guardada = kiosko.Post("Configuracion/GuardarActualizarVacaciones", "objEntity", Cliente(Solicitud(eq.Viernes, 1)));
                Assert.Contains("\"Estado\":2", guardada);
                Assert.Contains("\"FechaFin\":\"" + Fecha(eq.Viernes) + "\"", guardada);
                Assert.Equal(9, SaldoVAC(eq.Empleado));

                int id = IdSolicitud(eq.Empleado, eq.Viernes);
                // An update names the existing Id and moves the start to the Monday. The employee
                // is given by payroll number, and the person by tblUsuario Id.
                string cambio = "{\"Id\":" + id + ",\"Clave\":1,\"Empleado\":{\"Id\":" + eq.Empleado.Clave + "},\"FechaInicio\":\"" +
                    Fecha(eq.Viernes.AddDays(3)) + "\",\"DiasTotal\":1,\"Estado\":2,\"InformacionGenerica\":{\"Comentario\":\"cambiada\"," +
                    "\"CodigoPersona\":{\"Id\":" + eq.Empleado.Id + "}}}";
                Assert.Contains("\"Comentario\":\"cambiada\"", kiosko.Post("Configuracion/GuardarActualizarVacaciones", "objEntity", Cliente(cambio)));
                // The same row is moved rather than a second one added: there is one row, on the
                // Monday, in state 2.
                Assert.Equal(new[] { Tuple.Create(eq.Viernes.AddDays(3), 2) }, Dias(eq.Empleado));
                Assert.Equal("cambiada", BaseDatos.Escalar("select Comentario from tblSolicitudVacacion where Id = @p0", id));
            }
        }

        [Fact]
        public void EliminarVacacionesBorraLaSolicitud()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
            {
                kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(Solicitud(eq.Viernes, 1)));
                // Here the parameter named "Clave" carries the request row's Id.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/EliminarVacaciones", "Clave", IdSolicitud(eq.Empleado, eq.Viernes).ToString()));
                Assert.Empty(Dias(eq.Empleado));
            }
        }

        // ---- Supervisor: pending requests, authorization ----

        [Fact]
        public void ElSupervisorVeLasSolicitudesPendientesDeQuienesLoNombranNadaMas()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            // This employee names only Supervisor2, as his supervisor 1, so his request must not
            // reach eq.Supervisor's list.
            Persona otro = eq.NuevoEmpleado("OTRO EMPLEADO", eq.Supervisor2.Id, null, 10);
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 2));
            Solicitar(otro, Solicitud(eq.Viernes, 1));
            // The Friday is authorized by hand, so of the employee's two rows only Monday stays
            // pending.
            BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 3 where Id = @p0", IdSolicitud(eq.Empleado, eq.Viernes));

            using (var kiosko = Sesion(eq.Supervisor))
            {
                // No parameter is sent: the list is the session supervisor's.
                string pendientes = kiosko.Post("Configuracion/ObtenerVacacionesPendientes");
                // Rows are matched by request Id in the JSON; the trailing comma keeps one Id from
                // matching the start of a longer one.
                Assert.Contains("\"Id\":" + IdSolicitud(eq.Empleado, eq.Viernes.AddDays(3)) + ",", pendientes);
                Assert.DoesNotContain("\"Id\":" + IdSolicitud(eq.Empleado, eq.Viernes) + ",", pendientes);
                // otro's payroll number must not appear as a Clave anywhere in the list.
                Assert.DoesNotContain("\"Clave\":" + otro.Clave + ",", pendientes);
            }
        }

        [Fact]
        public void ObtenerPVACPendienteTraeLasPendientesDelSupervisorIndicado()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            Persona otro = eq.NuevoEmpleado("OTRO EMPLEADO", eq.Supervisor2.Id, null, 10);
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 1));
            Solicitar(otro, Solicitud(eq.Viernes, 1));

            using (var kiosko = Sesion(eq.Supervisor2))
            {
                // The session is Supervisor2's, but the list follows _idUsuario, which carries
                // Supervisor's payroll number rather than his tblUsuario Id. The employee names
                // Supervisor as his supervisor 1; otro does not.
                string pendientes = kiosko.Post("Configuracion/ObtenerPVACPendiente", "_idUsuario", eq.Supervisor.Clave.ToString());
                Assert.Contains("\"Id\":" + IdSolicitud(eq.Empleado, eq.Viernes) + ",", pendientes);
                Assert.DoesNotContain("\"Clave\":" + otro.Clave + ",", pendientes);
            }
        }

        [Fact]
        public void AutorizarUnaSolicitudGuardaQuienLaAutorizoYAvisaAlEmpleado()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 1));
            int id = IdSolicitud(eq.Empleado, eq.Viernes);
            DateTime desde = DateTime.Now;

            using (var kiosko = Sesion(eq.Supervisor))
            {
                // Estado 3 authorizes the request. The date travels as dd/MM/yyyy and the employee
                // as his payroll number.
                Assert.Equal("{success:true,message:'Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : ANA EMPLEADA correo : " +
                    eq.Empleado.Email + "'}", kiosko.Post("Configuracion/CambiarEstadoSolicitudVacacion", "idSolicitud", id.ToString(), "estado", "3",
                    "comentario", "que descanses", "idEmpleado", eq.Empleado.Clave.ToString(), "fecha", eq.Viernes.ToString("dd/MM/yyyy")));
                var fila = Filas("select Estado, IdSupervisorAutoriza, ComentarioRechazado from tblSolicitudVacacion where Id = @p0", id)[0];
                // The authorizer is stored as the session user's tblUsuario Id. The comment goes
                // into ComentarioRechazado even when the request is authorized.
                Assert.Equal(new object[] { 3, eq.Supervisor.Id, "que descanses" }, fila);
                // The balance is still 9: the day was taken when the request was made, and
                // authorizing does not take it again.
                Assert.Equal(9, SaldoVAC(eq.Empleado));
                // Once authorized, the row drops out of the supervisor's pending list.
                Assert.DoesNotContain("\"Id\":" + id + ",", kiosko.Post("Configuracion/ObtenerVacacionesPendientes"));
                Assert.Single(CorreosA(eq.Empleado.Email, desde, texto: "fue cambiado a Autorizado"));
            }
        }

        [Fact]
        public void CambiarEstadoSolicitudVacacionesCambiaSoloLasMarcadasYAvisaACadaEmpleado()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 2));
            DateTime lunes = eq.Viernes.AddDays(3);
            // These are the two rows of one request, Friday and Monday.
            int marcada = IdSolicitud(eq.Empleado, eq.Viernes), otra = IdSolicitud(eq.Empleado, lunes);
            DateTime desde = DateTime.Now;

            using (var kiosko = Sesion(eq.Supervisor))
            {
                // Lote marks only the Friday, so the reply has one line numbered "1.-" and a count
                // of 1.
                Assert.Equal("{success:true,message:'1.- Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : ANA EMPLEADA correo : " +
                    eq.Empleado.Email + "\r\n1 Solicitud(es) actualizada(s)'}",
                    kiosko.Post("Configuracion/CambiarEstadoSolicitudVacaciones", "objEntity", Lote(eq.Empleado, marcada, eq.Viernes, otra, lunes), "estado", "3"));
                // Monday stays pending because its item was sent unmarked.
                Assert.Equal(new[] { Tuple.Create(eq.Viernes, 3), Tuple.Create(lunes, 2) }, Dias(eq.Empleado));
                Assert.Single(CorreosA(eq.Empleado.Email, desde, texto: "fue cambiado a Autorizado"));

                // Cancelling in a batch gives the day back to the balance of its year, and to the total of all years.
                NuevoMovimiento(eq.Empleado.IdKiosko, eq.Anio - 1, 0, 5, 0, 5);
                // This keeps SaldoVAC equal to the sum of both year rows: 8 + 5 = 13 before the
                // cancel.
                BaseDatos.Ejecutar("update tblEmpleadoKiosko set SaldoVAC = SaldoVAC + 5 where Id = @p0", eq.Empleado.IdKiosko);
                // The arguments are swapped, so now the Monday carries the mark; state 5 cancels
                // it.
                kiosko.Post("Configuracion/CambiarEstadoSolicitudVacaciones", "objEntity", Lote(eq.Empleado, otra, lunes, marcada, eq.Viernes), "estado", "5");
                Assert.Equal(new[] { Tuple.Create(eq.Viernes, 3), Tuple.Create(lunes, 5) }, Dias(eq.Empleado));
                // The cancelled day is added back: 13 + 1 = 14.
                Assert.Equal(14, SaldoVAC(eq.Empleado));
                // The day returns to eq.Anio's row, the year of the request, giving Disfrutadas 1
                // and Saldo 9 while Canceladas stays 0.
                Assert.Equal(new[] { 0, 10, 1, 0, 9, 0 }, Movimiento(eq.Empleado.IdKiosko, eq.Anio));
            }
        }

        [Fact]
        public void EnviarCorreoSolicitudVacacionAvisaAlEmpleadoDelEstadoDeSuSolicitud()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            // No request is created. The check rests on the mail text, which carries the fecha
            // parameter and, for estado 99, the word Rechazado.
            DateTime desde = DateTime.Now;
            using (var kiosko = Sesion(eq.Supervisor))
                Assert.Equal("{success:true,message:'Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : ANA EMPLEADA correo : " +
                    eq.Empleado.Email + "'}", kiosko.Post("Configuracion/enviarCorreoSolicitudVacacion", "idSolicitud", "1", "estado", "99",
                    "comentario", "", "idEmpleado", eq.Empleado.Clave.ToString(), "fecha", "06/03/2100"));
            Assert.Single(CorreosA(eq.Empleado.Email, desde, texto: "El estatus de la vacación solicitada el día 06/03/2100 fue cambiado a Rechazado"));
        }

        // ---- Year roll-over ----

        [Fact]
        public void ElInicioDeAnioDaLosDiasDeLaAntiguedadMasElSaldoAnterior()
        {
            using (var rollo = new Rollo())
            {
                using (var kiosko = Sesion(rollo.Supervisor))
                    Assert.Equal("{success:true}", kiosko.Post("Configuracion/ProcesarVacacionesNuevoAnio",
                        "periodo", rollo.Periodo.ToString(), "IdUsuario", rollo.Supervisor.Id.ToString()));

                // Anterior, Actual, Disfrutadas, Canceladas, Saldo, Usuario: 5 years give 10 days, plus 4 left from last year.
                Assert.Equal(new[] { 4, 10, 0, 0, 14, rollo.Supervisor.Id }, Movimiento(rollo.Antiguo.IdKiosko, rollo.Periodo));
                // SaldoVAC becomes the new row's Saldo, 4 + 10.
                Assert.Equal(14, SaldoVAC(rollo.Antiguo));
                // Nuevo was hired 3 years before, so he gets 5 + 3 = 8 days. Anterior is 0 because
                // he has no row for the year before.
                Assert.Equal(new[] { 0, 8, 0, 0, 8, rollo.Supervisor.Id }, Movimiento(rollo.Nuevo.IdKiosko, rollo.Periodo));
                // SinAnio was hired on 15 January of the period itself, so he gets no row and his
                // SaldoVAC stays at the 3 he started with.
                Assert.Null(Movimiento(rollo.SinAnio.IdKiosko, rollo.Periodo));
                Assert.Equal(3, SaldoVAC(rollo.SinAnio));
            }
        }

        [Fact]
        public void CancelarVacacionesNuevoAnioCancelaElSaldoQueQuedabaDelAnioAnterior()
        {
            using (var rollo = new Rollo())
            {
                using (var kiosko = Sesion(rollo.Supervisor))
                    Assert.Equal("{success:true}", kiosko.Post("Configuracion/CancelarVacacionesNuevoAnio",
                        "periodo", rollo.Periodo.ToString(), "IdUsuario", rollo.Supervisor.Id.ToString()));

                // Cancelling keeps Anterior 4 and Actual 10 but writes the 4 days left into
                // Canceladas, so Saldo is 14 − 4 = 10.
                Assert.Equal(new[] { 4, 10, 0, 4, 10, rollo.Supervisor.Id }, Movimiento(rollo.Antiguo.IdKiosko, rollo.Periodo));
                Assert.Equal(10, SaldoVAC(rollo.Antiguo));
                // Nuevo had nothing left from the year before, so cancelling leaves his 8 days
                // untouched.
                Assert.Equal(new[] { 0, 8, 0, 0, 8, rollo.Supervisor.Id }, Movimiento(rollo.Nuevo.IdKiosko, rollo.Periodo));
                // Only the records in state 3 are processed.
                Assert.Null(Movimiento(rollo.Pendiente.IdKiosko, rollo.Periodo));
            }
        }

        // ---- Vacation table by job class ----

        [Fact]
        public void BuscarClaseLaboralPorClaveTraeSuTablaYSusDiasDeDescanso()
        {
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Supervisor))
            {
                string clase = kiosko.Post("Configuracion/BuscarClaseLaboralPorClave", "ClaveClase", eq.ClaseClave.ToString());
                // NuevaClase pads each of the 50 numbers to nine characters plus a space. The
                // table therefore starts with eight spaces and 6, then 7 and 8 for years 1 to 3.
                Assert.StartsWith("{\"Clave\":" + eq.ClaseClave + ",\"Dias\":\"        6         7         8 ", clase);
                // The reply ends with the class's Id, its name, the rest options and Tipo 0, as
                // NuevaClase stored them.
                Assert.EndsWith(",\"Id\":" + eq.IdClase + ",\"Nombre\":\"Clase " + eq.ClaseClave + "\",\"Opciones\":\"SNNNNNSS\",\"Tipo\":0}", clase);
            }
        }

        [Fact]
        public void BuscarTablaVacacionesPorUsuarioTraeLaClaseLaboralDelEmpleado()
        {
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Empleado))
                Assert.EndsWith(",\"Id\":" + eq.IdClase + ",\"Nombre\":\"Clase " + eq.ClaseClave + "\",\"Opciones\":\"SNNNNNSS\",\"Tipo\":0}",
                    kiosko.Post("Configuracion/BuscarTablaVacacionesPorUsuario", "idUsuario", eq.Empleado.Clave.ToString()));
        }

        [Fact]
        public void GuardarActualizarClaseLaboralGuardaUnaClaseNuevaYLaCambia()
        {
            // This is a free number for the class saved below; nothing is inserted under it until
            // the first post.
            int clave = ClaveLibre();
            var eq = new Equipo();
            // Ten characters for the first year plus 490 spaces make 500, the same width as
            // NuevaClase's 50 entries of ten.
            string dias = "        15" + new string(' ', 490);
            using (var kiosko = Sesion(eq.Supervisor))
            {
                // Id 0 makes the endpoint insert a new class; like every object, it travels
                // Base64-encoded through Cliente.
                string nueva = "{\"Id\":0,\"Clave\":" + clave + ",\"Nombre\":\"Sindicalizados\",\"Dias\":\"" + dias + "\",\"Tipo\":1,\"Opciones\":\"SNNNNNNS\"}";
                Assert.Contains("\"Nombre\":\"Sindicalizados\"", kiosko.Post("Configuracion/GuardarActualizarClaseLaboral", "objEntity", Cliente(nueva)));
                int id = (int)BaseDatos.Escalar("select Id from tblClaseLaboral where Clave = @p0", clave);

                // The second post names the new Id and changes only Opciones.
                string cambio = nueva.Replace("\"Id\":0", "\"Id\":" + id).Replace("SNNNNNNS", "SNNNNNSS");
                kiosko.Post("Configuracion/GuardarActualizarClaseLaboral", "objEntity", Cliente(cambio));
                // Single() also shows the update changed the row in place rather than adding a
                // second row with the same number.
                Assert.Equal(new object[] { "Sindicalizados", dias, 1, "SNNNNNSS" },
                    Filas("select Nombre, Dias, Tipo, Opciones from tblClaseLaboral where Clave = @p0", clave).Single());
            }
        }

        // ---- Printouts ----

        [Fact]
        public void ElFormatoDeVacacionesImprimeLosDiasAutorizadosYElSaldo()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            // The request covers Friday and Monday. The Friday is then authorized by hand, leaving
            // one day authorized and one pending.
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 2));
            BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 3 where Id = @p0", IdSolicitud(eq.Empleado, eq.Viernes));
            using (var kiosko = Sesion(eq.Empleado))
            {
                // The server prints the requests of the session's own user; the client sends only the balance.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosFormatoVacacion", "saldo", "8"));
                // Impreso reads the viewer's PDF on this same session and returns its text
                // strings.
                List<string> impreso = Impreso(kiosko);
                Assert.Contains(eq.Empleado.Clave + " ANA EMPLEADA", impreso);
                // The year printed is eq.Anio, the year of both the requests and the balance row.
                Assert.Contains(eq.Anio.ToString(), impreso);
                Assert.Contains("1", impreso);
                // 8 is the balance the client sent in the parameter.
                Assert.Contains("8", impreso);
            }
        }

        [Fact]
        public void ElReporteDeVacacionesImprimeLosMovimientosDelPeriodo()
        {
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Supervisor))
            {
                // The HQL is narrowed to this employee and the fixture's year, so only his
                // movement row is printed.
                string hql = "from EmpleadosMovimientosVAC  where Periodo = " + eq.Anio + " and Empleado.Clave = " + eq.Empleado.Clave + " order by  Empleado.Clave";
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosReporteVacaciones",
                    "Hql", Cliente(hql), "orden", "1", "fecha", "31/12/" + eq.Anio));
                List<string> impreso = Impreso(kiosko);
                Assert.Contains("Fecha de corte: 31/12/" + eq.Anio, impreso);
                Assert.Contains(eq.Empleado.Clave.ToString(), impreso);
                // The kiosk record's surname is "VAC" and the number, so a printed name starting
                // with it belongs to this employee.
                Assert.Contains(impreso, t => t.StartsWith("VAC" + eq.Empleado.Clave));
                // 01/01/2000 is the hire date that NuevoEmpleado gave him.
                Assert.Contains("01/01/2000", impreso);
                Assert.Contains("Total registros:", impreso);
            }
        }

        [Fact]
        public void LaListaDeSolicitudesSeImprimeConSusEstados()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            Solicitar(eq.Empleado, Solicitud(eq.Viernes, 2));
            BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 3 where Id = @p0", IdSolicitud(eq.Empleado, eq.Viernes));
            using (var kiosko = Sesion(eq.Supervisor))
            {
                Imprimir(kiosko, "SolicitudVacacion", "from SolicitudVacacion where Empleado.Clave = " + eq.Empleado.Clave + " order by Clave asc",
                    "SOLICITUDES DE VACACIONES");
                List<string> impreso = Impreso(kiosko);
                Assert.Contains("SOLICITUDES DE VACACIONES", impreso);
                // One line is printed per request row, so the number and name appear twice.
                Assert.Equal(2, impreso.Count(t => t == eq.Empleado.Clave + " ANA EMPLEADA"));
                Assert.Contains(eq.Viernes.ToString("dd/MM/yyyy"), impreso);
                Assert.Contains(eq.Viernes.AddDays(3).ToString("dd/MM/yyyy"), impreso);
                // The Friday, in state 3, prints as Autorizado, and the untouched Monday, in state
                // 2, as Pendiente.
                Assert.Contains("Autorizado", impreso);
                Assert.Contains("Pendiente", impreso);
            }
        }

        [Fact]
        public void LosDiasFestivosSeImprimen()
        {
            var eq = new Equipo();
            // The holiday goes in the calendar of the fixture's year, on its first Friday of
            // March.
            ConFestivo(eq.Anio, eq.Viernes, motivo =>
            {
                using (var kiosko = Sesion(eq.Supervisor))
                {
                    Imprimir(kiosko, "DiaFestivoDetalle", "from DiaFestivoDetalle where DiaFestivo.Clave = " + eq.Anio + " order by Fecha asc", "DÍAS FESTIVOS");
                    List<string> impreso = Impreso(kiosko);
                    Assert.Contains(motivo, impreso);
                    Assert.Contains(eq.Viernes.ToString("dd/MM/yyyy"), impreso);
                    // MARZO is the month name printed for that March date.
                    Assert.Contains("MARZO", impreso);
                }
            });
        }

        [Fact]
        public void LasClasesLaboralesSeImprimenConSuTabla()
        {
            var eq = new Equipo();
            using (var kiosko = Sesion(eq.Supervisor))
            {
                Imprimir(kiosko, "ClaseLaboral", "from ClaseLaboral where Clave = " + eq.ClaseClave, "INSTALACIÓN DE CLASES LABORALES");
                List<string> impreso = Impreso(kiosko);
                Assert.Contains("Clase " + eq.ClaseClave, impreso);
                // Opciones "SNNNNNSS" prints its rest days as "Sábado, Domingo".
                Assert.Contains("Sábado, Domingo", impreso);
                // The table prints "year: days" pairs, starting at 1: 6 from the 5+n rule.
                Assert.Contains(impreso, t => t.StartsWith("1: 6   2: 7   3: 8   4: 9   5: 10   6: 11"));
            }
        }

        // ---- Helpers ----

        /// <summary>
        /// The year roll-over's people, in a period of their own long ago (other kiosk records started later, so they get
        /// no seniority for it): one hired 5 years before with 4 days left last year, one hired 3 years before, one hired
        /// in the period itself, and one not yet in state 3. Afterwards they are given a leaving date, so later roll-overs
        /// pass them by.
        /// </summary>
        private class Rollo : IDisposable
        {
            public readonly int Periodo;
            public readonly Persona Supervisor, Antiguo, Nuevo, SinAnio, Pendiente;

            public Rollo()
            {
                var eq = new Equipo();
                Supervisor = eq.Supervisor;
                // The period is 1930 + ClaseClave % 40, so it falls between 1930 and 1969.
                Periodo = 1930 + eq.ClaseClave % 40;
                Antiguo = Contratado(eq, new DateTime(Periodo - 5, 3, 1), 4, 3);
                // This is the row of the year before: 12 days given, 8 taken and 4 left. The
                // roll-over carries the 4 as Anterior, and the cancel moves them to Canceladas.
                NuevoMovimiento(Antiguo.IdKiosko, Periodo - 1, 0, 12, 8, 4);
                Nuevo = Contratado(eq, new DateTime(Periodo - 3, 6, 1), 0, 3);
                SinAnio = Contratado(eq, new DateTime(Periodo, 1, 15), 3, 3);
                // Pendiente has the same hire date as Nuevo but kiosk state 2, so only the state
                // filter can tell the two apart.
                Pendiente = Contratado(eq, new DateTime(Periodo - 3, 6, 1), 0, 2);
            }

            public void Dispose()
            {
                // The leaving date is set only on the four records Rollo made; the Supervisor
                // belongs to the Equipo and keeps none.
                foreach (Persona p in new[] { Antiguo, Nuevo, SinAnio, Pendiente })
                    BaseDatos.Ejecutar("update tblEmpleadoKiosko set FechaBaja = @p0 where Id = @p1", DateTime.Today, p.IdKiosko);
            }

            private static Persona Contratado(Equipo eq, DateTime ingreso, int saldo, int estado)
            {
                // All four share one name; the tests tell them apart only by their numbers and
                // kiosk Ids.
                Persona p = NuevaPersona("ANTONIO ANTIGUO", eq.IdPerfilEmpleado, null, null);
                p.IdKiosko = NuevoKiosko(p.Clave, ingreso, eq.IdClase, saldo, estado);
                return p;
            }
        }

        /// <summary>A batch as the supervisor's list sends it: the first request marked (DiasSeptimo 1), the second not.</summary>
        private static string Lote(Persona p, int marcada, DateTime diaMarcada, int otra, DateTime diaOtra)
        {
            // DiasSeptimo carries the mark: 1 for the item to change, 0 for one sent along
            // unchanged. The person is given both by tblUsuario Id and by payroll number.
            Func<int, DateTime, int, string> item = (id, dia, marca) => "{\"Id\":" + id + ",\"DiasSeptimo\":" + marca + ",\"FechaInicio\":\"" + Fecha(dia) +
                "\",\"InformacionGenerica\":{\"CodigoPersona\":{\"Id\":" + p.Id + ",\"Clave\":" + p.Clave + "}}}";
            // The item passed first is always the marked one, so swapping the arguments swaps
            // which request changes.
            return "[" + item(marcada, diaMarcada, 1) + "," + item(otra, diaOtra, 0) + "]";
        }

        /// <summary>The JSON object of the list that holds the text.</summary>
        private static string Entre(string lista, string texto)
        {
            int i = lista.IndexOf(texto);
            // If the text is missing, the test fails with the whole list as its message.
            Assert.True(i >= 0, lista);
            // This takes everything from the last '{' before the match to the first '}' after it.
            // That is the whole object only when no nested object lies around the text.
            return lista.Substring(lista.LastIndexOf('{', i), lista.IndexOf('}', i) - lista.LastIndexOf('{', i) + 1);
        }

        /// <summary>A print of the generic print dialogs (ServiciosImpresionGenerica.GrabarParametrosCatalago).</summary>
        private static void Imprimir(Kiosko kiosko, string entidad, string hql, string titulo)
        {
            // Every string parameter goes through Cliente; reporte, seleccion, rango and whereRPX
            // are sent empty. The tests read the result afterwards with Impreso on the same
            // Kiosko.
            kiosko.Post("Reportes/GrabarParametrosReporte", "tipoContenido", "1", "entidad", Cliente(entidad), "hql", Cliente(hql),
                "titulo", Cliente(titulo), "tipoReporte", "True", "nombrePantalla", Cliente("nombre de la pantalla"), "numeroCeros", "3",
                "isTotalesDetalles", Cliente("total"), "reporte", "", "seleccion", "", "rango", "", "extraParams", Cliente(""),
                "etiquetaClave", Cliente(entidad), "etiquetaTotales", Cliente(entidad), "whereRPX", "", "ocultarEncabezado", "false");
        }
    }
}
