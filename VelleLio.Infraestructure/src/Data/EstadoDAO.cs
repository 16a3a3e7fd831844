using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Clase que implementa IEstadoDAO sobre Config\PaisesNNNEstados.config (/estados/registro), donde NNN
    /// es el id del pais a tres dígitos
    /// </summary>
    public class EstadoDAO : GenericXMLDAO<Estado, Int32>, IEstadoDAO
    {
        private static string ArchivoEstados(int pais)
        {
            return "Paises" + pais.ToString("000") + "Estados";
        }

        /// <summary>
        /// Obtiene todos los estados del pais
        /// </summary>
        /// <returns>Los estados</returns>
        public IList<Estado> ObtenerEstados(Pais entityPais)
        {
            IList<Estado> estados = new List<Estado>();
            XmlNodeList nodoEstados = Cargar(ArchivoEstados(entityPais.Id)).SelectNodes("estados/registro");
            foreach (XmlNode nodoEstado in nodoEstados)
            {
                estados.Add(ObtenerEstadoPorNodo(nodoEstado, entityPais));
            }
            return estados;
        }

        private Estado ObtenerEstadoPorNodo(XmlNode nodoEstado, Pais entityPais)
        {
            // Id y Clave salen ambos de "estado"; la abreviación es "edo1".
            Estado estado = new Estado()
            {
                Id = Convert.ToInt32(nodoEstado.SelectSingleNode("estado").InnerText),
                Clave = Convert.ToInt32(nodoEstado.SelectSingleNode("estado").InnerText.Trim()),
                Nombre = nodoEstado.SelectSingleNode("nombre").InnerText,
                SubClave = nodoEstado.SelectSingleNode("edo1").InnerText,
                Rango1 = nodoEstado.SelectSingleNode("rango1").InnerText,
                Rango2 = nodoEstado.SelectSingleNode("rango2").InnerText,
                Pais = entityPais
            };
            return estado;
        }

        /// <summary>
        /// Obtiene el estado del pais por su nombre; si no existe regresa un estado nuevo (Id 0) de ese pais
        /// </summary>
        public Estado ObtenerEstadoPorNombre(string nombreEstado, int idPais)
        {
            foreach (Estado estado in ObtenerEstados(new Pais { Id = idPais }))
            {
                if (estado.Nombre == nombreEstado)
                    return estado;
            }
            return new Estado { Pais = new Pais { Id = idPais } };
        }

        /// <summary>
        /// Obtiene el estado del pais cuyo rango (rango1 a rango2) contiene el código postal; si no hay
        /// regresa un estado nuevo sin pais, nunca null
        /// </summary>
        public Estado ObtenerEstadoPorCP(int codigoPostal, Pais entityPais)
        {
            Estado estado = new Estado();
            if (entityPais.Id != 0)
            {
                XmlNode nodoEstado = Cargar(ArchivoEstados(entityPais.Id)).SelectSingleNode(
                    "estados/registro[rango1<=" + codigoPostal + " and rango2>=" + codigoPostal + "]");
                if (nodoEstado != null)
                {
                    estado = ObtenerEstadoPorNodo(nodoEstado, entityPais);
                }
            }
            return estado;
        }

        /// <summary>
        /// Actualiza el registro del estado (buscado por su Id) o lo agrega
        /// </summary>
        public void GuardarActualizarEstado(Estado entity)
        {
            string archivo = ArchivoEstados(entity.Pais.Id);
            XmlDocument doc = Cargar(archivo);
            XmlNode nodoEstado = doc.SelectSingleNode("estados/registro[estado=" + entity.Id + "]");
            if (nodoEstado == null)
            {
                XmlNode root = doc.SelectSingleNode("/estados");
                root.InnerXml = root.InnerXml + "<registro><estado></estado><nombre></nombre><edo1></edo1><rango1></rango1><rango2></rango2></registro>";
                nodoEstado = root.LastChild;
            }
            nodoEstado.SelectSingleNode("estado").InnerText = entity.Clave.ToString();
            nodoEstado.SelectSingleNode("nombre").InnerText = entity.Nombre;
            nodoEstado.SelectSingleNode("edo1").InnerText = entity.Abreviacion;
            Guardar(doc, archivo);
        }

        public void EliminarEstado(Estado entity)
        {
            string archivo = ArchivoEstados(entity.Pais.Id);
            XmlDocument doc = Cargar(archivo);
            XmlNode nodoEstado = doc.SelectSingleNode("estados/registro[estado=" + entity.Id + "]");
            if (nodoEstado != null)
            {
                nodoEstado.ParentNode.RemoveChild(nodoEstado);
                Guardar(doc, archivo);
            }
        }

        /// <summary>
        /// Deja el archivo de estados del pais sin registros
        /// </summary>
        public void LimpiarXML(int pais)
        {
            File.WriteAllText(RutaConfig + ArchivoEstados(pais) + ".config", "<estados></estados>");
        }

        /// <summary>
        /// Carga Config\{archivo}.config
        /// </summary>
        public XmlDocument Cargar(string archivo)
        {
            return CargarXML(archivo + ".config");
        }

        public void Guardar(XmlDocument doc, string archivo)
        {
            doc.Save(RutaConfig + archivo + ".config");
        }
    }
}
