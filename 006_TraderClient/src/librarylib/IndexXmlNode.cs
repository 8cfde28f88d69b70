/*
 * Holds a report node's name, its top offset in centimetres, a caller-given number and the XML
 * node itself; UpdateTopChildNode moves the node by rewriting that XML node's Top child.
 */
using System.Xml;

namespace TraderClient.librarylib
{
    /// <summary>
    /// 报表中带Top位置的节点(Table/Textbox)
    /// </summary>
    public class IndexXmlNode
    {
        /// <summary>
        /// 节点名称(Name属性)
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 节点的Top，单位cm
        /// </summary>
        public double Top { get; set; }
        /// <summary>
        /// 调用方给该节点的数值
        /// </summary>
        public double FloatValue { get; set; }
        public XmlNode XmlNode { get; set; }

        /// <summary>
        /// 把节点上移到top：更新Top并写回Top子节点，如 "2.5cm"
        /// </summary>
        public void UpdateTopChildNode(double top)
        {
            Top = top;
            XmlNode topNode = Report.FindSingleNode(XmlNode, Report.TopFlag);
            if (topNode != null)
            {
                // Invariant culture keeps a dot as the decimal sign even under a comma-decimal
                // locale; when no Top child is found, only the property changes.
                topNode.InnerText = top.ToString(System.Globalization.CultureInfo.InvariantCulture) + "cm";
            }
        }
    }
}
