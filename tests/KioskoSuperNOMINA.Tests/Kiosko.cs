using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// A browser session against the started kiosk (KIOSKO_URL, default http://127.0.0.1:8080/): keeps its
    /// own cookies, so each instance is one ASP.NET session.
    /// </summary>
    public class Kiosko : IDisposable
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("KIOSKO_URL") ?? "http://127.0.0.1:8080/";

        /// <summary>The web root of the program (KioskoSuperNOMINA.Web/src), found from the test's folder.</summary>
        public static readonly string RaizWeb = BuscarRaiz();

        private readonly HttpClient _cliente;

        /// <summary>The session's cookies (ASP.NET_SessionId among them).</summary>
        public readonly CookieContainer Cookies = new CookieContainer();

        /// <summary>
        /// The kiosk's page is opened once first, as a browser does before any call of the client, so the files and
        /// folders that Home/Login creates (Config/ConfiguracionGlobal.config among them) are there on a new machine too.
        /// </summary>
        static Kiosko()
        {
            using (var kiosko = new Kiosko())
                kiosko.Get("Home/Login");
        }

        public Kiosko()
        {
            _cliente = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
            {
                BaseAddress = new Uri(Url),
                Timeout = TimeSpan.FromMinutes(5)
            };
        }

        public HttpResponseMessage Get(string ruta)
        {
            return _cliente.GetAsync(ruta).Result;
        }

        public HttpResponseMessage Enviar(HttpRequestMessage solicitud)
        {
            return _cliente.SendAsync(solicitud).Result;
        }

        public string Texto(string ruta)
        {
            HttpResponseMessage respuesta = Get(ruta);
            return respuesta.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the parameters as a form, the way the client's AjaxRequest does, and returns the body.</summary>
        public string Post(string ruta, params string[] nombresYValores)
        {
            var campos = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < nombresYValores.Length; i += 2)
                campos.Add(new KeyValuePair<string, string>(nombresYValores[i], nombresYValores[i + 1]));
            HttpResponseMessage respuesta = _cliente.PostAsync(ruta, new FormUrlEncodedContent(campos)).Result;
            return respuesta.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts one file as multipart/form-data (field "archivo"), the way an upload control does, and returns the body.</summary>
        public string Subir(string ruta, string nombreArchivo, byte[] contenido)
        {
            using (var formulario = new MultipartFormDataContent())
            {
                formulario.Add(new ByteArrayContent(contenido), "archivo", nombreArchivo);
                return _cliente.PostAsync(ruta, formulario).Result.Content.ReadAsStringAsync().Result;
            }
        }

        public static string B64(string texto)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(texto));
        }

        private static string BuscarRaiz()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "KioskoSuperNOMINA.sln")))
                    return Path.Combine(dir.FullName, "KioskoSuperNOMINA.Web", "src");
            throw new DirectoryNotFoundException("No se encontró la raíz del proyecto.");
        }

        public void Dispose()
        {
            _cliente.Dispose();
        }
    }
}
