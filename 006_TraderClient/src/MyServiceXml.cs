/*
 * Keeps the service list in GlobalInfo.g_dirServices in step with config\services.xml under
 * GlobalInfo.g_szDomainPath. The file holds holysky/Services/Service elements, each with
 * attributes and a Links child of Link elements. LoadSeverce reads it into MyService objects keyed
 * by id, and LoadServiceLinks fills in each service's links. Each edit method reads the file again
 * through HSXmlCrypto, changes the XML, and saves it with XmlDocument.Save. When it saves, it
 * calls LoadSeverce, so the dictionary is rebuilt from disk instead of being patched. Errors are
 * logged through Program.g_HSLog, and the edit methods then return false.
 */
using GarriRel.library;
using System;
using System.Collections.Generic;
using System.Xml;

namespace TraderClient
{
    public class MyServiceXml
    {
        private string m_szServiceFilePath = string.Empty;

        public MyServiceXml()
        {
            // The path is joined with backslashes; for example, a domain path of C:\App gives
            // C:\App\config\services.xml.
            m_szServiceFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, "config\\services.xml");
        }

        /// <summary>
        /// Returns a new instance on each call; instances hold only the file path, and all of them
        /// feed the same global dictionary.
        /// </summary>
        public static MyServiceXml Instance()
        {
            return new MyServiceXml();
        }

