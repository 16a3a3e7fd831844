/*
 * Writes a message to a per-session text file named after the session id, under a SocketsMessages
 * folder in the application base directory, creating the folder on first use. Each call replaces
 * whatever that session's file held before.
 */
using System;
using System.Text;
using System.IO;

namespace VelleLio.Base.Sockets
{
    public class CFSocketServer
    {

        public static void EscribirSocket(string mensaje,String sesionid)
        {

            try
            {
                String strOrigen = AppDomain.CurrentDomain.BaseDirectory + "SocketsMessages";
                String strLocalizacion = AppDomain.CurrentDomain.BaseDirectory + "SocketsMessages" + "\\" + sesionid + ".txt";

                if (!Directory.Exists(strOrigen))
                {
                    Directory.CreateDirectory(strOrigen);
                }

                if (!String.IsNullOrEmpty(mensaje))
                {
                    Encoding EncodingUTF8 = Encoding.UTF8;

                    byte[] EncodedBytes = EncodingUTF8.GetBytes(mensaje);

                    mensaje = EncodingUTF8.GetString(EncodedBytes, 0, EncodedBytes.Length);
                }

                if (File.Exists(strLocalizacion))
                {
                    File.Delete(strLocalizacion);
                }

                // The text is written as UTF-8 with a byte order mark and a trailing line break,
                // so a null or empty mensaje still leaves a file holding just that line break.
                using (var mStream = new StreamWriter(File.Open(strLocalizacion, FileMode.Create), Encoding.UTF8))
                {
                    mStream.WriteLine(mensaje);
                }

            }
            catch
            {
            }
        }
    }
}
