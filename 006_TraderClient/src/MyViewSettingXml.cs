/*
 * Reads per-grid view settings from config\viewsetting.xml under the program's folder into the
 * global g_dirViewSetting dictionary, keyed by grid name. Each child element of
 * fivelucky/viewsetting names one grid, and its optional hidecolumns attribute is kept as a raw
 * string.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace TraderClient
{
    /// <summary>
    /// 视图设置xml文件读取
    /// </summary>
    internal class MyViewSettingXml
    {
        /// <summary>
        /// Each call builds a new object, which works out the file path again.
        /// </summary>
        public static MyViewSettingXml Instance()
        {
            return new MyViewSettingXml();
        }

        private string m_szViewSettingFilePath = string.Empty;
        public MyViewSettingXml()
        {
            m_szViewSettingFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, "config\\viewsetting.xml");
        }

        /// <summary>
        /// 加载视图设置信息
        /// </summary>
        public void LoadViewSetting()
        {
            try
            {
                // The dictionary is replaced before the file is read, so a missing file leaves it
                // empty and a failure part-way leaves only the entries read so far.
                GlobalInfo.g_dirViewSetting = new Dictionary<string, DataGridViewSetting>();
                if (File.Exists(m_szViewSettingFilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(m_szViewSettingFilePath);

                    XmlNode node = doc.SelectSingleNode("fivelucky/viewsetting");
                    if (null != node && null != node.ChildNodes)
                    {
                        DataGridViewSetting info;
                        // A child that is not an element, such as an XML comment, fails this cast
                        // and ends the loop through the catch.
                        foreach (XmlElement item in node.ChildNodes)
                        {
                            info = new DataGridViewSetting();
                            info.m_szGridViewName = item.Name;
                            if (item.HasAttribute("hidecolumns"))
                            {
                                info.m_szHideColumns = item.Attributes["hidecolumns"].Value;
                            }
                            // When a grid name repeats, the first element wins and later ones are
                            // ignored.
                            if (!GlobalInfo.g_dirViewSetting.ContainsKey(info.m_szGridViewName))
                            {
                                GlobalInfo.g_dirViewSetting.Add(info.m_szGridViewName, info);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
