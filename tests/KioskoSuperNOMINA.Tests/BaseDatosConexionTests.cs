/*
 * These xUnit tests drive the kiosk through Kiosko's Get, Texto and Post requests and compare the
 * exact answer text. They prepare and check rows directly, through BaseDatos on the kiosk's
 * database and through EscalarEn on other databases of the same server. BaseRegistrada reads the
 * registered database's group, name, Base64 login and password and server from
 * BaseDatosCreadas.config and turns them into request parameters. SupervisorConfigurado first has
 * Home/Login write ConfiguracionGlobal.config, then reads the supervisor from it. Tests that
 * rewrite config files or one shared setting run inside ConArchivosRestaurados or
 * ConValorRestaurado, so the next test, running after this one, sees them as they were.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Database detection and connection (Home/VerificaBaseDatos, VerificaBD, VerificarBaseDatosSL,
    /// ActualizarVariablesSesion, the Config/* actions of the database screens, the upgrade through
    /// RepararBaseDatos) and the settings kept in tblConfiguracionGlobal. Tests that change
    /// Config/BaseDatosCreadas.config or a shared setting put it back as it was.
    /// </summary>
    public class BaseDatosConexionTests
    {
        /// <summary>
        /// Both actions read the registration in BaseDatosCreadas.config; the baseDatos:1 answer of
        /// VerificaBD is the one given while that file names a database.
        /// </summary>
        [Fact]
        public void VerificaBaseDatosYVerificaBDEncuentranLaBaseRegistrada()
        {
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
                Assert.Equal("{success:true,baseDatos:1}", kiosko.Texto("Home/VerificaBD"));
            }
        }

        [Fact]
        public void SinBaseRegistradaVerificaBDDejaAlSupervisorYNoSeVerificanEmpleados()
        {
            // The wrapper writes the config files back even when an assertion throws, so the
            // emptied registration never reaches later tests.
            ConArchivosRestaurados(() =>
            {
                // A bare BD root holds no BdGrupo, so no database is registered.
                File.WriteAllText(BaseRegistrada.Archivo, "<?xml version=\"1.0\" encoding=\"utf-8\"?><BD></BD>");
                using (var kiosko = new Kiosko())
                {
                    Assert.Equal("{success:true,baseDatos:0}", kiosko.Texto("Home/VerificaBD"));
                    // With no database the session data marks the user as supervisor.
                    Assert.Contains("\"EsSupervisor\":true", kiosko.Texto("Home/ObtenerMisDatosSL"));
                    // StartsWith lets the answer carry more after the message; the employee check
                    // stops on the missing database before looking up employee 1.
                    Assert.StartsWith("{success:false,mensaje:'No se ha creado una Base de Datos.'",
                        kiosko.Post("Home/VerificarEmpleado", "noEmpleado", "1", "fechaNacimiento", "19900101", "claveEstadoNacimiento", "JC"));
                }
            });
        }

        [Fact]
        public void VerificarBaseDatosSLRespondeUnoConLaBaseDelClienteYCeroSinElla()
        {
            using (var kiosko = new Kiosko())
            {
                // Conectar sends the login and password still in Base64, as the client does; "1"
                // is the success answer.
                Assert.Equal("1", BaseRegistrada.Conectar(kiosko));
                // The NuevaClave number makes a database name that no run has created, so the same
                // server and credentials give "0".
                Assert.Equal("0", kiosko.Post("Home/VerificarBaseDatosSL", "usuario", BaseRegistrada.Login, "contrasena", BaseRegistrada.Password,
                    "servidor", BaseRegistrada.Servidor, "baseDatos", "NoExiste" + BaseDatos.NuevaClave()));
            }
        }

        [Fact]
        public void UnaVersionGuardadaAtrasadaSeActualizaConRepararBaseDatos()
        {
            // Reading through BaseDatos first runs its static constructor, whose VerificaBaseDatos
            // call has already brought the version to 1.000.
            string version = Convert.ToString(BaseDatos.Escalar("select valor from tblConfiguracionGlobal where campo = 'version'"));
            Assert.Equal("1.000", version);
            try
            {
                // An older stored version makes the next VerificaBaseDatos take the upgrade path,
                // which must write the current version back.
                BaseDatos.Ejecutar("update tblConfiguracionGlobal set valor = '0.900' where campo = 'version'");
                using (var kiosko = new Kiosko())
                    Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
                Assert.Equal(version, BaseDatos.Escalar("select valor from tblConfiguracionGlobal where campo = 'version'"));

                // The same rollback again, now reached through VerificarBaseDatosSL as the Login
                // screen reaches it, to show that this path upgrades too.
                BaseDatos.Ejecutar("update tblConfiguracionGlobal set valor = '0.900' where campo = 'version'");
                using (var kiosko = new Kiosko())
                    Assert.Equal("1", BaseRegistrada.Conectar(kiosko));
                Assert.Equal(version, BaseDatos.Escalar("select valor from tblConfiguracionGlobal where campo = 'version'"));
            }
            finally
            {
                // Runs in finally, so a failed assertion never leaves 0.900 behind for the tests
                // that follow.
                BaseDatos.Ejecutar("update tblConfiguracionGlobal set valor = @p0 where campo = 'version'", version);
            }
        }

        [Fact]
        public void LasPeticionesQueConectanLaBaseOFallanDevuelvenSuConexion()
        {
            // More than the 100 connections of SqlClient's pool: each request that left its NHibernate session
            // open kept one out of the pool, and from then on every request waited for one and failed.
            using (var conectado = new Kiosko())
            {
                BaseRegistrada.Conectar(conectado);
                // Sixty rounds of two requests make 120, more than the 100 pooled connections, so
                // a connection kept by either kind of request would run the pool dry before the
                // loop ends.
                for (int i = 0; i < 60; i++)
                {
                    // A fresh session each round, so each VerificaBaseDatos opens its own
                    // connection.
                    using (var kiosko = new Kiosko())
                        Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
                    // No kiosk record for this number: the action fails after its transaction began.
                    Assert.Contains("/Home/ErrorSL/", conectado.Post("Configuracion/BuscarEmpleadoKioskoPorClave", "ClaveEmpleado", "0"));
                }
                // After the loop the connected session must still get a connection and answer
                // normally.
                Assert.Equal("{success:true}", conectado.Post("Home/HabilitarBeneficios"));
            }
        }

        [Fact]
        public void ActualizarVariablesSesionDevuelveLaBaseALaSesionYGuardaElEquipo()
        {
            using (var kiosko = new Kiosko())
            {
                // The connection values come in Base64, as the client sends them; AppComputerID is
                // stored as the equipment, and ObtenerGUID then returns it unchanged.
                Assert.Equal("{\"success\":true}", kiosko.Post("Home/ActualizarVariablesSesion", "usuarioDB", BaseRegistrada.Login,
                    "contrasenaDB", BaseRegistrada.Password, "servidorDB", BaseRegistrada.Servidor, "baseDatos", BaseRegistrada.Nombre,
                    "usuarioSA", "99999", "AppComputerID", "equipo-i3", "idEmpresa", "1", "idSucursal", "1"));
                Assert.Equal("{success:true, message:'equipo-i3'}", kiosko.Texto("Home/ObtenerGUID"));
                // The session minutes are read from the database, so a success answer shows the
                // refilled session reaches it.
                Assert.StartsWith("{success:true,message:'", kiosko.Post("Home/ObtenerMinutosSesion"));
                // The catalog engine finds the kiosk's entities (KioskoSuperNOMINA.Core) in the refilled session.
                Assert.Contains("\"Nombre\":\"Empleados\"", kiosko.Post("Control/BuscarEntidadPorIdSL", "id", "2", "entidad", "Perfil"));
                Assert.Equal("{success:true}", kiosko.Post("Home/HabilitarBeneficios"));
            }
        }

        [Fact]
        public void CrearNHSessionFactoryConectaLaSesionALaBase()
        {
            using (var kiosko = new Kiosko())
            {
                // The answer is not checked; the next request shows the effect, since the label
                // comes from the database's company.
                kiosko.Post("Config/CrearNHSessionFactory", BaseRegistrada.Parametros());
                Assert.Equal("{success:true,nombreEtiqueta:'Número de Empleado'}", kiosko.Post("Home/ObtenerNombreEtiqueEmpleado"));
                // A database that does not exist leaves the session on the one it had.
                kiosko.Post("Config/CrearNHSessionFactory", "usuario", BaseRegistrada.Login, "contrasena", BaseRegistrada.Password,
                    "servidor", BaseRegistrada.Servidor, "baseDatos", "NoExiste" + BaseDatos.NuevaClave());
                // The failed switch left the earlier connection in place, so the session still
                // reads its minutes.
                Assert.StartsWith("{success:true,message:'", kiosko.Post("Home/ObtenerMinutosSesion"));
            }
        }

        [Fact]
        public void LasPantallasDeBasesDeDatosVenLaBaseRegistradaYSuServidor()
        {
            using (var kiosko = new Kiosko())
            {
                // ExisteBaseDatos takes the login and password in Base64.
                Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/ExisteBaseDatos", BaseRegistrada.Parametros()));
                Assert.Equal("{\"success\":false,\"message\":\"\"}", kiosko.Post("Config/ExisteBaseDatos", "usuario", BaseRegistrada.Login,
                    "contrasena", BaseRegistrada.Password, "servidor", BaseRegistrada.Servidor, "baseDatos", "NoExiste" + BaseDatos.NuevaClave()));
                // VerificarAccesoServidor takes them as plain text, so Decodificar turns the
                // stored Base64 values back first.
                Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/VerificarAccesoServidor", "usuario", Decodificar(BaseRegistrada.Login),
                    "contrasena", Decodificar(BaseRegistrada.Password), "servidor", BaseRegistrada.Servidor, "baseDatos", BaseRegistrada.Nombre));
                // The server refuses a wrong password (error 18456).
                Assert.Equal("{\"success\":false,\"message\":\"\"}", kiosko.Post("Config/ExisteBaseDatos", "usuario", BaseRegistrada.Login,
                    "contrasena", Kiosko.B64("mala"), "servidor", BaseRegistrada.Servidor, "baseDatos", BaseRegistrada.Nombre));
                // The wrong password goes as plain text here, matching the plain-text login.
                Assert.Equal("{\"success\":false,\"message\":\"\"}", kiosko.Post("Config/VerificarAccesoServidor", "usuario", Decodificar(BaseRegistrada.Login),
                    "contrasena", "mala", "servidor", BaseRegistrada.Servidor, "baseDatos", BaseRegistrada.Nombre));

                // Each server entry pairs a number with the server name in ClaveNombre; the
                // registered server is number 1.
                Assert.Contains("\"ClaveNombre\":\"1 " + BaseRegistrada.Servidor + "\"", kiosko.Post("Config/ObtenerListaServidoresSL"));
                // The group list repeats the group, database name and Base64 login as they stand
                // in the config file.
                string grupos = kiosko.Post("Config/ObtenerListaGruposSL");
                Assert.Contains("\"grupo\":\"" + BaseRegistrada.Grupo + "\"", grupos);
                Assert.Contains("\"nombre\":\"" + BaseRegistrada.Nombre + "\"", grupos);
                Assert.Contains("\"login\":\"" + BaseRegistrada.Login + "\"", grupos);
            }
        }

        [Fact]
        public void LaHoraDeActualizacionEsLaDelArchivoMasRecienteDelAlmacen()
        {
            string almacen = Path.Combine(Kiosko.RaizWeb, "Almacen");
            // CreateDirectory makes Almacen if it is missing, and the NuevaClave number gives the
            // file a name no other run uses.
            string archivo = Path.Combine(Directory.CreateDirectory(almacen).FullName, "prueba" + BaseDatos.NuevaClave() + ".zip");
            try
            {
                // The file stays empty: only its write time is read.
                File.WriteAllText(archivo, "");
                // A write time far in the future makes this file the newest in Almacen whatever
                // else it holds, and the answer gives that time as day/month/year hour:minute.
                File.SetLastWriteTime(archivo, new DateTime(2099, 1, 2, 3, 4, 0));
                using (var kiosko = new Kiosko())
                    Assert.Equal("02/01/2099 03:04", kiosko.Post("Config/ObtenerHoraActualizacion"));
            }
            finally
            {
                // Deleted in finally, so the file is never left behind as the newest one for later
                // runs.
                File.Delete(archivo);
            }
        }

        [Fact]
        public void ValidarClaveAccesoPideLaContrasenaDelSupervisor()
        {
            using (var kiosko = new Kiosko())
            {
                // The supervisor password comes from ConfiguracionGlobal.config; the same password
                // with one added character must be refused.
                Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/ValidarClaveAcceso", BaseRegistrada.Parametros("grupo", BaseRegistrada.Grupo, "claveAcceso", SupervisorConfigurado.Password)));
                Assert.Equal("{\"success\":false,\"message\":\"\"}", kiosko.Post("Config/ValidarClaveAcceso", BaseRegistrada.Parametros("grupo", BaseRegistrada.Grupo, "claveAcceso", SupervisorConfigurado.Password + "x")));
            }
        }

        [Fact]
        public void ModificarBaseDatosCambiaGrupoYEmpresaDeLaBase()
        {
            // The rename changes BaseDatosCreadas.config, which the wrapper writes back
            // afterwards.
            ConArchivosRestaurados(() =>
            {
                using (var kiosko = new Kiosko())
                {
                    // empresa and grupo pick the entry to change; the ampersand in the new company
                    // name checks that it is stored and read back as plain text.
                    Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/ModificarBaseDatos", BaseRegistrada.Parametros(
                        "empresa", "KioskoSuperNOMINA", "grupo", BaseRegistrada.Grupo, "nuevaEmpresa", "Empresa Nueva & Hijos", "nuevoGrupo", "Grupo Nuevo")));
                    string grupos = kiosko.Post("Config/ObtenerListaGruposSL");
                    Assert.Contains("\"grupo\":\"Grupo Nuevo\"", grupos);
                    Assert.Contains("\"nombreEmpresa\":\"Empresa Nueva & Hijos\"", grupos);
                    // The old group name must be gone, so the entry was renamed and not copied.
                    Assert.DoesNotContain("\"grupo\":\"" + BaseRegistrada.Grupo + "\"", grupos);
                    // The kiosk still finds its database under the new group and company.
                    Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
                }
            });
        }

        [Fact]
        public void UnaBaseNuevaSeReparaConElEsquemaYSeDaDeBajaConLaClaveDelSupervisor()
        {
            // A unique name keeps repeated runs from meeting a database left by an earlier one.
            string nombre = "KioskoPrueba" + BaseDatos.NuevaClave();
            // The database is created empty through master, so RepararBaseDatos must build the
            // whole schema itself.
            EscalarEn("master", "CREATE DATABASE [" + nombre + "]");
            ConArchivosRestaurados(() =>
            {
                try
                {
                    using (var kiosko = new Kiosko())
                    {
                        string[] bd = { "usuario", BaseRegistrada.Login, "contrasena", BaseRegistrada.Password, "servidor", BaseRegistrada.Servidor, "baseDatos", nombre };
                        Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/RepararBaseDatos", bd));
                        // After a repair the version row, the employee table and profile 2 at
                        // level 1 named Empleados exist.
                        Assert.Equal("1.000", EscalarEn(nombre, "select valor from tblConfiguracionGlobal where campo = 'version'"));
                        Assert.Equal(1, EscalarEn(nombre, "select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Catalogo Empleados'"));
                        Assert.Equal("Empleados", EscalarEn(nombre, "select Nombre from tblPerfil where Id = 2 and Nivel = 1"));
                        // A second repair must not add rows: tblPerfil still holds one.
                        Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/RepararBaseDatos", bd));
                        Assert.Equal(1, EscalarEn(nombre, "select count(*) from tblPerfil"));

                        // The removal actions take the login and password as plain text, plus the
                        // group Pruebas.
                        string[] baja = { "usuario", Decodificar(BaseRegistrada.Login), "contrasena", Decodificar(BaseRegistrada.Password),
                            "servidor", BaseRegistrada.Servidor, "baseDatos", nombre, "grupo", "Pruebas" };
                        // Agregar registers the new database under Pruebas so the removal has an
                        // entry to remove.
                        BaseRegistrada.Agregar("Pruebas", nombre);
                        // EliminarBaseDatosXML removes only the registration: the database leaves
                        // the group list, but ExisteBaseDatos still finds it on the server.
                        Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/EliminarBaseDatosXML", baja));
                        Assert.DoesNotContain(nombre, kiosko.Post("Config/ObtenerListaGruposSL"));
                        Assert.Equal("{\"success\":true,\"message\":\"\"}", kiosko.Post("Config/ExisteBaseDatos", "usuario", BaseRegistrada.Login,
                            "contrasena", BaseRegistrada.Password, "servidor", BaseRegistrada.Servidor, "baseDatos", nombre));

                        // Registered again, this time for EliminarBaseDatosSL, which first checks
                        // the supervisor password.
                        BaseRegistrada.Agregar("Pruebas", nombre);
                        // With a wrong password the answer names the invalid key and the entry
                        // stays in the list.
                        Assert.Equal("{\"success\":false,\"message\":\"La clave de acceso no es válida.\"}",
                            kiosko.Post("Config/EliminarBaseDatosSL", Concatenar(baja, "claveAcceso", SupervisorConfigurado.Password + "x")));
                        Assert.Contains(nombre, kiosko.Post("Config/ObtenerListaGruposSL"));
                        // With the right password both the registration and the database go, so
                        // ExisteBaseDatos then answers false and a passing run needs no drop of
                        // its own.
                        Assert.Equal("{\"success\":true,\"message\":\"\"}",
                            kiosko.Post("Config/EliminarBaseDatosSL", Concatenar(baja, "claveAcceso", SupervisorConfigurado.Password)));
                        Assert.DoesNotContain(nombre, kiosko.Post("Config/ObtenerListaGruposSL"));
                        Assert.Equal("{\"success\":false,\"message\":\"\"}", kiosko.Post("Config/ExisteBaseDatos", "usuario", BaseRegistrada.Login,
                            "contrasena", BaseRegistrada.Password, "servidor", BaseRegistrada.Servidor, "baseDatos", nombre));
                    }
                }
                catch
                {
                    // On any failure the database is dropped so it does not stay on the server; an
                    // error from the drop is swallowed so the test's own exception goes on.
                    try { EscalarEn("master", "DROP DATABASE [" + nombre + "]"); } catch (SqlException) { }
                    throw;
                }
            });
        }

        [Fact]
        public void ObtenerUltimoUsuarioLoginSLNoTraeUsuarioPorqueElKioskoNoLoGuarda()
        {
            // A fresh equipment id is sent; the answer is the fixed empty reply, with no user,
            // password, company or branch.
            using (var kiosko = new Kiosko())
                Assert.Equal("{success:false, usuario:'', contrasena:'', empresa:0, sucursal:0, esDemo: 0}",
                    kiosko.Post("Configuracion/ObtenerUltimoUsuarioLoginSL", "servidor", BaseRegistrada.Servidor, "bd", BaseRegistrada.Nombre,
                        "usuarioBd", BaseRegistrada.Login, "contrasena", BaseRegistrada.Password, "AppComputerID", "equipo-" + BaseDatos.NuevaClave()));
        }

        [Fact]
        public void LosMinutosDeSesionSeGuardanEnLaBaseYOtraSesionLosVeTambienConConfigGetYConfigPut()
        {
            ConValorRestaurado("minutosSesion", () =>
            {
                using (var kiosko = new Kiosko())
                {
                    BaseRegistrada.Conectar(kiosko);
                    // The minutes are saved through one session.
                    Assert.Equal("{success:true}", kiosko.Post("Home/GuardarActualizarMinutosSesionUsuario", "minutos", "17"));
                }
                using (var otro = new Kiosko())
                {
                    // A second session, connected on its own, must read the same 17, so the value
                    // lives in the database and not in the session.
                    BaseRegistrada.Conectar(otro);
                    Assert.Equal("{success:true,message:'17'}", otro.Post("Home/ObtenerMinutosSesion"));
                    // ConfigGet and ConfigPut with the key minutosSesion read and write the same
                    // setting that ObtenerMinutosSesion reads.
                    Assert.Equal("{success:true,message:'17'}", otro.Post("Home/ConfigGet", "llave", "minutosSesion"));
                    Assert.Equal("{success:true}", otro.Post("Home/ConfigPut", "llave", "minutosSesion", "valor", "23"));
                    Assert.Equal("{success:true,message:'23'}", otro.Post("Home/ObtenerMinutosSesion"));
                }
            });
        }

        [Fact]
        public void LosDiasParaRecordarLaContrasenaSeGuardanYFijanElRecordatorioDelUsuarioNuevo()
        {
            ConValorRestaurado("diasRecordarContrasena", () =>
            {
                // The birth date given here is the one VerificarEmpleado sends below as yyyyMMdd,
                // and the state is the default JC.
                int clave = BaseDatos.NuevoEmpleado("RAUL DIAS", new DateTime(1990, 5, 6), new DateTime(2015, 2, 3));
                using (var kiosko = new Kiosko())
                {
                    BaseRegistrada.Conectar(kiosko);
                    Assert.Equal("{success:true}", kiosko.Post("Home/GuardarActualizarDiasRecordarContrasena", "dias", "45"));
                    Assert.Equal("{success:true,message:'45'}", kiosko.Post("Home/ObtenerDiasRecordarContrasena"));
                    // The answer is not checked: this call only prepares the session for
                    // CrearUsuario with the same number.
                    kiosko.Post("Home/VerificarEmpleado", "noEmpleado", clave.ToString(), "fechaNacimiento", "19900506", "claveEstadoNacimiento", "JC");
                    Assert.Equal("{success:true,mensaje:'El Usuario ha quedado registrado.'}", kiosko.Post("Home/CrearUsuario", "clave", clave.ToString(),
                        "password", "r1", "telefono", "", "celular", "", "email", "", "nextel", "", "msn", ""));
                }
                // The cast holds because creating the user stored a reminder date.
                DateTime recordar = (DateTime)BaseDatos.Escalar("select FechaRecordarContrasena from tblUsuario where clave = @p0", clave);
                // Forty-five days were saved, so the date should fall about 45 days from now; one
                // day either side absorbs the time between creating the user and this check.
                Assert.InRange(recordar, DateTime.Now.AddDays(44), DateTime.Now.AddDays(46));
            });
        }

        [Fact]
        public void LaEtiquetaYLosBeneficiosSalenDeLaEmpresa()
        {
            using (var kiosko = new Kiosko())
            {
                BaseRegistrada.Conectar(kiosko);
                // Both label actions give the same company text, in different answer shapes.
                Assert.Equal("{success:true,message:'Número de Empleado'}", kiosko.Post("Home/ObtenerNombreEtiqueEmpleadoSL"));
                Assert.Equal("{success:true,nombreEtiqueta:'Número de Empleado'}", kiosko.Post("Home/ObtenerNombreEtiqueEmpleado"));
                Assert.Equal("{success:true}", kiosko.Post("Home/HabilitarBeneficios"));
            }
        }

        // ------------------------------------------------------------------ helpers

        private static string Decodificar(string base64)
        {
            // Base64 to UTF-8 text, for the actions that take credentials in plain text.
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        /// <summary>SqlClient on another database of the kiosk's server (without pooling: these databases get dropped).</summary>
        private static object EscalarEn(string baseDatos, string sql)
        {
            // Keeps the kiosk's server and credentials and changes only the catalog; with pooling
            // off, disposing closes the connection for real, so none stays open on a database
            // about to be dropped.
            var cadena = new SqlConnectionStringBuilder(BaseDatos.Cadena) { InitialCatalog = baseDatos, Pooling = false };
            using (var cnn = new SqlConnection(cadena.ConnectionString))
            using (var cmd = new SqlCommand(sql, cnn))
            {
                cnn.Open();
                // Runs without parameters, so callers build the SQL text themselves.
                return cmd.ExecuteScalar();
            }
        }

        private static string[] Concatenar(string[] a, params string[] b)
        {
            // The result is a followed by b, keeping each name before its value as Post expects.
            var todo = new string[a.Length + b.Length];
            a.CopyTo(todo, 0);
            b.CopyTo(todo, a.Length);
            return todo;
        }

        private static void ConArchivosRestaurados(Action accion)
        {
            // Every *.config file in Config is read into memory, bytes unchanged, before the
            // action runs.
            string[] archivos = Directory.GetFiles(Path.Combine(Kiosko.RaizWeb, "Config"), "*.config");
            var copias = new System.Collections.Generic.Dictionary<string, byte[]>();
            foreach (string archivo in archivos)
                copias[archivo] = File.ReadAllBytes(archivo);
            try
            {
                accion();
            }
            finally
            {
                // Runs in finally: files the action created are deleted, then every saved file is
                // written back byte for byte, so a failing test also restores them.
                foreach (string archivo in Directory.GetFiles(Path.Combine(Kiosko.RaizWeb, "Config"), "*.config"))
                    if (!copias.ContainsKey(archivo))
                        File.Delete(archivo);
                foreach (var copia in copias)
                    File.WriteAllBytes(copia.Key, copia.Value);
            }
        }

        /// <summary>Runs the action and puts the setting of tblConfiguracionGlobal back as it was.</summary>
        private static void ConValorRestaurado(string campo, Action accion)
        {
            // ExecuteScalar gives null when the row does not exist, which tells the finally block
            // whether to delete or update.
            object antes = BaseDatos.Escalar("select valor from tblConfiguracionGlobal where campo = @p0", campo);
            try
            {
                accion();
            }
            finally
            {
                // With no row before, any row the action created is deleted; otherwise the old
                // value is written back.
                if (antes == null)
                    BaseDatos.Ejecutar("delete from tblConfiguracionGlobal where campo = @p0", campo);
                else
                    BaseDatos.Ejecutar("update tblConfiguracionGlobal set valor = @p1 where campo = @p0", campo, antes);
            }
        }
    }

    /// <summary>
    /// The database registered in Config/BaseDatosCreadas.config (login and password in Base64, as the client
    /// sends them), and its first use in a session the way the client's Login screen does it.
    /// </summary>
    public static class BaseRegistrada
    {
        public static readonly string Archivo = Path.Combine(Kiosko.RaizWeb, "Config", "BaseDatosCreadas.config");
        /// <summary>
        /// Static initializers run in textual order, so Nodo must be read before the fields below
        /// use it; it is read once per test run.
        /// </summary>
        private static readonly XmlNode Nodo = LeerNodo();

        /// <summary>
        /// NombreGrupo belongs to the BdGrupo two levels above BdNueva.
        /// </summary>
        public static readonly string Grupo = Nodo.SelectSingleNode("../../NombreGrupo").InnerText;
        public static readonly string Nombre = Nodo.SelectSingleNode("nombre").InnerText;
        /// <summary>
        /// The login and password are kept as stored, in Base64.
        /// </summary>
        public static readonly string Login = Nodo.SelectSingleNode("login").InnerText;
        public static readonly string Password = Nodo.SelectSingleNode("password").InnerText;
        public static readonly string Servidor = Nodo.SelectSingleNode("servidor").InnerText;

        private static XmlNode LeerNodo()
        {
            var xml = new XmlDocument();
            xml.Load(Archivo);
            // Only the first BdNueva in document order is taken, so groups that Agregar appends
            // later are not picked.
            return xml.SelectSingleNode("//BdGrupo/BaseDatos/BdNueva");
        }

        /// <summary>usuario, contrasena, servidor, baseDatos as the client sends them, then any others.</summary>
        public static string[] Parametros(params string[] otros)
        {
            // Name and value pairs in the order Post takes them.
            var todos = new System.Collections.Generic.List<string> { "usuario", Login, "contrasena", Password, "servidor", Servidor, "baseDatos", Nombre };
            todos.AddRange(otros);
            return todos.ToArray();
        }

        /// <summary>Home/VerificarBaseDatosSL, which Login.xaml.cs calls first; returns its answer.</summary>
        public static string Conectar(Kiosko kiosko)
        {
            return kiosko.Post("Home/VerificarBaseDatosSL", "usuario", Login, "contrasena", Password, "servidor", Servidor, "baseDatos", Nombre);
        }

        public static void Cambiar(string texto, string nuevo)
        {
            // Plain text replace over the whole file, at every place the text occurs.
            File.WriteAllText(Archivo, File.ReadAllText(Archivo).Replace(texto, nuevo));
        }

        /// <summary>Registers another database of the same server in a group of its own.</summary>
        public static void Agregar(string grupo, string nombre)
        {
            // A whole new BdGrupo goes in just before the closing BD tag, reusing the registered
            // login, password and server, with both company and database named nombre.
            Cambiar("</BD>", "<BdGrupo><NombreGrupo>" + grupo + "</NombreGrupo><BaseDatos><BdNueva><imagen>logo.png</imagen><nombreEmpresa>" + nombre
                + "</nombreEmpresa><nombre>" + nombre + "</nombre><login>" + Login + "</login><password>" + Password + "</password><servidor>" + Servidor
                + "</servidor></BdNueva></BaseDatos></BdGrupo></BD>");
        }
    }

    /// <summary>The kiosk's supervisor, from Config/ConfiguracionGlobal.config (Base64 XML, created by Home/Login).</summary>
    public static class SupervisorConfigurado
    {
        private static readonly XmlNode Nodo = LeerNodo();
        /// <summary>
        /// The key is the Usuario node's second child and the password its third, taken by
        /// position.
        /// </summary>
        public static readonly int Clave = int.Parse(Nodo.ChildNodes[1].InnerText);
        public static readonly string Password = Nodo.ChildNodes[2].InnerText;

        private static XmlNode LeerNodo()
        {
            // Home/Login creates ConfiguracionGlobal.config, so it is requested before the file is
            // read.
            using (var kiosko = new Kiosko())
                kiosko.Get("Home/Login");
            string ruta = Path.Combine(Kiosko.RaizWeb, "Config", "ConfiguracionGlobal.config");
            var xml = new XmlDocument();
            // The file holds Base64 of UTF-8 XML, decoded before parsing.
            xml.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(ruta))));
            // The Usuario whose Nombre child is Supervisor.
            return xml.SelectSingleNode("/CONFIGURACION/Usuario[Nombre=\"Supervisor\"]");
        }
    }
}
