/*
 * Drives the kiosk's employee-access endpoints the way its client posts them and checks both the
 * exact reply text and the rows left in the database. Each test makes its own payroll employees
 * with BaseDatos.NuevoEmpleado, and users and profiles with the helpers at the end. It then posts
 * through a Kiosko instance and reads tables back with BaseDatos.Escalar. A Kiosko instance keeps
 * one session across its posts: VerificarConexion reports the logged-in employee number, and
 * updates rely on an earlier verification or login. A fresh instance is used wherever a test needs
 * a session with nothing in it.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Employee verification, self-registration, recovery, login with its access log, my data and password,
    /// and the kiosk's own employee record, each posted the way the client (009 Home/PopupNuevoUsuario,
    /// PopupContrasena, PopupDatosPersonales, PopupNuevoUsuarioSupervisor, Login, ActualizarDatos) sends it.
    /// Every test makes its own payroll employees and users.
    /// </summary>
    public class AccesoEmpleadoTests
    {
        /// <summary>
        /// Both employees' birth and hire dates. Posted as yyyyMMdd they are 19900506 and 20150203;
        /// the failing cases below move one of them by a single day.
        /// </summary>
        private static readonly DateTime Nacimiento = new DateTime(1990, 5, 6);
        private static readonly DateTime Alta = new DateTime(2015, 2, 3);

        /// <summary>
        /// Each rejection changes only one field from the accepted call: the birth date by one day
        /// (19900507) or the state code (DF). The inactive employee gets its own message even
        /// though its data is correct.
        /// </summary>
        [Fact]
        public void VerificarEmpleadoAceptaAlVigenteYRechazaBajaYDatosIncorrectos()
        {
            int vigente = BaseDatos.NuevoEmpleado("ANA VIGENTE", Nacimiento, Alta, "JC");
            int baja = BaseDatos.NuevoEmpleado("BETO BAJA", Nacimiento, Alta, "JC", vigente: false);
            using (var kiosko = new Kiosko())
            {
                Assert.StartsWith("{success:true,mensaje:'',usuario:{", Verificar(kiosko, vigente, "19900506", "JC"));
                Assert.StartsWith("{success:false,mensaje:'Empleado dado de baja.'", Verificar(kiosko, baja, "19900506", "JC"));
                Assert.StartsWith("{success:false,mensaje:'Empleado no encontrado o datos incorrectos.'", Verificar(kiosko, vigente, "19900507", "JC"));
                Assert.StartsWith("{success:false,mensaje:'Empleado no encontrado o datos incorrectos.'", Verificar(kiosko, vigente, "19900506", "DF"));
            }
        }

        /// <summary>
        /// The SL endpoint accepts either date, because EmpleadoCliente leaves the other one as
        /// DateTime.MinValue with an empty yyyyMMdd string. Id 0 is expected because no tblUsuario
        /// row exists yet for this employee.
        /// </summary>
        [Fact]
        public void VerificarEmpleadoSLAceptaLaFechaDeNacimientoODeAltaComoLaMandaElCliente()
        {
            int clave = BaseDatos.NuevoEmpleado("CARLA SL", Nacimiento, Alta, "JC");
            using (var kiosko = new Kiosko())
            {
                string nuevo = kiosko.Post("Home/VerificarEmpleadoSL", "objEmpleado", EmpleadoCliente(clave, "JC", nacimiento: Nacimiento));
                Assert.StartsWith("{success:true,message:'',ObjUsuario:{", nuevo);
                Assert.Contains("\"Id\":0,", nuevo);

                // "Olvidé mi contraseña" sends the hire date instead.
                Assert.StartsWith("{success:true,message:''", kiosko.Post("Home/VerificarEmpleadoSL", "objEmpleado", EmpleadoCliente(clave, "JC", alta: Alta)));
                // A hire date one day late, 2015-02-04, is refused with the same message as any
                // other data mismatch.
                Assert.StartsWith("{success:false,message:'Empleado no encontrado o datos incorrectos.'",
                    kiosko.Post("Home/VerificarEmpleadoSL", "objEmpleado", EmpleadoCliente(clave, "JC", alta: Alta.AddDays(1))));
            }
        }

        /// <summary>
        /// Recovery needs both dates at once. A wrong hire date and an inactive employee with
        /// correct dates both get the identical whole reply, so the client cannot tell them apart.
        /// </summary>
        [Fact]
        public void VerificaEmpleadoRecuperarPideAmbasFechasDelEmpleadoVigente()
        {
            int clave = BaseDatos.NuevoEmpleado("DANIEL RECUPERA", Nacimiento, Alta);
            int baja = BaseDatos.NuevoEmpleado("ELENA BAJA", Nacimiento, Alta, vigente: false);
            using (var kiosko = new Kiosko())
            {
                Assert.StartsWith("{success:true,", Recuperar(kiosko, clave, "19900506", "20150203"));
                Assert.Equal("{success:false,message:'Los datos son invalidos'}", Recuperar(kiosko, clave, "19900506", "20150204"));
                Assert.Equal("{success:false,message:'Los datos son invalidos'}", Recuperar(kiosko, baja, "19900506", "20150203"));
            }
        }

        /// <summary>
        /// Verification runs first on the same session, as the client does before registering. The
        /// first CrearUsuarioSL inserts the row, taking Nombre from the payroll rather than the
        /// post and setting Estatus 1 and IdPerfil 2. The second one posts a user that already
        /// exists, so it updates, and the final count of 1 shows that no duplicate row was made.
        /// </summary>
        [Fact]
        public void CrearUsuarioSLRegistraAlEmpleadoConSuNombreYElPerfilDeEmpleadosYLuegoActualiza()
        {
            int clave = BaseDatos.NuevoEmpleado("FERNANDA REGISTRO", Nacimiento, Alta);
            using (var kiosko = new Kiosko())
            {
                kiosko.Post("Home/VerificarEmpleadoSL", "objEmpleado", EmpleadoCliente(clave, "JC", nacimiento: Nacimiento));
                Assert.Equal("{success:true,message:'El Usuario ha quedado registrado.'}", kiosko.Post("Home/CrearUsuarioSL", "objUsuario",
                    "{\"Clave\":" + clave + ",\"Password\":\"Secreta1\",\"Id\":0,\"Estatus\":0,\"FechaRecordarContrasena\":\"\\/Date(-62135596800000)\\/\"}"));
                Assert.Equal("FERNANDA REGISTRO", BaseDatos.Escalar("select Nombre from tblUsuario where clave = @p0", clave));
                Assert.Equal(1, BaseDatos.Escalar("select Estatus from tblUsuario where clave = @p0", clave));
                Assert.Equal(2, BaseDatos.Escalar("select IdPerfil from tblUsuario where clave = @p0", clave));

                // PopupDatosPersonales sends back the whole logged-in user with its edits.
                string usuario = ObjUsuario(kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(clave, "Secreta1")));
                Assert.Equal("{success:true,message:'Tus Datos han quedado actualizados.'}",
                    kiosko.Post("Home/CrearUsuarioSL", "objUsuario", usuario.Replace("\"Email\":null", "\"Email\":\"fer@empresa.mx\"")));
                Assert.Equal("fer@empresa.mx", BaseDatos.Escalar("select email from tblUsuario where clave = @p0", clave));
                Assert.Equal(1, BaseDatos.Escalar("select count(*) from tblUsuario where clave = @p0", clave));
            }
        }

        /// <summary>
        /// The two sessions are separate: the first registers, and the second only verifies and
        /// then posts CrearUsuario again. The database checks after both show one row, with the
        /// second password and phone.
        /// </summary>
        [Fact]
        public void CrearUsuarioRegistraYConElUsuarioDeLaSesionActualiza()
        {
            int clave = BaseDatos.NuevoEmpleado("GABRIEL HTML", Nacimiento, Alta);
            using (var kiosko = new Kiosko())
            {
                Assert.StartsWith("{success:true,", Verificar(kiosko, clave, "19900506", "JC"));
                Assert.Equal("{success:true,mensaje:'El Usuario ha quedado registrado.'}", CrearUsuario(kiosko, clave, "uno", "3311"));
            }
            using (var kiosko = new Kiosko())
            {
                // VerificarEmpleado puts the existing user in the session; CrearUsuario then updates it.
                Verificar(kiosko, clave, "19900506", "JC");
                Assert.Equal("{success:true,mensaje:'Tus Datos han quedado actualizados.'}", CrearUsuario(kiosko, clave, "dos", "3322"));
            }
            Assert.Equal(1, BaseDatos.Escalar("select count(*) from tblUsuario where clave = @p0", clave));
            Assert.Equal("dos", BaseDatos.Escalar("select password from tblUsuario where clave = @p0", clave));
            Assert.Equal("3322", BaseDatos.Escalar("select telefono from tblUsuario where clave = @p0", clave));
        }

        /// <summary>
        /// NuevoPerfil makes a profile whose name includes the new employee number, so it is
        /// unique. The second identical post must be refused as a duplicate. The last block logs in
        /// on a fresh session with the new password to prove the user works.
        /// </summary>
        [Fact]
        public void ElSupervisorCreaUnUsuarioConElPerfilQueEligeUnaSolaVez()
        {
            int clave = BaseDatos.NuevoEmpleado("HUGO NUEVO", Nacimiento, Alta);
            int perfil = NuevoPerfil("Perfil " + clave, 2);
            using (var kiosko = new Kiosko())
            {
                Assert.StartsWith("{success:true,", kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(SupervisorConfigurado.Clave, SupervisorConfigurado.Password)));
                string usuario = "{\"Clave\":" + clave + ",\"Nombre\":\"Hugo Nuevo\",\"Password\":\"h1\"}";
                Assert.Equal("{success:true,message:'El Usuario ha quedado registrado.'}",
                    kiosko.Post("Home/CrearNuevoUsuarioSL", "objUsuario", usuario, "idPerfil", perfil.ToString()));
                Assert.Equal("{success:false,message:'No fue posible dar de alta el usaurio porque ya existe, por favor verifique.'}",
                    kiosko.Post("Home/CrearNuevoUsuarioSL", "objUsuario", usuario, "idPerfil", perfil.ToString()));
                // The session stays the supervisor's.
                Assert.Contains("\"Clave\":" + SupervisorConfigurado.Clave + ",", kiosko.Texto("Home/ObtenerMisDatos"));
            }
            Assert.Equal(perfil, BaseDatos.Escalar("select IdPerfil from tblUsuario where clave = @p0", clave));
            Assert.Equal("Hugo Nuevo", BaseDatos.Escalar("select Nombre from tblUsuario where clave = @p0", clave));
            using (var kiosko = new Kiosko())
                Assert.Equal("{success:true,mensaje:''}", Login(kiosko, clave, "h1"));
        }

        /// <summary>
        /// VerificarConexion is checked before and after the login to show that only a successful
        /// login puts the employee in the session. The log row must carry the screen, the
        /// description, the payroll name and the loopback address the test client connects from.
        /// </summary>
        [Fact]
        public void LoginUsuarioSLDejaEntrarAlEmpleadoYEscribeSuAccesoEnLaBitacora()
        {
            int clave = NuevoUsuario("IRMA ENTRA", "Pase.7");
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:false}", kiosko.Texto("Home/VerificarConexion"));
                string respuesta = kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(clave, "Pase.7"));
                Assert.StartsWith("{success:true, message:'', ObjUsuario:{", respuesta);
                Assert.Contains("\"EsSupervisor\":false", respuesta);
                Assert.Contains("\"Nombre\":\"IRMA ENTRA\"", respuesta);
                Assert.Equal("{success:true, message:'" + clave + "'}", kiosko.Texto("Home/VerificarConexion"));
            }
            Assert.Equal(1, BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Login' and Descripcion = @p1 and NombreUsuario = 'IRMA ENTRA' and Ip = '127.0.0.1'",
                clave, "Accesó al Kiosko."));
        }

        /// <summary>
        /// The form-post login must also write one log row and put the user in the session, which
        /// ObjetenerMisDatos then echoes back.
        /// </summary>
        [Fact]
        public void LoginUsuarioDejaEntrarAlEmpleadoYEscribeSuAcceso()
        {
            int clave = NuevoUsuario("JORGE HTML", "Pase.8");
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:true,mensaje:''}", Login(kiosko, clave, "Pase.8"));
                Assert.Contains("\"Clave\":" + clave + ",", kiosko.Texto("Home/ObtenerMisDatos"));
            }
            Assert.Equal(1, BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0 and Pantalla = 'Login'", clave));
        }

        /// <summary>
        /// Three failures are covered: a wrong password, an employee number with no user
        /// (NuevaClave, for which no row is created here), and an inactive employee with the right
        /// password. None of them may set the session or write a log row.
        /// </summary>
        [Fact]
        public void ElLoginRechazaLaContrasenaEquivocadaYAlEmpleadoDadoDeBajaSinEscribirAcceso()
        {
            int clave = NuevoUsuario("KARLA CLAVE", "Buena.1");
            int baja = NuevoUsuario("LUIS BAJA", "Buena.2", vigente: false);
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:false,mensaje:'Usuario no válido o la contraseña no es correcta.'}", Login(kiosko, clave, "Mala.1"));
                Assert.StartsWith("{success:false, message:'Usuario no válido o la contraseña no es correcta.'",
                    kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(clave, "Mala.1")));
                Assert.Equal("{success:false,mensaje:'Usuario no válido o la contraseña no es correcta.'}", Login(kiosko, BaseDatos.NuevaClave(), "Buena.1"));

                Assert.Equal("{success:false,mensaje:'Empleado dado de baja.'}", Login(kiosko, baja, "Buena.2"));
                Assert.StartsWith("{success:false, message:'Empleado dado de baja.'",
                    kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(baja, "Buena.2")));
                Assert.Equal("{success:false}", kiosko.Texto("Home/VerificarConexion"));
            }
            Assert.Equal(0, BaseDatos.Escalar("select count(*) from tblLog where IdUsuario in (@p0, @p1)", clave, baja));
        }

        /// <summary>
        /// The log count is taken before logging in and compared after, rather than expected to be
        /// 0. The configured supervisor may already have rows from other tests, and the check only
        /// proves that these logins add none.
        /// </summary>
        [Fact]
        public void ElSupervisorDeConfiguracionGlobalEntraComoSupervisorSinQuedarEnLaBitacora()
        {
            object registros = BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0", SupervisorConfigurado.Clave);
            using (var kiosko = new Kiosko())
            {
                string respuesta = kiosko.Post("Home/LoginUsuarioSL", "objUsuario", Credenciales(SupervisorConfigurado.Clave, SupervisorConfigurado.Password));
                Assert.StartsWith("{success:true, message:'', ObjUsuario:{", respuesta);
                Assert.Contains("\"EsSupervisor\":true", respuesta);
                Assert.Contains("\"EsSupervisor\":true", kiosko.Texto("Home/ObtenerMisDatosSL"));

                Assert.Equal("{success:true,mensaje:''}", Login(kiosko, SupervisorConfigurado.Clave, SupervisorConfigurado.Password));
                Assert.Equal("{success:false,mensaje:'Usuario no válido o la contraseña no es correcta.'}", Login(kiosko, SupervisorConfigurado.Clave, SupervisorConfigurado.Password + "x"));
            }
            Assert.Equal(registros, BaseDatos.Escalar("select count(*) from tblLog where IdUsuario = @p0", SupervisorConfigurado.Clave));
        }

        /// <summary>
        /// The two data endpoints wrap the same user differently: message/ObjUsuario versus
        /// mensaje/usuario. "Perfil":null follows from NuevoUsuario inserting no IdPerfil.
        /// </summary>
        [Fact]
        public void MisDatosSonLosDelUsuarioQueEntro()
        {
            int clave = NuevoUsuario("MARIO DATOS", "m1");
            using (var kiosko = new Kiosko())
            {
                Login(kiosko, clave, "m1");
                string sl = kiosko.Texto("Home/ObtenerMisDatosSL");
                Assert.StartsWith("{success:true,message:'',ObjUsuario:{", sl);
                Assert.Contains("\"Clave\":" + clave + ",", sl);
                Assert.Contains("\"Nombre\":\"MARIO DATOS\"", sl);

                string datos = kiosko.Texto("Home/ObtenerMisDatos");
                Assert.StartsWith("{success:true,mensaje:'',usuario:{", datos);
                Assert.Contains("\"Nombre\":\"MARIO DATOS\"", datos);
                Assert.Contains("\"Perfil\":null", datos);
            }
        }

        /// <summary>
        /// The email contains an apostrophe, so the check covers both the stored column and the
        /// copy kept in the session (ObtenerMisDatos). The user id is read from the table because
        /// the endpoint takes idusuario, not the employee number.
        /// </summary>
        [Fact]
        public void ActualizarDatosUsuarioGuardaLosDatosYLosDejaEnLaSesion()
        {
            int clave = NuevoUsuario("NORA CONTACTO", "n1");
            int id = Convert.ToInt32(BaseDatos.Escalar("select id from tblUsuario where clave = @p0", clave));
            using (var kiosko = new Kiosko())
            {
                Login(kiosko, clave, "n1");
                Assert.Equal("{success:true}", kiosko.Post("Home/ActualizarDatosUsuario", "email", "o'neil@empresa.mx", "telefono", "3310",
                    "celular", "3320", "nextel", "3330", "msn", "nora@msn", "idusuario", id.ToString()));
                Assert.Contains("\"Email\":\"o'neil@empresa.mx\"", kiosko.Texto("Home/ObtenerMisDatos"));
            }
            Assert.Equal("o'neil@empresa.mx", BaseDatos.Escalar("select email from tblUsuario where id = @p0", id));
            Assert.Equal("3320", BaseDatos.Escalar("select celular from tblUsuario where id = @p0", id));
            Assert.Equal("nora@msn", BaseDatos.Escalar("select msn from tblUsuario where id = @p0", id));
        }

        /// <summary>
        /// The new password holds a quote, a '+' and a '/', so its trip through Base64 and into SQL
        /// is exercised. A fresh session then proves that the new password works and the old one no
        /// longer does.
        /// </summary>
        [Fact]
        public void ActualizaPassCambiaLaContrasenaQueLlegaEnBase64()
        {
            int clave = NuevoUsuario("OSCAR PASS", "vieja");
            using (var kiosko = new Kiosko())
            {
                Login(kiosko, clave, "vieja");
                Assert.Equal("{success:true}", kiosko.Post("Home/ActualizaPass", "claveEmp", clave.ToString(), "pass", Kiosko.B64("nueva'+/1")));
            }
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:true,mensaje:''}", Login(kiosko, clave, "nueva'+/1"));
                Assert.StartsWith("{success:false,", Login(kiosko, clave, "vieja"));
            }
        }

        /// <summary>
        /// FechaIngreso 1422921600000 is 2015-02-03 00:00 UTC in milliseconds, the same hire date
        /// as Alta. The edited phone "~~~&gt;&gt;&gt;?" is chosen so that its Base64 contains '+',
        /// which the _mas_ check confirms. Saving twice must still leave a single tblEmpleadoKiosko
        /// row for the employee.
        /// </summary>
        [Fact]
        public void ElRegistroDelEmpleadoEnElKioskoSeGuardaSeActualizaYSeBuscaPorClave()
        {
            int clave = NuevoUsuario("PAULA KIOSKO", "p1");
            using (var kiosko = new Kiosko())
            {
                Login(kiosko, clave, "p1");
                string nuevo = "{\"Id\":0,\"Clave\":" + clave + ",\"Nombre\":\"PAULA\",\"ApellidoPaterno\":\"KIOSKO\",\"FechaIngreso\":\"\\/Date(1422921600000)\\/\","
                    + "\"Telefono\":\"3312345678\",\"Estado\":1,\"SaldoVAC\":6,\"MovimientoIMSS\":[],\"MovimientoVAC\":[]}";
                string guardado = kiosko.Post("Configuracion/GuardarActualizarEmpleadokiosko", "objEntity", Base64Cliente(nuevo));
                Assert.Contains("\"Telefono\":\"3312345678\"", guardado);
                // Assert.Matches takes a regular expression; this pattern has no special
                // characters, so it works as a plain substring test.
                Assert.Matches("\"SaldoVAC\":6,", guardado);

                string buscado = kiosko.Post("Configuracion/BuscarEmpleadoKioskoPorClave", "ClaveEmpleado", clave.ToString());
                Assert.Contains("\"ApellidoPaterno\":\"KIOSKO\"", buscado);

                // ActualizarDatos sends back what it found, with the edits, Base64-encoded by the client (+ as _mas_).
                string editado = buscado.Replace("\"Telefono\":\"3312345678\"", "\"Telefono\":\"~~~>>>?\"");
                Assert.Contains("_mas_", Base64Cliente(editado));
                Assert.Contains("\"Telefono\":\"~~~>>>?\"", kiosko.Post("Configuracion/GuardarActualizarEmpleadokiosko", "objEntity", Base64Cliente(editado)));
                Assert.Contains("\"Telefono\":\"~~~>>>?\"", kiosko.Post("Configuracion/BuscarEmpleadoKioskoPorClave", "ClaveEmpleado", clave.ToString()));
            }
            Assert.Equal(1, BaseDatos.Escalar("select count(*) from tblEmpleadoKiosko where Clave = @p0", clave));
        }

        /// <summary>
        /// The session goes through BaseRegistrada.Conectar before searching the payroll. An
        /// employee number that does not exist gives back an object with Clave 0 rather than an
        /// error.
        /// </summary>
        [Fact]
        public void BuscarEmpleadoPorClaveTraeAlEmpleadoDeLaNomina()
        {
            int clave = BaseDatos.NuevoEmpleado("QUIQUE NOMINA", Nacimiento, Alta, "NL");
            using (var kiosko = new Kiosko())
            {
                BaseRegistrada.Conectar(kiosko);
                string empleado = kiosko.Post("Configuracion/BuscarEmpleadoPorClave", "ClaveEmpleado", clave.ToString());
                Assert.Contains("\"Clave\":" + clave + ",\"EstadoNacimientoClave\":\"NL\"", empleado);
                Assert.Contains("\"Nombre\":\"QUIQUE NOMINA\"", empleado);
                Assert.Contains("\"Clave\":0,", kiosko.Post("Configuracion/BuscarEmpleadoPorClave", "ClaveEmpleado", BaseDatos.NuevaClave().ToString()));
            }
        }

        // ------------------------------------------------------------------ helpers

        private static string Verificar(Kiosko kiosko, int clave, string nacimiento, string estado)
        {
            // The birth date goes as a yyyyMMdd string and the state as its code, both as form
            // fields.
            return kiosko.Post("Home/VerificarEmpleado", "noEmpleado", clave.ToString(), "fechaNacimiento", nacimiento, "claveEstadoNacimiento", estado);
        }

        private static string Recuperar(Kiosko kiosko, int clave, string nacimiento, string alta)
        {
            // Both dates travel only as yyyyMMdd strings, and the state is always JC.
            return kiosko.Post("Home/VerificaEmpleadoRecuperar", "objEmpleado",
                "{\"Clave\":" + clave + ",\"EstadoNacimientoClave\":\"JC\",\"FechaAltaString\":\"" + alta + "\",\"FechaNacimientoString\":\"" + nacimiento + "\"}");
        }

        private static string CrearUsuario(Kiosko kiosko, int clave, string password, string telefono)
        {
            // The unused contact fields are posted as empty strings, not left out.
            return kiosko.Post("Home/CrearUsuario", "clave", clave.ToString(), "password", password, "telefono", telefono,
                "celular", "", "email", "", "nextel", "", "msn", "");
        }

        private static string Login(Kiosko kiosko, int clave, string password)
        {
            return kiosko.Post("Home/LoginUsuario", "clave", clave.ToString(), "password", password);
        }

        /// <summary>The client's Usuario (KioskoSuperNOMINA.UI.Core) of the login screens, as the client's DataContractJsonSerializer writes it.</summary>
        private static string Credenciales(int clave, string password)
        {
            // The password is inserted without JSON escaping, so the passwords passed here must
            // not contain a double quote or a backslash.
            return "{\"Clave\":" + clave + ",\"Id\":0,\"Password\":\"" + password + "\",\"EsSupervisor\":false}";
        }

        /// <summary>The client's Empleado (KioskoSuperNOMINA.UI.Core) of PopupNuevoUsuario: one of the two dates, as a date and as yyyyMMdd.</summary>
        private static string EmpleadoCliente(int clave, string estado, DateTime? nacimiento = null, DateTime? alta = null)
        {
            // A missing date becomes DateTime.MinValue in the date field and an empty string in
            // its yyyyMMdd field. The remaining fields are fixed to match what the client sends
            // for a new employee.
            return "{\"Clave\":" + clave + ",\"EstadoNacimientoClave\":\"" + estado + "\","
                + "\"FechaAlta\":" + FechaJson(alta ?? DateTime.MinValue) + ",\"FechaAltaString\":\"" + (alta.HasValue ? alta.Value.ToString("yyyyMMdd") : "") + "\","
                + "\"FechaNacimiento\":" + FechaJson(nacimiento ?? DateTime.MinValue) + ",\"FechaNacimientoString\":\"" + (nacimiento.HasValue ? nacimiento.Value.ToString("yyyyMMdd") : "") + "\","
                + "\"Id\":0,\"Nombre\":null,\"PrimaVacacional\":null,\"Vigente\":false}";
        }

        private static string FechaJson(DateTime fecha)
        {
            // The value is taken as UTC and measured from 1970-01-01. For example, 2015-02-03
            // gives 1422921600000 and DateTime.MinValue gives -62135596800000. The slashes are
            // written escaped, as \/Date(...)\/.
            long ms = (long)(DateTime.SpecifyKind(fecha, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            return "\"\\/Date(" + ms.ToString(CultureInfo.InvariantCulture) + ")\\/\"";
        }

        private static string ObjUsuario(string respuesta)
        {
            // This keeps everything after "ObjUsuario:" and drops the last character, which is the
            // reply's closing brace. It relies on the user object ending the reply.
            string objeto = respuesta.Substring(respuesta.IndexOf("ObjUsuario:", StringComparison.Ordinal) + "ObjUsuario:".Length);
            return objeto.Substring(0, objeto.Length - 1);
        }

        /// <summary>The client's Security.Base64Encode: Base64 with '+' sent as "_mas_".</summary>
        private static string Base64Cliente(string texto)
        {
            // Kiosko.B64 output may contain '+', '/' and '='; only '+' is rewritten.
            return Kiosko.B64(texto).Replace("+", "_mas_");
        }

        /// <summary>A payroll employee with a kiosk user (Estatus 1, no profile); returns the employee number.</summary>
        private static int NuevoUsuario(string nombre, string password, bool vigente = true)
        {
            // The user is inserted straight into tblUsuario with every role flag 0 and a password
            // reminder date 30 days ahead. The password is stored as given, which is what the
            // login tests then type.
            int clave = BaseDatos.NuevoEmpleado(nombre, Nacimiento, Alta, vigente: vigente);
            BaseDatos.Ejecutar("insert into tblUsuario (clave, Nombre, password, Estatus, EsSupervisor, EsEmpleado, EsAdministradorFiniquitos, EsAdministradorIncidencias, "
                + "EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena) values (@p0, @p1, @p2, 1, 0, 0, 0, 0, 0, 0, @p3)",
                clave, nombre, password, DateTime.Now.AddDays(30));
            return clave;
        }

        private static int NuevoPerfil(string nombre, int nivel)
        {
            // The new Id is read back as the highest Id with this name, so callers must pass a
            // name not used before.
            BaseDatos.Ejecutar("insert into tblPerfil (Clave, Nombre, Nivel) values (@p0, @p1, @p2)", BaseDatos.NuevaClave(), nombre, nivel);
            return Convert.ToInt32(BaseDatos.Escalar("select max(Id) from tblPerfil where Nombre = @p0", nombre));
        }
    }
}
