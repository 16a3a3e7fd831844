/*
 * Checks the printed reports of incidence and severance requests from start to finish. Each test
 * creates its own rows, signs in and changes state where needed, then calls Imprimir. Imprimir
 * posts the report parameters, reads the viewer page, pulls out the embedded Base64 PDF and turns
 * it into text with the external pdftotext tool. The viewer request sends no parameters of its
 * own, so it depends on the post made just before on the same kiosko. The assertions match rows of
 * that text with regular expressions, so they depend on the column order the layout mode keeps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using static KioskoSuperNOMINA.Tests.SolicitudesDatos;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Printouts of incidence and severance requests: the print dialogs post their HQL to
    /// Reportes/GrabarParametrosReporte and open Reportes/Visualizador, whose page holds the PDF.
    /// </summary>
    public class ImpresionSolicitudesTests
    {
        /// <summary>The parameters the client's GrabarParametrosCatalago posts, then the viewer's PDF as text.</summary>
        private static string Imprimir(Kiosko kiosko, string entidad, string hql, string titulo, string etiquetaClave, string etiquetaTotales)
        {
            // Every field the client sends is posted, even the empty ones. Text values are wrapped
            // with Kiosko.B64, while flags and counts such as tipoContenido and numeroCeros go as
            // plain strings.
            kiosko.Post("Reportes/GrabarParametrosReporte", "tipoContenido", "1", "entidad", Kiosko.B64(entidad), "hql", Kiosko.B64(hql),
                "titulo", Kiosko.B64(titulo), "tipoReporte", "True", "nombrePantalla", Kiosko.B64("nombre de la pantalla"), "numeroCeros", "3",
                "isTotalesDetalles", Kiosko.B64("total"), "reporte", "", "seleccion", "", "rango", "", "extraParams", Kiosko.B64(""),
                "etiquetaClave", Kiosko.B64(etiquetaClave), "etiquetaTotales", Kiosko.B64(etiquetaTotales), "whereRPX", "", "ocultarEncabezado", "False");
            string pagina = kiosko.Texto("Reportes/Visualizador");
            // The capture stops at the first character outside the Base64 alphabet, which is the
            // end of the data URI, so the rest of the page is left out.
            Match pdf = Regex.Match(pagina, "data:application/pdf;base64,([A-Za-z0-9+/=]+)");
            // If the match fails, the whole page becomes the failure message, so a server error
            // page shows up in place of a bare false.
            Assert.True(pdf.Success, pagina);
            // GetTempFileName creates an empty file on disk; the finally block deletes it even
            // when decoding or pdftotext throws.
            string archivo = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(archivo, Convert.FromBase64String(pdf.Groups[1].Value));
                // The -layout option keeps columns side by side, so one report row comes out as
                // one text line. The trailing "-" sends the text to standard output. The path is
                // quoted for temp folders with spaces, and pdftotext must be on the PATH.
                var proceso = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + archivo + "\" -")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                // The output is read to the end before WaitForExit, so a large report cannot fill
                // the pipe and leave both processes waiting on each other.
                string texto = proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                return texto;
            }
            finally
            {
                File.Delete(archivo);
            }
        }

        [Fact]
        public void LaImpresionDeIncidenciasTraeLasSolicitudesGuardadas()
        {
            Correos.ConfigurarServidor();
            var empleado = NuevoUsuario(Empleado, "Alma Impresa");
            // Two incidences are created so the report must list two rows for the same employee.
            int vacaciones = NuevaIncidencia("Prima vacacional impresa"), dominical = NuevaIncidencia("Prima dominical impresa");
            using (var kiosko = Entrar(empleado))
            {
                foreach (int incidencia in new[] { vacaciones, dominical })
                    kiosko.Post("Configuracion/GuardarActualizarIncidencia", "objEntity", Incidencia(empleado.Clave, incidencia, new DateTime(2026, 9, 14), 1.5m),
                        "esAnual", "0", "formaCaptura", "1");

                // The HQL filters on this employee's Clave so rows left by other tests stay out of
                // the report; ordering by Clave makes the row order stable.
                string texto = Imprimir(kiosko, "SolicitudIncidencia",
                    "from SolicitudIncidencia ent where ( ent.InformacionGenerica.CodigoPersona.Clave = " + empleado.Clave + " ) order by ent.Clave",
                    "SOLICITUDES INCIDENCIAS", "Solicitud Incidencia", "Solicitudes Incidencias");
                Assert.Contains("SOLICITUDES INCIDENCIAS", texto);
                // The quantity posted as 1.5m prints with two decimals as 1.50.
                Assert.Matches(empleado.Clave + @" Alma Impresa\s+Prima vacacional impresa\s+14/09/2026\s+1.50\s+0\s+Nuevo", texto);
                Assert.Matches(empleado.Clave + @" Alma Impresa\s+Prima dominical impresa\s+14/09/2026\s+1.50\s+0\s+Nuevo", texto);
                // A total of 2 confirms that the filter kept exactly the two saved requests.
                Assert.Matches(@"Total registros:\s+2", texto);
            }
        }

        [Fact]
        public void LaImpresionDeFiniquitosTraeLaSolicitudConSuEstado()
        {
            var supervisor = NuevoUsuario(Supervisor, "Benito Imprime");
            // The requester names the first user in its IdSupervisorFiniquitos1 column, which lets
            // that user change the request's state.
            var solicitante = NuevoUsuario(Supervisor, "Celia Recursos", Columna("IdSupervisorFiniquitos1", supervisor));
            int empleado = NuevoEmpleado("Darío Finiquitado");
            int id = FiniquitosTests.NuevoFiniquito(solicitante, empleado);
            using (var kiosko = Entrar(supervisor))
            {
                // The state is changed to 3 before printing; the report must then show it as
                // Autorizado.
                kiosko.Post("Configuracion/CambiarEstadoSolicitudFiniquito", "idSolicitud", id.ToString(), "estado", "3");
                string texto = Imprimir(kiosko, "SolicitudFiniquito", "from SolicitudFiniquito ent where ( ent.Id = " + id + " ) order by ent.Clave",
                    "SOLICITUDES FINIQUITOS", "Solicitud Finiquito", "Solicitudes Finiquitos");
                Assert.Matches(empleado + @" Darío Finiquitado\s+Renuncia voluntaria\s+Normal\s+15/04/2026\s+Autorizado", texto);
                Assert.Matches(@"350.75\s+Prima\s+Benito Imprime", texto);
                Assert.Matches(@"Total registros:\s+1", texto);
            }
        }
    }
}
