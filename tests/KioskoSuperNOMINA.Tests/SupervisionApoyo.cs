using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Sessions and fixtures of the supervisor's settings, menus, profiles, users and audit log tests: the
    /// supervisor's and an employee's sessions, users and profiles of their own in the database, the
    /// configuration file put back as it was, and the text of a printout.
    /// </summary>
    public static class SupervisionApoyo
    {
        public static readonly string ArchivoConfiguracion = Path.Combine(Kiosko.RaizWeb, "Config", "ConfiguracionGlobal.config");

        /// <summary>A session logged in as the supervisor of Config/ConfiguracionGlobal.config.</summary>
        public static Kiosko Supervisor()
        {
            var kiosko = new Kiosko();
            kiosko.Texto("Home/Login");
            string supervisor = kiosko.Texto("Home/ObtenerSupervisorSL");
            string clave = Regex.Match(supervisor, "\"Clave\":(\\d+)").Groups[1].Value;
            string password = Regex.Match(supervisor, "\"Password\":\"([^\"]*)\"").Groups[1].Value;
            Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/LoginUsuario", "clave", clave, "password", password));
            return kiosko;
        }

        /// <summary>A session logged in as the given kiosk user.</summary>
        public static Kiosko Empleado(int clave, string password)
        {
            var kiosko = new Kiosko();
            kiosko.Texto("Home/Login");
            Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/LoginUsuario", "clave", clave.ToString(), "password", password));
            return kiosko;
        }

        /// <summary>A current payroll employee with his kiosk user (tblUsuario); returns the employee number.</summary>
        public static int NuevoUsuario(string nombre, string password, int? idPerfil = null, int? idSupervisorVacaciones1 = null, int? idSupervisorIncidencias1 = null)
        {
            int clave = BaseDatos.NuevaClave();
            BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, @p1, @p2, @p3, 'JC', 1)",
                clave, nombre, new DateTime(1980, 5, 17), new DateTime(2010, 1, 4));
            BaseDatos.Ejecutar("insert into tblUsuario (clave, Nombre, password, email, telefono, celular, nextel, msn, Estatus, EsSupervisor, EsEmpleado, IdPerfil, IdSupervisorVacaciones1, IdSupervisorIncidencias1, "
                + "EsAdministradorFiniquitos, EsAdministradorIncidencias, EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena) "
                + "values (@p0, @p1, @p2, @p3, '33 3333 3333', '33 1111 2222', '', '', 1, 0, 1, @p4, @p5, @p6, 0, 0, 0, 0, @p7)",
                clave, nombre, password, "e" + clave + "@empresa.mx", idPerfil, idSupervisorVacaciones1, idSupervisorIncidencias1, DateTime.Now.AddYears(1));
            return clave;
        }

        public static int IdUsuario(int clave)
        {
            return Convert.ToInt32(BaseDatos.Escalar("select id from tblUsuario where clave = @p0", clave));
        }

        /// <summary>A profile whose permissions enable the menus habilitados and name the menus deshabilitados disabled; returns its Id.</summary>
        public static int NuevoPerfil(string nombre, int[] habilitados, int[] deshabilitados)
        {
            int clave = BaseDatos.NuevaClave();
            BaseDatos.Ejecutar("insert into tblPerfil (Clave, Nombre, Nivel) values (@p0, @p1, 1)", clave, nombre);
            int id = Convert.ToInt32(BaseDatos.Escalar("select Id from tblPerfil where Clave = @p0", clave));
            foreach (int menu in habilitados)
                BaseDatos.Ejecutar("insert into tblPerfilMenu (IdPerfil, IdMenu, Mantenimiento, Consulta, Habilitado, Oculto) values (@p0, @p1, 1, 0, 1, 0)", id, menu);
            foreach (int menu in deshabilitados)
                BaseDatos.Ejecutar("insert into tblPerfilMenu (IdPerfil, IdMenu, Mantenimiento, Consulta, Habilitado, Oculto) values (@p0, @p1, 0, 1, 0, 0)", id, menu);
            return id;
        }

        /// <summary>Runs the test and puts Config/ConfiguracionGlobal.config back as it was (the server creates it at Home/Login).</summary>
        public static void ConConfiguracionRestaurada(Action prueba)
        {
            using (var kiosko = new Kiosko())
                kiosko.Texto("Home/Login");
            byte[] original = File.ReadAllBytes(ArchivoConfiguracion);
            try
            {
                prueba();
            }
            finally
            {
                File.WriteAllBytes(ArchivoConfiguracion, original);
            }
        }

        /// <summary>The texts of the PDF that the viewer page (Reportes/Visualizador) embeds, or null when it has none.</summary>
        public static string TextoDelReporte(Kiosko kiosko, string ruta)
        {
            Match pdf = Regex.Match(kiosko.Texto(ruta), "data:application/pdf;base64,([^\"]+)\"");
            if (!pdf.Success)
                return null;
            return Encoding.GetEncoding(28591).GetString(Convert.FromBase64String(pdf.Groups[1].Value));
        }
    }
}
