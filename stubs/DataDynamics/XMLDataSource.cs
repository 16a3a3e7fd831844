// ActiveReports 6 stand-in: XMLDataSource, a report data source whose records are the nodes of an
// XML document selected by the XPath RecordsetPattern; a DataField names a child node (or attribute,
// or a relative XPath) of the record node.
using System.Xml;

namespace DataDynamics.ActiveReports.DataSources
{
    public class XMLDataSource
    {
        private XmlDocument document;

        public string RecordsetPattern { get; set; }

        public void LoadXML(string xml)
        {
            document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
        }

        internal XmlNodeList Records()
        {
            if (document == null) return null;
            return document.SelectNodes(string.IsNullOrEmpty(RecordsetPattern) ? "/*" : RecordsetPattern);
        }
    }
}
