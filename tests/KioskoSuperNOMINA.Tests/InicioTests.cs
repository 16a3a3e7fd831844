using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    public class InicioTests
    {
        [Fact]
        public void LaRaizLlevaAlLoginQueCreaSusArchivosYCarpetas()
        {
            // Earlier runs left them: they are set aside, so that Home/Login has to create them, and put back.
            string[] creados = { Path.Combine("Config", "ConfiguracionGlobal.config"), "Temp", "Almacen", "Archivos" };
            // Each item that exists is renamed with ".antes"; a missing one is skipped.
            foreach (string creado in creados)
                Mover(creado, creado + ".antes");
            try
            {
                using (var kiosko = new Kiosko())
                {
                    var raiz = kiosko.Get("");
                    // The root answers 302 to Home/Login instead of serving a page.
                    Assert.Equal(HttpStatusCode.Found, raiz.StatusCode);
                    Assert.EndsWith("Home/Login", raiz.Headers.Location.ToString());

                    var login = kiosko.Get("Home/Login");
                    Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                    Assert.Contains("<title>", login.Content.ReadAsStringAsync().Result);
                }
                // The first entry is a file and the rest are folders, so they are checked with
                // different APIs.
                Assert.True(File.Exists(Path.Combine(Kiosko.RaizWeb, creados[0])));
                foreach (string carpeta in creados.Skip(1))
                    Assert.True(Directory.Exists(Path.Combine(Kiosko.RaizWeb, carpeta)), carpeta);
            }
            finally
            {
                foreach (string creado in creados)
                {
                    string ruta = Path.Combine(Kiosko.RaizWeb, creado);
                    // Items that were not there before the run are left as the login created them.
                    if (!File.Exists(ruta + ".antes") && !Directory.Exists(ruta + ".antes"))
                        continue;
                    // The item the login created is removed first, because File.Move and
                    // Directory.Move fail when the target already exists.
                    if (File.Exists(ruta))
                        File.Delete(ruta);
                    if (Directory.Exists(ruta))
                        Directory.Delete(ruta, true);
                    Mover(creado + ".antes", creado);
                }
            }
        }

        /// <summary>Renames a file or folder of the web root, if it is there.</summary>
        private static void Mover(string desde, string hasta)
        {
            desde = Path.Combine(Kiosko.RaizWeb, desde);
            hasta = Path.Combine(Kiosko.RaizWeb, hasta);
            if (File.Exists(desde))
                File.Move(desde, hasta);
            else if (Directory.Exists(desde))
                Directory.Move(desde, hasta);
        }

        [Fact]
        public void VerificaDemoRespondeQueNoEsDemo()
        {
            using (var kiosko = new Kiosko())
                Assert.Equal("{success:true,esDemo:false}", kiosko.Texto("Home/VerificaDemo"));
        }

        [Fact]
        public void ElGuidSeGuardaEnLaSesionYSalirLoBorra()
        {
            using (var kiosko = new Kiosko())
            using (var otro = new Kiosko())
            {
                kiosko.Texto("Home/GuardarGUID?guid=equipo-7");
                Assert.Equal("{success:true, message:'equipo-7'}", kiosko.Texto("Home/ObtenerGUID"));
                // The GUID lives in the session: a second client has its own session and gets an
                // empty message.
                Assert.Equal("{success:true, message:''}", otro.Texto("Home/ObtenerGUID"));

                Assert.Equal("{success:true}", kiosko.Texto("Home/Salir"));
                // Salir clears the session, so the GUID is gone.
                Assert.Equal("{success:true, message:''}", kiosko.Texto("Home/ObtenerGUID"));
            }
        }

        [Fact]
        public void LosErroresVanASusPaginas()
        {
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:false}", kiosko.Texto("Home/ErrorSL"));

                var desconocida = kiosko.Get("NoExiste/Accion");
                Assert.Equal(HttpStatusCode.Found, desconocida.StatusCode);
                // An unknown route redirects to Home/Error404 with a trailing slash.
                Assert.EndsWith("/Home/Error404/", desconocida.Headers.Location.ToString());
                Assert.Contains("no existe", kiosko.Texto("Home/Error404/"));
            }
        }

        [Fact]
        public void ElServicioDeSesionRespondeQueElServidorEstaActivo()
        {
            using (var kiosko = new Kiosko())
            {
                var respuesta = kiosko.Get("Api/ValidarSesion.asmx/EsServidorActivo");
                Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
                // ASMX services write a string result as XML in the default tempuri.org namespace.
                Assert.Contains("<string xmlns=\"http://tempuri.org/\"", respuesta.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
