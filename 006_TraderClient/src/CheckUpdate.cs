/*
 * Decides whether the client needs an update by downloading a remote UpdateList.xml, comparing its
 * Version node with the local copy, and fetching AutoUpdate.exe when the two differ. CheckIsUpdate
 * drives the flow: it deletes the old updater and earlier download folders, downloads the remote
 * list into a fresh timestamped folder through DownUpdateFile, compares the lists with
 * CompareUpdateFile, and reports the outcome in a CheckUpdateResult. GetVersion reads the same
 * Version node from the local list on its own. The helpers log their exceptions and report failure
 * through return values, except DeleteFolder, whose directory listing can throw into
 * CheckIsUpdate's catch.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Xml;

namespace TraderClient
{
    class CheckUpdate
    {
        /// <summary>
        /// Returns a new instance on every call; the object holds only the three fixed names below,
        /// so instances are interchangeable.
        /// </summary>
        public static CheckUpdate Instance()
        {
            return new CheckUpdate();
        }

        /// <summary>
        /// Prefix of download folders; each check creates one named with this prefix, an underscore
        /// and a timestamp, and removes earlier ones by matching this substring.
        /// </summary>
        private string m_szUpdateTempFile = "update_download";
        /// <summary>
        /// Updater executable, stored directly under the domain path and downloaded from the update
        /// URL.
        /// </summary>
        private string m_szUpdateExeName = "AutoUpdate.exe";
        /// <summary>
        /// Version list file name, used both for the local copy under the domain path and for the
        /// remote copy.
        /// </summary>
        private string m_szUpdateXmlName = "UpdateList.xml";
        public string GetVersion()
        {
            string szVersion = "1.0.0.0";
            try
            {
                string szOldXmlFile = GlobalInfo.g_szDomainPath + m_szUpdateXmlName;
                if (File.Exists(szOldXmlFile) == true)
                {
                    XmlDocument xmldoc = new XmlDocument();//新建XML对象
                    xmldoc.Load(szOldXmlFile);//打开XML文件
                    szVersion = xmldoc.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] { ' ', '\r', '/', '\n' });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return szVersion;
        }
        /// <summary>
        /// Runs the full check against a base URL. The result defaults to UnUpdate; Update is
        /// reported only after the updater itself has also been downloaded, UnUpdate when versions
        /// match, and Exception with a message for each failing step or any thrown exception.
        /// </summary>
        public CheckUpdateResult CheckIsUpdate(string comparefileurl)
        {
            CheckUpdateResult oResult = new CheckUpdateResult();
            try
            {
                string szUrl;
                // Only backslashes are trimmed from the ends; a trailing forward slash is kept.
                szUrl = comparefileurl.Trim( new char[]{'\\'});
                oResult.m_szUpdateDownUrl = szUrl;

                string szAutoUpdatFile = GlobalInfo.g_szDomainPath + string.Format(@"\{0}", m_szUpdateExeName); ;
                // The previous updater is removed before checking, so after a failed check no
                // AutoUpdate.exe remains at that path.
                DeleteFile(szAutoUpdatFile);

                //先清除
                DeleteFolder(GlobalInfo.g_szDomainPath, m_szUpdateTempFile);
                // The suffix is local time down to milliseconds in yyyyMMddHHmmssfff form, so each
                // check uses a new folder; the result records this folder path, not a file.
                string szDownDir = GlobalInfo.g_szDomainPath + m_szUpdateTempFile + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                oResult.m_szUpdateDownloadFile = szDownDir;
                string szNewXmlFile = szDownDir + @"\" + m_szUpdateXmlName;
                string szUrlPath = szUrl + @"/" + m_szUpdateXmlName;
                if (DownUpdateFile(szUrlPath, szNewXmlFile) == true)
                {
                    string szOldXmlFile = GlobalInfo.g_szDomainPath + m_szUpdateXmlName;
                    // Codes: 1 when versions differ or no local list exists, 0 when they match, -1
                    // on an error or a missing downloaded file.
                    int iRetult = CompareUpdateFile(szOldXmlFile, szNewXmlFile);
                    if (iRetult == 1)
                    {
                        // This puts a backslash into the URL; DownUpdateFile turns every backslash
                        // into a forward slash before requesting it.
                        string szDownFile = szUrl  + @"\" + m_szUpdateExeName;
                        if (DownUpdateFile(szDownFile, szAutoUpdatFile) == true)
                        {
                            oResult.m_enCheckUpdateResult = enCheckUpdateResult.Update;
                            oResult.m_szResultMsg = "需要升级";
                        }
                        else
                        {
                            oResult.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                            oResult.m_szResultMsg = "下载升级程序失败";
                        }
                    }
                    else if (iRetult == -1)
                    {
                        oResult.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                        oResult.m_szResultMsg = "比较版本信息失败";
                    }
                    else
                    {
                        oResult.m_enCheckUpdateResult = enCheckUpdateResult.UnUpdate;
                        oResult.m_szResultMsg = "不需要升级";
                    }

                }
                else
                {
                    oResult.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                    oResult.m_szResultMsg = "下载升级配置文件失败";
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                oResult.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                oResult.m_szResultMsg = ex.Message;
            }
            return oResult;
        }

        /// <summary>
        /// Requests the URL once to check that the body is non-empty and the response declares a
        /// positive length, then downloads it again into downpath with WebClient. Returns true only
        /// after that second download completes; a response without a Content-Length (reported as
        /// -1) counts as failure. The target folder is created first so the file can be written
        /// into it.
        /// </summary>
        private bool DownUpdateFile(string updateurl, string downpath)
        {
            bool bFlag = false;
            try
            {
                updateurl = updateurl.Replace('\\', '/');
                string szDir = Path.GetDirectoryName(downpath);
                if (Directory.Exists(szDir) == false)
                {
                    Directory.CreateDirectory(szDir);
                }

                WebRequest webReq = WebRequest.Create(updateurl);
                // Timeout is in milliseconds: 180000 is three minutes.
                webReq.Timeout = 180000;
                WebResponse webRes = webReq.GetResponse();
                Stream fileStream = webRes.GetResponseStream();
                StreamReader streamReader = new StreamReader(fileStream, Encoding.Default);
                string szResult = streamReader.ReadToEnd().Trim();
           

                if (webRes.ContentLength > 0 && szResult.Length > 0)
                {
                    WebClient wc = new WebClient();
                    wc.Encoding = Encoding.UTF8;
                    wc.DownloadFile(updateurl, downpath);
                    bFlag = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return bFlag;
        }

        /// <summary>
        /// Returns an int rather than a bool so the caller can tell an error (-1) from no update
        /// (0) and update (1). Versions are compared as exact strings, not ordered, so any
        /// difference, including an older remote version, yields 1.
        /// </summary>
        private int CompareUpdateFile(string oldXmlFile, string newXmlFile)
        {
            int iret = -1;
            try
            {
                // With no local list an update is always wanted, even if the new file is missing.
                if (File.Exists(oldXmlFile) == true)
                {
                    if (File.Exists(newXmlFile) == true)
                    {
                        XmlDocument xmldocNew = new XmlDocument();
                        xmldocNew.Load(newXmlFile);
                        XmlDocument xmldocOld = new XmlDocument();
                        xmldocOld.Load(oldXmlFile);

                        string szVersionNew = xmldocNew.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] {' ','\r','/','\n'});
                        string szVersionOld = xmldocOld.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] { ' ', '\r', '/', '\n' });
                        if (szVersionOld.Equals(szVersionNew) == false)
                        {
                            iret = 1;
                        }
                        else
                        {
                            iret = 0;
                        }
                    }
                }
                else
                {
                    iret = 1;
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                iret = -1;
            }
            return iret;
        }
        /// <summary>
        /// Recursively deletes each subfolder of path whose full path contains filename; a failed
        /// delete is logged and the loop goes on, but GetDirectories itself is not guarded.
        /// </summary>
        private void DeleteFolder(string path, string filename)
        {
            string[] folder = Directory.GetDirectories(path);
            foreach (string str in folder)
            {
                if (str.Contains(filename))
                {
                    try
                    {
                        Directory.Delete(str, true);
                    }
                    catch (Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                    }
                }
            }

        }

        /// <summary>
        /// Deletes the file if present; any failure is only logged.
        /// </summary>
        private void DeleteFile(string file)
        {
            try
            {
                if (File.Exists(file) == true)
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
    /// <summary>
    /// Outcome of CheckIsUpdate: a status, a display message, and the URL and download folder the
    /// check used.
    /// </summary>
    class CheckUpdateResult
    {
        public enCheckUpdateResult m_enCheckUpdateResult = enCheckUpdateResult.UnUpdate;
        public string m_szResultMsg = string.Empty;
        public string m_szUpdateDownloadFile = string.Empty;
        public string m_szUpdateDownUrl = string.Empty;
    }
    
}
