/*
 * Keeps per-account local settings in an XML file laid out as ixveren/users/user, with one user
 * element per account and each setting held as an attribute. UpdateUserSystemInfo writes one
 * account. It rewrites the element whose name matches, or appends a new one, or builds a fresh
 * document when the file is absent, and then saves. LoadUserSystemInfo reads every user element
 * back into AccountLocalSystemInfo objects. Both methods store booleans as "1"/"0" and the grid
 * font as FontConverter text, so their attribute names and encodings must stay in step. Exceptions
 * are logged rather than thrown, and a failed load also deletes the file, so the next update
 * starts a new one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace TraderClient
{
    class UserSystemInfoXml
    {
        /// <summary>
        /// Returns a new instance on each call; the class has no fields, so instances share no
        /// state.
        /// </summary>
        public static UserSystemInfoXml Instance()
        {
            return new UserSystemInfoXml();
        }

        /// <summary>
        /// Writes one account's settings to filepath, creating the folder and file when they are
        /// missing. Errors never reach the caller. They go to the program log, and if they happen
        /// before Save, the file on disk is left as it was.
        /// </summary>
        public void UpdateUserSystemInfo(string filepath, AccountLocalSystemInfo userinfo)
        {
            try
            {
                
                XmlDocument xmldoc = new XmlDocument();
                if (File.Exists(filepath) == true)
                {
                    xmldoc.Load(filepath);  //打开配置文件
                    // The format string has no placeholder, so the account argument is ignored and
                    // this always selects the first ixveren/users element; the account is matched
                    // by name in the loop below.
                    XmlNode rootnode = xmldoc.SelectSingleNode(string.Format("ixveren/users", userinfo.m_szAccount)); //查找这条信息
                    if (rootnode != null) //找到用户配置项目
                    {
                        bool isaddothers = false;   //是否已找到并更新该账户的信息
                        // Every user element gets select set to 0 first, so only elements named
                        // after this account end up carrying its m_bSelect. For example, with
                        // users A and B and account B selected, A ends with select 0 and B with 1.
                        // A child without a select or name attribute throws to the outer catch,
                        // and nothing is saved.
                        foreach (XmlNode node in rootnode.ChildNodes)
                        {
                            node.Attributes["select"].Value = Convert.ToByte(false).ToString();

                            if (node.Attributes["name"].Value.Equals(userinfo.m_szAccount) == true)
                            {
                                try
                                {
                                    //安全的转换，
                                    node.Attributes["select"].Value = Convert.ToByte(userinfo.m_bSelect).ToString();
                                    node.Attributes["lastbulletinid"].Value = userinfo.m_lLastBulletinId.ToString();
                                    node.Attributes["isautolock"].Value = Convert.ToByte(userinfo.m_bIsAutoLockApp).ToString();
                                    node.Attributes["locktime"].Value = userinfo.m_lAutoLockTime.ToString();
                                    node.Attributes["isorderpreconfirm"].Value = Convert.ToByte(userinfo.m_bIsOrderPreConfirm).ToString();
                                    node.Attributes["isorderbackconfirm"].Value = Convert.ToByte(userinfo.m_bIsOrderBackConfirm).ToString();
                                    node.Attributes["isautoswitchlink"].Value = Convert.ToByte(userinfo.m_bIsAutoSwitchLink).ToString();
                                    // The font is stored as FontConverter text, which
                                    // LoadUserSystemInfo parses back with the same converter.
                                    node.Attributes["griddefaultcellfont"].Value = (new System.Drawing.FontConverter() as global::System.ComponentModel.TypeConverter).ConvertToString(userinfo.m_fGridViewDefaultCellFont);
                                    node.Attributes["hidecontract"].Value = userinfo.HideContractString;
                                    node.Attributes["logininfo"].Value = userinfo.LoginInfo;
                                    isaddothers = true;
                                }
                                catch
                                {
                                    // A failure here, such as an older element lacking
                                    // hidecontract or logininfo so that the attribute lookup is
                                    // null, drops the matching element instead of keeping it
                                    // partly rewritten. isaddothers then stays false unless
                                    // another element matched, so a complete new element is
                                    // appended below.
                                    rootnode.RemoveChild(node);
                                }
                            }
                        }

                        // Reached when no element matched by name or the match was dropped above.
                        // The new element has the same attributes as the update path plus id,
                        // which the update path never changes.
                        if (!isaddothers)
                        {
                            XmlElement node = xmldoc.CreateElement("user");  //创建节点
                            node.SetAttribute("id", userinfo.m_lId.ToString()); //设置属性
                            node.SetAttribute("name", userinfo.m_szAccount); //设置属性
                            node.SetAttribute("select", Convert.ToByte(userinfo.m_bSelect).ToString());
                            node.SetAttribute("lastbulletinid", userinfo.m_lLastBulletinId.ToString());
                            node.SetAttribute("isautolock", Convert.ToByte(userinfo.m_bIsAutoLockApp).ToString());
                            node.SetAttribute("locktime", userinfo.m_lAutoLockTime.ToString());
                            node.SetAttribute("isorderpreconfirm", Convert.ToByte(userinfo.m_bIsOrderPreConfirm).ToString());
                            node.SetAttribute("isorderbackconfirm", Convert.ToByte(userinfo.m_bIsOrderBackConfirm).ToString());
                            node.SetAttribute("isautoswitchlink", Convert.ToByte(userinfo.m_bIsAutoSwitchLink).ToString());
                            node.SetAttribute("griddefaultcellfont", (new System.Drawing.FontConverter() as global::System.ComponentModel.TypeConverter).ConvertToString(userinfo.m_fGridViewDefaultCellFont));
                            node.SetAttribute("hidecontract", userinfo.HideContractString);
                            node.SetAttribute("logininfo", userinfo.LoginInfo);
                            rootnode.AppendChild(node);
                        }
                    }

                }
                else
                {
                    string sPath = Path.GetDirectoryName(filepath);
                    if (!Directory.Exists(sPath))
                    { //判断是否存在
                        Directory.CreateDirectory(sPath); //创建新路径
                    }

                    // A missing file yields a new document with one ixveren root holding one users
                    // element for this account only.
                    xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><ixveren></ixveren>");
                    XmlElement node = xmldoc.CreateElement("user");  //创建节点
                    node.SetAttribute("id", userinfo.m_lId.ToString()); //设置属性
                    node.SetAttribute("name", userinfo.m_szAccount); //设置属性
                    node.SetAttribute("select",Convert.ToByte(userinfo.m_bSelect).ToString());
                    node.SetAttribute("lastbulletinid", userinfo.m_lLastBulletinId.ToString());
                    node.SetAttribute("isautolock", Convert.ToByte(userinfo.m_bIsAutoLockApp).ToString());
                    node.SetAttribute("locktime", userinfo.m_lAutoLockTime.ToString());
                    node.SetAttribute("isorderpreconfirm", Convert.ToByte(userinfo.m_bIsOrderPreConfirm).ToString());
                    node.SetAttribute("isorderbackconfirm", Convert.ToByte(userinfo.m_bIsOrderBackConfirm).ToString());
                    node.SetAttribute("isautoswitchlink", Convert.ToByte(userinfo.m_bIsAutoSwitchLink).ToString());
                    node.SetAttribute("griddefaultcellfont", (new System.Drawing.FontConverter() as global::System.ComponentModel.TypeConverter).ConvertToString(userinfo.m_fGridViewDefaultCellFont));
                    node.SetAttribute("hidecontract", userinfo.HideContractString);
                    node.SetAttribute("logininfo", userinfo.LoginInfo);
                    XmlElement rootnode = xmldoc.CreateElement("users");
                    rootnode.AppendChild(node);
                    // ixveren is the root loaded just above, so this lookup finds it.
                    xmldoc.SelectSingleNode("ixveren").AppendChild(rootnode);
                    //添加
                }
                // Save also runs when the file exists but has no ixveren/users node; then nothing
                // is changed and the file is rewritten as loaded.
                xmldoc.Save(filepath);
            }
            catch (Exception ex)
            {
                // Logging is the only reaction, so the caller cannot tell that the save failed.
                Program.g_HSLog.Write(ex);
                //消灭之,所有的异常
            }

        }

        /// <summary>
        /// Returns one AccountLocalSystemInfo per ixveren/users/user element, in document order. A
        /// missing file gives an empty list.
        /// </summary>
        public List<AccountLocalSystemInfo> LoadUserSystemInfo(string filepath)
        {
            List<AccountLocalSystemInfo> userinfolist = new List<AccountLocalSystemInfo>();
            try
            {
                if (File.Exists(filepath) == true)
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(filepath);  //打开配置文件
                    XmlNodeList nodelist = xmldoc.SelectNodes("ixveren/users/user");
                    foreach (XmlNode node in nodelist)
                    {
                        XmlElement ele = node as System.Xml.XmlElement;
                        AccountLocalSystemInfo userinfo = new AccountLocalSystemInfo();
                        // TryParse leaves m_lId at 0 when id is not a number.
                        long.TryParse(ele.Attributes["id"].Value, out userinfo.m_lId);
                        userinfo.m_szAccount = ele.Attributes["name"].Value;

                        //NOTE:  以下属性不是必备的，因为可能从以前升级上来，先设置为加载而已
                        if (ele.HasAttribute("lastbulletinid"))
                        {
                            // lastbulletinid is optional; when absent, the field keeps the value
                            // the new object already had.
                            long.TryParse(ele.Attributes["lastbulletinid"].Value, out userinfo.m_lLastBulletinId);
                        }

                        // Only the exact text "1" counts as true, so any other value, such as
                        // "true", reads as false. The select, isautolock, isorderpreconfirm,
                        // isorderbackconfirm, isautoswitchlink, name and griddefaultcellfont
                        // attributes are required. If one is missing, the lookup is null and
                        // control jumps to the catch.
                        if (ele.Attributes["select"].Value.Equals("1")) {
                            userinfo.m_bSelect = true;
                        }
                        else {
                            userinfo.m_bSelect = false;
                        }
                        if (ele.Attributes["isautolock"].Value.Equals("1")) {
                            userinfo.m_bIsAutoLockApp = true;
                        }
                        else {
                            userinfo.m_bIsAutoLockApp = false;
                        }
                        if (ele.HasAttribute("locktime"))
                        {
                            long.TryParse(ele.Attributes["locktime"].Value, out userinfo.m_lAutoLockTime);
                            // Non-positive or unparsable values fall back to 60. "0" and "abc"
                            // both leave TryParse with 0, which becomes 60, while "300" is kept.
                            // When locktime is absent, no fallback is applied.
                            if (userinfo.m_lAutoLockTime <= 0)
                            {
                                userinfo.m_lAutoLockTime = 60;
                            }
                        }

                        if (ele.Attributes["isorderpreconfirm"].Value.Equals("1")) {
                            userinfo.m_bIsOrderPreConfirm = true;
                        }
                        else
                        {
                            userinfo.m_bIsOrderPreConfirm = false;
                        }
                        if (ele.Attributes["isorderbackconfirm"].Value.Equals("1"))
                        {
                            userinfo.m_bIsOrderBackConfirm = true;
                        }
                        else
                        {
                            userinfo.m_bIsOrderBackConfirm = false;
                        }
                        if (ele.Attributes["isautoswitchlink"].Value.Equals("1"))
                        {
                            userinfo.m_bIsAutoSwitchLink = true;
                        }
                        else
                        {
                            userinfo.m_bIsAutoSwitchLink = false;
                        }


                        // Parses the text written by FontConverter in UpdateUserSystemInfo; text
                        // it cannot parse throws to the catch below.
                        userinfo.m_fGridViewDefaultCellFont = (System.Drawing.Font)(new System.Drawing.FontConverter() as global::System.ComponentModel.TypeConverter).ConvertFromString(ele.Attributes["griddefaultcellfont"].Value);

                        // hidecontract and logininfo are optional; when absent, the object keeps
                        // the value it already had.
                        if (ele.HasAttribute("hidecontract"))
                        {
                            userinfo.HideContractString = ele.Attributes["hidecontract"].Value;
                        }

                        if (ele.HasAttribute("logininfo"))
                        {
                            userinfo.LoginInfo = ele.Attributes["logininfo"].Value;
                        }

                        // Entries are added one at a time, so a later failing element does not
                        // remove accounts already read.
                        userinfolist.Add(userinfo);

                    }

                }
            }
            catch (Exception ex)
            {
                // On any read error the file is deleted so that the next UpdateUserSystemInfo call
                // builds a new one. Accounts parsed before the failing element stay in the
                // returned list.
                Program.g_HSLog.Write(ex);
                try
                {
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                    }
                }
                catch (Exception nex)
                {
                    // A failed delete is only logged; the partial list is still returned below.
                    Program.g_HSLog.Write(nex);
                }
                
            }
            return userinfolist;
        }
    }
}
