/*
 * Sends HTML mail over SMTP using server, credentials and sender from GlobalInfo, renders mail
 * bodies by applying an XSLT stylesheet to an XML string, and converts objects to and from XML.
 * Both serializer helpers ask getDefaultNamespace for the namespace declared on the type, so
 * output from serializeObj reads back with deserializeObj for the same type. SendEmail and
 * GetBodyContent log failures and do not throw; the serializer helpers let exceptions through.
 */
using System;
using System.Text;
using System.Net.Mail;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Web;
using System.Net;

namespace TraderClient.librarylib
{
	public class Email
	{
        /// <summary>
        /// The two constants are the halves of an XSLT 1.0 stylesheet with one template matching
        /// the document root that emits an HTML page; markup placed between them becomes the page
        /// body.
        /// </summary>
        public const string TEMPLATE_TOP = "<?xml version=\"1.0\" encoding=\"utf-8\"?><xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\"><head></head><body style=\"font-family: Trebuchet MS, Lucida Sans Unicode, Arial, sans-serif;; font-size:12px;\">";
        public const string TEMPLATE_BOTTOM = "</body></html></xsl:template></xsl:stylesheet>";

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="receiver"></param>
        /// <param name="subject"></param>
        /// <param name="content"></param>
        /// <param name="attachmentpath"></param>
        public static void SendEmail(string receiver, string subject, string content, string attachmentpath)
        {
            try
            {
                // With no receiver, nothing is sent and nothing is logged.
                if (string.IsNullOrEmpty(receiver))
                {
                    return;
                }

                SmtpClient email = new SmtpClient();
                email.EnableSsl = GlobalInfo.g_oSmtpSSL;
                email.Host = GlobalInfo.g_oSmtpserverAddress;
                // All connection settings, including SSL and the credentials, are read on each
                // call, so changes to GlobalInfo apply to the next mail.
                email.Port = GlobalInfo.g_oSmtpserverPort; 
                //              发送模式，直接发送     
                email.DeliveryMethod = SmtpDeliveryMethod.Network;
                email.Credentials = new NetworkCredential(GlobalInfo.g_oSmtpuserName, GlobalInfo.g_oSmtppassWord);
                MailMessage emailMessage = new MailMessage();
                emailMessage.From = new MailAddress(GlobalInfo.g_oSmtpsenderAddress);
                // Addresses are separated by ';'. Empty entries, as from a trailing ';', are
                // skipped.
                string[] addrs = receiver.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string addr in addrs)
                {
                    emailMessage.To.Add(addr);
                }
                emailMessage.IsBodyHtml = true;
                emailMessage.Subject = subject;
                emailMessage.BodyEncoding = Encoding.UTF8;
                emailMessage.Priority = MailPriority.High;
                // content is taken as HTML and wrapped in a page; the body is sent as UTF-8 with
                // high priority.
                emailMessage.Body = string.Format("<html><body>{0}</body><html>", content);
                if (!string.IsNullOrEmpty(attachmentpath))
                {
                    // The attachment is read from the given file path; a missing file throws, is
                    // logged, and no mail is sent.
                    emailMessage.Attachments.Add(new Attachment(attachmentpath));
                }
                email.Send(emailMessage);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        public static string GetBodyContent(string templateXsl, string argument) {
            // Takes the stylesheet text and the XML data to transform. Returns the transformed
            // text, or an empty string when either input fails to parse or the transform fails.
            TextReader trdr = new StringReader(templateXsl);
            XslCompiledTransform xslt = new XslCompiledTransform();
            MemoryStream msResult = new MemoryStream();

            try {
                XPathDocument doc = new XPathDocument(trdr);
                xslt.Load(doc);
                XmlDocument xdoc = new XmlDocument();
                // A null resolver stops the data document from loading external resources such as
                // a DTD.
                xdoc.XmlResolver = null;
                trdr = new StringReader(argument);
                xdoc.Load(trdr);
                // The result is read back with GetBuffer, which returns the whole internal buffer;
                // bytes past the written length decode as NUL characters, which the final Replace
                // removes.
                xslt.Transform(xdoc, null, msResult);

                //修复转换中标签转换失败的问题
                StringBuilder sBuilder = new StringBuilder(HttpUtility.HtmlEncode(Encoding.UTF8.GetString(msResult.GetBuffer())));
                // Encoding and then reversing the entities restores <, >, " and &, and the second
                // "&amp;" pass also unescapes the transform's own ampersands: "a &amp; b" in the
                // output comes back as "a & b". "&nbsp;" becomes a plain space.
                return sBuilder.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&").Replace("&amp;", "&").Replace("\0", "").Replace("&nbsp;", " ").ToString();
            }
            catch (Exception e) {
                Program.g_HSLog.Write(e);
                return string.Empty;
            }
            finally {
                msResult.Close();
                msResult.Dispose();
            }

        }

        /// <summary>
        /// 序列化对象为XML字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string serializeObj<T>(T obj)
        {
            string result = string.Empty;
            string str = getDefaultNamespace(typeof(T));
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), str);
            MemoryStream stream = new MemoryStream();
            xmlSerializer.Serialize(stream, obj);
            // Serialize leaves the position at the end, so the stream is rewound before the reader
            // starts.
            stream.Position = 0;
            StreamReader strmReader = new StreamReader(stream);
            result = strmReader.ReadToEnd();
            strmReader.Close();
            return result;
        }

        /// <summary>
        /// 将XML字符串反序列化为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="str"></param>
        /// <returns></returns>
        public static T deserializeObj<T>(string str)
        {
            string ns = getDefaultNamespace(typeof(T));
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), ns);
            // The string is written with the StreamWriter's default UTF-8 encoding. Flush pushes
            // buffered characters into the stream before it is rewound; without it, Deserialize
            // would find no data. Malformed XML, or a root that does not match T, throws to the
            // caller.
            MemoryStream stream = new MemoryStream();
            StreamWriter strmWriter = new StreamWriter(stream);
            strmWriter.Write(str);
            strmWriter.Flush();
            stream.Position = 0;
            T result = (T)(xmlSerializer.Deserialize(stream));
            return result;
        }

        /// <summary>
        /// 获取类型 T 的默认命名空间
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string getDefaultNamespace(Type type)
        {
            // Returns the Namespace of the first XmlTypeAttribute on the type that has a non-empty
            // one, skipping attributes with an empty namespace. Returns null when none qualifies,
            // which XmlSerializer treats as no default namespace.
            string result = null;
            Attribute[] attrs = Attribute.GetCustomAttributes(type);

            foreach (Attribute attr in attrs)
            {
                if (attr is XmlTypeAttribute)
                {
                    XmlTypeAttribute a = attr as XmlTypeAttribute;
                    if (!string.IsNullOrEmpty(a.Namespace))
                    {
                        result = a.Namespace;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
