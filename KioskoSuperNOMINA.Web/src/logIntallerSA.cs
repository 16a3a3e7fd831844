/*
 * Writes timestamped lines to an installer log file whose name depends on the installation type.
 * The constructor deletes any older file of that name, so each run starts empty, then keeps one
 * StreamWriter open. EscribirRegistro may be called only after construction and before Dispose
 * closes the writer.
 */
using System;
using System.IO;

namespace KioskoSuperNOMINA.Web
{
    public class logIntallerSA
    {
        StreamWriter _sw;

        public logIntallerSA(string path, TipoInstalacionKiosko tipoInstalacion)
        {
            // An enum value not listed below leaves this empty, so path alone is used as the file
            // name.
            string nombreArchivo = "";
            switch (tipoInstalacion)
            {
                case TipoInstalacionKiosko.Instalacion:
                    nombreArchivo = "logInstallerSA.txt";
                    break;
                case TipoInstalacionKiosko.InstalacionBase:
                    nombreArchivo = "logInstallerSA_Base.txt";
                    break;
                case TipoInstalacionKiosko.DesInstalacion:
                    nombreArchivo = "logUnInstallerSA.txt";
                    break;
                default:
                    break;
            }
            
            
             // The path is joined with no separator, so it must end with one: "C:\logs\" plus
             // Instalacion gives "C:\logs\logInstallerSA.txt".
             if (File.Exists(path + nombreArchivo))
             {
                File.Delete(path + nombreArchivo);
             }
            _sw = new StreamWriter(path + nombreArchivo);
        }

        public void EscribirRegistro(string lineaMensaje)
        {
            DateTime fecha = System.DateTime.Now;
            // Date and time use the current culture's short formats, and minutes are the finest
            // detail kept.
            _sw.WriteLine(fecha.ToShortDateString() + " " + fecha.ToShortTimeString() + " " + lineaMensaje);
        }

        public void Dispose()
        {
            _sw.Close();
            _sw.Dispose();
        }
    }
}
