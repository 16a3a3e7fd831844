using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Payroll history of five employees in four departments, in four periods of a year no one else
    /// uses: what the payroll reports read. Concepts: 47 and 48 perceptions, 147 and 148 deductions,
    /// 247 a provision. Departments (cost centre, department): A (5, 71), B (57, 1), C (57, 2), D (58, 1);
    /// A and B give the same key when their numbers are joined without a separator ("1571"), C and D the
    /// same sum (60).
    /// </summary>
    public class HistoricoNomina : IDisposable
    {
        public readonly int Anio;
        public readonly int[] Emp = new int[5];
        public readonly string[] Nombre = { "ALVAREZ RUIZ ANA", "BENITEZ CRUZ LUIS", "CASTRO DIAZ EVA", "DOMINGUEZ ELIAS PAZ", "ESPINOZA FARIAS RUY" };
        public readonly DateTime[] Alta = { new DateTime(2010, 3, 15), new DateTime(2015, 6, 1), new DateTime(2020, 1, 10), new DateTime(2022, 2, 1), new DateTime(2023, 9, 20) };
        public readonly int[,] Depto = { { 5, 71 }, { 57, 1 }, { 57, 2 }, { 58, 1 }, { 58, 1 } };
        /// <summary>The last one left (NEMPFECB) ten days before his second anniversary.</summary>
        public readonly DateTime?[] Baja = { null, null, null, null, new DateTime(2025, 9, 10) };

        public HistoricoNomina()
        {
            Anio = 3000 + BaseDatos.NuevaClave() % 6000;
            try
            {
                Crear();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Crear()
        {

            Catalogo("[Catalogo Centros Costo]", "005", "PLANTA K8", 1);
            Catalogo("[Catalogo Centros Costo]", "057", "MATRIZ K8", 1);
            Catalogo("[Catalogo Centros Costo]", "058", "SUCURSAL K8", 1);
            Catalogo("[Catalogo Centros Costo]", "005 071", "ALMACEN K8", 2);
            Catalogo("[Catalogo Centros Costo]", "057 001", "VENTAS K8", 2);
            Catalogo("[Catalogo Centros Costo]", "057 002", "COMPRAS K8", 2);
            Catalogo("[Catalogo Centros Costo]", "058 001", "CAJA K8", 2);
            Catalogo("[Catalogo Conceptos]", 47, "SUELDO K8");
            Catalogo("[Catalogo Conceptos]", 48, "DESPENSA K8");
            Catalogo("[Catalogo Conceptos]", 147, "ISR K8");
            Catalogo("[Catalogo Conceptos]", 148, "IMSS K8");
            Catalogo("[Catalogo Conceptos]", 247, "PROVISION K8");

            // 1899-12-30 is the payroll's "not captured" date (NFECANT, NEMPFECB).
            var nulo = new DateTime(1899, 12, 30);
            for (int e = 0; e < 5; e++)
            {
                // Other runs' tests take numbers from the same range: skip the taken ones.
                do
                    Emp[e] = BaseDatos.NuevaClave();
                while ((int)BaseDatos.Escalar("select count(*) from [Catalogo Empleados] where NTRAB = @p0", Emp[e]) > 0);
                BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NVIGENTE, NNOMI, NCCTO, NDEP, NTARJETA, NRFC, NEMPFECA, NFECA, NFECANT, NEMPFECB) " +
                    "values (@p0, @p1, 1, 1, @p2, @p3, @p4, @p5, @p6, @p6, @p7, @p8)",
                    Emp[e], Nombre[e], Depto[e, 0], Depto[e, 1], Cuenta(e), Rfc(e), Alta[e], nulo, Baja[e] ?? nulo);
            }

            for (int mes = 1; mes <= 4; mes++)
                BaseDatos.Ejecutar("insert into [Catalogo Periodos] (IPYEAR, IPMES, IPTIPO, IPNO, NOMBRE) values (@p0, @p1, 1, @p1, @p2)",
                    Anio, mes, "SEMANA " + mes + " DE " + Anio);

            // Period 1: the whole payroll. Nets 4,700.00, 3,300.00, 2,600.00, 2,350.00 and 2,000.00.
            Renglon(1, 0, 47, 5000, 7); Renglon(1, 0, 48, 500); Renglon(1, 0, 147, 800); Renglon(1, 0, 247, 300);
            Renglon(1, 1, 47, 4000, 7); Renglon(1, 1, 147, 600); Renglon(1, 1, 148, 100);
            Renglon(1, 2, 47, 3000, 7); Renglon(1, 2, 147, 400);
            Renglon(1, 3, 47, 2500, 7); Renglon(1, 3, 48, 250); Renglon(1, 3, 147, 350); Renglon(1, 3, 148, 50);
            Renglon(1, 4, 47, 2000, 7);
            // Period 2: one row.
            Renglon(2, 0, 47, 2500, 7);
            // Period 3: two employees with two perception lines each.
            Renglon(3, 0, 47, 100, 1); Renglon(3, 0, 48, 200);
            Renglon(3, 1, 47, 300, 1); Renglon(3, 1, 48, 400);
            // Period 4: nets 1,000.00, -200.00 and 0 (the last employee).
            Renglon(4, 0, 47, 1000);
            Renglon(4, 2, 47, 100); Renglon(4, 2, 147, 300);
            Renglon(4, 4, 47, 500); Renglon(4, 4, 147, 500);
        }

        public string Cuenta(int e) { return "700" + Emp[e].ToString("00000000"); }

        public string Rfc(int e) { return "KIO" + Emp[e].ToString("000000") + "K8"; }

        /// <summary>The concept's name as the catalogue has it.</summary>
        public string Concepto(int clave)
        {
            return (string)BaseDatos.Escalar("select NOMBRE from [Catalogo Conceptos] where CLAVE = @p0", clave);
        }

        public string CentroCosto(string clave)
        {
            return (string)BaseDatos.Escalar("select NOMBRE from [Catalogo Centros Costo] where CLAVE = @p0", clave);
        }

        /// <summary>The period selection PopupSeleccionNomina gives for one payroll of this year.</summary>
        public string Periodo(int mes)
        {
            return " IPYEAR = " + Anio + " AND IPMES =" + mes + " AND IPTIPO =" + 1 + " AND IPNO = " + mes + " ";
        }

        /// <summary>The HQL RelacionNomina and RelacionPorConcepto build with no filters and "Vigentes".</summary>
        public string Hql(int mes, string orden)
        {
            return "from HistoricoNominaDTO " + " where Empleado.Vigente = true" + " and " + Periodo(mes) + orden;
        }

        public const string PorClave = " order by Empleado.Clave, Concepto.Clave";
        public const string PorNombre = " order by Empleado.Nombre, Concepto.Clave";
        public const string PorDepartamento = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Clave,Concepto.Clave";

        private void Renglon(int mes, int e, int concepto, decimal importe, decimal unidades = 0)
        {
            BaseDatos.Ejecutar("insert into [Historico Nomina] (IPYEAR, IPMES, IPTIPO, IPNO, ATRAB, ACONC, ACONS, ANOMI, AIMPO, AUNSA) values (@p0, @p1, 1, @p1, @p2, @p3, 0, 1, @p4, @p5)",
                Anio, mes, Emp[e], concepto, importe, unidades);
        }

        private static void Catalogo(string tabla, object clave, string nombre, int nivel = 0)
        {
            if ((int)BaseDatos.Escalar("select count(*) from " + tabla + " where CLAVE = @p0", clave) > 0)
                return;
            if (nivel > 0)
                BaseDatos.Ejecutar("insert into " + tabla + " (CLAVE, NIVEL, NOMBRE) values (@p0, @p1, @p2)", clave, nivel, nombre);
            else
                BaseDatos.Ejecutar("insert into " + tabla + " (CLAVE, NOMBRE) values (@p0, @p1)", clave, nombre);
        }

        public void Dispose()
        {
            foreach (int clave in Emp.Where(c => c > 0))
            {
                BaseDatos.Ejecutar("delete from [Historico Nomina] where IPYEAR = @p0 and ATRAB = @p1", Anio, clave);
                BaseDatos.Ejecutar("delete from [Catalogo Empleados] where NTRAB = @p0", clave);
            }
            BaseDatos.Ejecutar("delete from [Catalogo Periodos] where IPYEAR = @p0", Anio);
        }
    }

    public class NominaReportesTests : IClassFixture<HistoricoNomina>
    {
        private readonly HistoricoNomina h;

        public NominaReportesTests(HistoricoNomina historico)
        {
            h = historico;
        }

        [Fact]
        public void LosPeriodosDelHistoricoSeListanPorAnio()
        {
            using (var kiosko = Sesion())
            {
                Assert.Contains(h.Anio.ToString(), kiosko.Texto("Configuracion/ObtenerAniosHistorico").Trim('[', ']').Split(','));
                Assert.Equal("[" + string.Join(",", new[] { 4, 3, 2, 1 }.Select(m =>
                        "{\"Anio\":" + h.Anio + ",\"Mes\":" + m + ",\"Nombre\":\"SEMANA " + m + " DE " + h.Anio + "\",\"Numero\":" + m + ",\"Tipo\":1}")) + "]",
                    kiosko.Texto("Configuracion/ObtenerPeriodosHistorico?anio=" + h.Anio));
            }
        }

        [Fact]
        public void LaRelacionDeNominaDetallaACadaEmpleadoConSusTotalesYLosGenerales()
        {
            using (var kiosko = Sesion())
            {
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosRelacionNomina",
                    "Hql", h.Hql(1, HistoricoNomina.PorClave), "esDetalle", "1", "orden", "1"));
                string pdf = Pdf(kiosko);

                string[] bloques = Bloques(pdf, h.Emp.Select(e => e.ToString()).Concat(new[] { "Total General" }).ToArray());
                string[] cc = { "05 71", "57 01", "57 02", "58 01", "58 01" };
                string[] sumas =
                {
                    "Suma Percepciones 5,500.00 Suma Deducciones 800.00 Neto: 4,700.00",
                    "Suma Percepciones 4,000.00 Suma Deducciones 700.00 Neto: 3,300.00",
                    "Suma Percepciones 3,000.00 Suma Deducciones 400.00 Neto: 2,600.00",
                    "Suma Percepciones 2,750.00 Suma Deducciones 400.00 Neto: 2,350.00",
                    "Suma Percepciones 2,000.00 Suma Deducciones 0.00 Neto: 2,000.00"
                };
                for (int e = 0; e < 5; e++)
                {
                    Assert.Matches("1 " + cc[e] + " $", bloques[e]);
                    Assert.Matches("^" + h.Emp[e] + " ?" + h.Nombre[e] + " ", bloques[e + 1]);
                    Assert.Contains(sumas[e], bloques[e + 1]);
                }
                Assert.Contains("47 " + h.Concepto(47) + " 7.00 5,000.00 147 " + h.Concepto(147) + " 800.00", bloques[1]);
                Assert.Contains("247 " + h.Concepto(247) + " 300.00 Suma Provisiones 300.00", bloques[1]);
                Assert.Contains("47 " + h.Concepto(47) + " 7.00 2,000.00", bloques[5]);

                Assert.Contains("Total General No. Empleados 5", pdf);
                Assert.Contains("47 " + h.Concepto(47) + " 35.00 16,500.00 147 " + h.Concepto(147) + " 2,150.00", pdf);
                Assert.Contains("48 " + h.Concepto(48) + " 750.00 148 " + h.Concepto(148) + " 150.00", pdf);
                Assert.Contains("Suma Percepciones 17,250.00 Suma Deducciones 2,300.00 Neto: 14,950.00", bloques[6]);

                Exportada(kiosko, h.Nombre[4], "14,950.00");
            }
        }

        [Fact]
        public void LaRelacionDeNominaDepartamentalAgrupaPorNominaCentroDeCostoYDepartamento()
        {
            using (var kiosko = Sesion())
            {
                kiosko.Post("Configuracion/GuardarParametrosRelacionNomina", "Hql", h.Hql(1, HistoricoNomina.PorDepartamento), "esDetalle", "1", "orden", "3");
                string pdf = Pdf(kiosko);

                string[] grupos =
                {
                    "1 5 71 " + h.CentroCosto("005") + " " + h.CentroCosto("005 071"),
                    "1 57 1 " + h.CentroCosto("057") + " " + h.CentroCosto("057 001"),
                    "1 57 2 " + h.CentroCosto("057") + " " + h.CentroCosto("057 002"),
                    "1 58 1 " + h.CentroCosto("058") + " " + h.CentroCosto("058 001")
                };
                string[] bloques = Bloques(pdf, grupos.Concat(new[] { "Total General" }).ToArray());
                Assert.Equal(4, Regex.Matches(pdf, "Total Depto").Count);
                string[][] totales =
                {
                    new[] { "Total Depto No. Empleados : 1 47 " + h.Concepto(47) + " 7.00 5,000.00 147 " + h.Concepto(147) + " 800.00 48 " + h.Concepto(48) + " 500.00",
                        "Suma Percepciones 5,500.00", "Suma Deducciones 800.00 Neto: 4,700.00" },
                    new[] { "Total Depto No. Empleados : 1 47 " + h.Concepto(47) + " 7.00 4,000.00 147 " + h.Concepto(147) + " 600.00 148 " + h.Concepto(148) + " 100.00",
                        "Suma Percepciones 4,000.00", "Suma Deducciones 700.00 Neto: 3,300.00" },
                    new[] { "Total Depto No. Empleados : 1 47 " + h.Concepto(47) + " 7.00 3,000.00 147 " + h.Concepto(147) + " 400.00",
                        "Suma Percepciones 3,000.00", "Suma Deducciones 400.00 Neto: 2,600.00" },
                    new[] { "Total Depto No. Empleados : 2 47 " + h.Concepto(47) + " 14.00 4,500.00 147 " + h.Concepto(147) + " 350.00 48 " + h.Concepto(48) + " 250.00 148 " + h.Concepto(148) + " 50.00",
                        "Suma Percepciones 4,750.00", "Suma Deducciones 400.00 Neto: 4,350.00" }
                };
                for (int g = 0; g < 4; g++)
                    Bloques(bloques[g + 1], totales[g]);
                Assert.Contains(h.Nombre[3], bloques[4]);
                Assert.Contains(h.Nombre[4], bloques[4]);
                Assert.Contains("Total General No. Empleados 5", bloques[5]);
            }
        }

        [Fact]
        public void LaRelacionDeNominaEnTotalesSoloImprimeLosTotalesGenerales()
        {
            using (var kiosko = Sesion())
            {
                kiosko.Post("Configuracion/GuardarParametrosRelacionNomina", "Hql", h.Hql(1, HistoricoNomina.PorNombre), "esDetalle", "2", "orden", "2");
                string pdf = Pdf(kiosko);

                foreach (string nombre in h.Nombre)
                    Assert.DoesNotContain(nombre, pdf);
                Assert.DoesNotContain("Suma Percepciones 5,500.00", pdf);
                Assert.Contains("Total General No. Empleados 5", pdf);
                Assert.Contains("Suma Percepciones 17,250.00 Suma Deducciones 2,300.00 Neto: 14,950.00", pdf);
            }
        }

        [Fact]
        public void LaRelacionDeNominaImprimeUnSoloRenglonYTodasLasLineasDelUltimoEmpleado()
        {
            using (var kiosko = Sesion())
            {
                kiosko.Post("Configuracion/GuardarParametrosRelacionNomina", "Hql", h.Hql(2, HistoricoNomina.PorClave), "esDetalle", "1", "orden", "1");
                string pdf = Pdf(kiosko);
                Assert.Contains(h.Nombre[0], pdf);
                Assert.Contains("47 " + h.Concepto(47) + " 7.00 2,500.00 Suma Percepciones 2,500.00", pdf);
                Assert.Contains("Total General No. Empleados 1", pdf);

                kiosko.Post("Configuracion/GuardarParametrosRelacionNomina", "Hql", h.Hql(3, HistoricoNomina.PorClave), "esDetalle", "1", "orden", "1");
                string[] bloques = Bloques(Pdf(kiosko), h.Emp[0].ToString(), h.Emp[1].ToString(), "Total General");
                Assert.Contains("47 " + h.Concepto(47) + " 1.00 100.00 48 " + h.Concepto(48) + " 200.00 Suma Percepciones 300.00", bloques[1]);
                Assert.Contains("47 " + h.Concepto(47) + " 1.00 300.00 48 " + h.Concepto(48) + " 400.00 Suma Percepciones 700.00", bloques[2]);
                Assert.Contains("Total General No. Empleados 2", bloques[3]);
                Assert.Contains("Suma Percepciones 1,000.00", bloques[3]);
            }
        }

        [Fact]
        public void LaRelacionPorConceptoDaLosConceptosElegidosYElNetoDeCadaEmpleado()
        {
            using (var kiosko = Sesion())
            {
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosRelacionPorConcepto",
                    "Hql", h.Hql(1, HistoricoNomina.PorClave), "esDetalle", "1", "orden", "1",
                    "sDesc", "47|148|999", "sCve", h.Concepto(47) + "|" + h.Concepto(148) + "|Neto a pagar"));
                string pdf = Pdf(kiosko);

                string[] lineas =
                {
                    "1 05 71 " + h.Emp[0] + " " + h.Nombre[0] + " 7.00 5,000.00 4,700.00",
                    "1 57 01 " + h.Emp[1] + " " + h.Nombre[1] + " 7.00 4,000.00 100.00 3,300.00",
                    "1 57 02 " + h.Emp[2] + " " + h.Nombre[2] + " 7.00 3,000.00 2,600.00",
                    "1 58 01 " + h.Emp[3] + " " + h.Nombre[3] + " 7.00 2,500.00 50.00 2,350.00",
                    "1 58 01 " + h.Emp[4] + " " + h.Nombre[4] + " 7.00 2,000.00 2,000.00",
                    "Total General 5 35.00 16,500.00 150.00 14,950.00"
                };
                Bloques(pdf, lineas);
                Assert.Contains("Neto a", pdf);

                Exportada(kiosko, h.Nombre[2], "16,500.00");
            }
        }

        [Fact]
        public void LaRelacionPorConceptoDepartamentalSubtotalizaCadaDepartamentoConSusEmpleados()
        {
            using (var kiosko = Sesion())
            {
                kiosko.Post("Configuracion/GuardarParametrosRelacionPorConcepto",
                    "Hql", h.Hql(1, HistoricoNomina.PorDepartamento), "esDetalle", "1", "orden", "3",
                    "sDesc", "47|148|999", "sCve", h.Concepto(47) + "|" + h.Concepto(148) + "|Neto a pagar");
                string pdf = Pdf(kiosko);

                Bloques(pdf,
                    "1 05 71 " + h.CentroCosto("005") + " " + h.CentroCosto("005 071"), h.Nombre[0],
                    "Total Cc. Dp. 1 7.00 5,000.00 4,700.00",
                    "1 57 01 " + h.CentroCosto("057") + " " + h.CentroCosto("057 001"), h.Nombre[1],
                    "Total Cc. Dp. 1 7.00 4,000.00 100.00 3,300.00",
                    "1 57 02 " + h.CentroCosto("057") + " " + h.CentroCosto("057 002"), h.Nombre[2],
                    "Total Cc. Dp. 1 7.00 3,000.00 2,600.00",
                    "1 58 01 " + h.CentroCosto("058") + " " + h.CentroCosto("058 001"), h.Nombre[3], h.Nombre[4],
                    "Total Cc. Dp. 2 14.00 4,500.00 50.00 4,350.00",
                    "Total General 5 35.00 16,500.00 150.00 14,950.00");
                Assert.Equal(4, Regex.Matches(pdf, "Total Cc. Dp.").Count);
            }
        }

        [Fact]
        public void LaDispersionGuardaLaCuentaEscribeElArchivoDelBancoYLoImprime()
        {
            using (var kiosko = Sesion())
            using (var empresa = new EmpresaDePrueba())
            {
                string cuenta = "0" + h.Emp[0].ToString("0000000000");
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosDispersion",
                    "Hql", HqlDispersion(1), "esDetalle", "1", "orden", "1",
                    "sDesc", "|Neto a pagar|Cuenta Banco", "sCve", "|999|899", "param", "1|261130|0|0|0|261130|" + cuenta + "|0", "cuenta", cuenta));
                Assert.Equal(cuenta, BaseDatos.Escalar("select CUENTA from Empresa where CLAVE = @p0", empresa.Clave));
                Assert.Contains("\"Cuenta\":\"" + cuenta + "\"", kiosko.Texto("Configuracion/ObtenerCuentaBanco"));

                string[] archivo = Archivo(kiosko);
                decimal[] netos = { 4700, 3300, 2600, 2350, 2000 };
                Assert.Equal(6, archivo.Length);
                for (int e = 0; e < 5; e++)
                {
                    string linea = archivo[e];
                    Assert.StartsWith("PAY485          261130072NOMINA261130001" + (e + 1).ToString("00000000") + h.Rfc(e).PadRight(20) + "MXN" + h.Emp[e].ToString("0000000").PadRight(20)
                        + (netos[e] * 100).ToString("000000000000000"), linea);
                    Assert.Contains(h.Nombre[e].PadRight(80) + "X", linea);
                    Assert.Contains("000" + new string(' ', 8) + h.Cuenta(e).PadRight(35) + "05MEXICO", linea);
                    Assert.Contains("NN00" + cuenta.PadRight(20), linea);
                }
                Assert.StartsWith("TRL" + "5".PadLeft(15, '0') + "1495000".PadLeft(15, '0'), archivo[5]);

                string pdf = Pdf(kiosko);
                for (int e = 0; e < 5; e++)
                    Assert.Contains(h.Emp[e] + " " + h.Nombre[e] + " " + netos[e].ToString("#,##0.00") + " " + h.Cuenta(e), pdf);
                Assert.Contains("Total General 5 14,950.00", pdf);

                Exportada(kiosko, h.Cuenta(3), "14,950.00");
            }
        }

        [Fact]
        public void LaDispersionPagaCeroAlNetoNegativoYNoOmiteAlUltimoConNetoCero()
        {
            using (var kiosko = Sesion())
            using (var empresa = new EmpresaDePrueba())
            {
                kiosko.Post("Configuracion/GuardarParametrosDispersion",
                    "Hql", HqlDispersion(4), "esDetalle", "1", "orden", "1",
                    "sDesc", "|Neto a pagar|Cuenta Banco", "sCve", "|999|899", "param", "1|261130|0|0|0|261130|0123|0", "cuenta", "0123");

                string[] archivo = Archivo(kiosko);
                Assert.Equal(4, archivo.Length);
                int[] empleados = { 0, 2, 4 };
                decimal[] importes = { 1000, 0, 0 };
                for (int k = 0; k < 3; k++)
                    Assert.Contains("MXN" + h.Emp[empleados[k]].ToString("0000000").PadRight(20) + (importes[k] * 100).ToString("000000000000000") + "      ", archivo[k]);
                Assert.StartsWith("TRL" + "3".PadLeft(15, '0') + "100000".PadLeft(15, '0'), archivo[3]);
            }
        }

        [Fact]
        public void LaAntiguedadDaLosAniosYDiasDeCadaEmpleado()
        {
            using (var kiosko = Sesion())
            {
                // Another user saving a printout of his own before this one is seen changes nothing in it.
                string pdf;
                using (var otro = Sesion())
                    pdf = Antiguedad(kiosko, "1", " order by Clave", otro);

                var lineas = new string[6];
                for (int e = 0; e < 5; e++)
                {
                    DateTime fin = h.Baja[e] ?? DateTime.Today, alta = h.Alta[e];
                    int anios = fin.Year - alta.Year - (fin.Month < alta.Month || (fin.Month == alta.Month && fin.Day < alta.Day) ? 1 : 0);
                    int dias = (fin - alta.AddYears(anios)).Days + 1;
                    lineas[e] = "1 " + h.Depto[e, 0].ToString("00") + " " + h.Depto[e, 1].ToString("00") + " " + h.Emp[e] + " " + h.Nombre[e] + " "
                        + alta.ToString("dd/MM/yyyy") + " " + anios + " " + dias;
                }
                lineas[5] = "Total General 5";
                Bloques(pdf, lineas);

                Exportada(kiosko, h.Nombre[1], h.Emp[4].ToString());
            }
        }

        [Fact]
        public void LaAntiguedadDepartamentalAgrupaPorNominaCentroDeCostoYDepartamento()
        {
            using (var kiosko = Sesion())
            {
                // The client's departmental order (3), alphabetical within each department.
                string pdf = Antiguedad(kiosko, "3", " order by NCCTO, NDEP,Nombre");

                // Each department's header (payroll, cost centre, department), its employees and their count.
                Bloques(pdf, "1 05 71", h.Nombre[0], "Total Cc. Dp. 1", "1 57 01", h.Nombre[1], "Total Cc. Dp. 1", "1 57 02", h.Nombre[2], "Total Cc. Dp. 1",
                    "1 58 01", h.Nombre[3], h.Nombre[4], "Total Cc. Dp. 2", "Total General 5");
                Assert.Equal(4, Regex.Matches(pdf, "Total Cc. Dp.").Count);
            }
        }

        /// <summary>GuardarParametrosAntiguedad for the five employees (their numbers in the filter), in the
        /// client's order, then, after otro (when given) saved one for the first employee alone, the printout.</summary>
        private string Antiguedad(Kiosko kiosko, string orden, string ordenHql, Kiosko otro = null)
        {
            string hql = "from Empleado " + " where (" + string.Join(" or ", h.Emp.Select(e => " Clave = " + e)) + " ) " + " and Vigente = true" + ordenHql;
            Assert.Equal("{success:true}", kiosko.Post("Configuracion/GuardarParametrosAntiguedad", "Hql", hql, "orden", orden));
            if (otro != null)
                Assert.Equal("{success:true}", otro.Post("Configuracion/GuardarParametrosAntiguedad", "Hql", "from Empleado where Clave = " + h.Emp[0], "orden", "3"));
            return Pdf(kiosko);
        }

        private string HqlDispersion(int mes)
        {
            return "from HistoricoNominaDTO " + "  where " + h.Periodo(mes) + " order by Empleado.Clave, Concepto.Clave";
        }

        private static Kiosko Sesion()
        {
            var kiosko = new Kiosko();
            Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
            return kiosko;
        }

        /// <summary>The report the viewer shows, as the text of its PDF with runs of white space made one space.</summary>
        private static string Pdf(Kiosko kiosko)
        {
            string html = kiosko.Texto("Reportes/Visualizador");
            Match pdf = Regex.Match(html, "data:application/pdf;base64,([A-Za-z0-9+/=]+)");
            Assert.True(pdf.Success, html);
            string archivo = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(archivo, Convert.FromBase64String(pdf.Groups[1].Value));
                var proceso = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + archivo + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                string texto = proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                return Regex.Replace(texto, @"\s+", " ");
            }
            finally
            {
                File.Delete(archivo);
            }
        }

        /// <summary>Asserts the marks appear in this order and returns the text before, between and after them.</summary>
        private static string[] Bloques(string texto, params string[] marcas)
        {
            var bloques = new string[marcas.Length + 1];
            int desde = 0;
            for (int m = 0; m < marcas.Length; m++)
            {
                int donde = texto.IndexOf(marcas[m], desde, StringComparison.Ordinal);
                Assert.True(donde >= 0, "No está «" + marcas[m] + "» después de: " + texto.Substring(desde));
                bloques[m] = texto.Substring(desde, donde - desde);
                desde = donde;
            }
            bloques[marcas.Length] = texto.Substring(desde);
            return bloques;
        }

        /// <summary>The last printout, exported as XLS and as RTF, holds the given texts.</summary>
        private static void Exportada(Kiosko kiosko, params string[] textos)
        {
            string xls = kiosko.Texto("Reportes/ExportarReporte?id=XLS");
            Assert.Contains("<Workbook", xls);
            string rtf = kiosko.Texto("Reportes/ExportarReporte?id=RTF");
            Assert.StartsWith("{\\rtf1", rtf);
            foreach (string texto in textos)
            {
                Assert.Contains(texto, xls);
                Assert.Contains(texto, rtf);
            }
        }

        /// <summary>The lines of Dispersion_Bancaria.txt in the Dispersion_Bancaria.zip the client downloads.</summary>
        private static string[] Archivo(Kiosko kiosko)
        {
            var respuesta = kiosko.Get("Dispersion_Bancaria.zip");
            Assert.Equal(System.Net.HttpStatusCode.OK, respuesta.StatusCode);
            using (var zip = new ZipArchive(new MemoryStream(respuesta.Content.ReadAsByteArrayAsync().Result)))
            {
                ZipArchiveEntry entrada = Assert.Single(zip.Entries);
                Assert.Equal("Dispersion_Bancaria.txt", entrada.FullName);
                using (var lector = new StreamReader(entrada.Open()))
                    return lector.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>The company row the dispersion saves its account on: the one there is, or one made for
        /// the test; its account is put back (or the row dropped) afterwards.</summary>
        private sealed class EmpresaDePrueba : IDisposable
        {
            public readonly object Clave;
            private readonly object cuenta;
            private readonly bool creada;

            public EmpresaDePrueba()
            {
                Clave = BaseDatos.Escalar("select min(CLAVE) from Empresa");
                if (Clave is DBNull)
                {
                    Clave = 1;
                    BaseDatos.Ejecutar("insert into Empresa (CLAVE, NOMBRE, RFC) values (@p0, @p1, @p2)", Clave, "EMPRESA K8", "EKO010101AAA");
                    creada = true;
                }
                cuenta = BaseDatos.Escalar("select CUENTA from Empresa where CLAVE = @p0", Clave);
            }

            public void Dispose()
            {
                if (creada)
                    BaseDatos.Ejecutar("delete from Empresa where CLAVE = @p0", Clave);
                else
                    BaseDatos.Ejecutar("update Empresa set CUENTA = @p0 where CLAVE = @p1", cuenta, Clave);
            }
        }
    }
}
