/*
 * Checks the site's session handling through Kiosko, a client that keeps one session's cookies
 * across requests. Each session is mirrored to a file under SesionesActivas, named after its
 * ASP.NET_SessionId cookie, and a session the server no longer holds can be rebuilt from that
 * file. IdSesion and ArchivoSesion turn a Kiosko into the path of that file. Other tests cover the
 * host pages, the socket action's address list and how exceptions that are not HttpException are
 * answered for page and AJAX requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    public class SesionTests
    {
        private static string IdSesion(Kiosko kiosko)
        {
            // The cookie indexer gives null when the cookie is absent, so this throws
            // NullReferenceException unless a request has already made the server set the session
            // cookie.
            return kiosko.Cookies.GetCookies(new Uri(Kiosko.Url))["ASP.NET_SessionId"].Value;
        }

        private static string ArchivoSesion(string id)
        {
            return Path.Combine(Kiosko.RaizWeb, "SesionesActivas", id + ".smgr");
        }

        [Fact]
        public void CadaEscrituraDeLaSesionQuedaEnSuArchivo()
        {
            using (var kiosko = new Kiosko())
            {
                kiosko.Texto("Home/GuardarGUID?guid=espejo-1");
                // The file is read as soon as the request returns, so the server must write it
                // during that request.
                Assert.Contains("espejo-1", File.ReadAllText(ArchivoSesion(IdSesion(kiosko))));
            }
        }

        [Fact]
        public void RecuperarSesionDevuelveUnaSesionVaciaDesdeSuArchivo()
        {
            // A session id in the server's own form (24 hex digits) that it no longer holds.
            string idPerdida = Guid.NewGuid().ToString("N").Substring(0, 24).ToUpperInvariant();
            using (var original = new Kiosko())
            {
                original.Texto("Home/GuardarGUID?guid=equipo-recuperado");
                // The server lost that session (e.g. the application restarted) but its file stayed.
                File.Copy(ArchivoSesion(IdSesion(original)), ArchivoSesion(idPerdida));
            }
            using (var kiosko = new Kiosko())
            {
                // The copied id makes the server receive an id for which it holds no session.
                kiosko.Cookies.Add(new Cookie("ASP.NET_SessionId", idPerdida, "/", new Uri(Kiosko.Url).Host));
                Assert.Contains(">ok</string>", kiosko.Texto("Api/ValidarSesion.asmx/RecuperarSesion"));
                // The value saved in the first session comes back in a client that never set it.
                Assert.Equal("{success:true, message:'equipo-recuperado'}", kiosko.Texto("Home/ObtenerGUID"));
            }

            // A damaged file of another lost session, read first by an action, leaves that action able
            // to restore the next session.
            string idDanada = Guid.NewGuid().ToString("N").Substring(0, 24).ToUpperInvariant();
            string idOtra = Guid.NewGuid().ToString("N").Substring(0, 24).ToUpperInvariant();
            // Truncated JSON that cannot be parsed.
            File.WriteAllText(ArchivoSesion(idDanada), "{\"roto");
            File.Copy(ArchivoSesion(idPerdida), ArchivoSesion(idOtra));
            try
            {
                foreach (string id in new[] { idDanada, idOtra })
                    using (var kiosko = new Kiosko())
                    {
                        kiosko.Cookies.Add(new Cookie("ASP.NET_SessionId", id, "/", new Uri(Kiosko.Url).Host));
                        // The empty object fails validation for both ids. What matters is that
                        // both requests end with this reply and not an error.
                        Assert.Equal("{success:false,message:'Los datos son invalidos'}", kiosko.Post("Home/VerificaEmpleadoRecuperar", "objEmpleado", "{}"));
                    }
            }
            finally
            {
                File.Delete(ArchivoSesion(idDanada));
            }
        }

        [Fact]
        public void ElServicioDeSesionSaluda()
        {
            using (var kiosko = new Kiosko())
                Assert.Contains(">Hello World</string>", kiosko.Texto("Api/ValidarSesion.asmx/HelloWorld"));
        }

        [Fact]
        public void LasPaginasAnfitrionasCargan()
        {
            using (var kiosko = new Kiosko())
            {
                var silverlight = kiosko.Get("Default_SL.aspx?grupo=G1&basedatos=B1");
                Assert.Equal(HttpStatusCode.OK, silverlight.StatusCode);
                Assert.Contains("ClientBin/KioskoSuperNOMINA.UI.xap", silverlight.Content.ReadAsStringAsync().Result);
                // The grupo query value must reach the session file.
                Assert.Contains("G1", File.ReadAllText(ArchivoSesion(IdSesion(kiosko))));

                Assert.Equal(HttpStatusCode.OK, kiosko.Get("SuperADMINISTRADOR/Web/Default.aspx?counter=1").StatusCode);
            }
        }

        [Fact]
        public void ElServidorDeSocketsDaLasDireccionesDelServidor()
        {
            // Only IPv4 addresses are kept, and the expected message joins them with | in the
            // order DNS returns them.
            var esperadas = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                .Where(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                .Select(ip => ip.ToString());
            using (var kiosko = new Kiosko())
                Assert.Equal("{success:true,message:'" + string.Join("|", esperadas) + "'}", kiosko.Texto("Home/StartSocketFromClient"));
        }

        [Fact]
        public void UnErrorQueNoEsHttpVaAErrorSLSalvoEnAjax()
        {
            using (var kiosko = new Kiosko())
            {
                // An int parameter that does not come: MVC throws, which is no HttpException.
                var pagina = kiosko.Get("Home/ActualizaPass");
                // Found means the failure became a redirect to the error page instead of an error
                // status.
                Assert.Equal(HttpStatusCode.Found, pagina.StatusCode);
                Assert.EndsWith("/Home/ErrorSL/", pagina.Headers.Location.ToString());

                var ajax = new HttpRequestMessage(HttpMethod.Get, "Home/ActualizaPass");
                ajax.Headers.Add("X-Requested-With", "XMLHttpRequest");
                var respuesta = kiosko.Enviar(ajax);
                // With the X-Requested-With header the redirect is skipped, and the failure is
                // answered with status 500.
                Assert.Equal(HttpStatusCode.InternalServerError, respuesta.StatusCode);
            }
        }
    }
}
