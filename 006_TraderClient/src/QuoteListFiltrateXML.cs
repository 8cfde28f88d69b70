/*
 * Stores the quote filter in config\QuoteListFiltrate.xml under GlobalInfo.g_szDomainPath, as
 * Quote elements with Name and ID attributes inside a QuoteList element. XmlToDict reads the file
 * back into a name-to-id dictionary and returns an empty one when the file does not exist.
 * XmlToSave rebuilds and overwrites the whole file.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
namespace TraderClient
{
    class QuoteListFiltrateXML
    {
        private string qlfXmlFilePath = string.Empty;
        public QuoteListFiltrateXML()
        {
            qlfXmlFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, "config\\QuoteListFiltrate.xml");
        }

        public Dictionary<string, string> XmlToDict()
        {
            Dictionary<string, string> qlfDict = new Dictionary<string, string>();
            if (File.Exists(qlfXmlFilePath))
            {
                XmlDocument xl = new XmlDocument();
                // With no resolver, external resources referenced by the document are not fetched
                // during Load.
                xl.XmlResolver = null;
                xl.Load(qlfXmlFilePath);
                XmlElement xe1 = xl.DocumentElement;// /Dalvatro/QuoteList

                // GetElementsByTagName searches all descendants, so Quote elements are found at
                // any depth.
                XmlNodeList xn1 = xe1.GetElementsByTagName("Quote");// /Dalvatro/QuoteList/Quote
                foreach (XmlNode xn2 in xn1)
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    string qName = xe2.GetAttribute("Name");// /Dalvatro/QuoteList/Quote(Name)
                    string qID = xe2.GetAttribute("ID");//=/Dalvatro/QuoteList/Quote(ID)
                    // A repeated Name attribute makes Add throw, and a missing attribute is read
                    // as an empty string.
                    qlfDict.Add(qName, qID);
                }
            }
            return qlfDict;
        }
        public void XmlToSave(Dictionary<string, string> qlf_dict)
        {if(qlf_dict.Count>0)
            {
            XmlDocument xl = new XmlDocument();
            xl.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Dalvatro></Dalvatro>");

            XmlElement xe1 = xl.CreateElement("QuoteList");
            foreach (string key in qlf_dict.Keys)
            {
                XmlElement xe2 = xl.CreateElement("Quote");
                xe2.SetAttribute("Name", key);
                xe2.SetAttribute("ID", qlf_dict[key]);
                xe1.AppendChild(xe2);
            }
            // Run from the document node, the path "Dalvatro" matches the root element created
            // above.
            xl.SelectSingleNode("Dalvatro").AppendChild(xe1);

            // Replaces the previous file contents entirely.
            xl.Save(qlfXmlFilePath);
            }
        }
    }
}
