namespace VelleLio.Infraestructure.Data
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using VelleLio.Infraestructure.Core;
  using VelleLio.Infraestructure.Core.DataInterfaces;

  /// <summary>
  /// DAO para Ciudad - heredado de <see cref="GenericXMLDAO{T,ID}"/> genérico para <see cref="Ciudad"/>
  /// con acceso a base de datos Xml
  /// </summary>
  public class CiudadDAO : GenericXMLDAO<Ciudad, int>, ICiudadDAO
  {
    /// <summary>
    /// método que retorna el listado de <see cref="Ciudad"/>
    /// </summary>
    /// <param name="entityPais">del que se obtendrán las ciudades</param>
    /// <returns>Lista de ciudades</returns>
    public IList<Ciudad> ObtenerCiudades(Pais entityPais)
    {
      // Returns an empty list when the file has no "ciudades" root; each matched node is mapped as
      // a single city.
      IList<Ciudad> listCiudades = new List<Ciudad>();

      // CargarXML receives only the file name from the country, so the country decides which XML
      // file supplies its cities.
      XmlNodeList nodosList = this.CargarXML(entityPais.CiudadesNombreArchivo).SelectNodes("ciudades/registro");

      foreach (XmlNode nodo in nodosList)
      {
        // Crear una instancia de ciudad por cada nodo xml (datos del Xml)
        Ciudad entityCiudad = this.ObtnerCiudadPorNodo(nodo);
        listCiudades.Add(entityCiudad);
      }

      return listCiudades;
    }

    private Ciudad ObtnerCiudadPorNodo(XmlNode nodo)
    {
      // Id and Clave both come from the same "ciudad" element; Convert.ToInt32 throws if that text
      // is not a whole number, and SelectSingleNode yields null if the element is absent.
      Ciudad entityCiudad = new Ciudad
      {
        //asigna del xml los campos correspondientes a la ciudad
        Id = Convert.ToInt32(nodo.SelectSingleNode("ciudad").InnerText),
        Clave = Convert.ToInt32(nodo.SelectSingleNode("ciudad").InnerText.Trim()),
        
        Nombre = nodo.SelectSingleNode("nombre").InnerText                
      };

      return entityCiudad;
    }

    /// <summary>
    /// método que retorna la ciudad que corresponda a un código postal en el estado proporcionado
    /// </summary>
    /// <param name="codigoPostal">de la ciudad a buscar</param>
    /// <param name="entityEstado">estado que contiene la ciudad</param>
    /// <returns><see cref="Ciudad"/></returns>
    public Ciudad ObtenerCiudadPorCP(int codigoPostal, Estado entityEstado)
    {
      // An empty Ciudad is returned, never null, when the country is missing, has no file name or
      // no record matches.
      Ciudad entityCiudad = new Ciudad();

      XmlNode nodo = null;
      if (entityEstado.Pais != null)
        if (entityEstado.Pais.CiudadesNombreArchivo.Length > 0)
        {
          // Only records of the state whose rango1..rango2 or rango3..rango4 holds the code match.
          // The first match in document order wins.
          nodo = this.CargarXML(entityEstado.Pais.CiudadesNombreArchivo).SelectSingleNode(
            "ciudades/registro[estado=" + entityEstado.Clave + " and ((rango1<=" + codigoPostal + " and rango2>=" +
            codigoPostal + ") or (rango3<=" + codigoPostal + " and rango4>=" + codigoPostal + "))]");
        }

      // guardar los datos del Xml en una instancia de ciudad
      if (nodo != null)
      {
        entityCiudad = this.ObtnerCiudadPorNodo(nodo);
      }

      return entityCiudad;
    }
  }
}
