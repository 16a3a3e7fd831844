/*
 * Stores and serves help texts per screen and control in an XML file shaped as
 * Help/Pantalla(NombrePantalla, Controles/Control(Id, FechaCambio, Ayuda)). Each public method
 * first calls CrearAyudaControlesXml, loads the file, and checks the screen with ExistePantalla.
 * Where the screen exists, NombrePantallaGuardado swaps in its stored spelling, and XPath built by
 * LiteralXPath does the query or edit. GuardarAyuda has three cases: it overwrites an existing
 * control's text and date, appends a new control to a known screen, or appends a new screen and
 * then its control, saving after each change. ExistePantalla and ExisteControl each load their own
 * copy of the file, so they see only what has already been saved.
 */
using System;
using System.IO;
using System.Xml;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Help texts live in Config\AyudaControles.config under the app base directory; each call
    /// reloads it from disk.
    /// </summary>
    public class ServiciosAyudaControl : IServiciosAyudaControl
    {
        /// <summary>
        /// Inserts or updates one control's help text together with its change date. Any branch
        /// that finds nothing to edit returns without saving.
        /// </summary>
        public void GuardarAyuda(string pantalla, string idControl, string textoAyuda)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"Config\AyudaControles.config";

            // Creates an empty <Help> file if missing, so the Load below and the Exist checks do
            // not fail.
            CrearAyudaControlesXml(path);

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(path);

            XmlNode controlNodo;

            // Screen lookups are case-insensitive; the stored screen name is used in the XPath
            // selects below, which match exact case.
            if (ExistePantalla(pantalla))
            {
                pantalla = NombrePantallaGuardado(xmlDoc, pantalla);
                // ExisteControl receives the stored screen name, and its XPath matches the Id with
                // exact case. So control Ids are case-sensitive even though screens are not: for
                // example, "txtNombre" and "TXTNOMBRE" become two separate Control entries.
                if (ExisteControl(pantalla, idControl))
                {
                    // The help text is assumed to be the control's last child.
                    controlNodo = xmlDoc.SelectSingleNode("//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles/Control[Id=" + LiteralXPath(idControl) + "]");
                    ((XmlElement)controlNodo.LastChild).InnerText = textoAyuda;

                    // The node has already been dereferenced above, so this check only guards the
                    // date update.
                    if (controlNodo != null)
                    {
                        if (controlNodo.SelectSingleNode("FechaCambio") == null)
                        {
                            var fechaUltimoCambioNodo = xmlDoc.CreateNode(XmlNodeType.Element, "FechaCambio", "");
                            // The change date is stored as dd/MM/yyyy, e.g. 03/11/2014.
                            fechaUltimoCambioNodo.InnerText = System.DateTime.Today.ToString("dd/MM/yyyy");
                            controlNodo.AppendChild(fechaUltimoCambioNodo);
                        }
                        else
                        {
                            controlNodo.SelectSingleNode("FechaCambio").InnerText = System.DateTime.Today.ToString("dd/MM/yyyy");
                        }
                    }

                    xmlDoc.Save(path);
                }
                else
                {
                    // The screen is known but the control is not, so a new Control element is
                    // appended under the screen's Controles.
                    var pantallaNodo = xmlDoc.SelectSingleNode("//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles");
                    if (pantallaNodo != null)
                    {
                        var node = pantallaNodo;
                        // SecurityElement.Escape turns characters such as < and & into entities,
                        // so the new fragment parses as text. Reassigning InnerXml parses the
                        // existing children again together with the new ones.
                        node.InnerXml = node.InnerXml + "<Control><Id>" + System.Security.SecurityElement.Escape(idControl) + "</Id>" + 
                                        "<FechaCambio>" + System.DateTime.Today.ToString("dd/MM/yyyy") + "</FechaCambio>" + 
                                        "<Ayuda>" + System.Security.SecurityElement.Escape(textoAyuda) + "</Ayuda></Control>";
                        xmlDoc.Save(path);
                    }
                }
            }
            else
            {
                // The screen is unknown, so it is added under the root. If the existing file's
                // root is not Help, this select returns null and nothing is saved.
                var help = xmlDoc.SelectSingleNode("/Help");
                if (help != null)
                {
                    var node = help;
                    // No stored spelling exists yet, so the caller's own casing becomes the saved
                    // screen name.
                    node.InnerXml = node.InnerXml + "<Pantalla><NombrePantalla>" + System.Security.SecurityElement.Escape(pantalla) + "</NombrePantalla><Controles></Controles></Pantalla>";
                    // The new screen is saved and reloaded before its Controles node is queried
                    // and the control added.
                    xmlDoc.Save(path);
                    xmlDoc.Load(path);

                    var pantallaNodo = xmlDoc.SelectSingleNode("//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles");
                    if (pantallaNodo != null)
                    {
                        var node2 = pantallaNodo;
                        node2.InnerXml = node2.InnerXml + "<Control><Id>" + System.Security.SecurityElement.Escape(idControl) + "</Id>" +
                                        "<FechaCambio>" + System.DateTime.Today.ToString("dd/MM/yyyy") + "</FechaCambio>" +
                                        "<Ayuda>" + System.Security.SecurityElement.Escape(textoAyuda) + "</Ayuda></Control>";
                        xmlDoc.Save(path);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Control nodes of a document that exists only for this call. Changing the
        /// returned nodes does not change the file.
        /// </summary>
        public XmlNodeList ObtenerAyudaPantalla(string pantalla)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"Config\AyudaControles.config";

            CrearAyudaControlesXml(path);

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(path);

            // Returns null, not an empty list, when the screen is unknown.
            if (ExistePantalla(pantalla))
            {
                pantalla = NombrePantallaGuardado(xmlDoc, pantalla);
                var xmlNodos = xmlDoc.SelectNodes("//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles/Control");
                return xmlNodos;
            }
            else
                return null;

        }

        /// <summary>
        /// Returns the Controles element's inner XML as a string, for example
        /// "&lt;Control&gt;&lt;Id&gt;…&lt;/Id&gt;…&lt;/Control&gt;…". The string is empty for a
        /// screen that has no controls, and null for an unknown screen.
        /// </summary>
        public String ObtenerAyudaPantallaSL(string pantalla)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"Config\AyudaControles.config";

            CrearAyudaControlesXml(path);

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(path);

            if (ExistePantalla(pantalla))
            {
                pantalla = NombrePantallaGuardado(xmlDoc, pantalla);

                return xmlDoc.SelectSingleNode("//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles").InnerXml;
            }
            else
                return null;

        }

        /// <summary>
        /// Loads the file without creating it, so callers must run CrearAyudaControlesXml first or
        /// Load throws on a missing file.
        /// </summary>
        private bool ExistePantalla(string pantalla)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"Config\AyudaControles.config";

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(path);

            var nombresPantallas = xmlDoc.SelectNodes("//Pantalla/NombrePantalla");
            if (nombresPantallas != null)
            {
                foreach (XmlNode nodePantalla in nombresPantallas)
                {
                    // Both sides are lowercased with the current culture, so "Clientes" and
                    // "CLIENTES" count as the same screen.
                    if (pantalla.ToLower() == nodePantalla.InnerText.ToLower())
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Expects the stored screen name, because the XPath comparison of NombrePantalla is
        /// case-sensitive.
        /// </summary>
        private bool ExisteControl(string pantalla, string idControl)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"Config\AyudaControles.config";

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(path);

            var controles = xmlDoc.SelectNodes(
                "//Pantalla[NombrePantalla=" + LiteralXPath(pantalla) + "]/Controles/Control[Id=" + LiteralXPath(idControl) + "]/Id");
            if (controles != null)
            {
                foreach (XmlNode controlId in controles)
                {
                    // Every node here has already matched the Id exactly in XPath, so this
                    // comparison holds for each node returned.
                    if (idControl.ToLower() == controlId.InnerText.ToLower())
                    {
                        return true;
                    }           
                }
            }
            
            return false;
        }

        /// <summary>
        /// Maps a caller's spelling to the stored one, for example "clientes" to "Clientes". It
        /// returns the first stored name that matches ignoring case, or the input unchanged when
        /// none matches.
        /// </summary>
        private static string NombrePantallaGuardado(XmlDocument xmlDoc, string pantalla)
        {
            var nombresPantallas = xmlDoc.SelectNodes("//Pantalla/NombrePantalla");
            if (nombresPantallas != null)
            {
                foreach (XmlNode nodePantalla in nombresPantallas)
                {
                    if (pantalla.ToLower() == nodePantalla.InnerText.ToLower())
                    {
                        return nodePantalla.InnerText;
                    }
                }
            }

            return pantalla;
        }

        /// <summary>
        /// Builds an XPath string literal for any text: single quotes if possible, else double
        /// quotes, else concat(); e.g. a'b"c becomes concat('a',"'",'b"c'). Null is treated as
        /// empty.
        /// </summary>
        private static string LiteralXPath(string valor)
        {
            valor = valor ?? string.Empty;
            // The common case is a value with no apostrophe, so "txtNombre" becomes 'txtNombre'.
            if (!valor.Contains("'"))
                return "'" + valor + "'";
            // For a value with an apostrophe but no double quote, double quotes work: O'Neil
            // becomes "O'Neil".
            if (!valor.Contains("\""))
                return "\"" + valor + "\"";
            return "concat('" + valor.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Only creates the file; a missing Config directory makes Save throw.
        /// </summary>
        private void CrearAyudaControlesXml(string path)
        {
            // An existing file is left untouched and never checked, so a malformed file surfaces
            // later as an exception from Load.
            if (!File.Exists(path))
            {
                var doc = new XmlDocument();
                // The declaration sets the encoding that Save uses, so the new file is written as
                // UTF-8 with an empty Help root.
                doc.InnerXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Help></Help>";
                doc.Save(path);
            }
        }

    }
}
