using System.Xml;

namespace GarriRel.library
{
    /// <summary>
    /// 配置 XML 文件的读写（文件为明文 XML，可与 XmlDocument.Save 写出的文件互读）
    /// </summary>
    public class HSXmlCrypto
    {
        public static HSXmlCrypto Instance()
        {
            return new HSXmlCrypto();
        }

        /// <summary>
        /// 读取 XML 文件，返回其 XML 文本
        /// </summary>
        public string LoadXmlFile(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            return doc.OuterXml;
        }

        /// <summary>
        /// 把 XML 文本保存到文件
        /// </summary>
        public void SaveXmlFile(string path, string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            doc.Save(path);
        }
    }
}
