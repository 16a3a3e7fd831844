/*
 * Drives the catalogue printout end to end through HTTP. Each test inserts users whose names carry
 * a fresh mark, logs in as a new employee, posts the report parameters with a name filter on that
 * mark and reads the viewer page. The PDF embedded in that page is parsed with Pdf, and its text
 * runs are checked for headings, rows and the total. The first test then exports the same report
 * as XLS and RTF, and the others check pagination and the empty case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Generic printout of a catalog (the client's "Clave y Nombre" print of users): GrabarParametrosReporte,
    /// then the viewer with rptBase inside rptMasterPage, and the XLS/RTF export of that last report.
    /// </summary>
    public class ReportesTests
    {
        /// <summary>Users (tblUsuario) with these names, each followed by a mark of this test; returns the mark.</summary>
        private static string Usuarios(params string[] nombres)
        {
            // The mark is 12 upper-case hex digits of a new GUID; because it is appended to every
            // name, the LIKE filter picks out only this call's users from a shared table.
            string marca = "M" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
            foreach (string nombre in nombres)
                BaseDatos.Ejecutar("insert into tblUsuario (Clave, Nombre, Password, Estatus, EsSupervisor, EsEmpleado, EsAdministradorFiniquitos, EsAdministradorIncidencias, " +
                                   "EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena) values (@p0, @p1, 'x', 1, 0, 1, 0, 0, 0, 0, @p2)",
                    Nomina.ClaveLibre(), nombre + " " + marca, DateTime.Today);
            return marca;
        }

        /// <summary>A session with the database chosen (an employee's).</summary>
        private static Kiosko Sesion()
        {
            int clave = Nomina.ClaveLibre();
            // This employee has no tblUsuario row yet, so Nomina.Entrar verifies and registers it
            // before logging in, using the birth date written here in yyyyMMdd form.
            BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, 'IMPRESOR DE CATALOGOS', @p1, @p2, 'JC', 1)",
                clave, new DateTime(1990, 5, 6), new DateTime(2015, 1, 1));
            return Nomina.Entrar(clave, "19900506");
        }

        /// <summary>Reportes/GrabarParametrosReporte as PopupImpresionUsuarios sends it for "Clave y Nombre",
        /// with a filter on the user's name, then the viewer page.</summary>
        private static string Imprimir(Kiosko kiosko, string nombre, string titulo)
        {
            // The name is spliced into the LIKE pattern inside the query text, so the result holds
            // only users whose names contain it.
            string hql = " select ent.Clave, ent.Nombre from Usuario ent where  ( ent.Nombre like '%" + nombre + "%' )  order by Clave asc";
            kiosko.Post("Reportes/GrabarParametrosReporte",
                "tipoContenido", "1", "entidad", Kiosko.B64("Usuario"), "hql", Kiosko.B64(hql), "titulo", Kiosko.B64(titulo),
                "tipoReporte", "False", "nombrePantalla", Kiosko.B64("nombre de la pantalla"), "numeroCeros", "3",
                "isTotalesDetalles", Kiosko.B64("total"), "reporte", "", "seleccion", "", "rango", "", "extraParams", Kiosko.B64(""),
                "etiquetaClave", Kiosko.B64("Usuario"), "etiquetaTotales", Kiosko.B64("Usuarios"), "whereRPX", "", "ocultarEncabezado", "false");
            // The viewer is requested after the parameters are posted on the same session; its
            // HTML is what the tests inspect.
            return kiosko.Texto("Reportes/Visualizador");
        }

        [Fact]
        public void ImpresionDeCatalogoMuestraSusRenglonesYElTotalYSeExportaAXlsYRtf()
        {
            string marca = Usuarios("ALVAREZ RUIZ ANA", "BARRERA SOTO LUIS", "CASTRO DIAZ EVA");
            using (Kiosko kiosko = Sesion())
            {
                string html = Imprimir(kiosko, marca, "USUARIOS DEL KIOSKO");
                Assert.Contains("USUARIOS DEL KIOSKO", Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value);
                Pdf pdf = Pdf.DelVisor(html);
                Assert.NotNull(pdf);
                List<string> textos = pdf.Textos;
                Assert.Contains("USUARIOS DEL KIOSKO", textos);
                Assert.Equal(new[] { "Usuario", "Nombre" }, textos.SkipWhile(t => t != "Usuario").Take(2));
                // Each row: the number (wider than its 5-character column, so it wraps) and the name, in order.
                Assert.Matches("^\\d+ALVAREZ RUIZ ANA " + marca + "\\d+BARRERA SOTO LUIS " + marca + "\\d+CASTRO DIAZ EVA " + marca + "Total registros: 3",
                    string.Concat(textos.SkipWhile(t => t != "Nombre").Skip(1)));

                // The exports take no report parameters and run after the viewer request on the
                // same session.
                var xls = kiosko.Get("Reportes/ExportarReporte/XLS");
                Assert.Equal("report.xls", xls.Content.Headers.ContentDisposition.FileName);
                string hoja = xls.Content.ReadAsStringAsync().Result;
                foreach (string dato in new[] { "USUARIOS DEL KIOSKO", "ALVAREZ RUIZ ANA", "BARRERA SOTO LUIS", "CASTRO DIAZ EVA", "Total registros: 3" })
                    Assert.Contains(dato, hoja);

                var rtf = kiosko.Get("Reportes/ExportarReporte/RTF");
                Assert.Equal("report.rtf", rtf.Content.Headers.ContentDisposition.FileName);
                string texto = rtf.Content.ReadAsStringAsync().Result;
                Assert.StartsWith("{\\rtf1", texto);
                foreach (string dato in new[] { "USUARIOS DEL KIOSKO", "ALVAREZ RUIZ ANA", "BARRERA SOTO LUIS", "CASTRO DIAZ EVA", "Total registros: 3" })
                    Assert.Contains(dato, texto);

                // A DOC export yields the generic error message text rather than a file.
                Assert.Contains("Ocurrió un error al procesar su solicitud.", kiosko.Texto("Reportes/ExportarReporte/DOC"));
            }
        }

        /// <summary>The rows go on across pages: the column headings (group header repeated on each page)
        /// head every page, each row prints once, and the total (group footer) once, at the end.</summary>
        [Fact]
        public void ImpresionDeCatalogoLargoRepiteLosEncabezadosEnCadaPaginaYTotalizaAlFinal()
        {
            // Seventy names numbered 01 to 70 must fill at least two pages, as the next assertion
            // requires.
            string[] nombres = Enumerable.Range(1, 70).Select(i => "USUARIO LISTA " + i.ToString("00")).ToArray();
            string marca = Usuarios(nombres);
            using (Kiosko kiosko = Sesion())
            {
                Pdf pdf = Pdf.DelVisor(Imprimir(kiosko, marca, "USUARIOS"));
                Assert.True(pdf.Paginas.Count >= 2);
                foreach (var pagina in pdf.Paginas)
                {
                    var textos = pagina.Select(t => t.Valor).ToList();
                    // Each page is checked on its own, so any page without the repeated column
                    // headings fails here.
                    Assert.Equal(new[] { "Usuario", "Nombre" }, textos.SkipWhile(t => t != "Usuario").Take(2));
                }
                List<string> todos = pdf.Textos;
                // Exactly the 70 marked names must appear across all pages combined, each once and
                // in insertion order.
                Assert.Equal(nombres.Select(nombre => nombre + " " + marca), todos.Where(t => t.StartsWith("USUARIO LISTA ")));
                Assert.Single(todos.Where(t => t.StartsWith("Total registros:")));
                // Single also fails if the last page holds no total or more than one.
                Assert.Equal("Total registros: 70", pdf.Paginas.Last().Select(t => t.Valor).Single(t => t.StartsWith("Total registros:")));
            }
        }

        [Fact]
        public void ImpresionDeCatalogoSinRenglonesLoDice()
        {
            using (Kiosko kiosko = Sesion())
            {
                // A new GUID in the filter matches no user, so the report has no rows.
                string html = Imprimir(kiosko, "NADIE " + Guid.NewGuid().ToString("N"), "NADIE");
                Assert.Contains("No hay información que mostrar en el reporte.", html);
                // With no rows, the page carries the message instead of an embedded PDF.
                Assert.Null(Pdf.DelVisor(html));
            }
        }
    }
}
