/*
 * Exercises the kiosk's mail endpoints from two sides. A supervisor session edits the single SMTP
 * configuration row and the list of HR mail accounts, and an employee session sends mail to those
 * accounts. Sent messages land as .eml files that Correos reads, and Recibidos polls for them
 * until the expected ones arrive. Tests that change the SMTP row call Correos.ConfigurarServidor
 * again in a finally block, so later tests send through the local server with SSL off.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The kiosk's mail: the SMTP server the supervisor sets, the HR accounts shown to the employees, and the
    /// employee's mail to them (Home/*Correo*). The SMTP row is put back on the stand-in after each test.
    /// </summary>
    public class CorreoSupervisorTests
    {
        [Fact]
        public void GuardarConfiguracionCorreoElectronicoCambiaElServidorQueObtenerConfiguracionLee()
        {
            try
            {
                // Starts from the one known row, so the save below replaces a known configuration.
                Correos.ConfigurarServidor();
                using (var kiosko = SupervisionApoyo.Supervisor())
                {
                    Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/GuardarConfiguracionCorreoElectronico",
                        "ServidorSMTP", "127.0.0.1", "PuertoSMTP", Correos.Puerto.ToString(), "ssl", "false", "CuentaCorreo", "rh7@empresa.mx",
                        "UsuarioCorreo", "rh7", "PasswordCorreo", "secreto7", "AsuntoCorreo", "Asunto siete"));
                    string configuracion = kiosko.Texto("Home/ObtenerConfiguracionCorreoElectronico");
                    Assert.StartsWith("{success:true,mensaje:'',entity:{", configuracion);
                    Assert.Contains("\"AsuntoCorreo\":\"Asunto siete\",\"CuentaCorreo\":\"rh7@empresa.mx\"", configuracion);
                    // The count stays at one, so saving updates the existing row rather than
                    // adding another.
                    Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblConfiguracionCorreoElectronico")));

                    string lista = kiosko.Texto("Home/ObtenerConfiguracionCorreoElectronicoSL");
                    // The SL save must carry the row's Id, which is taken from the SL list.
                    string id = System.Text.RegularExpressions.Regex.Match(lista, "\"Id\":(\\d+)").Groups[1].Value;
                    // Properties are in the order the SL list writes them, so the read-back on the
                    // next line can compare the whole text.
                    string cambiada = "{\"AsuntoCorreo\":\"Asunto ocho\",\"CuentaCorreo\":\"rh8@empresa.mx\",\"Id\":" + id + ",\"PasswordCorreo\":\"secreto8\","
                        + "\"PuertoSMTP\":" + Correos.Puerto + ",\"SSL\":false,\"ServidorSMTP\":\"127.0.0.1\",\"UsuarioCorreo\":\"rh8\"}";
                    Assert.Equal("{success:true}", kiosko.Post("Home/GuardarConfiguracionCorreoElectronicoSL", "objConfiguracion", cambiada));
                    Assert.Equal("[" + cambiada + "]", kiosko.Texto("Home/ObtenerConfiguracionCorreoElectronicoSL"));
                }
            }
            finally
            {
                // Puts back the row that sends through the local server without SSL.
                Correos.ConfigurarServidor();
            }
        }

        [Fact]
        public void LasCuentasDeCorreoSeDanDeAltaCambianYEliminan()
        {
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                // The NuevaClave suffix makes the name unique, so the row can be found by name
                // across repeated runs.
                string nombre = "RH Siete " + BaseDatos.NuevaClave();
                // Id 0 makes this an insert; the nonzero Id used below makes it an update of the
                // same row.
                Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/GuardarActualizarCorreo", "Id", "0", "Nombre", nombre, "Correo", "rh7@empresa.mx"));
                int id = Convert.ToInt32(BaseDatos.Escalar("select Id from tblCorreoElectronico where Nombre = @p0", nombre));
                Assert.Contains("{\"Clave\":0,\"Correo\":\"rh7@empresa.mx\",\"Id\":" + id + ",\"Nombre\":\"" + nombre + "\"}", kiosko.Texto("Home/ObtenerCuentasCorreo"));

                Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/GuardarActualizarCorreo", "Id", id.ToString(), "Nombre", nombre, "Correo", "nominas7@empresa.mx"));
                Assert.Contains("{\"Clave\":0,\"Correo\":\"nominas7@empresa.mx\",\"Id\":" + id + ",\"Nombre\":\"" + nombre + "\"}", kiosko.Texto("Home/ObtenerCuentasCorreoSL"));

                string otro = "AA Siete " + BaseDatos.NuevaClave();
                // The SL variant takes the whole account as one JSON object, with Id 0 for a new
                // row.
                Assert.Equal("{success:true}", kiosko.Post("Home/GuardarActualizarCorreoSL", "correo", "{\"Clave\":0,\"Correo\":\"aa7@empresa.mx\",\"Id\":0,\"Nombre\":\"" + otro + "\"}"));
                int idOtro = Convert.ToInt32(BaseDatos.Escalar("select Id from tblCorreoElectronico where Nombre = @p0", otro));
                string lista = kiosko.Texto("Home/ObtenerCuentasCorreoSL");
                // "AA…" sorts before "RH…", so the list is ordered by name.
                Assert.True(lista.IndexOf(otro) < lista.IndexOf(nombre), "ordenadas por nombre");

                Assert.Equal("{success:true,mensaje:'Correo Eliminado!'}", kiosko.Post("Home/EliminarCorreo", "Id", id.ToString()));
                Assert.Equal("{success:true,mensaje:'Correo Eliminado!'}", kiosko.Post("Home/EliminarCorreo", "Id", idOtro.ToString()));
                lista = kiosko.Texto("Home/ObtenerCuentasCorreoSL");
                Assert.DoesNotContain(nombre, lista);
                Assert.DoesNotContain(otro, lista);
            }
        }

        [Fact]
        public void ElCorreoDelEmpleadoLlegaConSusDatos()
        {
            Correos.ConfigurarServidor();
            int clave = SupervisionApoyo.NuevoUsuario("LUISA CORREO SIETE", "pass7");
            // Taken before sending, so Recibidos only picks up messages written after this moment.
            DateTime desde = DateTime.Now;
            using (var kiosko = SupervisionApoyo.Empleado(clave, "pass7"))
            {
                // Both fields go in base64, and the recipients are separated by '|'.
                Assert.Equal("{success:true,mensaje:'Correo Enviado.'}", kiosko.Post("Home/EnviarCorreoElectronico",
                    "CorreosPara", Kiosko.B64("rh7@empresa.mx|nominas7@empresa.mx"), "MensajeCorreo", Kiosko.B64("Solicito mi constancia " + clave)));
                // The markup is sent HTML-escaped, and the received message is expected to carry
                // real <b> tags.
                Assert.Equal("{success:true,message:'Correo Enviado.'}", kiosko.Post("Home/EnviarCorreoElectronicoSL",
                    "CorreosPara", Kiosko.B64("rh7@empresa.mx"), "MensajeCorreo", Kiosko.B64("&lt;b&gt;Solicito mis vacaciones " + clave + "&lt;/b&gt;")));
            }

            // The user key appears in both message texts, so it picks out this test's two mails
            // from the rest in the folder.
            var recibidos = Recibidos(desde, clave.ToString(), 2);
            string constancia = recibidos.Single(m => m.Contains("Solicito mi constancia"));
            Assert.Contains("rh7@empresa.mx", constancia);
            Assert.Contains("nominas7@empresa.mx", constancia);
            Assert.Contains("LUISA CORREO SIETE", constancia);
            // The message also carries an address made of "e" and the user key.
            Assert.Contains("e" + clave + "@empresa.mx", constancia);
            Assert.Contains("<b>Solicito mis vacaciones " + clave + "</b>", recibidos.Single(m => m.Contains("Solicito mis vacaciones")));
            // One log row is expected per send. Fecha is compared with midnight of the start day,
            // so both rows count even if the clock passes a second.
            Assert.Equal(2, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Enviar Correo' and Fecha >= @p1", clave, desde.Date)));
        }

        [Fact]
        public void SoloLaVarianteSLInformaQueElCorreoNoSalio()
        {
            int clave = SupervisionApoyo.NuevoUsuario("MARTA FALLA SIETE", "pass7");
            try
            {
                Correos.ConfigurarServidor();
                // The stand-in offers no STARTTLS, so with SSL the client refuses to send.
                BaseDatos.Ejecutar("update tblConfiguracionCorreoElectronico set SSL = 1");
                using (var kiosko = SupervisionApoyo.Empleado(clave, "pass7"))
                {
                    // The plain endpoint reports success even though the send fails.
                    Assert.Equal("{success:true,mensaje:'Correo Enviado.'}", kiosko.Post("Home/EnviarCorreoElectronico",
                        "CorreosPara", Kiosko.B64("rh7@empresa.mx"), "MensajeCorreo", Kiosko.B64("Hola")));
                    string sl = kiosko.Post("Home/EnviarCorreoElectronicoSL", "CorreosPara", Kiosko.B64("rh7@empresa.mx"), "MensajeCorreo", Kiosko.B64("Hola"));
                    // The SL endpoint reports failure and carries a non-empty error text.
                    Assert.StartsWith("{success:false,message:'", sl);
                    Assert.NotEqual("{success:false,message:''}", sl);
                }
            }
            finally
            {
                Correos.ConfigurarServidor();
            }
        }

        /// <summary>
        /// Polls up to 21 times, 250 ms apart (about five seconds). It returns whatever matched
        /// even when fewer than cuantos arrived, so the caller's Single or count check is what
        /// fails.
        /// </summary>
        private static System.Collections.Generic.List<string> Recibidos(DateTime desde, string texto, int cuantos)
        {
            for (int i = 0; ; i++)
            {
                // Bodies are decoded before matching, because a base64 body would hide the user
                // key.
                var mios = Correos.RecibidosDesde(desde).Select(Legible).Where(m => m.Contains(texto)).ToList();
                if (mios.Count >= cuantos || i == 20)
                    return mios;
                Thread.Sleep(250);
            }
        }

        /// <summary>The message with its body decoded when it travels in base64.</summary>
        private static string Legible(string mensaje)
        {
            // The headers end at the first blank line, and the encoding header is looked for only
            // there.
            int fin = mensaje.IndexOf("\r\n\r\n");
            if (fin < 0 || !mensaje.Substring(0, fin).Contains("Content-Transfer-Encoding: base64"))
                return mensaje;
            // A base64 body is wrapped over several lines, so the line breaks are removed before
            // decoding.
            string cuerpo = mensaje.Substring(fin + 4).Replace("\r\n", "").Trim();
            return mensaje.Substring(0, fin) + "\r\n\r\n" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(cuerpo));
        }
    }
}
