/*
 * Tests the sick-leave endpoints through a supervisor's kiosko session and checks both the JSON
 * replies and the stored columns. The static constructor inserts one row into each of three
 * catalog tables, and every request built by Incapacidad points at those ids. Guardar posts a
 * request and reads back its Id by Serie. Each test builds its Serie values from the new employee
 * number, which keeps rows from different tests apart.
 */
using System;
using Xunit;
using static KioskoSuperNOMINA.Tests.SolicitudesDatos;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Sick leave (Configuracion/*Incapacidad*): saved for a payroll employee from a supervisor's session,
    /// listed, found by id and deleted by the employee and the expedition date the client sends as dd/MM/yyyy.
    /// </summary>
    public class IncapacidadesTests
    {
        /// <summary>
        /// Catalog ids shared by all tests in the class. They are set once in the static
        /// constructor and embedded in every JSON that Incapacidad builds.
        /// </summary>
        private static readonly int Tipo, Secuela, Control;

        /// <summary>
        /// Runs once, before the class is first used, so every test reuses the same three catalog
        /// rows instead of inserting new ones.
        /// </summary>
        static IncapacidadesTests()
        {
            Tipo = Catalogo("tblTipoIncapacidad", "Riesgo de trabajo");
            Secuela = Catalogo("tblSecuela", "Incapacidad temporal");
            Control = Catalogo("tblControl", "Inicial");
        }

        private static int Catalogo(string tabla, string nombre)
        {
            // Inserts the row with a fresh Clave from NuevaClave. SCOPE_IDENTITY in the same batch
            // returns that insert's identity as a SQL numeric, and Convert.ToInt32 turns it into
            // an int.
            return Convert.ToInt32(BaseDatos.Escalar("insert into " + tabla + " (Clave, Nombre) values (@p0, @p1); select SCOPE_IDENTITY()", NuevaClave(), nombre));
        }

        /// <summary>A sick leave as the Incapacidades screen posts it (Base64 of its JSON).</summary>
        private static string Incapacidad(int claveEmpleado, DateTime expedicion, string serie)
        {
            // All dates are derived from the expedition date: application is one day later and the
            // end three days later, matching Dias 3. For example, an expedition on the 25th gives
            // application on the 26th and end on the 28th. The employee number is used both as Id
            // and as Clave, and Estado is posted as 0.
            string json = "{\"Id\":0,\"Empleado\":{\"Id\":" + claveEmpleado + ",\"Clave\":" + claveEmpleado + "}" +
                ",\"FechaExpedicion\":" + Fecha(expedicion) + ",\"FechaAplicacion\":" + Fecha(expedicion.AddDays(1)) +
                ",\"FechaFin\":" + Fecha(expedicion.AddDays(3)) + ",\"FechaAutorizacion\":" + Fecha(expedicion) + ",\"Dias\":3" +
                ",\"TipoIncapacidad\":{\"Id\":" + Tipo + ",\"Clave\":3},\"Secuela\":{\"Id\":" + Secuela + "},\"Control\":{\"Id\":" + Control + "}" +
                ",\"EsRecaida\":false,\"Serie\":\"" + serie + "\",\"Estado\":0}";
            return Kiosko.B64(json);
        }

        private static int Guardar(Kiosko kiosko, int claveEmpleado, DateTime expedicion, string serie)
        {
            kiosko.Post("Configuracion/GuardarActualizarIncapacidad", "objEntity", Incapacidad(claveEmpleado, expedicion, serie));
            // The Id is looked up by Serie, which assumes each Serie is saved only once.
            return Convert.ToInt32(BaseDatos.Escalar("select Id from tblSolicitudIncapacidad where Serie = @p0", serie));
        }

        [Fact]
        public void GuardarActualizarIncapacidadLaGuardaPendienteAnombreDelUsuarioDeLaSesion()
        {
            var supervisor = NuevoUsuario(Supervisor, "Ciro Registra");
            int empleado = NuevoEmpleado("Dora Incapacitada");
            string serie = "S" + empleado;
            using (var kiosko = Entrar(supervisor))
            {
                // The request is posted with Estado 0, yet the reply must carry Estado 2, so the
                // server sets the state rather than keeping the posted value.
                string respuesta = kiosko.Post("Configuracion/GuardarActualizarIncapacidad", "objEntity", Incapacidad(empleado, new DateTime(2026, 3, 25), serie));
                Assert.Contains("\"Estado\":2,", respuesta);
                Assert.Contains("\"Serie\":\"" + serie + "\"", respuesta);
            }
            Assert.Equal(empleado, BaseDatos.Escalar("select IdEmpleado from tblSolicitudIncapacidad where Serie = @p0", serie));
            // IdCodigoPersona holds the session user, here the supervisor, not the employee named
            // in the JSON.
            Assert.Equal(supervisor.Id, BaseDatos.Escalar("select IdCodigoPersona from tblSolicitudIncapacidad where Serie = @p0", serie));
            // The secuela id sent from the static constructor is stored as is.
            Assert.Equal(Secuela, BaseDatos.Escalar("select IdSecuela from tblSolicitudIncapacidad where Serie = @p0", serie));
        }

        [Fact]
        public void ObtenerIncapacidadesUsuarioTraeLasDelEmpleado()
        {
            var supervisor = NuevoUsuario(Supervisor, "Efrén Consulta");
            int empleado = NuevoEmpleado("Fabiola Enferma");
            int otro = NuevoEmpleado("Gil Sano");
            using (var kiosko = Entrar(supervisor))
            {
                Guardar(kiosko, empleado, new DateTime(2026, 1, 20), "A" + empleado);
                Guardar(kiosko, empleado, new DateTime(2026, 2, 20), "B" + empleado);
                // The other employee gets a request on the same date, so the list must filter by
                // employee and not by date.
                Guardar(kiosko, otro, new DateTime(2026, 2, 20), "A" + otro);

                string lista = kiosko.Post("Configuracion/ObtenerIncapacidadesUsuario", "idEmpleado", empleado.ToString());
                Assert.Contains("\"Serie\":\"A" + empleado + "\"", lista);
                Assert.Contains("\"Serie\":\"B" + empleado + "\"", lista);
                Assert.DoesNotContain("\"Serie\":\"A" + otro + "\"", lista);
            }
        }

        [Fact]
        public void ObtenerIncapacidadePorIdTraeLaIncapacidadConSusCatalogos()
        {
            var supervisor = NuevoUsuario(Supervisor, "Hilda Busca");
            int empleado = NuevoEmpleado("Iván Reposo");
            using (var kiosko = Entrar(supervisor))
            {
                int id = Guardar(kiosko, empleado, new DateTime(2026, 4, 14), "P" + empleado);
                string incapacidad = kiosko.Post("Configuracion/ObtenerIncapacidadePorId", "Id", id.ToString());
                // The reply begins with the full Control object, and the type appears with its
                // Nombre, so the catalogs come back expanded rather than as bare ids.
                Assert.StartsWith("{\"Control\":{\"Clave\":", incapacidad);
                Assert.Contains("\"Nombre\":\"Riesgo de trabajo\"", incapacidad);
                Assert.Contains("\"Id\":" + id + ",", incapacidad);
                Assert.Contains("\"Serie\":\"P" + empleado + "\"", incapacidad);
            }
        }

        [Fact]
        public void EliminarIncapacidadBorraLaDelDiaDeExpedicion()
        {
            var supervisor = NuevoUsuario(Supervisor, "Jaime Borra");
            int empleado = NuevoEmpleado("Karen Alta");
            using (var kiosko = Entrar(supervisor))
            {
                // Two requests are saved on consecutive days for the same employee, and the delete
                // below names only the first day.
                Guardar(kiosko, empleado, new DateTime(2026, 3, 25), "X" + empleado);
                Guardar(kiosko, empleado, new DateTime(2026, 3, 26), "Y" + empleado);
                // The date is sent as dd/MM/yyyy. The reply is the literal {success:true}, without
                // quotes around the key.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/EliminarIncapacidad", "idEmpleado", empleado.ToString(), "fechaExpedicion", "25/03/2026"));
            }
            Assert.Equal(0, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblSolicitudIncapacidad where Serie = @p0", "X" + empleado)));
            // The row from the next day is still there, so the delete matches on the exact
            // expedition date.
            Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblSolicitudIncapacidad where Serie = @p0", "Y" + empleado)));
        }
    }
}
