/*
 * Extends the VelleLio generic Menu DAO with the full menu, returned both as a list of Menu and as
 * an XmlDocument.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IMenuDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Menu, int>
    {
        IList<Menu> ObtenerMenu();
        System.Xml.XmlDocument ObtenerMenuXML();
    }
}
