// Stand-in for %windir%\Microsoft.NET\Framework[64]\v4.0.30319\aspnet_regiis.exe, the tool that
// registers ASP.NET 4 with IIS (IIS is not rebuilt). Written from its caller,
// AfeterRegisterFWIIS, which runs it with "-i" and prints what it writes.
// Every call is recorded as one line in %windir%\aspnet_regiis.log. "-i" also adds the application
// pools that registering ASP.NET 4 creates on IIS 7+ ("ASP.NET v4.0", "ASP.NET v4.0 Classic") to
// %windir%\System32\inetsrv\config\applicationHost.config when that file exists (the pools
// 011's Installer1 looks for). Other options are refused with exit code 1.
// %windir% comes from the environment, else from where this program lies
// (%windir%\Microsoft.NET\Framework*\v4.0.30319\).
using System;
using System.IO;
using System.Xml;

namespace AspNetRegIisStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string windir = Environment.GetEnvironmentVariable("windir");
            if (string.IsNullOrEmpty(windir))
                windir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..");
            windir = windir.Replace('\\', Path.DirectorySeparatorChar);
            File.AppendAllText(Path.Combine(windir, "aspnet_regiis.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " aspnet_regiis " + string.Join(" ", args) + Environment.NewLine);

            Console.WriteLine("Microsoft (R) ASP.NET RegIIS version 4.0.30319 (stand-in)");
            if (args.Length != 1 || (args[0] != "-i" && args[0] != "/i"))
            {
                Console.WriteLine("This stand-in knows only -i (install ASP.NET 4 and register it with IIS).");
                return 1;
            }

            Console.WriteLine("Start installing ASP.NET (4.0.30319).");
            string config = Path.Combine(windir, "System32", "inetsrv", "config", "applicationHost.config");
            if (File.Exists(config))
            {
                var doc = new XmlDocument();
                doc.Load(config);
                XmlNode pools = doc.SelectSingleNode("//applicationPools");
                if (pools != null)
                {
                    AgregarPool(doc, pools, "ASP.NET v4.0", "Integrated");
                    AgregarPool(doc, pools, "ASP.NET v4.0 Classic", "Classic");
                    doc.Save(config);
                }
            }
            Console.WriteLine("Finished installing ASP.NET (4.0.30319).");
            return 0;
        }

        static void AgregarPool(XmlDocument doc, XmlNode pools, string nombre, string modo)
        {
            if (pools.SelectSingleNode("add[@name='" + nombre + "']") != null)
                return;
            XmlElement pool = doc.CreateElement("add");
            pool.SetAttribute("name", nombre);
            pool.SetAttribute("managedRuntimeVersion", "v4.0");
            pool.SetAttribute("managedPipelineMode", modo);
            pools.AppendChild(pool);
        }
    }
}
