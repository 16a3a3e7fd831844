using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Clase que implementa IPaisDAO sobre Config\Paises.config (/paises/registro)
    /// </summary>
    public class PaisDAO : GenericXMLDAO<Pais, Int32>, IPaisDAO
    {
        private const string ArchivoPaises = "Paises";

        /// <summary>
        /// Obtiene todos los paises
        /// </summary>
        /// <returns>Los paises</returns>
        public IList<Pais> ObtenerPaises()
        {
            IList<Pais> paises = new List<Pais>();
            XmlNodeList nodoPaises = Cargar(ArchivoPaises).SelectNodes("paises/registro");
            foreach (XmlNode nodoPais in nodoPaises)
            {
                paises.Add(ObtenerPaisPorNodo(nodoPais));
            }
            return paises;
        }

        private Pais ObtenerPaisPorNodo(XmlNode nodoPais)
        {
            // Id y Clave salen ambos de "pais"; un texto que no es entero lanza excepción.
            Pais pais = new Pais()
            {
                Id = Convert.ToInt32(nodoPais.SelectSingleNode("pais").InnerText),
                Clave = Convert.ToInt32(nodoPais.SelectSingleNode("pais").InnerText.Trim()),
                Nombre = nodoPais.SelectSingleNode("nombre").InnerText,
                AbreviacionCP = nodoPais.SelectSingleNode("CP").InnerText,
                MunicipiosNombreArchivo = nodoPais.SelectSingleNode("municipios").InnerText,
                CiudadesNombreArchivo = nodoPais.SelectSingleNode("ciudades").InnerText
            };
            return pais;
        }

        /// <summary>
        /// Obtiene el pais por su id; si no existe regresa un pais nuevo (Id 0), nunca null
        /// </summary>
        public Pais ObtenerPaisPorId(int id)
        {
            XmlNode nodoPais = Cargar(ArchivoPaises).SelectSingleNode("paises/registro[pais=" + id + "]");
            return nodoPais != null ? ObtenerPaisPorNodo(nodoPais) : new Pais();
        }

        /// <summary>
        /// Obtiene el pais por su nombre; si no existe regresa un pais nuevo (Id 0), nunca null
        /// </summary>
        public Pais ObtenerPaisPorNombre(string nombrePais)
        {
            foreach (Pais pais in ObtenerPaises())
            {
                if (pais.Nombre == nombrePais)
                    return pais;
            }
            return new Pais();
        }

        /// <summary>
        /// Actualiza el registro del pais (buscado por su Id) o lo agrega, con su archivo de estados vacío
        /// </summary>
        public void GuardarActualizarPais(Pais entity)
        {
            XmlDocument doc = Cargar(ArchivoPaises);
            XmlNode nodoPais = doc.SelectSingleNode("paises/registro[pais=" + entity.Id + "]");
            if (nodoPais == null)
            {
                string archivoEstados = "Paises" + entity.Clave.ToString("000") + "Estados.config";
                XmlNode root = doc.SelectSingleNode("/paises");
                root.InnerXml = root.InnerXml + "<registro><pais></pais><nombre></nombre><CP></CP><rango1></rango1><rango2></rango2><rango3></rango3><rango4></rango4>" +
                    "<estados>" + archivoEstados + "</estados><municipios></municipios><ciudades></ciudades></registro>";
                nodoPais = root.LastChild;
                Crear(archivoEstados, "<estados></estados>");
            }
            nodoPais.SelectSingleNode("pais").InnerText = entity.Clave.ToString();
            nodoPais.SelectSingleNode("nombre").InnerText = entity.Nombre;
            Guardar(doc);
        }

        public void EliminarPais(Pais entity)
        {
            XmlDocument doc = Cargar(ArchivoPaises);
            XmlNode nodoPais = doc.SelectSingleNode("paises/registro[pais=" + entity.Id + "]");
            if (nodoPais != null)
            {
                nodoPais.ParentNode.RemoveChild(nodoPais);
                Guardar(doc);
            }
        }

        /// <summary>
        /// Deja el archivo de paises sin registros
        /// </summary>
        public void LimpiarXML()
        {
            Crear(ArchivoPaises + ".config", "<paises></paises>");
        }

        /// <summary>
        /// Carga Config\{archivo}.config
        /// </summary>
        public XmlDocument Cargar(string archivo)
        {
            return CargarXML(archivo + ".config");
        }

        /// <summary>
        /// Escribe Config\{archivo} con el xml dado, reemplazándolo si ya existe
        /// </summary>
        public void Crear(string archivo, string xml)
        {
            File.WriteAllText(RutaConfig + archivo, xml);
        }

        public void Guardar(XmlDocument doc)
        {
            doc.Save(RutaConfig + ArchivoPaises + ".config");
        }
    }
}
