/*
 * Loads addenda definitions from XML files kept in the CFD\Addendas folder under the application
 * base directory. ObtenerAddendas scans that folder, derives an addenda name from each .xml file
 * name and hands it to ObtenerAddenda. ObtenerAddenda rebuilds the file name as
 * Addenda_<name>.xml, loads it with the inherited CargarXMLPath and reads the children of the
 * /Addenda root. ObtenerListaAddendas walks those children recursively into a tree of AddendaItem,
 * where each item's NombrePadre is its parent's Campo.
 */
namespace VelleLio.Infraestructure.Data
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using System.Xml;
  using VelleLio.Infraestructure.Core;
  using VelleLio.Infraestructure.Core.DataInterfaces;

  /// <summary>
  /// <see cref="GenericXMLDAO{T,ID}"/> para <see cref="Addenda"/>
  /// que lee las addendas de archivos Xml.
  /// </summary>
  public class AddendaDAO :GenericXMLDAO<Addenda,int>, IAddendaDAO
  {
    /// <summary>
    /// <see cref="IAddendaDAO.ObtenerAddenda"/>.
    /// </summary>
    public Addenda ObtenerAddenda(string nombreAddenda)
    {
      StringBuilder respuesta = new StringBuilder();
      Addenda item = new Addenda();

      item.Nombre = nombreAddenda;
      item.NombreArchivo = "Addenda_" + nombreAddenda + ".xml";
      item.Ruta = this.ObtenerRutaFisicaAddendas();

      // Ruta ends in a backslash, so plain concatenation gives the full path; for name "X" this is
      // <base>CFD\Addendas\Addenda_X.xml.
      XmlDocument documentoXML = this.CargarXMLPath(item.Ruta + item.NombreArchivo);

      // Only the first /Addenda root is read, and its direct children get "Addenda" as their
      // parent name.
      XmlNode padre = documentoXML.SelectNodes("/Addenda")[0];
      item.Items = this.ObtenerListaAddendas(padre.ChildNodes, "Addenda");

      return item;
    }

    /// <summary>
    /// <see cref="IAddendaDAO.ObtenerAddendas"/>.
    /// </summary>
    public IList<Addenda> ObtenerAddendas()
    {
      IList<Addenda> listAddendas = new List<Addenda>();

      if (Directory.Exists(this.ObtenerRutaFisicaAddendas()))
      {
        string[] stringDeArchivos = Directory.GetFiles(this.ObtenerRutaFisicaAddendas());

        foreach (string cadena in stringDeArchivos)
        {
          // The path is split on backslashes and the last piece is kept, so
          // ...\Addendas\Addenda_X.xml gives Addenda_X.xml.
          string[] archivos = cadena.Split('\\');
          string archivo = archivos[archivos.Length - 1];

          // Only the text between the first and second dot is compared, so Addenda_X.xml passes
          // and the name taken below is Addenda_X.
          if (archivo.Split('.')[1] == "xml")
          {
            string nombreArchivo = archivos[archivos.Length - 1].Split('.')[0];
            // The name is the part after the first underscore; a file
            // without an underscore throws.
            string nombreAddenda = nombreArchivo.Split(new[] { '_' }, 2)[1];

            listAddendas.Add(this.ObtenerAddenda(nombreAddenda));
          }
        }
      }

      return listAddendas;
    }

    private string ObtenerRutaFisicaAddendas()
    {
      return AppDomain.CurrentDomain.BaseDirectory.ToString() + @"CFD\Addendas\"; 
    }

    private IList<AddendaItem> ObtenerListaAddendas(XmlNodeList xmlList, string nombrePadre)
    {
      IList<AddendaItem> items = new List<AddendaItem>();

      foreach (XmlNode nodo in xmlList)
      {
        // Only elements with children become items; text nodes and empty elements add nothing to
        // the list.
        if (nodo.HasChildNodes)
        {
          // RAIZ
          var item = new AddendaItem {Campo = nodo.Name, NombrePadre = nombrePadre};
          foreach (XmlAttribute atributo in nodo.Attributes)
          {
            if (atributo.Name.Equals("valores")) item.Valores = atributo.Value.ToString();
            if (atributo.Name.Equals("habilitar")) item.Habilitar = bool.Parse(atributo.Value.ToString());
            if (atributo.Name.Equals("obligatorio")) item.EsObligatorio = bool.Parse(atributo.Value.ToString());
          }

          if (nodo.Attributes.GetNamedItem("editable") != null)
          {
            // When editable is present and false, "-false" is appended to Campo, and that suffixed
            // name is also passed to the children as their NombrePadre.
            if (!bool.Parse(nodo.Attributes.GetNamedItem("editable").InnerText))
              item.Campo += "-false";
          }

          item.Items = this.ObtenerListaAddendas(nodo.ChildNodes, item.Campo);
          items.Add(item);
        }
        else
        {
          if (nodo.Value != null && nodo.Value.Length > 2)
          {
            if (nodo.Value.Substring(0, 2) == "@@")
            {
              items = null;
            }
          }
        }
      }

      return items;
    }
  }
}
