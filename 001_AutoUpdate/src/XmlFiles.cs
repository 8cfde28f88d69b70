/*
 * Wraps XmlDocument to load a manifest when constructed and read it by XPath. GetNodeValue returns
 * trimmed text or an empty string, and GetNodeList returns the matched node's children or an empty
 * list.
 */
using System;
using System.Xml;

namespace AutoUpdate
{
    public class XmlFiles : XmlDocument
    {
        private string _xmlFileName;
        public string XmlFileName
        {
            set { _xmlFileName = value; }
            get { return _xmlFileName; }
        }
        public XmlFiles(string xmlFile)
        {
            XmlFileName = xmlFile;
            // With no resolver, external entities and DTDs are not fetched during Load.
            XmlResolver = null;
            Load(xmlFile);
        }
        public XmlNode FindNode(string xPath)
        {
            XmlNode node = this.SelectSingleNode(xPath);
            return node;
        }
        public string GetNodeValue(string xPath)
        {
            XmlNode node = this.SelectSingleNode(xPath);
            if (node == null)
                return string.Empty;
            else
                return node.InnerText.Trim(' ', '\r', '/', '\n');            
        }
        public XmlNodeList GetNodeList(string xPath)
        {
            XmlNode node = this.SelectSingleNode(xPath);
            // An empty fragment's ChildNodes gives an empty list, so callers can loop without a
            // null check.
            XmlNodeList nodeList = node == null ? this.CreateDocumentFragment().ChildNodes : node.ChildNodes;
            return nodeList;
        }
    }
}
