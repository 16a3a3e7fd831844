/*
 * Checks the supervisor's audit log and the printouts built from it. Users made by
 * SupervisionApoyo log in as employees and are disposed at once, which leaves Login entries in the
 * log. A supervisor session then reads the lists, or saves report parameters and reads the text
 * that Reportes/Visualizador returns. The configuration test writes mail settings and an account
 * before printing them, and cleans up in a finally block. The last test loads the HTML pages with
 * a session that has not logged in.
 */
using System;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The audit log (bitácora) and its printout, the kiosk's configuration printout (Reportes/Visualizador),
    /// and the supervisor's and employee's HTML pages.
    /// </summary>
    public class BitacoraTests
    {
        [Fact]
        public void LasListasDeLaBitacoraTraenLasPantallasYLosUsuariosQueEntraron()
        {
            // The employee login, disposed at once, is what puts this user and the Login screen
            // into the log before the supervisor reads the lists.
            int clave = SupervisionApoyo.NuevoUsuario("NORA LISTA SIETE", "pass7");
            SupervisionApoyo.Empleado(clave, "pass7").Dispose();
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                // The SL list form gives a screen as Clave, ClaveNombre and Nombre, all holding
                // its name; the other form wraps its items in "{ registros: [".
                Assert.Contains("{\"Clave\":\"Login\",\"ClaveNombre\":\"Login\",\"Nombre\":\"Login\"}", kiosko.Texto("Home/ObtenerPantallasBitacoraSL"));
                string pantallas = kiosko.Texto("Home/ObtenerPantallasBitacora");
                Assert.StartsWith("{ registros: [", pantallas);
                Assert.Contains("\"Nombre\":\"Login\"", pantallas);
                Assert.Contains("\"Nombre\":\"NORA LISTA SIETE\"", kiosko.Texto("Home/ObtenerUsuariosBitacoraSL"));
                Assert.Contains("\"Nombre\":\"NORA LISTA SIETE\"", kiosko.Texto("Home/ObtenerUsuariosBitacora"));
            }
        }

        [Fact]
        public void LaImpresionDeLaBitacoraTraeLosAccesosDelUsuarioYPantallaElegidos()
        {
            // The key from BaseDatos.NuevaClave makes the name unique, so the count below sees
            // only this test's two logins.
            string nombre = "OFELIA BITACORA " + BaseDatos.NuevaClave();
            int clave = SupervisionApoyo.NuevoUsuario(nombre, "pass7");
            SupervisionApoyo.Empleado(clave, "pass7").Dispose();
            SupervisionApoyo.Empleado(clave, "pass7").Dispose();
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                // Milliseconds since the Unix epoch in UTC, written in the \/Date(n)\/ form the SL
                // endpoint reads; FechaInicio and FechaFin both get this same value.
                string hoy = "\\/Date(" + (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds + ")\\/";
                Assert.Equal("{success:true}", kiosko.Post("Home/GuardarParametrosBitacoraSL", "objParametrosBitacora",
                    "{\"FechaFin\":\"" + hoy + "\",\"FechaInicio\":\"" + hoy + "\",\"Pantalla\":\"Login\",\"Usuario\":\"" + nombre + "\"}"));
                string bitacora = SupervisionApoyo.TextoDelReporte(kiosko, "Reportes/Visualizador?ReporteNombre=rptBitacora&ReporteTitulo=" + Uri.EscapeDataString(Kiosko.B64("Bitacora Siete")));
                Assert.Contains("(Bitacora Siete)", bitacora);
                // Counts matches by splitting on the name in parentheses: two matches give three
                // pieces, so Length - 1 is 2, one for each login above.
                Assert.Equal(2, bitacora.Split(new[] { "(" + nombre + ")" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("(Login)", bitacora);

                // The non-SL form takes each parameter through Kiosko.B64, and takes the dates as
                // local dd/MM/yyyy text.
                string fecha = Kiosko.B64(DateTime.Now.ToString("dd/MM/yyyy"));
                Assert.Equal("{success:true}", kiosko.Post("Home/GuardarParametrosBitacora", "fechaInicio", fecha, "fechaFin", fecha,
                    "pantalla", Kiosko.B64("Enviar Correo"), "usuario", Kiosko.B64(nombre)));
                // This user only has Login entries, so once the screen is set to Enviar Correo the
                // report text is expected to be null.
                Assert.Null(SupervisionApoyo.TextoDelReporte(kiosko, "Reportes/Visualizador?ReporteNombre=rptBitacora&ReporteTitulo=" + Uri.EscapeDataString(Kiosko.B64("Bitacora Siete"))));
            }
        }

        [Fact]
        public void LaImpresionDeLaConfiguracionTraeElServidorDeCorreoYLasCuentas()
        {
            string cuenta = "RH Impresion " + BaseDatos.NuevaClave();
            // The finally block deletes the account by its unique name and calls
            // Correos.ConfigurarServidor again, after this test has saved its own mail settings.
            try
            {
                Correos.ConfigurarServidor();
                using (var kiosko = SupervisionApoyo.Supervisor())
                {
                    kiosko.Post("Home/GuardarConfiguracionCorreoElectronico", "ServidorSMTP", "127.0.0.1", "PuertoSMTP", Correos.Puerto.ToString(), "ssl", "false",
                        "CuentaCorreo", "impresion7@empresa.mx", "UsuarioCorreo", "impresion7", "PasswordCorreo", "secreto7", "AsuntoCorreo", "Asunto impresion siete");
                    kiosko.Post("Home/GuardarActualizarCorreo", "Id", "0", "Nombre", cuenta, "Correo", "cuenta7@empresa.mx");

                    string configuracion = SupervisionApoyo.TextoDelReporte(kiosko, "Reportes/Visualizador?ReporteNombre=rptConfiguracionKiosko&ReporteTitulo=CONFIGURACION DEL KIOSKO SuperNOMINA");
                    Assert.Contains("(127.0.0.1)", configuracion);
                    Assert.Contains("(" + Correos.Puerto + ")", configuracion);
                    Assert.Contains("(impresion7@empresa.mx)", configuracion);
                    Assert.Contains("(Asunto impresion siete)", configuracion);
                    Assert.Contains("(" + cuenta + ")", configuracion);
                    Assert.Contains("(cuenta7@empresa.mx)", configuracion);
                    // These two values are not written by this test, yet the printout is expected
                    // to hold them.
                    Assert.Contains("(99999)", configuracion);
                    Assert.Contains("(ReciboNomina.rpx)", configuracion);
                }
            }
            finally
            {
                BaseDatos.Ejecutar("delete from tblCorreoElectronico where Nombre = @p0", cuenta);
                Correos.ConfigurarServidor();
            }
        }

        [Fact]
        public void LasPaginasDelKioskoCargan()
        {
            // There is no login here: each page is expected to load for a session that has not
            // signed in.
            using (var kiosko = new Kiosko())
            {
                Assert.Contains("src=\"/Home/PrimerPagina\"", kiosko.Texto("Home/Principal"));
                Assert.Contains("Bienvenido al Kiosko", kiosko.Texto("Home/PrimerPagina"));
                Assert.Contains("<h1>Recibos de Nómina</h1>", kiosko.Texto("Home/Recibos"));
                Assert.Contains("<h1>Configuración del Kiosko</h1>", kiosko.Texto("Home/Supervisor"));
                string editor = kiosko.Texto("Home/EditorHTML2");
                Assert.Contains("id=\"hd_html\"", editor);
                Assert.Contains("id=\"hd_tabla\"", editor);
            }
        }
    }
}
