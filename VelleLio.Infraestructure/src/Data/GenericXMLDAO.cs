using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Base de los DAO cuyos datos están en archivos XML: de la carpeta Config\ del sitio, o incrustados en
    /// un ensamblado. Estos datos no se guardan por los métodos genéricos de NHibernate.
    /// </summary>
    public abstract class GenericXMLDAO<T, Id> : IGenericDAO<T, Id>
    {
        protected string RutaConfig
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + @"Config\"; }
        }

        protected XmlDocument CargarXML(string archivo)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(RutaConfig + archivo);
            return doc;
        }

        /// <summary>
        /// Carga el recurso incrustado cuyo nombre termina en archivo, del ensamblado (p. ej. "X.Web.dll") de bin\.
        /// </summary>
        protected XmlDocument CargarXML(string archivo, string ensamblado)
        {
            Assembly asm = Assembly.Load(Path.GetFileNameWithoutExtension(ensamblado));
            string recurso = asm.GetManifestResourceNames().First(r => r.EndsWith(archivo, StringComparison.OrdinalIgnoreCase));
            XmlDocument doc = new XmlDocument();
            using (Stream stream = asm.GetManifestResourceStream(recurso))
                doc.Load(stream);
            return doc;
        }

        private static NotSupportedException SoloLectura()
        {
            return new NotSupportedException("Los datos de " + typeof(T).Name + " están en XML y no se consultan ni se graban como entidades.");
        }

        public T FindById(Id id) { throw SoloLectura(); }
        public IList<T> FindAll() { throw SoloLectura(); }
        public T FindByProperties(string[] parameters, object[] values) { throw SoloLectura(); }
        public object FindObjectByQuery(string query, string[] parameters, object[] values) { throw SoloLectura(); }
        public IList FindObjectsByQuery(string query) { throw SoloLectura(); }
        public IList<T> FindByQueryFiltered(string query, int start, int limit) { throw SoloLectura(); }
        public T Save(T entity) { throw SoloLectura(); }
        public T Update(T entity) { throw SoloLectura(); }
        public void MakeTransient(T entity) { throw SoloLectura(); }
    }
}
