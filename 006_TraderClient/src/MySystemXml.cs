/*
 * Loads application settings from config\system.xml under the domain path into GlobalInfo fields,
 * and writes the agent flag back to that file. Both methods read the file through HSXmlCrypto and
 * parse the text with XmlDocument, and they stay silent when the file is absent or reads as empty.
 * Exceptions are logged to Program.g_HSLog and swallowed, so callers never see a failure.
 */
using System;
using System.Xml;
using System.IO;
using GarriRel.library;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;

namespace TraderClient
{
    class MySystemXml
    {
        /// <summary>
        /// Each call builds a new object, so every caller gets its own path field rather than a
        /// shared instance.
        /// </summary>
        public static MySystemXml Instance()
        {
            return new MySystemXml();
        }

        string m_szSystemFilePath = string.Empty;

        public MySystemXml()
        {
            // For example, a domain path of C:\app gives C:\app\config\system.xml.
            m_szSystemFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, @"config\system.xml");
        }

        #region Load

        public void LoadSystem()
        {
            try
            {
                if (File.Exists(m_szSystemFilePath))
                {
                    string sz = HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);
                    if (!string.IsNullOrEmpty(sz))
                    {
                        XmlDocument d = new XmlDocument();
                        // A null resolver stops the parser from fetching external DTDs or entities
                        // referenced by the file.
                        d.XmlResolver = null;
                        d.LoadXml(sz);
                        XmlNode node = d.SelectSingleNode("holysky/system/companyurl");
                        if (node != null)
                        {
                            GlobalInfo.g_szCompanyUrl = node.InnerText;
                        }
                        node = d.SelectSingleNode("holysky/system/helpurl");
                        if (node != null)
                        {
                            GlobalInfo.g_szHelpUrl = node.InnerText;
                        }

                        node = d.SelectSingleNode("holysky/system/chartmaxline");
                        if (node != null)
                        {
                            // A missing node keeps the current count, while non-numeric text such
                            // as "abc" sets it to 0.
                            if (!Int32.TryParse(node.InnerText, out GlobalInfo.g_iChartMaxLineCount))
                            {
                                GlobalInfo.g_iChartMaxLineCount = 0;
                            }
                        }

                        node = d.SelectSingleNode("holysky/system/isopenagent");
                        if (node != null)
                        {
                            // Only the exact text "1" turns the flag on; any other value leaves
                            // the previous setting as it was rather than clearing it.
                            if (node.InnerText.Equals("1"))
                            {
                                GlobalInfo.g_bIsOpenAgent = true;
                            }

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Settings assigned before the exception keep their new values.
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        public void UpdateSystem()
        {
            try
            {
                if (File.Exists(m_szSystemFilePath))
                {
                    string sz = HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);
                    if (!string.IsNullOrEmpty(sz))
                    {
                        XmlDocument d = new XmlDocument();
                        d.XmlResolver = null;
                        d.LoadXml(sz);
                        XmlNode node = d.SelectSingleNode("holysky/system/isopenagent");
                        if (node != null)
                        {
                            // Convert.ToByte on a bool yields 1 or 0, matching the "1" test in
                            // LoadSystem.
                            node.InnerText = Convert.ToByte(GlobalInfo.g_bIsOpenAgent).ToString();
                        }
                        else
                        {
                            XmlElement item = d.CreateElement("isopenagent");
                            item.InnerText = Convert.ToByte(GlobalInfo.g_bIsOpenAgent).ToString();
                            d.SelectSingleNode("holysky/system").AppendChild(item);
                           
                        }

                        // The whole document is written back, so every other setting in the file
                        // is kept as read.
                        HSXmlCrypto.Instance().SaveXmlFile(m_szSystemFilePath, d.InnerXml);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
