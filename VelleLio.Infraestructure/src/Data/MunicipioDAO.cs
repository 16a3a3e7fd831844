/*
 * Reads municipality records from the XML file that a country names, either all of them or the one
 * matching a state key and postal code. Both paths load the file through the inherited CargarXML
 * and map each registro node with one shared helper.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;
using System.Xml;
using VelleLio.Base;
using VelleLio.Infraestructure.Core;
using Spring.Context;
using Spring.Context.Support;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Clase que implementa IMunicipioDAO
    /// </summary>
    public class MunicipioDAO : GenericXMLDAO<Municipio, Int32>, IMunicipioDAO
    {
        /// <summary>
        /// Obtiene todos los municipios del pais
        /// </summary>
        /// <returns>Los municipios</returns>
        public IList<Municipio> ObtenerMunicipios(Pais entityPais)
        {
            // Returns an empty list when the file has no municipios/registro nodes.
            IList<Municipio> municipios = new List<Municipio>();
            XmlDocument doc = CargarXML(entityPais.MunicipiosNombreArchivo);
            // Seleccionar los registros
            XmlNodeList nodoMunicipios = doc.SelectNodes("municipios/registro");
            foreach (XmlNode nodoMunicipio in nodoMunicipios)
            {
                Municipio municipio = ObtnerMunicipioPorNodo(nodoMunicipio);
                municipios.Add(municipio);
            }
            return municipios;
        }
        /// <summary>
        /// Id and Clave both read the municipio child; a missing municipio or nombre child throws
        /// on InnerText, and non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private VelleLio.Infraestructure.Core.Municipio ObtnerMunicipioPorNodo(XmlNode nodoEstado)
        {
            VelleLio.Infraestructure.Core.Municipio municipio = new VelleLio.Infraestructure.Core.Municipio()
            {
                Id = Convert.ToInt32(nodoEstado.SelectSingleNode("municipio").InnerText),
                Clave = Convert.ToInt32(nodoEstado.SelectSingleNode("municipio").InnerText.Trim()),
                Nombre = nodoEstado.SelectSingleNode("nombre").InnerText,                
            };
            return municipio;
        }

        /// <summary>
        /// Obtiene el municipio por codigo postal
        /// </summary>
        /// <param name="codigoPostal"></param>
        /// <param name="entityEstado"></param>
        /// <returns></returns>
        public VelleLio.Infraestructure.Core.Municipio ObtenerMunicipioPorCP(int codigoPostal, VelleLio.Infraestructure.Core.Estado entityEstado)
        {
            // Starts with an empty Municipio, returned unchanged when the state has no country,
            // the file name is empty or nothing matches, so callers get an instance rather than
            // null.
            VelleLio.Infraestructure.Core.Municipio municipio = new VelleLio.Infraestructure.Core.Municipio();
            XmlNode nodoMunicipio = null;
            if (entityEstado.Pais != null)
            {
                if (entityEstado.Pais.MunicipiosNombreArchivo.Length>0)
                {
                    XmlDocument doc = CargarXML(entityEstado.Pais.MunicipiosNombreArchivo);

                    // Picks the first registro in document order whose estado equals the state key
                    // and whose code falls in any of four inclusive ranges; e.g. 44100 with
                    // rango1=44100, rango2=44990 matches. In XPath 1.0 a comparison against a
                    // missing rango element is false, so unused ranges can be omitted.
                    nodoMunicipio = doc.SelectSingleNode("municipios/registro[estado=" + entityEstado.Clave + " and (" +
                            "(rango1<=" + codigoPostal + " and rango2>=" + codigoPostal + ") or " +
                            "(rango3<=" + codigoPostal + " and rango4>=" + codigoPostal + ") or " +
                            "(rango5<=" + codigoPostal + " and rango6>=" + codigoPostal + ") or " +
                            "(rango7<=" + codigoPostal + " and rango8>=" + codigoPostal + "))]");
                }
            }
            if (nodoMunicipio != null)
            {
                municipio = ObtnerMunicipioPorNodo(nodoMunicipio);
            }
            return municipio;
        }
               
    }
}
