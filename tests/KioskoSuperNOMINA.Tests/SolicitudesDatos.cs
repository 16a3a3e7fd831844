using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Fixtures of the requests' tests (incidences, sick leave, severance, IMSS movements): profiles of a
    /// level, kiosk users with their supervisors, incidence types, kiosk employees; the login and the JSON
    /// the client posts. Every row gets its own number.
    /// </summary>
    public static class SolicitudesDatos
    {
        public const int Empleado = 1, Supervisor = 2, Administrador = 3;

        /// <summary>
        /// A number no row of these tests' tables uses yet: BaseDatos.NuevaClave starts from the clock, so runs
        /// close together would otherwise meet numbers an earlier run took.
        /// </summary>
        public static int NuevaClave()
        {
            int clave;
            do
                clave = BaseDatos.NuevaClave();
            while (Convert.ToInt32(BaseDatos.Escalar(
                "select (select count(*) from [Catalogo Empleados] where NTRAB = @p0) + (select count(*) from tblUsuario where clave = @p0) + " +
                "(select count(*) from tblPerfil where Clave = @p0) + (select count(*) from tblIncidencia where Clave = @p0) + " +
                "(select count(*) from tblEmpleadoKiosko where Clave = @p0) + (select count(*) from tblSolicitudIncidencia where Periodo = @p0)", clave)) > 0);
            return clave;
        }

        /// <summary>A payroll employee in force ([Catalogo Empleados]); returns the employee number.</summary>
        public static int NuevoEmpleado(string nombre)
        {
            int clave = NuevaClave();
            BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, @p1, @p2, @p3, 'JC', 1)",
                clave, nombre, new DateTime(1985, 3, 14), new DateTime(2010, 1, 4));
            return clave;
        }

        /// <summary>A kiosk user: employee number (tblUsuario.clave), row id and e-mail.</summary>
        public class UsuarioPrueba
        {
            public int Clave;
            public int Id;
            public string Email;
            public string Nombre;
        }

        /// <summary>
        /// A payroll employee with a kiosk user whose profile has the given level; supervisores names the
        /// tblUsuario columns to fill (e.g. IdSupervisorIncidencias3) with a user's id.
        /// </summary>
        public static UsuarioPrueba NuevoUsuario(int nivel, string nombre, params KeyValuePair<string, int>[] supervisores)
        {
            int perfil = Convert.ToInt32(BaseDatos.Escalar("insert into tblPerfil (Clave, Nombre, Nivel) values (@p0, @p1, @p2); select SCOPE_IDENTITY()",
                NuevaClave(), "Perfil " + nivel, nivel));
            int clave = NuevoEmpleado(nombre);
            string email = "u" + clave + "@empresa.mx";
            string columnas = string.Concat(supervisores.Select(s => ", " + s.Key));
            string valores = string.Concat(supervisores.Select((s, i) => ", @p" + (5 + i)));
            var parametros = new List<object> { clave, nombre, email, perfil, DateTime.Now.AddYears(1) };
            parametros.AddRange(supervisores.Select(s => (object)s.Value));
            int id = Convert.ToInt32(BaseDatos.Escalar(
                "insert into tblUsuario (clave, Nombre, password, email, Estatus, EsSupervisor, EsEmpleado, IdPerfil, EsAdministradorFiniquitos, " +
                "EsAdministradorIncidencias, EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena" + columnas + ") " +
                "values (@p0, @p1, 'clave1', @p2, 1, 0, 1, @p3, 0, 0, 0, 0, @p4" + valores + "); select SCOPE_IDENTITY()", parametros.ToArray()));
            return new UsuarioPrueba { Clave = clave, Id = id, Email = email, Nombre = nombre };
        }

        public static KeyValuePair<string, int> Columna(string columna, UsuarioPrueba usuario)
        {
            return new KeyValuePair<string, int>(columna, usuario.Id);
        }

        /// <summary>A session of the user, logged in the way the client does (Home/Login, then LoginUsuario).</summary>
        public static Kiosko Entrar(UsuarioPrueba usuario)
        {
            var kiosko = new Kiosko();
            kiosko.Get("Home/Login");
            Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/LoginUsuario", "clave", usuario.Clave.ToString(), "password", "clave1"));
            return kiosko;
        }

        /// <summary>An incidence type (tblIncidencia); returns its Clave, the number the client sends.</summary>
        public static int NuevaIncidencia(string nombre, int clave = 0)
        {
            if (clave == 0)
                clave = NuevaClave();
            BaseDatos.Ejecutar("insert into tblIncidencia (Clave, Nombre) values (@p0, @p1)", clave, nombre);
            return clave;
        }

        /// <summary>The kiosk's record of an employee (tblEmpleadoKiosko); returns its Id.</summary>
        public static int NuevoEmpleadoKiosko(int clave, string nombre, decimal salario = 300m)
        {
            return Convert.ToInt32(BaseDatos.Escalar(
                "insert into tblEmpleadoKiosko (Clave, FechaIngreso, Nombre, SalarioDiario, NumeroCredito, ValorDescuento, SexoMasculino, Estado, SaldoVAC) " +
                "values (@p0, @p1, @p2, @p3, 0, 0, 1, 1, 0); select SCOPE_IDENTITY()", clave, new DateTime(2010, 1, 4), nombre, salario));
        }

        /// <summary>A date as the client's JSON writes it.</summary>
        public static string Fecha(DateTime fecha)
        {
            long ms = (long)(DateTime.SpecifyKind(fecha, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            return "\"\\/Date(" + ms + ")\\/\"";
        }

        /// <summary>
        /// A SolicitudIncidencia as the client's screens post it (Base64 of its JSON): the incidence's Clave in
        /// Incidencia.Id and the employee number in InformacionGenerica.CodigoPersona.Id.
        /// </summary>
        public static string Incidencia(int claveEmpleado, int claveIncidencia, DateTime fecha, decimal cantidad, int estado = 1,
            int periodo = 0, int idUsuarioNotificar = 0)
        {
            string json = "{\"Id\":0,\"Clave\":0,\"Fecha\":" + Fecha(fecha) + ",\"Cantidad\":" + cantidad.ToString(CultureInfo.InvariantCulture) +
                ",\"Estado\":" + estado + ",\"Periodo\":" + periodo +
                ",\"Incidencia\":{\"Id\":" + claveIncidencia + ",\"Clave\":0,\"Nombre\":null}" +
                ",\"InformacionGenerica\":{\"CodigoPersona\":{\"Id\":" + claveEmpleado + ",\"Clave\":0,\"Nombre\":null}}" +
                (idUsuarioNotificar > 0 ? ",\"UsuarioNotificar\":{\"Id\":" + idUsuarioNotificar + ",\"Clave\":0,\"Nombre\":null}" : "") + "}";
            return Kiosko.B64(json);
        }

        /// <summary>The requests of one employee as (Id, Estado), newest last.</summary>
        public static List<int[]> SolicitudesIncidencia(UsuarioPrueba empleado)
        {
            var filas = new List<int[]>();
            using (var cnn = new System.Data.SqlClient.SqlConnection(BaseDatos.Cadena))
            using (var cmd = new System.Data.SqlClient.SqlCommand("select Id, Estado from tblSolicitudIncidencia where IdCodigoPersona = @p0 order by Id", cnn))
            {
                cmd.Parameters.AddWithValue("@p0", empleado.Id);
                cnn.Open();
                using (var lector = cmd.ExecuteReader())
                    while (lector.Read())
                        filas.Add(new[] { lector.GetInt32(0), lector.GetInt32(1) });
            }
            return filas;
        }

        /// <summary>The mails received since the moment (give or take a second) and sent to the address, with the
        /// subject when given, bodies decoded.</summary>
        public static List<string> CorreosA(DateTime desde, string email, string asunto = "")
        {
            return Correos.RecibidosDesde(desde)
                .Where(m => m.Contains("X-Rcpt-To: " + email) && m.Contains("Subject: " + asunto))
                .Select(Decodificar)
                .ToList();
        }

        private static string Decodificar(string correo)
        {
            int cuerpo = correo.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (cuerpo < 0 || !correo.Contains("Content-Transfer-Encoding: base64"))
                return correo;
            return correo.Substring(0, cuerpo) + "\r\n\r\n" + Encoding.UTF8.GetString(Convert.FromBase64String(correo.Substring(cuerpo).Replace("\r\n", "").Trim()));
        }
    }
}
