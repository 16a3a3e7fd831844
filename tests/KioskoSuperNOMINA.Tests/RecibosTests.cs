/*
 * Tests for the employee payslip screens. Each test logs in through a Kiosko session built from
 * Nomina.EmpleadoConDosRecibos and first posts ObtenerRecibos or ObtenerRecibosSL, which makes the
 * latest payslip (number 2, period 4, with a CFDI) the current one. After that, MostrarReciboSL
 * moves to the other payslip, and acceptance, the viewers, the ZIP download and the stored-CFDI
 * lookup act on whichever payslip is current. Results are checked as JSON fields through Campo, as
 * database rows through BaseDatos, and as PDF text runs and positions through Pdf.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>The logged-in employee's payslips: list, navigation, acceptance, PDF, ZIP and the stored CFDI.</summary>
    public class RecibosTests
    {
        /// <summary>A member of the payslip's JSON: the last of that name (its concept lines, written first, have some too).</summary>
        private static string Campo(string json, string nombre)
        {
            // Searching right to left returns the last member of that name, because concept lines
            // come before the payslip's own members. The value is either a quoted string with no
            // inner quotes or everything up to the next comma or brace. For example, "NoRecibo":2}
            // gives 2, and "UUID":"abc" gives "abc", which Trim then turns into abc.
            Match m = Regex.Match(json, "\"" + nombre + "\":(\"[^\"]*\"|[^,}]*)", RegexOptions.RightToLeft);
            // The whole response goes into the failure message, so a missing member shows what
            // came back.
            Assert.True(m.Success, nombre + " en " + json);
            return m.Groups[1].Value.Trim('"');
        }

        [Fact]
        public void ObtenerRecibosSLDaElUltimoYMostrarReciboSLRecorreLosDos()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                string ultimo = kiosko.Post("Home/ObtenerRecibosSL");
                Assert.Equal("2", Campo(ultimo, "NoRecibo"));
                Assert.Equal("4", Campo(ultimo, "PeriodoNumero"));
                Assert.Contains("\"Nombre\":\"" + n.Periodo4 + "\"", ultimo);
                Assert.Equal("3600.00", Campo(ultimo, "TotalPercepciones"));
                Assert.Equal("415.00", Campo(ultimo, "TotalDeducciones"));
                Assert.Equal("3185.00", Campo(ultimo, "NetoPagado"));
                Assert.Equal(n.UUID, Campo(ultimo, "UUID"));

                // first, next, previous, last; previous of the first and next of the last stay put.
                foreach (var paso in new[] { new[] { 0, 2, 1 }, new[] { 2, 1, 2 }, new[] { 1, 2, 1 }, new[] { 3, 1, 2 }, new[] { 1, 1, 1 }, new[] { 2, 2, 2 } })
                {
                    // Each step is {tipoRecibo, noReciboActual, expected NoRecibo}. Tracing the
                    // table shows 0 means first, 1 previous, 2 next and 3 last. For example,
                    // {1,1,1} asks for the one before payslip 1 and stays on payslip 1.
                    string recibo = kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", paso[0].ToString(), "noReciboActual", paso[1].ToString());
                    Assert.Equal(paso[2].ToString(), Campo(recibo, "NoRecibo"));
                    // Payslip 1 nets 3717.00 and payslip 2 nets 3185.00, which is 3600.00 minus
                    // 415.00.
                    Assert.Equal(paso[2] == 1 ? "3717.00" : "3185.00", Campo(recibo, "NetoPagado"));
                }
            }
        }

        [Fact]
        public void ObtenerRecibosYMostrarReciboRespondenConEntRecibo()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                string respuesta = kiosko.Post("Home/ObtenerRecibos");
                // The envelope has unquoted keys and single quotes, so it is matched as raw text.
                // Campo still works on it because the members inside entRecibo are quoted.
                Assert.StartsWith("{success:true,mensaje:'',entRecibo:{", respuesta);
                Assert.Equal("2", Campo(respuesta, "NoRecibo"));
                // The log row is keyed by the employee's Clave, not by the user Id. The date bound
                // keeps older rows from earlier runs out of the count.
                Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Recibos' and Descripcion = 'Se Obtuvieron 2 recibos.' and Fecha >= @p1", n.Clave, DateTime.Today)));

                // Asking for the first payslip from payslip 2 gives payslip 1, whose perceptions
                // total 4227.75.
                respuesta = kiosko.Post("Home/MostrarRecibo", "tipoRecibo", "0", "noReciboActual", "2");
                Assert.StartsWith("{success:true,mensaje:'',entRecibo:{", respuesta);
                Assert.Equal("1", Campo(respuesta, "NoRecibo"));
                Assert.Equal("4227.75", Campo(respuesta, "TotalPercepciones"));
            }
        }

        [Fact]
        public void CambiarStatusAceptadoGuardaLaAceptacionQueOtraSesionVe()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                // This moves to payslip 1, so the acceptance posted next applies to payslip 1
                // (period 3), not to the latest one.
                Assert.Equal("false", Campo(kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2"), "Aceptado"));
                Assert.Equal("{success:true}", kiosko.Post("Home/cambiarStatusAceptado"));
            }
            // tblReciboAceptado stores the user's Id, so it is looked up by Clave first.
            object idUsuario = BaseDatos.Escalar("select Id from tblUsuario where Clave = @p0", n.Clave);
            Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblReciboAceptado where IdUsuario = @p0 and Anio = 2024 and Mes = 1 and PeriodoTipo = 1 and PeriodoNumero = 3 and AnioNomina = @p1", idUsuario, n.Clave)));

            using (Kiosko otra = n.Entrar())
            {
                // A new session starts again on payslip 2, which is still unaccepted. Payslip 1
                // reads true, so the acceptance comes from the database and not from the session.
                Assert.Equal("false", Campo(otra.Post("Home/ObtenerRecibosSL"), "Aceptado"));
                Assert.Equal("true", Campo(otra.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2"), "Aceptado"));
            }
        }

        [Fact]
        public void GuardarBitacoraConAceptoElReciboLoMarcaYLoAnota()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                // Only this description marks the current payslip, here payslip 2, as accepted.
                // The navigation that follows shows payslip 1 stays false and payslip 2 turns
                // true.
                Assert.Equal("{success:true}", kiosko.Post("Home/GuardarBitacora", "pantalla", "Recibos", "descripcion", "Acepto el Recibo"));
                Assert.Equal("false", Campo(kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2"), "Aceptado"));
                Assert.Equal("true", Campo(kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "2", "noReciboActual", "1"), "Aceptado"));

                // Another text writes the log only. Both entries carry their date, so the audit log finds them.
                Assert.Equal("{success:true}", kiosko.Post("Home/GuardarBitacora", "pantalla", "Recibos", "descripcion", "Consultó el Recibo"));
                Assert.Equal("false", Campo(kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2"), "Aceptado"));
            }
            Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Recibos' and Descripcion = @p1 and Fecha >= @p2", n.Clave, "Acepto el Recibo " + n.Periodo4, DateTime.Today)));
            // Navigation at 167 left payslip 2 current when this entry was written, so the entry
            // also carries Periodo4.
            Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Recibos' and Descripcion = @p1", n.Clave, "Consultó el Recibo " + n.Periodo4)));
        }

        /// <summary>The payslip without CFDI is rptRecibo: its bound dotted fields, the concept lines of
        /// its rptConceptos subreport (padding rows blank) and the footer below the grown subreport.</summary>
        [Fact]
        public void VisualizadorReciboSinCfdiMuestraElPdfDeRptRecibo()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                // Moving to payslip 1 picks the payslip without a CFDI, so the viewer renders
                // rptRecibo itself.
                kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2");
                string html = kiosko.Texto("Reportes/VisualizadorRecibo?ReporteNombre=rptRecibo");
                Pdf pdf = Pdf.DelVisor(html);
                Assert.NotNull(pdf);
                Assert.Single(pdf.Paginas);
                var textos = pdf.Textos;

                // Employee key and name come out as a single text run, separated by eight spaces.
                Assert.Contains(n.Clave + "        " + n.Nombre, textos);
                foreach (string dato in new[] { n.RFC, n.CURP, n.IMSS, n.Periodo3, n.NominaNombre, n.CentroCosto, n.Departamento, "512.50" })
                    Assert.Contains(dato, textos);

                // Concept lines: key, name, days/hours and amount of each side, in the list's order.
                foreach (string dato in new[] { n.Sueldo, "3,587.50", n.TiempoExtra, "640.25", "5.00", n.ISR, "412.30", n.IMSSConcepto, "98.45" })
                    Assert.Contains(dato, textos);
                // Pdf measures Y from the top, so a smaller Y is higher on the page. Sueldo sits
                // above TiempoExtra, and perceptions and deductions share a row.
                Assert.True(pdf.Buscar(n.Sueldo).Y < pdf.Buscar(n.TiempoExtra).Y);
                Assert.Equal(pdf.Buscar(n.Sueldo).Y, pdf.Buscar(n.ISR).Y);
                // Blank padding rows print no text at all rather than zeros.
                Assert.DoesNotContain("0", textos);

                // Totals in the footer, below the fifteen concept rows the subreport grew to.
                float renglon = pdf.Buscar(n.TiempoExtra).Y - pdf.Buscar(n.Sueldo).Y;
                // Sueldo.Y + 14 rows is where the fifteenth row starts, so each total must lie
                // below it. The totals are 3587.50 + 640.25 = 4,227.75 and 412.30 + 98.45 =
                // 510.75, and their difference is the net 3,717.00.
                foreach (string dato in new[] { "4,227.75", "510.75", "3,717.00" })
                    Assert.True(pdf.Buscar(dato).Y > pdf.Buscar(n.Sueldo).Y + 14 * renglon, dato);
            }
        }

        /// <summary>The payslip with a CFDI is the default template (Reports\Especiales\Recibos\ReciboNomina.rpx)
        /// with the payslip as its data source and the QR code and logo from its parameters.</summary>
        [Fact]
        public void VisualizadorReciboConCfdiMuestraLaPlantillaConSuCodigoQR()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                // With no navigation, payslip 2 with its CFDI is current. The same ReporteNombre
                // therefore yields the template instead of rptRecibo.
                Pdf pdf = Pdf.DelVisor(kiosko.Texto("Reportes/VisualizadorRecibo?ReporteNombre=rptRecibo"));
                Assert.NotNull(pdf);
                var textos = pdf.Textos;
                foreach (string dato in new[] { n.Nombre, n.RFC, n.Periodo4, n.NominaNombre, n.CentroCosto, n.Departamento, n.Sueldo, "3,600.00", n.ISR, "415.00", "3,185.00", n.UUID, "EPR010101AAA" })
                    Assert.Contains(dato, textos);
                // Each label is followed by its value in the next text run: period number 4 and
                // payslip number 2.
                Assert.Equal("4", textos[textos.IndexOf("Número:") + 1]);
                Assert.Equal("2", textos[textos.IndexOf("Recibo:") + 1]);
                // Pdf.Imagenes counts /Subtype /Image objects; two means the QR code and the logo
                // both made it in.
                Assert.Equal(2, pdf.Imagenes);
            }
        }

        [Fact]
        public void VisualizadorConRptReciboMuestraElReciboActual()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2");
                string html = kiosko.Texto("Reportes/Visualizador?ReporteNombre=rptRecibo&ReporteTitulo=");
                // ReporteTitulo is empty, yet the page title still contains the report name.
                Assert.Contains("rptRecibo", Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value);
                var textos = Pdf.DelVisor(html).Textos;
                Assert.Contains(n.Periodo3, textos);
                Assert.Contains("3,717.00", textos);
            }
        }

        [Fact]
        public void DescargarComprobantesSLDaElZipConElPdfYConCfdiTambienElXml()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            using (Kiosko kiosko = n.Entrar())
            {
                kiosko.Post("Home/ObtenerRecibosSL");
                // Payslip 2 has a CFDI, so the archive holds its XML next to the PDF.
                using (ZipArchive zip = Descargar(kiosko))
                {
                    Assert.Equal(2, zip.Entries.Count);
                    ZipArchiveEntry xml = zip.Entries.Single(e => e.Name.EndsWith(".xml"));
                    // The XML name starts with the RFC shown on the CFDI template, followed by the
                    // employee's RFC.
                    Assert.StartsWith("EPR010101AAA_" + n.RFC + "_", xml.Name);
                    using (var lector = new StreamReader(xml.Open()))
                        Assert.Equal(n.XML, lector.ReadToEnd());
                    Assert.Contains(n.UUID, PdfDe(zip.Entries.Single(e => e.Name.EndsWith(".pdf"))).Textos);
                }

                kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2");
                using (ZipArchive zip = Descargar(kiosko))
                {
                    ZipArchiveEntry pdf = zip.Entries.Single();
                    // Payslip 1 has no CFDI, so only the PDF is sent, and its name carries period
                    // number 3.
                    Assert.StartsWith(n.RFC + "_3_", pdf.Name);
                    Assert.Contains("3,717.00", PdfDe(pdf).Textos);
                }
            }
        }

        private static ZipArchive Descargar(Kiosko kiosko)
        {
            // The reply gives a path under Temp relative to the web root. That path is downloaded
            // and then deleted there.
            Match m = Regex.Match(kiosko.Post("Home/DescargarComprobantesSL"), @"^\{success:true,message:'(Temp/[^']+\.zip)'\}$");
            Assert.True(m.Success);
            // The whole body is read into memory before the file is deleted, and the caller
            // disposes the returned archive.
            var zip = new MemoryStream(kiosko.Get(m.Groups[1].Value).Content.ReadAsByteArrayAsync().Result);
            File.Delete(Path.Combine(Kiosko.RaizWeb, m.Groups[1].Value));
            return new ZipArchive(zip);
        }

        private static Pdf PdfDe(ZipArchiveEntry entrada)
        {
            using (var bytes = new MemoryStream())
            {
                // The entry is copied into memory because Pdf parses a byte array.
                using (Stream s = entrada.Open()) s.CopyTo(bytes);
                return new Pdf(bytes.ToArray());
            }
        }

        [Fact]
        public void ObtenerURLReciboElectronicoExtraeElPdfDelAlmacen()
        {
            Nomina n = Nomina.EmpleadoConDosRecibos();
            // The stored PDF is just these bytes, with the UUID inside, so the download can be
            // compared byte for byte.
            byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 CFDI " + n.UUID);
            string almacenado = Path.Combine(Kiosko.RaizWeb, "Almacen", n.NombreArchivo + ".zip");
            try
            {
                // The store receives a hex-encoded zip that holds one inner zip with the PDF and
                // XML. That inner zip is the single file saved, at Almacen/NombreArchivo.zip.
                string paquete = ServiciosKioskoTests.Hex(ServiciosKioskoTests.Zip(n.NombreArchivo + ".zip",
                    ServiciosKioskoTests.Zip(n.NombreArchivo + ".pdf", pdf, n.NombreArchivo + ".xml", n.XML)));
                Assert.Equal("True|Guardado Exitoso! 1 Archivos guardados.", ServiciosKioskoTests.Soap("ActualizarAlmacen",
                    "usuario", ServiciosKioskoTests.Usuario, "password", ServiciosKioskoTests.Contrasena, "zipAlmacen", paquete, "limpiarAlmacen", "false"));

                using (Kiosko kiosko = n.Entrar())
                {
                    kiosko.Post("Home/ObtenerRecibosSL");
                    // The PDF is pulled out into a Temp folder named by eight digits, an
                    // underscore and six digits, under its stored name.
                    Match m = Regex.Match(kiosko.Post("Home/ObtenerURLReciboElectronico"), @"^\{success:true,message:'(Temp/\d{8}_\d{6}/" + n.NombreArchivo + @"\.pdf)'\}$");
                    Assert.True(m.Success);
                    Assert.Equal(pdf, kiosko.Get(m.Groups[1].Value).Content.ReadAsByteArrayAsync().Result);

                    kiosko.Post("Home/MostrarReciboSL", "tipoRecibo", "0", "noReciboActual", "2");
                    // Payslip 1 has nothing in the store, so the lookup fails with this message.
                    Assert.Equal("{success:false,message:'El Archivo no se encuentra en el servidor.'}", kiosko.Post("Home/ObtenerURLReciboElectronico"));
                }
            }
            finally
            {
                // The stored zip is removed even when an assertion above fails.
                File.Delete(almacenado);
            }
        }
    }
}
