using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Xml;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Context;
using VelleLio.Base.Security;

namespace VelleLio.Base.Data
{
    /// <summary>
    /// Una fábrica de sesiones de NHibernate por archivo de configuración (Config\{servidor}_{bd}.config, en
    /// Base64) y una sesión por petición para cada una, ligada al contexto web.
    /// </summary>
    public sealed class NHibernateHelper
    {
        private static readonly NHibernateHelper _instance = new NHibernateHelper();
        private readonly Dictionary<string, ISessionFactory> _fabricas = new Dictionary<string, ISessionFactory>();

        [ThreadStatic]
        private static Hashtable _sesionesHilo;

        public static NHibernateHelper Instance
        {
            get { return _instance; }
        }

        private NHibernateHelper()
        {
        }

        private ISessionFactory ObtenerFabrica(string sessionFactoryConfigPath)
        {
            lock (_fabricas)
            {
                ISessionFactory fabrica;
                if (!_fabricas.TryGetValue(sessionFactoryConfigPath, out fabrica))
                {
                    string ruta = sessionFactoryConfigPath.Trim();
                    if (!Path.IsPathRooted(ruta))
                        ruta = AppDomain.CurrentDomain.BaseDirectory + @"Config\" + ruta;

                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(EncryptionHelper.Base64Decode(File.ReadAllText(ruta)));
                    // Los archivos nombran opciones de NHibernate 2 que NHibernate 5 ya no tiene: el proxy de
                    // Castle (trae el suyo) y use_outer_join.
                    foreach (XmlNode propiedad in xml.SelectNodes("//*[local-name()='property'][@name='proxyfactory.factory_class' or @name='use_outer_join']"))
                        propiedad.ParentNode.RemoveChild(propiedad);
                    Configuration cfg = new Configuration();
                    using (XmlReader reader = new XmlNodeReader(xml))
                        cfg.Configure(reader);
                    fabrica = cfg.BuildSessionFactory();
                    _fabricas.Add(sessionFactoryConfigPath, fabrica);
                }
                return fabrica;
            }
        }

        private static IDictionary Sesiones
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current.Items;
                return _sesionesHilo ?? (_sesionesHilo = new Hashtable());
            }
        }

        /// <summary>
        /// La sesión de la petición actual para esa configuración; se abre y se liga al contexto la primera vez.
        /// </summary>
        public ISession GetSessionFrom(string sessionFactoryConfigPath)
        {
            string llave = "NHSession_" + sessionFactoryConfigPath;
            ISession sesion = Sesiones[llave] as ISession;
            if (sesion == null || !sesion.IsOpen)
            {
                sesion = ObtenerFabrica(sessionFactoryConfigPath).OpenSession();
                Sesiones[llave] = sesion;
                if (HttpContext.Current != null)
                    CurrentSessionContext.Bind(sesion);
            }
            return sesion;
        }

        public void BeginTransactionOn(string sessionFactoryConfigPath)
        {
            ISession sesion = GetSessionFrom(sessionFactoryConfigPath);
            if (sesion.Transaction == null || !sesion.Transaction.IsActive)
                sesion.BeginTransaction();
        }

        public void CommitTransactionOn(string sessionFactoryConfigPath)
        {
            ISession sesion = Sesiones["NHSession_" + sessionFactoryConfigPath] as ISession;
            if (sesion != null && sesion.IsOpen && sesion.Transaction.IsActive)
                sesion.Transaction.Commit();
        }

        public void RollbackTransactionOn(string sessionFactoryConfigPath)
        {
            ISession sesion = Sesiones["NHSession_" + sessionFactoryConfigPath] as ISession;
            if (sesion != null && sesion.IsOpen && sesion.Transaction.IsActive)
                sesion.Transaction.Rollback();
        }

        public void CloseSessionOn(string sessionFactoryConfigPath)
        {
            string llave = "NHSession_" + sessionFactoryConfigPath;
            ISession sesion = Sesiones[llave] as ISession;
            Sesiones.Remove(llave);
            if (sesion != null)
            {
                if (HttpContext.Current != null && CurrentSessionContext.HasBind(sesion.SessionFactory))
                    CurrentSessionContext.Unbind(sesion.SessionFactory);
                if (sesion.IsOpen)
                    sesion.Close();
            }
        }

        /// <summary>
        /// Al terminar la petición deshace y cierra las sesiones que quedaron abiertas: la que abre
        /// CrearNHSessionFactory en una acción sin SessionPerRequestFilter, o la de una acción que falló antes de
        /// OnResultExecuted. Abiertas, su conexión se quedaría fuera del pool con la transacción empezada.
        /// </summary>
        public void CerrarSesiones()
        {
            if (HttpContext.Current == null)
                return;
            List<string> llaves = new List<string>();
            foreach (object llave in HttpContext.Current.Items.Keys)
                if (llave is string && ((string)llave).StartsWith("NHSession_"))
                    llaves.Add((string)llave);
            foreach (string llave in llaves)
            {
                string ruta = llave.Substring("NHSession_".Length);
                try
                {
                    RollbackTransactionOn(ruta);
                }
                finally
                {
                    CloseSessionOn(ruta);
                }
            }
        }

        /// <summary>
        /// La transacción de ADO.NET detrás de la transacción de NHibernate de la sesión actual, para que
        /// el SQL directo corra dentro de ella.
        /// </summary>
        public SqlTransaction GetCurrentTransaction(string sessionFactoryConfigPath)
        {
            ISession sesion = GetSessionFrom(sessionFactoryConfigPath);
            if (sesion.Transaction == null || !sesion.Transaction.IsActive)
                return null;
            using (var comando = sesion.Connection.CreateCommand())
            {
                sesion.Transaction.Enlist(comando);
                return comando.Transaction as SqlTransaction;
            }
        }
    }
}
