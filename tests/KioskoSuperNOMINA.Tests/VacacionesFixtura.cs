using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The fixtures of the vacation tests: their people, job class, kiosk records and balance rows, the requests as the
    /// client sends them, and what the database, the SMTP stand-in and the viewer hold afterwards.
    /// </summary>
    public static class VacacionesFixtura
    {
        public const string Contrasena = "pw";

        /// <summary>One kiosk user with his payroll employee number.</summary>
        public class Persona
        {
            public int Clave;
            public int Id;
            public int IdKiosko;
            public string Nombre;
            public string Email;
        }

        /// <summary>
        /// The people of the vacation tests, all new: a supervisor and a second supervisor (profile level 2) and an employee
        /// (level 1) who names them as his vacation supervisors 1 and 2. The employee has a kiosk record of a job class of his
        /// own (5+n days in the n-th year, rest on Saturday and Sunday) and a balance row for the year he asks for, a year of
        /// the fixture's own, so no other test's holidays or requests fall on his days.
        /// </summary>
        public class Equipo
        {
            public readonly int Anio;
            public readonly int ClaseClave;
            public readonly int IdClase;
            public readonly int IdPerfilEmpleado;
            public readonly int IdPerfilSupervisor;
            public readonly Persona Supervisor;
            public readonly Persona Supervisor2;
            public readonly Persona Empleado;

            public Equipo(int saldo = 10)
            {
                IdPerfilEmpleado = NuevoPerfil(1);
                IdPerfilSupervisor = NuevoPerfil(2);
                ClaseClave = ClaveLibre();
                IdClase = NuevaClase(ClaseClave, "SNNNNNSS");
                Anio = 2100 + ClaseClave % 700;
                Supervisor = NuevaPersona("SARA SUPERVISORA", IdPerfilSupervisor, null, null);
                Supervisor2 = NuevaPersona("SERGIO SUPERVISOR", IdPerfilSupervisor, null, null);
                Empleado = NuevoEmpleado("ANA EMPLEADA", Supervisor.Id, Supervisor2.Id, saldo);
            }

            /// <summary>An employee of this fixture's job class, with the given balance in a row of the fixture's year.</summary>
            public Persona NuevoEmpleado(string nombre, int? supervisor1, int? supervisor2, int saldo)
            {
                Persona p = NuevaPersona(nombre, IdPerfilEmpleado, supervisor1, supervisor2);
                p.IdKiosko = NuevoKiosko(p.Clave, new DateTime(2000, 1, 1), IdClase, saldo);
                NuevoMovimiento(p.IdKiosko, Anio, 0, saldo, 0, saldo);
                return p;
            }

            /// <summary>The first Friday of March of the fixture's year.</summary>
            public DateTime Viernes
            {
                get
                {
                    var dia = new DateTime(Anio, 3, 1);
                    while (dia.DayOfWeek != DayOfWeek.Friday)
                        dia = dia.AddDays(1);
                    return dia;
                }
            }
        }

        /// <summary>
        /// A number that no employee, user, kiosk record, profile or job class has yet (the shared counter starts from the
        /// time of day, so it can meet the numbers of other runs).
        /// </summary>
        public static int ClaveLibre()
        {
            while (true)
            {
                int clave = BaseDatos.NuevaClave();
                if ((int)BaseDatos.Escalar("select (select count(*) from [Catalogo Empleados] where NTRAB = @p0) + (select count(*) from tblUsuario where clave = @p0) + " +
                        "(select count(*) from tblEmpleadoKiosko where Clave = @p0) + (select count(*) from tblPerfil where Clave = @p0) + " +
                        "(select count(*) from tblClaseLaboral where Clave = @p0)", clave) == 0)
                    return clave;
            }
        }

        public static int NuevoPerfil(int nivel)
        {
            int clave = ClaveLibre();
            BaseDatos.Ejecutar("insert into tblPerfil (Clave, Nombre, Nivel) values (@p0, @p1, @p2)", clave, "Perfil " + clave, nivel);
            return (int)BaseDatos.Escalar("select Id from tblPerfil where Clave = @p0", clave);
        }

        public static Persona NuevaPersona(string nombre, int idPerfil, int? supervisor1, int? supervisor2)
        {
            int clave = ClaveLibre();
            BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, @p1, @p2, @p3, 'JC', 1)",
                clave, nombre, new DateTime(1980, 1, 1), new DateTime(2000, 1, 1));
            var p = new Persona { Clave = clave, Nombre = nombre, Email = "vac" + clave + "@kiosko.test" };
            BaseDatos.Ejecutar("insert into tblUsuario (clave, Nombre, password, email, Estatus, EsSupervisor, EsEmpleado, IdPerfil, " +
                "IdSupervisorVacaciones1, IdSupervisorVacaciones2, EsAdministradorFiniquitos, EsAdministradorIncidencias, " +
                "EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena) " +
                "values (@p0, @p1, @p2, @p3, 1, 0, 1, @p4, @p5, @p6, 0, 0, 0, 0, @p7)",
                clave, nombre, Contrasena, p.Email, idPerfil, supervisor1, supervisor2, new DateTime(2100, 1, 1));
            p.Id = (int)BaseDatos.Escalar("select id from tblUsuario where clave = @p0", clave);
            return p;
        }

        /// <summary>A job class whose table gives 5+n vacation days in the n-th year of service (n = 1..50).</summary>
        public static int NuevaClase(int clave, string opciones)
        {
            var dias = new StringBuilder();
            for (int n = 1; n <= 50; n++)
                dias.Append((5 + n).ToString().PadLeft(9)).Append(' ');
            BaseDatos.Ejecutar("insert into tblClaseLaboral (Clave, Nombre, Dias, Tipo, Opciones) values (@p0, @p1, @p2, 0, @p3)",
                clave, "Clase " + clave, dias.ToString(), opciones);
            return (int)BaseDatos.Escalar("select Id from tblClaseLaboral where Clave = @p0", clave);
        }

        /// <summary>The kiosk record (tblEmpleadoKiosko) of an employee; its surname is "VAC" and the number.</summary>
        public static int NuevoKiosko(int clave, DateTime ingreso, int idClase, int saldo, int estado = 3)
        {
            BaseDatos.Ejecutar("insert into tblEmpleadoKiosko (Clave, FechaIngreso, Nombre, ApellidoPaterno, SalarioDiario, NumeroCredito, " +
                "ValorDescuento, SexoMasculino, Estado, SaldoVAC, IdClaseLaboral) values (@p0, @p1, 'ANA', @p2, 100, 0, 0, 0, @p3, @p4, @p5)",
                clave, ingreso, "VAC" + clave, estado, saldo, idClase);
            return (int)BaseDatos.Escalar("select Id from tblEmpleadoKiosko where Clave = @p0", clave);
        }

        public static void NuevoMovimiento(int idKiosko, int periodo, int anterior, int actual, int disfrutadas, int saldo)
        {
            BaseDatos.Ejecutar("insert into tblEmpleadosMovimientosVAC (IdEmpleado, Periodo, Proceso, Anterior, Actual, Disfrutadas, " +
                "PorDisfrutar, Canceladas, Saldo, Usuario, Fecha) values (@p0, @p1, 1, @p2, @p3, @p4, @p5, 0, @p6, 0, @p7)",
                idKiosko, periodo, anterior, actual, disfrutadas, anterior + actual, saldo, DateTime.Now);
        }

        /// <summary>A session of the person, logged in through Home/LoginUsuario.</summary>
        public static Kiosko Sesion(Persona p)
        {
            var kiosko = new Kiosko();
            Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/LoginUsuario", "clave", p.Clave.ToString(), "password", Contrasena));
            return kiosko;
        }

        /// <summary>A vacation request as CapturarVacaciones sends it (dates as the JSON serializer writes them).</summary>
        public static string Solicitud(DateTime inicio, int dias, bool descansaSabado = true, bool descansaDomingo = true, string comentario = "vacaciones")
        {
            return "{\"Id\":0,\"FechaInicio\":\"" + Fecha(inicio) + "\",\"DiasTotal\":" + dias +
                ",\"DiasDescanso\":{\"Lunes\":false,\"Martes\":false,\"Miercoles\":false,\"Jueves\":false,\"Viernes\":false,\"Sabado\":" +
                (descansaSabado ? "true" : "false") + ",\"Domingo\":" + (descansaDomingo ? "true" : "false") +
                "},\"InformacionGenerica\":{\"Comentario\":\"" + comentario + "\"},\"Estado\":1}";
        }

        public static string Fecha(DateTime dia)
        {
            return "\\/Date(" + (long)(dia - new DateTime(1970, 1, 1)).TotalMilliseconds + ")\\/";
        }

        /// <summary>Base64 the way the client's Security.Base64Encode writes it: '+' travels as "_mas_".</summary>
        public static string Cliente(string texto)
        {
            return Kiosko.B64(texto).Replace("+", "_mas_");
        }

        /// <summary>A request of the person, sent from his own session; it must succeed.</summary>
        public static void Solicitar(Persona p, string solicitud)
        {
            using (var kiosko = Sesion(p))
                Assert.StartsWith("{success:true,", kiosko.Post("Configuracion/GuardarActualizarSolicitudVacaciones", "objEntity", Cliente(solicitud)));
        }

        /// <summary>A holiday on the day (with a motive of its own) in the calendar of the year, removed afterwards.</summary>
        public static void ConFestivo(int anio, DateTime dia, Action<string> prueba)
        {
            string motivo = "Festivo " + BaseDatos.NuevaClave();
            BaseDatos.Ejecutar("insert into tblDiaFestivo (Clave, Nombre) values (@p0, @p1)", anio, motivo);
            int id = (int)BaseDatos.Escalar("select Id from tblDiaFestivo where Nombre = @p0", motivo);
            BaseDatos.Ejecutar("insert into tblDiaFestivoDetalle (IdDiaFestivo, Fecha, Motivo) values (@p0, @p1, @p2)", id, dia, motivo);
            try
            {
                prueba(motivo);
            }
            finally
            {
                BaseDatos.Ejecutar("delete from tblDiaFestivoDetalle where IdDiaFestivo = @p0", id);
                BaseDatos.Ejecutar("delete from tblDiaFestivo where Id = @p0", id);
            }
        }

        /// <summary>The employee's vacation rows: FechaInicio and Estado, by date.</summary>
        public static List<Tuple<DateTime, int>> Dias(Persona p)
        {
            return Filas("select FechaInicio, Estado from tblSolicitudVacacion where IdEmpleado = @p0 order by FechaInicio, Id", p.Clave)
                .Select(f => Tuple.Create((DateTime)f[0], Convert.ToInt32(f[1]))).ToList();
        }

        public static int IdSolicitud(Persona p, DateTime dia)
        {
            return (int)BaseDatos.Escalar("select max(Id) from tblSolicitudVacacion where IdEmpleado = @p0 and FechaInicio = @p1", p.Clave, dia);
        }

        public static int SaldoVAC(Persona p)
        {
            return (int)BaseDatos.Escalar("select SaldoVAC from tblEmpleadoKiosko where Id = @p0", p.IdKiosko);
        }

        /// <summary>Anterior, Actual, Disfrutadas, Canceladas, Saldo and Usuario of the employee's row of the period; null if none.</summary>
        public static int[] Movimiento(int idKiosko, int periodo)
        {
            var filas = Filas("select Anterior, Actual, Disfrutadas, Canceladas, Saldo, Usuario from tblEmpleadosMovimientosVAC where IdEmpleado = @p0 and Periodo = @p1",
                idKiosko, periodo);
            Assert.True(filas.Count <= 1);
            return filas.Count == 0 ? null : filas[0].Select(Convert.ToInt32).ToArray();
        }

        public static List<object[]> Filas(string sql, params object[] valores)
        {
            var filas = new List<object[]>();
            using (var cnn = new SqlConnection(BaseDatos.Cadena))
            using (var cmd = new SqlCommand(sql, cnn))
            {
                for (int i = 0; i < valores.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                cnn.Open();
                using (var lector = cmd.ExecuteReader())
                    while (lector.Read())
                    {
                        var fila = new object[lector.FieldCount];
                        lector.GetValues(fila);
                        filas.Add(fila);
                    }
            }
            return filas;
        }

        /// <summary>The mails sent to the address since the moment whose body holds the text (waits a little for the first).</summary>
        public static List<string> CorreosA(string email, DateTime desde, string texto = "")
        {
            List<string> correos = null;
            for (int i = 0; i < 50; i++)
            {
                correos = Correos.RecibidosDesde(desde).Where(c => c.Contains("To: " + email) && Cuerpo(c).Contains(texto)).ToList();
                if (correos.Count > 0)
                    break;
                Thread.Sleep(100);
            }
            return correos;
        }

        /// <summary>The decoded body of a stored mail.</summary>
        public static string Cuerpo(string correo)
        {
            string base64 = correo.Substring(correo.IndexOf("\r\n\r\n") + 4).Replace("\r\n", "");
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim()));
        }

        /// <summary>The texts of the PDF that Reportes/Visualizador shows (its "(...) Tj" strings).</summary>
        public static List<string> Impreso(Kiosko kiosko)
        {
            string html = kiosko.Texto("Reportes/Visualizador");
            Match pdf = Regex.Match(html, "data:application/pdf;base64,([A-Za-z0-9+/=]+)");
            Assert.True(pdf.Success, html);
            string texto = Encoding.GetEncoding(28591).GetString(Convert.FromBase64String(pdf.Groups[1].Value));
            return Regex.Matches(texto, @"\(((?:\\.|[^\\)])*)\) Tj").Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")).ToList();
        }
    }
}
