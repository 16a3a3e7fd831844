/*
 * Adds three file-extension MIME mappings to the IIS metabase XML file under the Windows
 * directory, unless they are already there. Main first calls ExisteMimetype, which reads the file.
 * Only if that check fails does it stop IIS and pause. It then calls RegistrarMimeTypes, which
 * edits and saves the same file, restarts IIS and pauses again. Both XML methods walk the same
 * fixed three-level path, so they see the same IIsMimeMap elements.
 */
using System;
using System.Xml;
using System.Diagnostics;

namespace UpdateMimetype
{
    class Program
    {
        static void Main(string[] args)
        {
            // The path is built from the windir environment variable, so it points to the metabase
            // file under the current Windows installation.
            string path = System.Environment.GetEnvironmentVariable("windir") + @"\System32\inetsrv\MetaBase.xml";



            if (!ExisteMimetype(path))
            {

                string sRutaPHP = "";
                if (args.Length > 0)
                {
                    sRutaPHP = args.GetValue(0).ToString();
                }

                Console.WriteLine("*** KioskoSuperNOMINA ***");

                Console.WriteLine("Intentando detener servicios de internet para registrar los Mime Types.");
                EjecutarComando("iisreset /stop");
                Console.WriteLine("Modificando Archivo: " + path);

                TiempoEspera(30);
                RegistrarMimeTypes(path);
                Console.WriteLine("Intentando iniciar servicios de internet.");
                EjecutarComando("iisreset /start");

                TiempoEspera(30);
            }

        }

        /// <summary>
        /// Blocks for about one second per unit and prints one dot each time, so 30 gives roughly
        /// 30 seconds and 30 dots. Zero or a negative value returns at once.
        /// </summary>
        private static void TiempoEspera(int segundos)
        {
            for (int i = 0; i < segundos; i++)
            {
                System.Threading.Thread.Sleep(1000);
                Console.Write(".");
            }
        }

        private static void EjecutarComando(string comando)
        {
            // Running through "cmd /c" lets the command be resolved by the shell, as a command
            // typed at a prompt would be.
            ProcessStartInfo psi = new ProcessStartInfo("cmd", "/c " + comando);
            psi.RedirectStandardOutput = true;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            Process proc = new Process();
            proc.StartInfo = psi;
            proc.Start();
            // ReadToEnd blocks until the child process closes its output. That keeps this call
            // synchronous even though the process is never explicitly waited on.
            string result = proc.StandardOutput.ReadToEnd();
            Console.WriteLine(result);

        }

        private static void RegistrarMimeTypes(string path)
        {

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            Boolean grabar = false;
            doc.Load(path);

            // SelectNodes("*") on the document returns the root element. The nested loops then
            // look only at its grandchildren, so an IIsMimeMap element at any other depth is never
            // seen.
            foreach (XmlNode node in doc.SelectNodes("*"))
            {
                foreach (XmlNode node3 in node.ChildNodes)
                {
                    foreach (XmlNode node2 in node3.ChildNodes)
                    {

                        if (node2.Name == "IIsMimeMap")
                        {
                            Console.WriteLine("Leyendo Atributo: MimeMap.");
                            // If an IIsMimeMap element has no MimeMap attribute, the indexer
                            // returns null and this line throws.
                            string valor = node2.Attributes["MimeMap"].Value;

                            // Each missing extension is appended on its own line. For example, a
                            // map that already holds .xap and .xaml gets only the .xbap line
                            // added.
                            if (valor.IndexOf(".xap") < 0)
                            {
                                Console.WriteLine("Registrando MimeType: .xap");
                                valor += "\r\n\t\t\t.xap,application/x-silverlight-app";
                                grabar = true;
                            }

                            if (valor.IndexOf(".xaml") < 0)
                            {
                                Console.WriteLine("Registrando MimeType: .xaml");
                                valor += "\r\n\t\t\t.xaml,application/xaml+xml";
                                grabar = true;
                            }

                            if (valor.IndexOf(".xbap") < 0)
                            {
                                Console.WriteLine("Registrando MimeType: .xbap");
                                valor += "\r\n\t\t\t.xbap,application/x-ms-xbap";
                                grabar = true;
                            }

                            node2.Attributes["MimeMap"].Value = valor;
                        }

                    }
                }
            }

            // The file is rewritten only when at least one mapping was appended.
            if (grabar)
            {
                //Guardar cambios;

                Console.WriteLine("Grabando...");
                doc.Save(path);
            }
        }


        private static Boolean ExisteMimetype(string path)
        {

            Boolean bExiste = false;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);

            foreach (XmlNode node in doc.SelectNodes("*"))
            {
                foreach (XmlNode node3 in node.ChildNodes)
                {
                    foreach (XmlNode node2 in node3.ChildNodes)
                    {
                        if (node2.Name == "IIsMimeMap")
                        {
                            string valor = node2.Attributes["MimeMap"].Value;

                            // A single element holding all three extensions is enough; the break
                            // and the checks on bExiste then leave every loop at once.
                            if (valor.IndexOf(".xap") > -1 && valor.IndexOf(".xaml") > -1 && valor.IndexOf(".xbap") > -1)
                            {
                                bExiste = true;
                                break;
                            }
                        }

                        if (bExiste)
                        {
                            break;
                        }
                    }

                    if (bExiste)
                    {
                        break;
                    }
                }

                if (bExiste)
                {
                    break;
                }
            }

            return bExiste;
        }
    }
}
