/*
 * Loads a report XML definition and indexes the elements that can be removed: every
 * ReportParameter element, plus each Table and Textbox element whose Name attribute is a key in
 * the matching hashtable and that has a direct Top child. Each indexed element is kept with its
 * Top in centimetres and the hashtable value as a double, and each list is sorted by Top.
 * RemoveTableNode and RemoveTextNode delete an element from the document and move the later
 * elements of that kind up into the freed positions. LoadDefault restores the XML as first loaded
 * and rebuilds the lists, while ToXmlString returns the current edited text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.IO;
using System.Globalization;

namespace TraderClient.librarylib
{
    /// <summary>
    /// 报表xml类，经过处理后可显示在客户端报表查看控件中
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Element and attribute names, matched exactly and with case by GetElementsByTagName,
        /// FindSingleNode and the attribute lookup.
        /// </summary>
        const string ReportParameterFlag = "ReportParameter";
        const string TableFlag = "Table";
        public const string TopFlag = "Top";
        const string TextboxFlag = "Textbox";
        const string NameFlag = "Name";

        /// <summary>
        /// Text of the document as first loaded, which LoadDefault loads again.
        /// </summary>
        string _defaultXml;
        XmlDocument _xmldoc;

        List<XmlNode> _parameter;

        List<IndexXmlNode> _textBoxs;
        List<IndexXmlNode> _tables;
        Hashtable _textBoxNames;
        Hashtable _tableNames;

        public XmlDocument Xmldoc
        {
            get { return _xmldoc; }
        }

        public List<XmlNode> Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        public List<IndexXmlNode> TextBoxs
        {
            get { return _textBoxs; }
            set { _textBoxs = value; }
        }

        public List<IndexXmlNode> Tables
        {
            get { return _tables; }
            set { _tables = value; }
        }

        public Report(Stream stream, Hashtable textBoxNames, Hashtable tableNames)
        {
            _xmldoc = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading.
            _xmldoc.XmlResolver = null;
            _parameter = new List<XmlNode>();

            _textBoxs = new List<IndexXmlNode>();
            _tables = new List<IndexXmlNode>();
            _xmldoc.Load(stream);
            // The snapshot is taken before Init runs, from the unedited document.
            _defaultXml = _xmldoc.OuterXml;
            _textBoxNames = textBoxNames;
            _tableNames = tableNames;
            Init();
        }

        public Report(TextReader textreader, Hashtable textBoxNames, Hashtable tableNames)
        {
            // Same as the stream constructor, but reading from a text reader.
            _xmldoc = new XmlDocument();
            _xmldoc.XmlResolver = null;
            _parameter = new List<XmlNode>();

            _textBoxs = new List<IndexXmlNode>();
            _tables = new List<IndexXmlNode>();
            _xmldoc.Load(textreader);
            _defaultXml = _xmldoc.OuterXml;
            _textBoxNames = textBoxNames;
            _tableNames = tableNames;
            Init();
        }

        /// <summary>
        /// 查找单一节点
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XmlNode FindSingleNode(XmlNode node, string name)
        {
            // Looks only at direct children and returns the first whose name matches exactly;
            // returns null for a null node, a node with no children, or no match.
            XmlNode retVal = null;
            if (node != null && node.ChildNodes.Count > 0)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name.Equals(name))
                    {
                        retVal = child;
                        break;
                    }
                }
            }
            return retVal;
        }

        public void LoadDefault()
        {
            // Reloading drops every removal made since loading; Init then rebuilds the lists, so
            // items taken from earlier lists no longer refer to the loaded content.
            _xmldoc.LoadXml(_defaultXml);
            Init();
        }

        public void Init()
        {
            // Cleared first so repeated calls, such as the one from LoadDefault, do not add
            // duplicates.
            _parameter.Clear();
            _tables.Clear();
            _textBoxs.Clear();

            //初始化报表
            if (_xmldoc != null)
            {
                XmlNodeList nodeList = _xmldoc.GetElementsByTagName(ReportParameterFlag);
                if (nodeList != null && nodeList.Count > 0)
                {
                    foreach (XmlNode item in nodeList)
                    {
                        _parameter.Add(item);
                    }
                }

                if (_tableNames != null)
                {
                    nodeList = _xmldoc.GetElementsByTagName(TableFlag);
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (XmlNode item in nodeList)
                        {
                            XmlAttribute xa = item.Attributes[NameFlag];
                            ArrayList names = new ArrayList(_tableNames.Keys);
                            // An element is indexed only if its Name is a key of _tableNames and
                            // it has a direct Top child; other elements stay in the document
                            // untouched.
                            if (xa != null && names.Contains(xa.Value))
                            {
                                XmlNode topNode = FindSingleNode(item, TopFlag);
                                if (topNode != null)
                                {
                                    IndexXmlNode ixn = new IndexXmlNode();
                                    // Top is stored as text such as "2.5cm". After "cm" is
                                    // stripped, double.Parse uses the invariant culture and throws
                                    // on any other unit or bad text.
                                    ixn.Top = double.Parse(topNode.InnerText.Replace("cm", ""), CultureInfo.InvariantCulture);
                                    ixn.XmlNode = item;
                                    // The hashtable value for this name is converted to a double;
                                    // a value Convert cannot handle throws out of Init and the
                                    // constructor.
                                    ixn.FloatValue = Convert.ToDouble(_tableNames[xa.Value]);
                                    ixn.Name = xa.Value;
                                    _tables.Add(ixn);
                                }
                            }
                        }
                        // Sorted by Top ascending, which the removal methods rely on when they
                        // shift later items; List.Sort is not stable, so items with equal Top can
                        // come in any order.
                        _tables.Sort(delegate(IndexXmlNode v1, IndexXmlNode v2) { return Comparer<double>.Default.Compare(v1.Top, v2.Top); });
                    }
                }

                if (_textBoxNames != null)
                {
                    nodeList = _xmldoc.GetElementsByTagName(TextboxFlag);
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (XmlNode item in nodeList)
                        {
                            XmlAttribute xa = item.Attributes[NameFlag];
                            ArrayList names = new ArrayList(_textBoxNames.Keys);
                            if (xa != null && names.Contains(xa.Value))
                            {
                                XmlNode topNode = FindSingleNode(item, TopFlag);
                                if (topNode != null)
                                {
                                    IndexXmlNode ixn = new IndexXmlNode();
                                    // Parsed the same way as Top for tables.
                                    ixn.Top = double.Parse(topNode.InnerText.Replace("cm", ""), CultureInfo.InvariantCulture);
                                    ixn.XmlNode = item;
                                    ixn.FloatValue = Convert.ToDouble(_textBoxNames[xa.Value]);
                                    ixn.Name = xa.Value;
                                    _textBoxs.Add(ixn);
                                }
                            }
                        }
                        _textBoxs.Sort(delegate(IndexXmlNode v1, IndexXmlNode v2) { return Comparer<double>.Default.Compare(v1.Top, v2.Top); });
                    }
                }
            }
        }

        public void RemoveTableNode(string name)
        {
            // Only the first item with this exact name is removed; with no match, nothing changes.
            IndexXmlNode tb = Tables.Find(delegate(IndexXmlNode p)
                                            {
                                                return p.Name == name;
                                            });
            if (tb != null)
            {
                tb.XmlNode.ParentNode.RemoveChild(tb.XmlNode);
                int index = Tables.IndexOf(tb);
                double preTop = tb.Top;
                // Each later item is given the Top that the item before it had, read before the
                // call, so every later item moves up one slot. Example: with tops 1, 3 and 6 and
                // the first removed, the item at 3 is given 1 and the item at 6 is given 3.
                for (int i = index + 1; i < Tables.Count; i++)
                {
                    double tmpTop = Tables[i].Top;
                    Tables[i].UpdateTopChildNode(preTop);
                    preTop = tmpTop;
                }
                // Taken out of the list only after the loop, which counts from the removed item's
                // old index.
                Tables.Remove(tb);
            }
        }

        public void RemoveTextNode(string name)
        {
            // Same steps as RemoveTableNode, applied to the text box list.
            IndexXmlNode tb = TextBoxs.Find(delegate(IndexXmlNode p)
                                            {
                                                return p.Name == name;
                                            });
            if (tb != null)
            {
                tb.XmlNode.ParentNode.RemoveChild(tb.XmlNode);
                int index = TextBoxs.IndexOf(tb);
                double preTop = tb.Top;
                for (int i = index + 1; i < TextBoxs.Count; i++)
                {
                    double tmpTop = TextBoxs[i].Top;
                    TextBoxs[i].UpdateTopChildNode(preTop);
                    preTop = tmpTop;
                }
                TextBoxs.Remove(tb);
            }
        }

        /// <summary>
        /// xml字符串
        /// </summary>
        /// <returns></returns>
        public string ToXmlString()
        {
            // Includes every removal made since loading or since the last LoadDefault.
            return Xmldoc.OuterXml;
        }

    }
}
