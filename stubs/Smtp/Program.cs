// Stand-in for the SMTP server the kiosk mails through (its SMTP settings: server, port, user,
// password, SSL). Written from the caller, System.Net.Mail.SmtpClient on Mono as used by
// VelleLio.Base/src/Utils/CorreoElectronico.cs: EHLO/HELO, AUTH LOGIN or PLAIN (any user and
// password is accepted), MAIL FROM, RCPT TO (several), DATA (dot-unstuffed), RSET, NOOP, QUIT.
// No TLS: EHLO does not offer STARTTLS.
// Each message is stored as <mail dir>/<yyyyMMdd-HHmmss-fff>-<n>.eml: the message as received,
// preceded by one added line "X-Rcpt-To: a@x, b@y" with the envelope recipients.
// Settings: SMTP_PORT (2525), SMTP_MAIL_DIR (./.run/mail).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SmtpStandIn
{
    public static class Program
    {
        static string _carpeta;
        static int _contador;

        public static void Main()
        {
            int puerto = int.Parse(Environment.GetEnvironmentVariable("SMTP_PORT") ?? "2525");
            _carpeta = Path.GetFullPath(Environment.GetEnvironmentVariable("SMTP_MAIL_DIR") ?? Path.Combine(".run", "mail"));
            Directory.CreateDirectory(_carpeta);

            var oyente = new TcpListener(IPAddress.Loopback, puerto);
            oyente.Start();
            Log("listening on 127.0.0.1:" + puerto + ", messages go to " + _carpeta);
            while (true)
            {
                TcpClient cliente = oyente.AcceptTcpClient();
                Task.Run(() => Atender(cliente));
            }
        }

        static void Log(string texto)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + texto);
        }

        static void Atender(TcpClient cliente)
        {
            using (cliente)
            {
                try
                {
                    new Sesion(cliente.GetStream()).Correr();
                }
                catch (Exception ex)
                {
                    Log("connection ended: " + ex.GetType().Name + ": " + ex.Message);
                }
            }
        }

        class Sesion
        {
            readonly NetworkStream _red;
            readonly byte[] _bufer = new byte[8192];
            int _inicio, _fin;
            string _remitente;
            readonly List<string> _destinatarios = new List<string>();

            public Sesion(NetworkStream red)
            {
                _red = red;
                _red.ReadTimeout = 300000;
            }

            void Responder(string linea)
            {
                byte[] datos = Encoding.ASCII.GetBytes(linea + "\r\n");
                _red.Write(datos, 0, datos.Length);
            }

            // One line without its CR LF (a bare LF is also taken as the end), or null at end of stream.
            byte[] LeerLinea()
            {
                var linea = new MemoryStream();
                while (true)
                {
                    if (_inicio == _fin)
                    {
                        _inicio = 0;
                        _fin = _red.Read(_bufer, 0, _bufer.Length);
                        if (_fin <= 0)
                            return linea.Length > 0 ? linea.ToArray() : null;
                    }
                    byte b = _bufer[_inicio++];
                    if (b == (byte)'\n')
                    {
                        byte[] r = linea.ToArray();
                        return r.Length > 0 && r[r.Length - 1] == (byte)'\r' ? r[..^1] : r;
                    }
                    linea.WriteByte(b);
                }
            }

            string LeerTexto()
            {
                byte[] linea = LeerLinea();
                return linea == null ? null : Encoding.UTF8.GetString(linea);
            }

            public void Correr()
            {
                Responder("220 localhost ESMTP stand-in ready");
                while (true)
                {
                    string linea = LeerTexto();
                    if (linea == null)
                        return;
                    string verbo = linea.Split(' ')[0].ToUpperInvariant();
                    string resto = linea.Length > verbo.Length ? linea.Substring(verbo.Length).Trim() : "";
                    switch (verbo)
                    {
                        case "EHLO":
                            Reiniciar();
                            Responder("250-localhost greets " + resto);
                            Responder("250-AUTH LOGIN PLAIN");
                            Responder("250-8BITMIME");
                            Responder("250 HELP");
                            break;
                        case "HELO":
                            Reiniciar();
                            Responder("250 localhost");
                            break;
                        case "AUTH":
                            Autenticar(resto);
                            break;
                        // MAIL is taken without an earlier EHLO, HELO or AUTH. Unlike a server
                        // that requires authentication, this one stores mail from any client.
                        case "MAIL":
                            _remitente = Direccion(resto);
                            _destinatarios.Clear();
                            Responder("250 2.1.0 Ok");
                            break;
                        case "RCPT":
                            if (_remitente == null) { Responder("503 5.5.1 MAIL first"); break; }
                            _destinatarios.Add(Direccion(resto));
                            Responder("250 2.1.5 Ok");
                            break;
                        case "DATA":
                            if (_destinatarios.Count == 0) { Responder("503 5.5.1 RCPT first"); break; }
                            Responder("354 End data with <CR><LF>.<CR><LF>");
                            if (!RecibirMensaje())
                                return;
                            break;
                        case "RSET":
                            Reiniciar();
                            Responder("250 2.0.0 Ok");
                            break;
                        case "NOOP":
                            Responder("250 2.0.0 Ok");
                            break;
                        case "VRFY":
                            Responder("252 2.0.0 Cannot verify, will accept");
                            break;
                        case "STARTTLS":
                            Responder("454 4.7.0 TLS not available");
                            break;
                        case "QUIT":
                            Responder("221 2.0.0 Bye");
                            return;
                        default:
                            Responder("500 5.5.2 Command not recognized");
                            break;
                    }
                }
            }

            void Reiniciar()
            {
                _remitente = null;
                _destinatarios.Clear();
            }

            // "FROM:<a@b> SIZE=10" or "TO:<a@b>" -> a@b
            static string Direccion(string argumento)
            {
                int dosPuntos = argumento.IndexOf(':');
                string valor = (dosPuntos >= 0 ? argumento.Substring(dosPuntos + 1) : argumento).Trim();
                int abre = valor.IndexOf('<'), cierra = valor.IndexOf('>');
                if (abre >= 0 && cierra > abre)
                    return valor.Substring(abre + 1, cierra - abre - 1);
                int espacio = valor.IndexOf(' ');
                return espacio >= 0 ? valor.Substring(0, espacio) : valor;
            }

            // Any credentials are accepted; LOGIN and PLAIN, with or without the initial response.
            void Autenticar(string argumento)
            {
                // A second AUTH in the same session is accepted again, while an SMTP server with
                // the AUTH extension rejects any AUTH after a successful one with 503.
                string[] partes = argumento.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string mecanismo = partes.Length > 0 ? partes[0].ToUpperInvariant() : "";
                string usuario = null;
                if (mecanismo == "LOGIN")
                {
                    string respuesta = partes.Length > 1 ? partes[1] : null;
                    if (respuesta == null)
                    {
                        Responder("334 VXNlcm5hbWU6");
                        respuesta = LeerTexto();
                        if (respuesta == null || respuesta == "*") { Responder("501 5.7.0 Authentication cancelled"); return; }
                    }
                    usuario = Base64(respuesta);
                    Responder("334 UGFzc3dvcmQ6");
                    string clave = LeerTexto();
                    if (clave == null || clave == "*") { Responder("501 5.7.0 Authentication cancelled"); return; }
                }
                else if (mecanismo == "PLAIN")
                {
                    string respuesta = partes.Length > 1 ? partes[1] : null;
                    if (respuesta == null)
                    {
                        Responder("334 ");
                        respuesta = LeerTexto();
                        if (respuesta == null || respuesta == "*") { Responder("501 5.7.0 Authentication cancelled"); return; }
                    }
                    string[] campos = Base64(respuesta).Split('\0');
                    usuario = campos.Length > 1 ? campos[1] : "";
                }
                else
                {
                    Responder("504 5.5.4 Unrecognized authentication type");
                    return;
                }
                Log("AUTH " + mecanismo + " user '" + usuario + "' accepted");
                Responder("235 2.7.0 Authentication successful");
            }

            /// <summary>
            /// A response that is not valid Base64 is taken as it is, where a real server answers
            /// it with 501.
            /// </summary>
            static string Base64(string texto)
            {
                try { return Encoding.UTF8.GetString(Convert.FromBase64String(texto.Trim())); }
                catch (FormatException) { return texto; }
            }

            // Reads the message up to the lone "." line, removes the stuffed dots and stores it.
            bool RecibirMensaje()
            {
                var mensaje = new MemoryStream();
                while (true)
                {
                    byte[] linea = LeerLinea();
                    if (linea == null)
                        return false;
                    if (linea.Length == 1 && linea[0] == (byte)'.')
                        break;
                    int desde = linea.Length > 0 && linea[0] == (byte)'.' ? 1 : 0;
                    mensaje.Write(linea, desde, linea.Length - desde);
                    mensaje.WriteByte((byte)'\r');
                    mensaje.WriteByte((byte)'\n');
                }

                int numero = Interlocked.Increment(ref _contador);
                string nombre = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + numero + ".eml";
                string ruta = Path.Combine(_carpeta, nombre);
                // This is the only line added. No Received trace line is put in front of the
                // message, though an SMTP server accepting a message must insert one.
                byte[] cabecera = Encoding.UTF8.GetBytes("X-Rcpt-To: " + string.Join(", ", _destinatarios) + "\r\n");
                // Written under another name and renamed, so a reader never sees half a message.
                Directory.CreateDirectory(_carpeta);
                string temporal = ruta + ".part";
                using (var archivo = File.Create(temporal))
                {
                    archivo.Write(cabecera, 0, cabecera.Length);
                    mensaje.Position = 0;
                    mensaje.CopyTo(archivo);
                }
                File.Move(temporal, ruta);
                Log("message " + numero + " from <" + _remitente + "> to " + string.Join(", ", _destinatarios)
                    + " (" + mensaje.Length + " bytes) stored as " + nombre);
                Reiniciar();
                Responder("250 2.0.0 Ok: queued as " + numero);
                return true;
            }
        }
    }
}
