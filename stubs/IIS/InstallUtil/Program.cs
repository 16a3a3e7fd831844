// Stand-in for the .NET Framework's InstallUtil.exe (what Windows gives 011's Installer1; on
// Windows the MSI custom action runner does the same). Mono 6.8's installutil cannot host
// Installer1: it never sets Installer.Context (so Context.Parameters["TDIR"] throws), it refuses
// any option it does not know (/TDIR=..., /VDIR=... print the help and exit 1), it takes an
// absolute Linux path for an option, and with /u it calls Install, never Uninstall.
//   mono InstallUtil.exe [/u] [/NAME=value ...] assembly.dll
// Every [RunInstaller(true)] Installer in the assembly gets a Context whose Parameters hold the
// /NAME=value (or -NAME=value) options (name without its prefix, value as given) plus
// "assemblypath"; then Install and Commit are called (Rollback if Install throws), or with /u
// Uninstall. Arguments that name an existing file are the assembly, whatever their first
// character. Unlike the real tool it keeps no .InstallState file: Uninstall gets an empty state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;

namespace InstallUtilStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool desinstalar = false;
            string ensamblado = null;
            var opciones = new List<KeyValuePair<string, string>>();
            foreach (string arg in args)
            {
                if (File.Exists(arg))
                {
                    ensamblado = Path.GetFullPath(arg);
                    continue;
                }
                if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
                {
                    Console.Error.WriteLine("InstallUtil: no such assembly: " + arg);
                    return 1;
                }
                string opcion = arg.Substring(1);
                int igual = opcion.IndexOf('=');
                string nombre = igual < 0 ? opcion : opcion.Substring(0, igual);
                string valor = igual < 0 ? "" : opcion.Substring(igual + 1);
                if (nombre.Equals("u", StringComparison.OrdinalIgnoreCase) || nombre.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
                    desinstalar = true;
                else
                    opciones.Add(new KeyValuePair<string, string>(nombre, valor));
            }
            if (ensamblado == null)
            {
                Console.Error.WriteLine("usage: InstallUtil [/u] [/NAME=value ...] assembly");
                return 1;
            }

            var contexto = new InstallContext();
            foreach (var opcion in opciones)
                contexto.Parameters[opcion.Key] = opcion.Value;
            contexto.Parameters["assemblypath"] = ensamblado;

            Assembly asm = Assembly.LoadFrom(ensamblado);
            Type[] tipos;
            try { tipos = asm.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { tipos = ex.Types.Where(t => t != null).ToArray(); }

            int resultado = 0;
            foreach (Type tipo in tipos)
            {
                if (tipo.IsAbstract || !typeof(Installer).IsAssignableFrom(tipo))
                    continue;
                var atributo = (RunInstallerAttribute)Attribute.GetCustomAttribute(tipo, typeof(RunInstallerAttribute));
                if (atributo == null || !atributo.RunInstaller)
                    continue;

                var instalador = (Installer)Activator.CreateInstance(tipo);
                instalador.Context = contexto;
                var estado = new Hashtable();
                if (desinstalar)
                {
                    Console.WriteLine("Uninstalling " + tipo.FullName);
                    instalador.Uninstall(estado);
                    continue;
                }
                Console.WriteLine("Installing " + tipo.FullName);
                try
                {
                    instalador.Install(estado);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Install failed, rolling back: " + ex);
                    instalador.Rollback(estado);
                    resultado = 1;
                    continue;
                }
                Console.WriteLine("Committing " + tipo.FullName);
                instalador.Commit(estado);
            }
            Console.WriteLine(desinstalar ? "The uninstall has completed." : "The install has completed.");
            return resultado;
        }
    }
}
