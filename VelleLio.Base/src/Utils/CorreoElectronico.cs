/*
 * Sends one high-priority HTML e-mail through an SMTP server, logging in with user-name and
 * password credentials, to every non-empty address in para, with optional attachments. The sender
 * address and the SMTP user stand in for each other when either one is empty.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Collections.Generic;

namespace VelleLio.Base.Utils
{
    public class CorreoElectronico
    {
        public static void Enviar(string correoelectronico,string servidorSMTP, int puertoSMTP, bool SSL,
                string usuarioSMTP, string passwordSMTP, string[] para, string asunto, string mensaje, IList<Attachment> adjuntos = null,
                string strNombreRemitente = "")
        {
            // Order matters here: when both values are empty, both stay empty, and building the
            // sender MailAddress further down then throws.
            if (string.IsNullOrEmpty(correoelectronico))
            {
                correoelectronico = usuarioSMTP;
            }
            if (string.IsNullOrEmpty(usuarioSMTP))
            {
                usuarioSMTP = correoelectronico;
            }
            

            // Configuramos el cliente de correo
            SmtpClient clienteSMTP = new SmtpClient(servidorSMTP, puertoSMTP);

            // Credenciales para acceso a la cuenta
            NetworkCredential credenciales = new NetworkCredential(usuarioSMTP, passwordSMTP);

            // Configuramos lo que tiene que hacer el objeto con el servidor SMTP
            clienteSMTP.Credentials = credenciales;
            clienteSMTP.EnableSsl = SSL;

            // Configuramos el mensaje
            MailMessage mensajeEnviar = new MailMessage();
            // Blank entries are skipped and the rest are trimmed. A null para array makes this
            // loop throw before anything is sent.
            foreach (string strPara in para)
            {
                if (!string.IsNullOrEmpty(strPara))
                {
                    mensajeEnviar.To.Add(strPara.Trim());
                }
            }

            mensajeEnviar.From = new MailAddress(correoelectronico, strNombreRemitente);
            mensajeEnviar.Subject = asunto;
            mensajeEnviar.IsBodyHtml = true;
            mensajeEnviar.Priority = MailPriority.High;

            mensajeEnviar.Body = mensaje;

            if (adjuntos != null)
            {
                foreach (var adjunto in adjuntos)
                {
                    mensajeEnviar.Attachments.Add(adjunto);
                }
            }

            clienteSMTP.Send(mensajeEnviar);
            // Disposing the collection also disposes every attachment the caller passed in, so
            // those objects cannot be reused. If Send throws, this line is not reached.
            mensajeEnviar.Attachments.Dispose();
        }
    }
}
