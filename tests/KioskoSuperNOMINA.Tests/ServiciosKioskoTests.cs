/*
 * Drives the kiosk's SOAP web service over HTTP, then checks its pipe-separated replies and the
 * files it writes under the web root. Soap builds a SOAP 1.1 envelope from alternating name/value
 * arguments, posts it with a SOAPAction header and returns the text of the <method>Result element.
 * Hex and Zip build the payloads that the upload methods take: bytes written as uppercase
 * hexadecimal, often a zip. Each file test gives its file a fresh name from BaseDatos.NuevaClave
 * and deletes it in finally, so a failed assertion leaves no file behind for the next run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Compression;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>ServiciosKiosko.asmx, called by SOAP 1.1 the way a client made from its WSDL calls it.</summary>
    public class ServiciosKioskoTests
    {
        // The credentials written in ServiciosKiosko.asmx.cs.
        internal const string Usuario = "usuario@empresa.example";
        internal const string Contrasena = "CONTRASENA_PLACEHOLDER";

        /// <summary>Calls the method with its parameters (name, value, ...) and returns its result.</summary>
        internal static string Soap(string metodo, params string[] nombresYValores)
        {
            // Arguments come in pairs, so an odd count throws IndexOutOfRangeException on the last
            // name. Each value is XML-escaped, so a<b arrives as a&lt;b and the element stays
            // well-formed, but names are inserted as they are.
            var cuerpo = new StringBuilder();
            for (int i = 0; i < nombresYValores.Length; i += 2)
                cuerpo.Append("<" + nombresYValores[i] + ">" + SecurityElement.Escape(nombresYValores[i + 1]) + "</" + nombresYValores[i] + ">");
            string sobre = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                           "<" + metodo + " xmlns=\"http://tempuri.org/\">" + cuerpo + "</" + metodo + "></soap:Body></soap:Envelope>";
            // A new client is made for each call, so calls share no cookies or connection state,
            // and each call is cut off after five minutes.
            using (var cliente = new HttpClient { BaseAddress = new Uri(Kiosko.Url), Timeout = TimeSpan.FromMinutes(5) })
            {
                var contenido = new StringContent(sobre, Encoding.UTF8, "text/xml");
                contenido.Headers.Add("SOAPAction", "\"http://tempuri.org/" + metodo + "\"");
                // Result blocks until the whole reply is read, and the status code is not checked,
                // so a SOAP fault body reaches the regex just like a success.
                string respuesta = cliente.PostAsync("ServiciosKiosko.asmx", contenido).Result.Content.ReadAsStringAsync().Result;
                // Singleline lets the group span line breaks, and the greedy group runs to the
                // last closing tag. The captured text keeps the XML escaping that the server
                // wrote.
                Match resultado = Regex.Match(respuesta, "<" + metodo + "Result>(.*)</" + metodo + "Result>", RegexOptions.Singleline);
                // The whole response becomes the failure message, so a fault shows its own reason.
                Assert.True(resultado.Success, respuesta);
                return resultado.Groups[1].Value;
            }
        }

        internal static string Hex(byte[] bytes)
        {
            // Each byte becomes two uppercase hex digits, so { 0x0A, 0xFF } gives "0AFF".
            return string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>A zip holding the given files (name, content, ...).</summary>
        internal static byte[] Zip(params object[] nombresYContenidos)
        {
            using (var salida = new MemoryStream())
            {
                // leaveOpen true keeps salida usable after the archive is disposed. Disposing the
                // archive finishes writing it, so ToArray must run after that using block, or the
                // bytes would not form a complete zip.
                using (var zip = new ZipArchive(salida, ZipArchiveMode.Create, true))
                    for (int i = 0; i < nombresYContenidos.Length; i += 2)
                    {
                        object contenido = nombresYContenidos[i + 1];
                        // A value may be a byte[] or a string, and strings are stored as UTF-8.
                        // Any other type throws InvalidCastException.
                        byte[] bytes = contenido as byte[] ?? Encoding.UTF8.GetBytes((string)contenido);
                        using (Stream entrada = zip.CreateEntry((string)nombresYContenidos[i]).Open())
                            entrada.Write(bytes, 0, bytes.Length);
                    }
                return salida.ToArray();
            }
        }

        [Fact]
        public void PruebaConexionRespondeQueHayConexion()
        {
            Assert.Equal("true|Prueba de conexión exitosa!", Soap("PruebaConexion"));
        }

        [Fact]
        public void ActualizarAlmacenGuardaElArchivoSoloConElUsuarioCorrecto()
        {
            string nombre = "Almacen_" + BaseDatos.NuevaClave() + ".zip";
            string archivo = Path.Combine(Kiosko.RaizWeb, "Almacen", nombre);
            // The outer zip has a single entry named like the target file, and that entry is
            // itself a zip holding x.pdf.
            string paquete = Hex(Zip(nombre, Zip("x.pdf", "%PDF-1.4")));
            try
            {
                Assert.Equal("False|El Usuario no existente o la Contraseña no correcta!",
                    Soap("ActualizarAlmacen", "usuario", Usuario, "password", "otra", "zipAlmacen", paquete, "limpiarAlmacen", "false"));
                // A wrong password must not write any file.
                Assert.False(File.Exists(archivo));

                Assert.Equal("True|Guardado Exitoso! 1 Archivos guardados.",
                    Soap("ActualizarAlmacen", "usuario", Usuario, "password", Contrasena, "zipAlmacen", paquete, "limpiarAlmacen", "false"));
                // Reading the saved file as a zip with only x.pdf shows that the inner archive was
                // stored, not the outer one.
                using (var zip = ZipFile.OpenRead(archivo))
                    Assert.Equal("x.pdf", zip.Entries.Single().FullName);

                // A damaged archive is refused before the store is cleared, so what it held stays.
                Assert.StartsWith("False|",
                    Soap("ActualizarAlmacen", "usuario", Usuario, "password", Contrasena, "zipAlmacen", Hex(Encoding.UTF8.GetBytes("no es un zip")), "limpiarAlmacen", "true"));
                Assert.True(File.Exists(archivo));

                // An entry that would land outside the store refuses the whole archive.
                string fuera = Path.Combine(Kiosko.RaizWeb, nombre);
                // The message names the entry as it appears in the archive. fuera is where that
                // entry would resolve, one level above Almacen.
                Assert.StartsWith("False|El archivo contiene una ruta no válida: ../" + nombre,
                    Soap("ActualizarAlmacen", "usuario", Usuario, "password", Contrasena, "zipAlmacen", Hex(Zip("../" + nombre, "x")), "limpiarAlmacen", "false"));
                Assert.False(File.Exists(fuera));
            }
            finally
            {
                // File.Delete does nothing when the file is absent, so this cleanup also holds
                // when the save never happened.
                File.Delete(archivo);
            }
        }

        [Fact]
        public void ActualizarReporteReciboGuardaLaPlantillaSoloConElUsuarioCorrecto()
        {
            string nombre = "Plantilla" + BaseDatos.NuevaClave();
            string archivo = Path.Combine(Kiosko.RaizWeb, "Reports", "Especiales", "Recibos", nombre + ".rpx");
            const string rpx = "<ActiveReportLayout Name=\"Prueba\"><Sections><Detail Name=\"detail\" Height=\"0.2\" /></Sections></ActiveReportLayout>";
            string hex = Hex(Encoding.UTF8.GetBytes(rpx));
            try
            {
                Assert.Equal("False|El Usuario no existente o la Contraseña no correcta!",
                    Soap("ActualizarReporteRecibo", "usuario", "otro@empresa.example", "password", Contrasena, "archivoRPX", hex, "nombreReporte", nombre));
                Assert.False(File.Exists(archivo));

                Assert.Equal("True|Guardado Exitoso! " + nombre + ".rpx guardado.",
                    Soap("ActualizarReporteRecibo", "usuario", Usuario, "password", Contrasena, "archivoRPX", hex, "nombreReporte", nombre));
                Assert.Equal(rpx, File.ReadAllText(archivo));

                // A template that is not hexadecimal is refused and the saved one stays.
                Assert.StartsWith("False|",
                    Soap("ActualizarReporteRecibo", "usuario", Usuario, "password", Contrasena, "archivoRPX", "no es hexadecimal", "nombreReporte", nombre));
                Assert.Equal(rpx, File.ReadAllText(archivo));
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
