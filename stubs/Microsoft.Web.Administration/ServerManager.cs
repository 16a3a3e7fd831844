// Stand-in for IIS's Microsoft.Web.Administration (IIS is not rebuilt): the members the installer
// calls, over the pools and sites of %windir%\System32\inetsrv\config\applicationHost.config.
// Without that file there are no pools and no sites.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.Web.Administration
{
    public class ServerManager
    {
        private readonly string _ruta;
        private readonly XmlDocument _config = new XmlDocument();

        /// <summary>
        /// Adding to or removing from these lists leaves applicationHost.config untouched, unlike
        /// the library's collections, whose changes CommitChanges saves.
        /// </summary>
        public List<ApplicationPool> ApplicationPools { get; private set; }
        public List<Site> Sites { get; private set; }

        public ServerManager()
        {
            _ruta = Path.Combine(Environment.GetEnvironmentVariable("windir") ?? "", "System32", "inetsrv", "config", "applicationHost.config");
            ApplicationPools = new List<ApplicationPool>();
            Sites = new List<Site>();
            if (!File.Exists(_ruta))
                return;
            _config.Load(_ruta);
            foreach (XmlElement pool in _config.SelectNodes("//applicationPools/add"))
                ApplicationPools.Add(new ApplicationPool { Name = pool.GetAttribute("name") });
            foreach (XmlElement site in _config.SelectNodes("//sites/site"))
                Sites.Add(new Site(site));
        }

        public void CommitChanges()
        {
            _config.Save(_ruta);
        }
    }

    public class ApplicationPool
    {
        public string Name { get; set; }
    }

    public enum ObjectState { Starting, Started, Stopping, Stopped }

    public class Site
    {
        private readonly XmlElement _elemento;

        internal Site(XmlElement elemento)
        {
            _elemento = elemento;
            // Every site starts as Started, and Stop and Start only set this value, while the
            // library's read and change the running site.
            State = ObjectState.Started;
            Applications = elemento.SelectNodes("application").Cast<XmlElement>().Select(a => new Application(a)).ToList();
        }

        public string Name { get { return _elemento.GetAttribute("name"); } }
        public ObjectState State { get; private set; }
        public List<Application> Applications { get; private set; }

        public ObjectState Stop() { return State = ObjectState.Stopped; }
        public ObjectState Start() { return State = ObjectState.Started; }
    }

    public class Application
    {
        private readonly XmlElement _elemento;

        internal Application(XmlElement elemento)
        {
            _elemento = elemento;
        }

        public string Path { get { return _elemento.GetAttribute("path"); } }

        public string ApplicationPoolName
        {
            get { return _elemento.GetAttribute("applicationPool"); }
            set { _elemento.SetAttribute("applicationPool", value); }
        }
    }
}
