using System;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Menus (Menu.xml through 008's MenuDAO), profiles and users: Home/CargarMenu, Configuracion/CargarMenuSL,
    /// BuscarMenusSL, AsignarPerfilUsuario, BuscarSupervisados and ObtenerCuentaBanco. Profiles and their
    /// permissions are the tests' own rows.
    /// </summary>
    public class MenuPerfilTests
    {
        [Fact]
        public void CargarMenuDaAlSupervisorLasImpresionesYAlEmpleadoElCorreoYLaContrasena()
        {
            using (var supervisor = SupervisionApoyo.Supervisor())
            {
                string menu = supervisor.Texto("Home/CargarMenu");
                Assert.Contains("text: \"Imprimir Configuración\"", menu);
                Assert.Contains("text: \"Imprimir Bitácora\"", menu);
                Assert.DoesNotContain("Enviar Correo", menu);
            }
            int clave = SupervisionApoyo.NuevoUsuario("PEDRO MENU SIETE", "pass7");
            using (var empleado = SupervisionApoyo.Empleado(clave, "pass7"))
            {
                string menu = empleado.Texto("Home/CargarMenu");
                Assert.Contains("text: \"Enviar Correo\"", menu);
                Assert.Contains("text: \"Cambiar Contraseña\"", menu);
                Assert.DoesNotContain("Imprimir Configuración", menu);
            }
        }

        [Fact]
        public void BuscarMenusSLListaLosMenusConSusSubmenus()
        {
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                string menus = kiosko.Texto("Configuracion/BuscarMenusSL");
                Assert.StartsWith("[{Nombre:'Solicitudes',Id:'1',Icono:'../content/css/iconos/menuUsuario/mnuSolicitudes.png',SubMenu:[", menus);
                Assert.Contains("{Nombre:'Perfiles',Mantenimiento:'false',Consulta:'false',Id:'301',", menus);
                Assert.Contains("{Nombre:'Nómina',Id:'4',", menus);
                Assert.Equal(5, Regex.Matches(menus, "SubMenu:\\[").Count);
                Assert.Equal(31, Regex.Matches(menus, "Id:'").Count);
            }
        }

        [Fact]
        public void ElMenuDelEmpleadoMuestraLoQueSuPerfilPermite()
        {
            int idPerfil = SupervisionApoyo.NuevoPerfil("Perfil Menu 7", new[] { 101, 401 }, new[] { 102, 201 });
            int clave = SupervisionApoyo.NuevoUsuario("ROSA PERFIL SIETE", "pass7", idPerfil);
            using (var kiosko = SupervisionApoyo.Empleado(clave, "pass7"))
                Assert.Equal("[{idLink: 1,text:\"Solicitudes\",nivel:1, Ayuda:'',menu:[{ idLink: 101,text:'Vacaciones',consulta:false,mantenimiento:true,oculto:false,nombreTab:'Vacaciones', Ayuda:'',activado:false}]},"
                    + "{idLink: 4,text:\"Nómina\",nivel:1, Ayuda:'',menu:[{ idLink: 401,text:'Relación de Nómina',consulta:false,mantenimiento:true,oculto:false,nombreTab:'Relación de Nómina', Ayuda:'',activado:false}]}]",
                    kiosko.Texto("Configuracion/CargarMenuSL"));

            int sinMenus = SupervisionApoyo.NuevoPerfil("Perfil Sin Menu 7", new int[0], new[] { 101, 301 });
            int claveSinMenus = SupervisionApoyo.NuevoUsuario("SARA SIN MENU SIETE", "pass7", sinMenus);
            using (var kiosko = SupervisionApoyo.Empleado(claveSinMenus, "pass7"))
                Assert.Equal("[]", kiosko.Texto("Configuracion/CargarMenuSL"));
        }

        [Fact]
        public void QuienNoTienePerfilVeElMenuDelPerfilDeEmpleados()
        {
            int idPerfil = SupervisionApoyo.NuevoPerfil("Perfil Empleados Menu 7", new[] { 501 }, new int[0]);
            int clave = SupervisionApoyo.NuevoUsuario("TERE SIN PERFIL SIETE", "pass7");
            SupervisionApoyo.ConConfiguracionRestaurada(() =>
            {
                using (var supervisor = SupervisionApoyo.Supervisor())
                    supervisor.Post("Home/GuardarPerfilEmpleado", "idPerfil", idPerfil.ToString());
                using (var kiosko = SupervisionApoyo.Empleado(clave, "pass7"))
                    Assert.Equal("[{idLink: 5,text:\"Consulta\",nivel:1, Ayuda:'',menu:[{ idLink: 501,text:'Acumulado Anual',consulta:false,mantenimiento:true,oculto:false,nombreTab:'Acumulado Anual', Ayuda:'',activado:false}]}]",
                        kiosko.Texto("Configuracion/CargarMenuSL"));
            });
        }

        [Fact]
        public void AsignarPerfilUsuarioCambiaElPerfilYConElSuMenu()
        {
            int perfilConsulta = SupervisionApoyo.NuevoPerfil("Perfil Consulta 7", new[] { 501 }, new int[0]);
            int perfilAutoriza = SupervisionApoyo.NuevoPerfil("Perfil Autoriza 7", new[] { 202 }, new int[0]);
            int clave = SupervisionApoyo.NuevoUsuario("IVAN ASIGNA SIETE", "pass7", perfilConsulta);
            int id = SupervisionApoyo.IdUsuario(clave);
            using (var supervisor = SupervisionApoyo.Supervisor())
                Assert.Equal("{success:true}", supervisor.Post("Configuracion/AsignarPerfilUsuario", "idUsuario", id.ToString(), "idPerfil", perfilAutoriza.ToString()));

            Assert.Equal(perfilAutoriza, Convert.ToInt32(BaseDatos.Escalar("select IdPerfil from tblUsuario where id = @p0", id)));
            using (var kiosko = SupervisionApoyo.Empleado(clave, "pass7"))
            {
                string menu = kiosko.Texto("Configuracion/CargarMenuSL");
                Assert.Contains("text:'Incidencias'", menu);
                Assert.DoesNotContain("Acumulado Anual", menu);
            }
        }

        [Fact]
        public void BuscarSupervisadosDevuelveAQuienesElUsuarioAutorizaVacacionesOIncidencias()
        {
            int jefe = SupervisionApoyo.IdUsuario(SupervisionApoyo.NuevoUsuario("JEFE SIETE", "pass7"));
            SupervisionApoyo.NuevoUsuario("VACACIONES SIETE", "pass7", idSupervisorVacaciones1: jefe);
            SupervisionApoyo.NuevoUsuario("INCIDENCIAS SIETE", "pass7", idSupervisorIncidencias1: jefe);
            SupervisionApoyo.NuevoUsuario("AJENO SIETE", "pass7");
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                string supervisados = kiosko.Post("Configuracion/BuscarSupervisados", "idUsuario", jefe.ToString());
                Assert.StartsWith("[{", supervisados);
                Assert.Contains("\"Nombre\":\"VACACIONES SIETE\"", supervisados);
                Assert.Contains("\"Nombre\":\"INCIDENCIAS SIETE\"", supervisados);
                Assert.DoesNotContain("AJENO SIETE", supervisados);
                Assert.Equal(2, Regex.Matches(supervisados, "\"EsEmpleado\"").Count);
            }
        }

        [Fact]
        public void ObtenerCuentaBancoDevuelveLaEmpresa()
        {
            if (Convert.ToInt32(BaseDatos.Escalar("select count(*) from Empresa")) == 0)
                BaseDatos.Ejecutar("insert into Empresa (CLAVE, NOMBRE, RFC, CUENTA) values (1, 'EMPRESA SIETE', 'EMS010101AAA', '0123456789')");
            using (var kiosko = SupervisionApoyo.Supervisor())
            {
                string empresa = kiosko.Texto("Configuracion/ObtenerCuentaBanco");
                string nombre = Regex.Match(empresa, "\"Nombre\":\"([^\"]*)\"").Groups[1].Value;
                Assert.Equal(1, Convert.ToInt32(BaseDatos.Escalar("select count(*) from Empresa where NOMBRE = @p0", nombre)));
                Assert.Contains("\"Cuenta\":", empresa);
            }
        }
    }
}