        /// <summary>
        /// Rebuilds g_dirServices from the file. The dictionary is cleared in place instead of
        /// replaced, so code holding a reference to it sees the new contents, and it is only partly
        /// filled while loading runs. A missing or empty file leaves it empty, and an exception
        /// part-way keeps the services read so far.
        /// </summary>
        public void LoadSeverce()
        {
            try
            {
                if (GlobalInfo.g_dirServices != null)
                {
                    GlobalInfo.g_dirServices.Clear();
                }
                else
                {
                    GlobalInfo.g_dirServices = new Dictionary<long, MyService>();
                }

                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    // The file text is read through HSXmlCrypto instead of XmlDocument.Load, and
                    // an empty result is treated like a missing file.
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        // The path is relative to the document node, so the root element must be
                        // named holysky for anything to be found.
                        XmlNodeList nodelist = docService.SelectNodes("holysky/Services/Service");
                        if (nodelist != null && nodelist.Count > 0)
                        {
                            foreach (XmlNode node in nodelist)
                            {
                                XmlElement element = node as XmlElement;
                                if (element != null)
                                {
                                    long lValue = -1;
                                    // A missing or non-numeric id becomes -1 and the service is
                                    // skipped, so every service kept has an id of 0 or more.
                                    if (!long.TryParse(element.GetAttribute("id"), out lValue))
                                    {
                                        lValue = -1;
                                    }
                                    if (lValue < 0)
                                    {
                                        continue;
                                    }

                                    MyService service = new MyService();
                                    service.m_lId = lValue;

                                    string szName = element.GetAttribute("name");
                                    service.m_szName = szName;

                                    string szTradeHttpServlet = element.GetAttribute("tradehttpservlet");
                                    service.m_szTradeHttpServlet = szTradeHttpServlet;

                                    string szWebSocketServlet = element.GetAttribute("websocketservlet");
                                    service.m_szWebSocketServlet = szWebSocketServlet;

                                    string szHelpServlet = element.GetAttribute("helpservlet");
                                    service.m_szHelpServlet = szHelpServlet;

                                    string szBankServlet = element.GetAttribute("bankservlet");
                                    service.m_szBankServlet = szBankServlet;

                                    bool bSelect = false;
                                    string szSelect = element.GetAttribute("select");
                                    // Only the exact text "1" selects; values such as "true" or "
                                    // 1" leave the service unselected.
                                    if (!string.IsNullOrEmpty(szSelect) && szSelect.Equals("1"))
                                    {
                                        bSelect = true;
                                    }
                                    service.m_bSelect = bSelect;

                                    string szRunmode = element.GetAttribute("runmode");
                                    if (!string.IsNullOrEmpty(szRunmode))
                                    {
                                        // A runmode that is a number but not a defined
                                        // enServiceRunMode value is replaced by Http's number, and
                                        // a missing runmode is treated the same way.
                                        if (Enum.IsDefined(typeof(enServiceRunMode), Convert.ToInt32(szRunmode)) == false)
                                        {
                                            szRunmode = ((int)enServiceRunMode.Http).ToString();
                                        }
                                    }
                                    else
                                    {
                                        szRunmode = ((int)enServiceRunMode.Http).ToString();
                                    }
                                    // Enum.Parse accepts the numeric string, so the stored mode is
                                    // either the number from the file or Http.
                                    service.m_enRunModeType = (enServiceRunMode)Enum.Parse(typeof(enServiceRunMode), szRunmode);
                                    // Links come from a second read of the whole file, not from
                                    // this element, so they are matched to the service by its id.
                                    LoadServiceLinks(service);

                                    // A later Service with the same id replaces the earlier one,
                                    // so the last duplicate in the file wins.
                                    if (!GlobalInfo.g_dirServices.ContainsKey(service.m_lId))
                                    {
                                        GlobalInfo.g_dirServices.Add(service.m_lId, service);
                                    }
                                    else
                                    {
                                        GlobalInfo.g_dirServices[service.m_lId] = service;
                                    }
                                }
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

        /// <summary>
        /// Reads and parses the whole file again for each service, and selects that service's links
        /// by comparing the id attribute with the id's decimal text. Ids in the file must therefore
        /// be plain decimals to match; for example, "07" parses to 7 above, but the query looks for
        /// '7'.
        /// </summary>
        private void LoadServiceLinks(MyService service)
        {
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);
                        // Links are gathered into a new dictionary that is assigned only after the
                        // loop, so if reading throws, m_dirLinks is not assigned at all.
                        Dictionary<long, MyServiceLink> dirLinkTemp = new Dictionary<long, MyServiceLink>();

                        XmlNodeList nodelist = docService.SelectNodes(string.Format("holysky/Services/Service[@id='{0}']/Links/Link", service.m_lId));
                        if (nodelist != null && nodelist.Count > 0)
                        {
                            foreach (XmlNode node in nodelist)
                            {
                                MyServiceLink link = new MyServiceLink();
                                XmlElement element = node as XmlElement;
                                if (element != null)
                                {
                                    long lValue = -1;
                                    // A link with a missing or non-numeric id gets -1 and is
                                    // dropped by the check below.
                                    if (!long.TryParse(element.GetAttribute("id"), out lValue))
                                    {
                                        lValue = -1;
                                    }
                                    link.m_lId = lValue;

                                    string szName = element.GetAttribute("name");
                                    link.m_szName = szName;

                                    string szUrl = element.GetAttribute("url");
                                    link.m_szUrl = szUrl;

                                    string szUrlAlia = element.GetAttribute("urlalias");
                                    link.m_szUrlAlia = szUrlAlia;

                                    int iTemp = -1;
                                    // A missing or non-numeric port is stored as -1, and safeport
                                    // below is handled the same way; such links are still kept.
                                    if (!int.TryParse(element.GetAttribute("port"), out iTemp))
                                    {
                                        iTemp = -1;
                                    }
                                    link.m_iPort = iTemp;

                                    int iTemp2 = -1;
                                    if (!int.TryParse(element.GetAttribute("safeport"), out iTemp2))
                                    {
                                        iTemp2 = -1;
                                    }
                                    link.m_iSafePort = iTemp2;

                                    bool bSelect = false;
                                    string szSelect = element.GetAttribute("select");
                                    if (!string.IsNullOrEmpty(szSelect) && szSelect.Equals("1"))
                                    {
                                        bSelect = true;
                                    }
                                    link.m_bSelect = bSelect;

                                    // Only links with an id of 0 or more and a non-empty url are
                                    // kept, and a repeated id keeps the last one in the file.
                                    if (link.m_lId >= 0 && !string.IsNullOrEmpty(link.m_szUrl))
                                    {
                                        if (!dirLinkTemp.ContainsKey(link.m_lId))
                                        {
                                            dirLinkTemp.Add(link.m_lId, link);
                                        }
                                        else
                                        {
                                            dirLinkTemp[link.m_lId] = link;
                                        }
                                    }

                                }
                            }
                        }
                        // A service with no Link elements gets an empty dictionary, not null.
                        service.m_dirLinks = dirLinkTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sets select to "1" on each service whose id text equals serviceid and "0" on all the
        /// rest. An id that matches nothing leaves every service unselected. The comparison is
        /// exact text, so "7" does not match an attribute written as "07".
        /// </summary>
        public bool UpdateServiceCheck(string serviceid)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNodeList nodelist = docService.SelectNodes("holysky/Services/Service");
                        if (nodelist != null && nodelist.Count > 0)
                        {
                            foreach (XmlNode node in nodelist)
                            {
                                XmlElement element = node as XmlElement;
                                if (element != null)
                                {
                                    element.SetAttribute("select", "0");

                                    if (element.GetAttribute("id").Equals(serviceid))
                                    {
                                        element.SetAttribute("select", "1");
                                    }
                                }
                            }
                        }

                        // The file is saved even when it has no Service elements, then reloaded so
                        // g_dirServices shows the new selection.
                        docService.Save(m_szServiceFilePath);
                        LoadSeverce();
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Finds the first service with the given id and rewrites only its name and runmode;
        /// servlet attributes, select and links stay as they are. When no element has that id,
        /// nothing is saved, nothing is reloaded, and the method still returns true.
        /// </summary>
        public bool UpdateServiceInfo(MyService service)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode node = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']", service.m_lId));
                        if (node != null)
                        {
                            XmlElement element = (XmlElement)node;
                            if (element != null)
                            {
                                element.SetAttribute("name", service.m_szName);
                                // Runmode is written as its number, which is the form LoadSeverce
                                // reads back.
                                element.SetAttribute("runmode", ((int)service.m_enRunModeType).ToString());

                                docService.Save(m_szServiceFilePath);
                                LoadSeverce();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Uses the same select logic as UpdateServiceCheck, applied to the links of one service
        /// only; the links of other services keep their select flags.
        /// </summary>
        public bool UpdateLinkCheck(string serviceid, string linkid)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNodeList nodelist = docService.SelectNodes(string.Format("holysky/Services/Service[@id='{0}']/Links/Link", serviceid));
                        if (nodelist != null && nodelist.Count > 0)
                        {
                            foreach (XmlNode node in nodelist)
                            {
                                XmlElement element = node as XmlElement;
                                if (element != null)
                                {
                                    element.SetAttribute("select", "0");

                                    if (element.GetAttribute("id").Equals(linkid))
                                    {
                                        element.SetAttribute("select", "1");
                                    }
                                }
                            }
                        }

                        docService.Save(m_szServiceFilePath);
                        LoadSeverce();
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Rewrites name, url, port, urlalias and safeport of the first link matching both ids, and
        /// leaves its select flag alone. When no link matches, nothing is saved or reloaded and the
        /// result is still true.
        /// </summary>
        public bool UpdateLinkInfo(string serviceid, MyServiceLink link)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode node = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']/Links/Link[@id='{1}']", serviceid, link.m_lId));
                        if (node != null)
                        {
                            XmlElement element = (XmlElement)node;
                            if (element != null)
                            {
                                element.SetAttribute("name", link.m_szName);
                                element.SetAttribute("url", link.m_szUrl);
                                element.SetAttribute("port", link.m_iPort.ToString());
                                element.SetAttribute("urlalias", link.m_szUrlAlia);
                                // Ports are written as decimal text, so a port read as -1 because
                                // it was missing is written back as "-1".
                                element.SetAttribute("safeport", link.m_iSafePort.ToString());

                                docService.Save(m_szServiceFilePath);
                                LoadSeverce();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Appends a Service element with select "0" and an empty Links child. If the file does not
        /// exist, it is created with the holysky root and a Services element first. The id is not
        /// checked against existing services, so reusing one adds a second element, and on load the
        /// later element replaces the earlier one.
        /// </summary>
        public bool AddService(MyService service)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode servicesnode = docService.SelectSingleNode("holysky/Services");
                        if (servicesnode != null)
                        {
                            XmlElement serviceelement = docService.CreateElement("Service");
                            serviceelement.SetAttribute("id", service.m_lId.ToString());
                            serviceelement.SetAttribute("name", service.m_szName);
                            serviceelement.SetAttribute("runmode", ((int)service.m_enRunModeType).ToString());
                            // Convert.ToByte(false) is 0, so the attribute gets "0", the
                            // unselected form that LoadSeverce expects.
                            serviceelement.SetAttribute("select", Convert.ToByte(false).ToString());
                            serviceelement.SetAttribute("tradehttpservlet", service.m_szTradeHttpServlet);
                            serviceelement.SetAttribute("websocketservlet", service.m_szWebSocketServlet);
                            serviceelement.SetAttribute("helpservlet", service.m_szHelpServlet);
                            serviceelement.SetAttribute("bankservlet", service.m_szBankServlet);
                            servicesnode.AppendChild(serviceelement);

                            XmlElement linkselement = docService.CreateElement("Links");
                            serviceelement.AppendChild(linkselement);

                            // If the existing file has no Services element, nothing is appended or
                            // saved, yet LoadSeverce below still runs and the method returns true.
                            docService.Save(m_szServiceFilePath);
                        }
                    }
                }
                else
                {
                    // The config folder is created when absent so that the save below can write
                    // the new file.
                    string dir = System.IO.Path.GetDirectoryName(m_szServiceFilePath);
                    if (System.IO.Directory.Exists(dir) == false)
                    {
                        System.IO.Directory.CreateDirectory(dir);
                    }

                    XmlDocument doc = new XmlDocument();
                    // The new file is written by XmlDocument.Save, not through HSXmlCrypto, and is
                    // then read back by LoadSeverce through HSXmlCrypto.
                    doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><holysky></holysky>");

                    XmlElement serviceelement = doc.CreateElement("Service");
                    serviceelement.SetAttribute("id", service.m_lId.ToString());
                    serviceelement.SetAttribute("name", service.m_szName);
                    serviceelement.SetAttribute("runmode", ((int)service.m_enRunModeType).ToString());
                    serviceelement.SetAttribute("select", Convert.ToByte(false).ToString());
                    serviceelement.SetAttribute("tradehttpservlet", service.m_szTradeHttpServlet);
                    serviceelement.SetAttribute("websocketservlet", service.m_szWebSocketServlet);
                    serviceelement.SetAttribute("helpservlet", service.m_szHelpServlet);
                    serviceelement.SetAttribute("bankservlet", service.m_szBankServlet);

                    XmlElement linkselement = doc.CreateElement("Links");
                    serviceelement.AppendChild(linkselement);

                    XmlElement servicesnode = doc.CreateElement("Services");
                    servicesnode.AppendChild(serviceelement);

                    // Services must sit directly under holysky for the holysky/Services paths used
                    // elsewhere to find it.
                    doc.SelectSingleNode("holysky").AppendChild(servicesnode);

                    doc.Save(m_szServiceFilePath);
                }

                LoadSeverce();
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Does nothing, and still returns true, if the service or its Links element is absent. A
        /// link whose id is already present is appended as a second element, and the later one wins
        /// on load. A service with no current link gets the new one as its current link.
        /// </summary>
        public bool AddLink(string serviceid, MyServiceLink link)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode linkallnode = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']/Links", serviceid));

                        if (linkallnode != null)
                        {
                            XmlElement linkelement = docService.CreateElement("Link");
                            linkelement.SetAttribute("id", link.m_lId.ToString());
                            linkelement.SetAttribute("name", link.m_szName);
                            linkelement.SetAttribute("url", link.m_szUrl);
                            linkelement.SetAttribute("urlalias", link.m_szUrlAlia);
                            linkelement.SetAttribute("port", link.m_iPort.ToString());
                            linkelement.SetAttribute("safeport", link.m_iSafePort.ToString());
                            // Convert.ToByte of the test gives 1 when no sibling Link has
                            // select="1" and 0 otherwise; for example, the first link added to a
                            // service gets "1" and a second link gets "0".
                            linkelement.SetAttribute("select", Convert.ToByte(linkallnode.SelectSingleNode("Link[@select='1']") == null).ToString());
                            linkallnode.AppendChild(linkelement);

                            docService.Save(m_szServiceFilePath);

                            LoadSeverce();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Removes the first Service element with that id, along with its links. The file is saved
        /// and reloaded even when no such service exists, and a second element with the same id
        /// stays.
        /// </summary>
        public bool DeleteService(string serviceid)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode servicesnode = docService.SelectSingleNode("holysky/Services");
                        if (servicesnode != null)
                        {
                            XmlNode servicenode = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']", serviceid));
                            if (servicenode != null)
                            {
                                servicesnode.RemoveChild(servicenode);
                            }
                        }

                        docService.Save(m_szServiceFilePath);
                        LoadSeverce();
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }

        /// <summary>
        /// Removes the first Link with the given id under the given service. If that link was the
        /// selected one, no other link is selected in its place.
        /// </summary>
        public bool DeleteLink(string serviceid, string linkid)
        {
            bool bRet = true;
            try
            {
                if (System.IO.File.Exists(m_szServiceFilePath))
                {
                    string szXmlvalue = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
                    if (!string.IsNullOrEmpty(szXmlvalue))
                    {
                        XmlDocument docService = new XmlDocument();
                        docService.LoadXml(szXmlvalue);

                        XmlNode linkallnode = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']/Links", serviceid));

                        if (linkallnode != null)
                        {
                            XmlNode linkNode = docService.SelectSingleNode(string.Format("holysky/Services/Service[@id='{0}']/Links/Link[@id='{1}']", 
                                serviceid, 
                                linkid));

                            if (linkNode != null)
                            {
                                linkallnode.RemoveChild(linkNode);
                            }
                        }

                        // The file is saved and reloaded whether or not a link was found and
                        // removed.
                        docService.Save(m_szServiceFilePath);

                        LoadSeverce();
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Program.g_HSLog.Write(ex);
            }
            return bRet;
        }
    }
}
