/*
 * Tests the incidence request workflow through signed-in kiosko sessions. Results are checked in
 * the JSON replies, the database and captured mail. Guardar posts as the employee screen does,
 * with quantity 2 and an optional yearly flag. Capturar posts to the capture endpoint with
 * quantity 1, a fixed date, a period and an optional state and user to notify. In the lists
 * SolicitudesIncidencia returns, tests use element 0 as the request Id and element 1 as its state.
 * Tests that read mail take DateTime.Now before the action, so only mail sent afterwards counts.
 * Marca lets list assertions pick out one request.
 */
using System;
using System.Linq;
using Xunit;
using static KioskoSuperNOMINA.Tests.SolicitudesDatos;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Incidence requests (Configuracion/*Incidencia*): the employee's request with its mails, the once-a-year
    /// rule, the supervisor's pending list and authorization, the payroll and notification captures, and
    /// what each profile level (1 employee, 2 supervisor, 3 administrator) sees.
    /// </summary>
    public class IncidenciasTests
    {
        /// <summary>
        /// With esAnual left at 0, the once-a-year check is not requested. formaCaptura is always
        /// posted as 1.
        /// </summary>
        private static string Guardar(Kiosko kiosko, UsuarioPrueba empleado, int incidencia, DateTime fecha, int esAnual = 0)
        {
            return kiosko.Post("Configuracion/GuardarActualizarIncidencia", "objEntity", Incidencia(empleado.Clave, incidencia, fecha, 2m),
                "esAnual", esAnual.ToString(), "formaCaptura", "1");
        }

        /// <summary>
        /// The estado defaults to 1 and idUsuarioNotificar to 0. The fixed date is posted for every
        /// capture, so only the period tells captures apart.
        /// </summary>
        private static string Capturar(Kiosko kiosko, UsuarioPrueba empleado, int incidencia, int periodo, int estado = 1, int idUsuarioNotificar = 0)
        {
            return kiosko.Post("Configuracion/GuardarActualizarIncidenciaSinNotoficacion", "objEntity",
                Incidencia(empleado.Clave, incidencia, new DateTime(1900, 1, 1), 1m, estado, periodo, idUsuarioNotificar), "esAnual", "0", "formaCaptura", "1");
        }

        /// <summary>The marker of one request in a list reply (its own Id, which the JSON writes before Incidencia).</summary>
        private static string Marca(int idSolicitud)
        {
            // Matching "Id":n alone could also hit the nested incidence or employee ids. Requiring
            // the Incidencia key right after it pins the match to the request object itself.
            return "\"Id\":" + idSolicitud + ",\"Incidencia\"";
        }

        [Fact]
        public void GuardarActualizarIncidenciaGuardaLaSolicitudYAvisaASusSupervisoresYAlEmpleado()
        {
            Correos.ConfigurarServidor();
            var primero = NuevoUsuario(Supervisor, "Rosa Primera");
            var cuarto = NuevoUsuario(Supervisor, "Luis Cuarto");
            var empleado = NuevoUsuario(Empleado, "Ana Solicita", Columna("IdSupervisorIncidencias1", primero), Columna("IdSupervisorIncidencias4", cuarto));
            int incidencia = NuevaIncidencia("Permiso con goce");
            // Taken before saving, so mail left by earlier tests is ignored.
            DateTime desde = DateTime.Now;

            // The expected message names the supervisors in column order, slot 1 before slot 4,
            // then the requester. Each line ends with a space and \r\n, and the whole message sits
            // inside single quotes.
            using (var kiosko = Entrar(empleado))
                Assert.Equal("{success:true,message:'Notificación enviada a Supervisor : Rosa Primera ( " + primero.Email + " ) \r\n" +
                             "Notificación enviada a Supervisor : Luis Cuarto ( " + cuarto.Email + " ) \r\n" +
                             "Notificación enviada a Solicitante: Ana Solicita ( " + empleado.Email + " ) '}",
                    Guardar(kiosko, empleado, incidencia, new DateTime(2026, 2, 10)));

            var solicitud = SolicitudesIncidencia(empleado).Single();
            // A request saved by the employee starts in state 1.
            Assert.Equal(1, solicitud[1]);
            // The request stores the tblIncidencia Id, not the Clave that NuevaIncidencia returns,
            // so both sides are looked up.
            Assert.Equal(BaseDatos.Escalar("select Id from tblIncidencia where Clave = @p0", incidencia),
                BaseDatos.Escalar("select IdIncidencia from tblSolicitudIncidencia where Id = @p0", solicitud[0]));
            Assert.Contains("pendientes por validar de Ana Solicita", CorreosA(desde, primero.Email).Single());
            // Each supervisor gets exactly one mail, and the quantity 2m is written as 2.00 before
            // the concept name.
            Assert.Contains("Por concepto de: 2.00  Permiso con goce", CorreosA(desde, cuarto.Email).Single());
            Assert.Contains("mensaje de confirmación de recepción de la solicitud", CorreosA(desde, empleado.Email).Single());
        }

        [Fact]
        public void UnConceptoAnualSeSolicitaUnaVezPorAnioYPorEmpleado()
        {
            Correos.ConfigurarServidor();
            var empleado = NuevoUsuario(Empleado, "Beto Anual");
            var otro = NuevoUsuario(Empleado, "Carla Anual");
            int anual = NuevaIncidencia("Día de cumpleaños");
            int otraAnual = NuevaIncidencia("Día del padre");

            using (var kiosko = Entrar(empleado))
            {
                // Worked sequence for one yearly concept. The first request is accepted. A second
                // one later in the same year is refused, and the message quotes the first
                // request's date. The following year is accepted again. A different yearly concept
                // in the same year is accepted, and so is the same concept with esAnual 0.
                Assert.StartsWith("{success:true,", Guardar(kiosko, empleado, anual, new DateTime(2026, 2, 10), 1));
                Assert.Equal("{success:false,message:'Solo es posible solicitar este concepto una vez por año, la solicitud para este concepto se hizo el dia: 10/02/2026. '}",
                    Guardar(kiosko, empleado, anual, new DateTime(2026, 11, 3), 1));
                Assert.StartsWith("{success:true,", Guardar(kiosko, empleado, anual, new DateTime(2027, 1, 5), 1));
                Assert.StartsWith("{success:true,", Guardar(kiosko, empleado, otraAnual, new DateTime(2026, 11, 3), 1));
                Assert.StartsWith("{success:true,", Guardar(kiosko, empleado, anual, new DateTime(2026, 12, 1), 0));
            }
            using (var kiosko = Entrar(otro))
                Assert.StartsWith("{success:true,", Guardar(kiosko, otro, anual, new DateTime(2026, 3, 1), 1));

            // Five attempts were made and one was refused, which leaves four stored rows.
            Assert.Equal(4, SolicitudesIncidencia(empleado).Count);
            Assert.Single(SolicitudesIncidencia(otro));
        }

        [Fact]
        public void ElSupervisorVeLaSolicitudPendienteLaAutorizaYElEmpleadoRecibeElAviso()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Diana Supervisa");
            // The supervisor is placed in slot 2, and that is enough for the supervisor to see and
            // authorize the request.
            var empleado = NuevoUsuario(Empleado, "Eloy Pide", Columna("IdSupervisorIncidencias2", supervisor));
            NuevoEmpleadoKiosko(empleado.Clave, "Eloy Pide");
            int incidencia = NuevaIncidencia("Tiempo extra");
            using (var kiosko = Entrar(empleado))
                Guardar(kiosko, empleado, incidencia, new DateTime(2026, 2, 10));
            int id = SolicitudesIncidencia(empleado).Single()[0];
            DateTime desde = DateTime.Now;

            using (var kiosko = Entrar(supervisor))
            {
                // The request shows as pending before the change and is gone from the list
                // afterwards, once it is in state 3.
                Assert.Contains(Marca(id), kiosko.Post("Configuracion/ObtenerIncidenciasPendientesUsuario"));
                // State 3 with notifica True changes the state, records who authorized it and
                // mails the employee. The mail shows the state as Autorizado together with the
                // comment.
                Assert.Equal("{success:true,message:'Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : Eloy Pide correo : " + empleado.Email + "'}",
                    kiosko.Post("Configuracion/CambiarEstadoSolicitudIncidencia", "idSolicitud", id.ToString(), "estado", "3", "comentario", "Aprobado",
                        "idEmpleado", empleado.Clave.ToString(), "fecha", "10/02/2026", "notifica", "True"));
                Assert.DoesNotContain(Marca(id), kiosko.Post("Configuracion/ObtenerIncidenciasPendientesUsuario"));
            }

            // Only mail with this subject counts, which leaves out the confirmation sent when the
            // request was saved.
            string correo = CorreosA(desde, empleado.Email, "Autorizaciones de Incidencias").Single();
            Assert.Contains("El estatus de la solicitud realizada el día 10/02/2026", correo);
            Assert.Contains("  2.00 Tiempo extra", correo);
            Assert.Contains("fue cambiado a : Autorizado <br> <br>Comentario: Aprobado", correo);
            Assert.Equal(3, SolicitudesIncidencia(empleado).Single()[1]);
            Assert.Equal(supervisor.Id, BaseDatos.Escalar("select IdSupervisorAutoriza from tblSolicitudIncidencia where Id = @p0", id));
            using (var kiosko = Entrar(empleado))
                Assert.Contains("\"Estado\":3", kiosko.Post("Configuracion/ObtenerIncidenciasUsuario"));
        }

        [Fact]
        public void LasPendientesDeAutorizarSonLasDeSusSupervisadosEnCualquierLugarYTodasParaElAdministrador()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Fausto Quinto");
            var otroSupervisor = NuevoUsuario(Supervisor, "Gema Otra");
            var administrador = NuevoUsuario(Administrador, "Hugo Admin");
            // One employee names the supervisor in slot 5 and the other names a different
            // supervisor in slot 1. Any slot counts, and only the supervisor's own people show up.
            var suyo = NuevoUsuario(Empleado, "Irma Suya", Columna("IdSupervisorIncidencias5", supervisor));
            var ajeno = NuevoUsuario(Empleado, "Juan Ajeno", Columna("IdSupervisorIncidencias1", otroSupervisor));
            int incidencia = NuevaIncidencia("Retardo justificado");
            foreach (var empleado in new[] { suyo, ajeno })
                using (var kiosko = Entrar(empleado))
                    Guardar(kiosko, empleado, incidencia, new DateTime(2026, 4, 6));
            int deSuyo = SolicitudesIncidencia(suyo).Single()[0], deAjeno = SolicitudesIncidencia(ajeno).Single()[0];

            using (var kiosko = Entrar(supervisor))
            {
                string pendientes = kiosko.Post("Configuracion/ObtenerIncidenciasPendientesUsuario");
                Assert.Contains(Marca(deSuyo), pendientes);
                Assert.DoesNotContain(Marca(deAjeno), pendientes);
            }
            using (var kiosko = Entrar(administrador))
            {
                string pendientes = kiosko.Post("Configuracion/ObtenerIncidenciasPendientesUsuario");
                Assert.Contains(Marca(deSuyo), pendientes);
                Assert.Contains(Marca(deAjeno), pendientes);
            }
            using (var kiosko = Entrar(suyo))
                Assert.Equal("[]", kiosko.Post("Configuracion/ObtenerIncidenciasPendientesUsuario"));
        }

        [Fact]
        public void CadaNivelVeSusIncidenciasAbiertasYUnNivelDesconocidoNinguna()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Karla Tercera");
            var administrador = NuevoUsuario(Administrador, "Lalo Admin");
            var suyo = NuevoUsuario(Empleado, "Mario Suyo", Columna("IdSupervisorIncidencias3", supervisor));
            var ajeno = NuevoUsuario(Empleado, "Nora Ajena");
            // Level 4 matches none of the three known profiles.
            var raro = NuevoUsuario(4, "Omar Nivel Cuatro");
            int incidencia = NuevaIncidencia("Falta justificada");
            // The first employee saves twice, so there is one request to leave open and one to
            // close.
            foreach (var empleado in new[] { suyo, suyo, ajeno })
                using (var kiosko = Entrar(empleado))
                    Guardar(kiosko, empleado, incidencia, new DateTime(2026, 5, 4));
            int abierta = SolicitudesIncidencia(suyo)[0][0], aplicada = SolicitudesIncidencia(suyo)[1][0], deAjeno = SolicitudesIncidencia(ajeno).Single()[0];
            // The second request is moved to state 4 directly in the table. After that it must be
            // missing from every level's list, including the administrator's.
            BaseDatos.Ejecutar("update tblSolicitudIncidencia set Estado = 4 where Id = @p0", aplicada);

            using (var kiosko = Entrar(suyo))
            {
                string lista = kiosko.Post("Configuracion/ObtenerIncidenciasUsuario");
                Assert.Contains(Marca(abierta), lista);
                Assert.DoesNotContain(Marca(aplicada), lista);
                Assert.DoesNotContain(Marca(deAjeno), lista);
            }
            using (var kiosko = Entrar(supervisor))
            {
                string lista = kiosko.Post("Configuracion/ObtenerIncidenciasUsuario");
                Assert.Contains(Marca(abierta), lista);
                Assert.DoesNotContain(Marca(aplicada), lista);
                Assert.DoesNotContain(Marca(deAjeno), lista);
            }
            using (var kiosko = Entrar(administrador))
            {
                string lista = kiosko.Post("Configuracion/ObtenerIncidenciasUsuario");
                Assert.Contains(Marca(abierta), lista);
                Assert.Contains(Marca(deAjeno), lista);
                Assert.DoesNotContain(Marca(aplicada), lista);
            }
            using (var kiosko = Entrar(raro))
                Assert.Equal("[]", kiosko.Post("Configuracion/ObtenerIncidenciasUsuario"));
        }

        [Fact]
        public void LaCapturaDePrenominaQuedaPendienteSinCorreosYLaSustitucionDeDescansoAutorizada()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Paula Captura");
            var empleado = NuevoUsuario(Empleado, "Quique Nomina", Columna("IdSupervisorIncidencias1", supervisor));
            int incidencia = NuevaIncidencia("Prima dominical");
            // tblIncidencia persists between runs, so the concept with Clave 35 is created only
            // when it is missing.
            if (Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblIncidencia where Clave = 35")) == 0)
                NuevaIncidencia("Sustitución de descanso", 35);
            int periodo = NuevaClave();
            DateTime desde = DateTime.Now;

            using (var kiosko = Entrar(supervisor))
            {
                string guardada = Capturar(kiosko, empleado, incidencia, periodo);
                // A capture posted with state 1 is stored as 2. The reply is the saved entity,
                // starting with Cantidad.
                Assert.StartsWith("{\"Cantidad\":1,", guardada);
                Assert.Contains("\"Estado\":2,", guardada);
                // The same capture for concept 35 is stored as 3 instead.
                Assert.Contains("\"Estado\":3,", Capturar(kiosko, empleado, 35, periodo));
            }
            // Both stored states are checked in the same order, and the period is checked too. No
            // mail may reach either party, because this endpoint does not notify.
            Assert.Equal(new[] { 2, 3 }, SolicitudesIncidencia(empleado).Select(s => s[1]));
            Assert.Equal(periodo, BaseDatos.Escalar("select max(Periodo) from tblSolicitudIncidencia where IdCodigoPersona = @p0", empleado.Id));
            Assert.Empty(CorreosA(desde, supervisor.Email));
            Assert.Empty(CorreosA(desde, empleado.Email));
        }

        [Fact]
        public void LasIncidenciasDelPeriodoSonLasDeEseConceptoOSinConceptoLasDevueltas()
        {
            var supervisor = NuevoUsuario(Supervisor, "Raúl Periodo");
            var empleado = NuevoUsuario(Empleado, "Sara Periodo", Columna("IdSupervisorIncidencias1", supervisor));
            int bono = NuevaIncidencia("Bono de puntualidad"), vales = NuevaIncidencia("Vales de despensa");
            int periodo = NuevaClave();
            using (var kiosko = Entrar(supervisor))
            {
                Capturar(kiosko, empleado, bono, periodo);
                Capturar(kiosko, empleado, vales, periodo);
                Capturar(kiosko, empleado, vales, periodo);
            }
            var solicitudes = SolicitudesIncidencia(empleado);
            // The third request, the second capture of vales, is set to 99 to give a row that the
            // query with incidencia 0 should return.
            BaseDatos.Ejecutar("update tblSolicitudIncidencia set Estado = 99 where Id = @p0", solicitudes[2][0]);

            using (var kiosko = Entrar(supervisor))
            {
                // Filtering by the bono concept returns its capture and leaves out the vales
                // captures in the same period.
                string deBono = kiosko.Post("Configuracion/ObtenerIncidenciasUsuarioPeriodo", "periodo", periodo.ToString(), "incidencia", bono.ToString(), "estatus", "0");
                Assert.Contains(Marca(solicitudes[0][0]), deBono);
                Assert.DoesNotContain(Marca(solicitudes[1][0]), deBono);

                // With incidencia 0 the query returns the state-99 request but not the vales
                // request still in state 2.
                string devueltas = kiosko.Post("Configuracion/ObtenerIncidenciasUsuarioPeriodo", "periodo", periodo.ToString(), "incidencia", "0", "estatus", "0");
                Assert.Contains(Marca(solicitudes[2][0]), devueltas);
                Assert.DoesNotContain(Marca(solicitudes[1][0]), devueltas);
            }
            // The employee's own session also finds its own request by concept and period.
            using (var kiosko = Entrar(empleado))
                Assert.Contains(Marca(solicitudes[1][0]), kiosko.Post("Configuracion/ObtenerIncidenciasUsuarioPeriodo",
                    "periodo", periodo.ToString(), "incidencia", vales.ToString(), "estatus", "0"));
        }

        [Fact]
        public void LasNotificacionesPendientesSonLasDirigidasAlSupervisorYTodasParaElAdministrador()
        {
            var notificado = NuevoUsuario(Supervisor, "Tere Notificada");
            var otro = NuevoUsuario(Supervisor, "Ulises Otro");
            var administrador = NuevoUsuario(Administrador, "Vero Admin");
            var empleado = NuevoUsuario(Empleado, "Walter Aviso");
            int incidencia = NuevaIncidencia("Amonestación");
            using (var kiosko = Entrar(otro))
                Assert.Contains("\"Estado\":98,", Capturar(kiosko, empleado, incidencia, NuevaClave(), 98, notificado.Id));
            int id = SolicitudesIncidencia(empleado).Single()[0];

            using (var kiosko = Entrar(notificado))
                Assert.Contains(Marca(id), kiosko.Post("Configuracion/ObtenerNotificacionesPendientesUsuario"));
            using (var kiosko = Entrar(otro))
                Assert.DoesNotContain(Marca(id), kiosko.Post("Configuracion/ObtenerNotificacionesPendientesUsuario"));
            using (var kiosko = Entrar(administrador))
                Assert.Contains(Marca(id), kiosko.Post("Configuracion/ObtenerNotificacionesPendientesUsuario"));
            using (var kiosko = Entrar(empleado))
                Assert.Equal("[]", kiosko.Post("Configuracion/ObtenerNotificacionesPendientesUsuario"));
        }

        [Fact]
        public void CambiarEstadoSinAvisoGuardaElEstadoYElComentarioSinCorreo()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Ximena Rechaza");
            var empleado = NuevoUsuario(Empleado, "Yago Rechazado", Columna("IdSupervisorIncidencias1", supervisor));
            NuevoEmpleadoKiosko(empleado.Clave, "Yago Rechazado");
            using (var kiosko = Entrar(empleado))
                Guardar(kiosko, empleado, NuevaIncidencia("Permiso sin goce"), new DateTime(2026, 6, 1));
            int id = SolicitudesIncidencia(empleado).Single()[0];
            DateTime desde = DateTime.Now;

            using (var kiosko = Entrar(supervisor))
                Assert.Equal("{success:true,message:''}", kiosko.Post("Configuracion/CambiarEstadoSolicitudIncidencia", "idSolicitud", id.ToString(),
                    "estado", "99", "comentario", "Sin saldo", "idEmpleado", empleado.Clave.ToString(), "fecha", "01/06/2026", "notifica", "False"));

            Assert.Equal(99, SolicitudesIncidencia(empleado).Single()[1]);
            Assert.Equal("Sin saldo", BaseDatos.Escalar("select ComentarioRechazado from tblSolicitudIncidencia where Id = @p0", id));
            Assert.Empty(CorreosA(desde, empleado.Email, "Autorizaciones de Incidencias"));
        }

        [Fact]
        public void EnviarCorreoSolicitudIncidenciaAvisaAlEmpleadoDelEstado()
        {
            Correos.ConfigurarServidor();
            var supervisor = NuevoUsuario(Supervisor, "Zoe Avisa");
            var empleado = NuevoUsuario(Empleado, "Abel Avisado");
            using (var kiosko = Entrar(empleado))
                Guardar(kiosko, empleado, NuevaIncidencia("Guardia"), new DateTime(2026, 7, 13));
            int id = SolicitudesIncidencia(empleado).Single()[0];
            DateTime desde = DateTime.Now;

            using (var kiosko = Entrar(supervisor))
                Assert.Equal("{success:true,message:'Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : Abel Avisado correo : " + empleado.Email + "'}",
                    kiosko.Post("Configuracion/enviarCorreoSolicitudIncidencia", "idSolicitud", id.ToString(), "estado", "4", "comentario", "",
                        "idEmpleado", empleado.Clave.ToString(), "fecha", "13/07/2026"));

            string correo = CorreosA(desde, empleado.Email, "Autorizaciones de Incidencias").Single();
            Assert.Contains("  2.00 Guardia", correo);
            Assert.Contains("fue cambiado a : Aplicado", correo);
            Assert.Equal(1, SolicitudesIncidencia(empleado).Single()[1]);
        }

        [Fact]
        public void UnaSolicitudGuardadaSinInformacionGeneralEsDelUsuarioDeLaSesion()
        {
            var supervisor = NuevoUsuario(Supervisor, "Celso Genérico");
            int incidencia = NuevaIncidencia("Comisión");
            int id = Convert.ToInt32(BaseDatos.Escalar("select Id from tblIncidencia where Clave = @p0", incidencia));
            using (var kiosko = Entrar(supervisor))
                Assert.Equal("{success:true}", kiosko.Post("Control/GuardarActualizarCatalogoSL", "entidad", "SolicitudIncidencia",
                    "entidadLista", "ListaSolicitudIncidencia", "filtro", "",
                    "jsonEntidades", "[{\"Id\":0,\"Clave\":0,\"Fecha\":" + Fecha(new DateTime(2026, 9, 1)) + ",\"Cantidad\":1,\"Estado\":2,\"Periodo\":0," +
                                     "\"Incidencia\":{\"Id\":" + id + ",\"Clave\":" + incidencia + ",\"Nombre\":null}}]"));

            Assert.Equal(new[] { 2 }, SolicitudesIncidencia(supervisor).Select(s => s[1]));
        }

        [Fact]
        public void EliminarIncidenciaBorraLaSolicitud()
        {
            var empleado = NuevoUsuario(Empleado, "Bruno Borra");
            using (var kiosko = Entrar(empleado))
            {
                Guardar(kiosko, empleado, NuevaIncidencia("Curso"), new DateTime(2026, 8, 3));
                int id = SolicitudesIncidencia(empleado).Single()[0];
                // The request's own Id is posted as idIncidencia, and afterwards the employee has
                // no rows left.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/EliminarIncidencia", "idIncidencia", id.ToString()));
            }
            Assert.Empty(SolicitudesIncidencia(empleado));
        }
    }
}
