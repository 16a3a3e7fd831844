using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The mails the kiosk sent, as the SMTP stand-in stored them (KIOSKO_CORREO, default .run/mail of the
    /// repository), and the kiosk's SMTP settings pointed at that stand-in.
    /// </summary>
    public static class Correos
    {
        public static readonly string Carpeta = Environment.GetEnvironmentVariable("KIOSKO_CORREO")
            ?? Path.Combine(Kiosko.RaizWeb, "..", "..", ".run", "mail");

        public static readonly int Puerto = int.Parse(Environment.GetEnvironmentVariable("SMTP_PORT") ?? "2525");

        /// <summary>The kiosk's one SMTP configuration row, sending through the stand-in.</summary>
        public static void ConfigurarServidor()
        {
            BaseDatos.Ejecutar("delete from tblConfiguracionCorreoElectronico");
            BaseDatos.Ejecutar("insert into tblConfiguracionCorreoElectronico (ServidorSMTP, PuertoSMTP, SSL, CuentaCorreo, UsuarioCorreo, PasswordCorreo, AsuntoCorreo) values (@p0, @p1, 0, @p2, @p3, @p4, @p5)",
                "127.0.0.1", Puerto, "kiosko@empresa.mx", "kiosko", "secreto", "Kiosko SuperNOMINA");
        }

        /// <summary>The raw messages received since the given moment, oldest first.</summary>
        public static List<string> RecibidosDesde(DateTime desde)
        {
            if (!Directory.Exists(Carpeta))
                return new List<string>();
            return new DirectoryInfo(Carpeta).GetFiles("*.eml")
                .Where(f => f.LastWriteTime >= desde.AddSeconds(-1))
                .OrderBy(f => f.Name)
                .Select(f => File.ReadAllText(f.FullName))
                .ToList();
        }
    }
}
