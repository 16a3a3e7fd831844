/*
 * Finds the .NET 4 aspnet_regiis tool under the Windows directory, choosing the 64-bit copy on
 * 64-bit systems, and if it exists runs it with "-i" and echoes its output to the console.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace AfeterRegisterFWIIS
{
    class Program
    {
        static void Main(string[] args)
        {
            string framework = System.Environment.GetEnvironmentVariable("windir") + @"\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe";
            // On a 64-bit OS the Framework64 path replaces the 32-bit one.
            if (System.Environment.Is64BitOperatingSystem)
                framework = System.Environment.GetEnvironmentVariable("windir") + @"\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
            // If the tool is missing, nothing is printed and the program exits.
            if (File.Exists(framework))
            {
                if (args.Length > 0)
                {
                    string aplicacion = args.GetValue(0).ToString();
                }
                Console.WriteLine("*** KioskoSuperNOMINA ***");
                Console.WriteLine("Intentando Detener " + "para Registrar el framework en el IIS.");
                EjecutarComando(framework, "-i");
            }
        }

        private static void EjecutarComando(string comando, string argumentos)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(comando, argumentos);

            startInfo.RedirectStandardOutput = true;
            // Redirecting standard output requires shell execution to be off.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            Process p = new Process();
            p.StartInfo = startInfo;
            p.Start();
            // Blocks until the tool closes its output, so everything prints at once afterwards.
            string output = p.StandardOutput.ReadToEnd();
            Console.WriteLine(output);
        }
    }
}
