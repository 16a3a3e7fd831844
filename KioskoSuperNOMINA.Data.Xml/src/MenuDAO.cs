/*
 * Builds a flat list of menu items from an XML document loaded through the base class, linking
 * each child to a parent already read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core;
using System.Xml;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Data.Xml
{
    public class MenuDAO : GenericXMLDAO<Menu, int>, IMenuDAO
    {
        public IList<Menu> ObtenerMenu()
        {
            IList<Menu> menu = new List<Menu>();

            XmlDocument menuXml = ObtenerMenuXML();

            XmlNodeList listaItems = menuXml.SelectNodes("//Menu/Item");

            foreach (var itemnode in listaItems)
            {
                XmlNode item = (XmlNode)itemnode;
                Menu menuItem = new Menu();

                menuItem.Id = Convert.ToInt32(item.ChildNodes[0].InnerText);
                menuItem.Nombre = item.ChildNodes[1].InnerText;
                // Child nodes are read by position: 0 is the id, 1 the name, 2 the parent id or
                // "NULL", and 3 the optional help text, which becomes an empty string when absent.
                menuItem.Ayuda = item.ChildNodes.Count >= 4 ? item.ChildNodes[3].InnerText : "";

                if (item.ChildNodes[2].InnerText != "NULL")
                {
                    // Only items added earlier are searched, so a parent must come before its
                    // children in the XML, or indexing the empty result throws.
                    menuItem.Padre = menu.Where(f => f.Id.Equals(Convert.ToInt32(item.ChildNodes[2].InnerText))).ToList()[0];
                    menuItem.Padre.SubMenu.Add(menuItem);
                }

                // Slashes are stripped from the name, so "Recibos/Nomina" gives
                // "mnuRecibosNomina.png".
                menuItem.Icono = "../content/css/iconos/menuUsuario/mnu" + menuItem.Nombre.Replace("/", "") + ".png";
                menu.Add(menuItem);
            }

            return menu;
        }

        public XmlDocument ObtenerMenuXML()
        {
            return base.CargarXML("Menu.xml", "KioskoSuperNOMINA.Web.dll");
        }
    }
}
