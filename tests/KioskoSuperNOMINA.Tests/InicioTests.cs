using System.IO;
using System.Net;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    public class InicioTests
    {
        [Fact]
        public void LaRaizLlevaAlLoginQueCreaSusArchivosYCarpetas()
        {
            using (var kiosko = new Kiosko())
            {
                var raiz = kiosko.Get("");
                Assert.Equal(HttpStatusCode.Found, raiz.StatusCode);
                Assert.EndsWith("Home/Login", raiz.Headers.Location.ToString());

                var login = kiosko.Get("Home/Login");
                Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                Assert.Contains("<title>", login.Content.ReadAsStringAsync().Result);
            }
            Assert.True(File.Exists(Path.Combine(Kiosko.RaizWeb, "Config", "ConfiguracionGlobal.config")));
            foreach (var carpeta in new[] { "Temp", "Almacen", "Archivos" })
                Assert.True(Directory.Exists(Path.Combine(Kiosko.RaizWeb, carpeta)), carpeta);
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
                Assert.Equal("{success:true, message:''}", otro.Texto("Home/ObtenerGUID"));

                Assert.Equal("{success:true}", kiosko.Texto("Home/Salir"));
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
                Assert.Contains("<string xmlns=\"http://tempuri.org/\"", respuesta.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
