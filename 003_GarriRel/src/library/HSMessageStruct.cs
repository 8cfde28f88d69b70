/*
 * Holds one application message: a '|'-separated Sign string, sender and receiver names and two
 * payload objects. MsgId, MsgType and MsgQuantity parse the first three Sign fields on every read,
 * and each falls back to its initial value when its field is missing or cannot be parsed.
 * oMessageDocument wraps the object in a MessageDocument whose TypeCode is the Sign text, and
 * HSMessageServer matches that text against client subscriptions.
 */
using System;
using GarriRel.message;

namespace GarriRel.library
{
    public class HSMessageStruct
    {
        string m_szSign = string.Empty;
        public string Sign{

            get { return m_szSign; }
            set { m_szSign = value; }
        }        
        string m_szSender = string.Empty;
        public string Sender
        {

            get { return m_szSender; }
            set { m_szSender = value; }
        }
        string m_szReceiver = string.Empty;
        public string Receiver
        {

            get { return m_szReceiver; }
            set { m_szReceiver = value; }
        }
        object m_oContent = null;
        public object Content
        {
            get { return m_oContent; }
            set { m_oContent = value; }
        }

        object m_oContent_Ex = null;
        public object Content_Ex
        {
            get { return m_oContent_Ex; }
            set { m_oContent_Ex = value; }
        }

        /// <summary>
        /// Example: Sign "12|3|5" gives MsgId 12, while an empty Sign or a non-numeric first field
        /// such as "ab|3" gives -1, because the parse exception is caught.
        /// </summary>
        int m_iMsgId = -1;
        public int MsgId
        {
            get
            {
                int vMsgId = m_iMsgId;
                try
                {
                    if (Sign!=null && !string.IsNullOrEmpty(Sign))
                    {
                        string[] vTmp = Sign.Split('|');
                        if (vTmp.Length > 0)
                        {
                            vMsgId = Convert.ToInt32(vTmp[0]);
                        }
                    }
                }
                catch { }

                return vMsgId;
            }
        }

        /// <summary>
        /// Field 1 is used only when its number is a defined enHSMessageType value; otherwise, or
        /// with fewer than two fields, UnKnow is returned.
        /// </summary>
        enHSMessageType m_enType = enHSMessageType.UnKnow;
        public enHSMessageType MsgType
        {
            get
            {
                enHSMessageType vMsgType = m_enType;
                try
                {
                    if (Sign != null && !string.IsNullOrEmpty(Sign))
                    {
                        string[] vTmp = Sign.Split('|');
                        if (vTmp.Length > 1)
                        {
                            if (Enum.IsDefined(typeof(enHSMessageType), Convert.ToInt32(vTmp[1])))
                            {
                                vMsgType = (enHSMessageType)Enum.Parse(typeof(enHSMessageType), vTmp[1]);
                            }
                        }
                    }
                }
                catch { }

                return vMsgType;
            }
        }

        /// <summary>
        /// Needs at least three fields, so "12|3" gives -1.
        /// </summary>
        int m_iMsgQuantity = -1;
        public int MsgQuantity
        {
            get
            {
                int vMsgQuantity = m_iMsgQuantity;
                try
                {
                    if (Sign != null && !string.IsNullOrEmpty(Sign))
                    {
                        string[] vTmp = Sign.Split('|');
                        if (vTmp.Length > 2)
                        {
                            vMsgQuantity = Convert.ToInt32(vTmp[2]);
                        }
                    }
                }
                catch { }

                return vMsgQuantity;
            }
        }

        /// <summary>
        /// Set when the object is built; Copy does not carry it over, so a copy gets its own
        /// creation time.
        /// </summary>
        DateTime m_dtCreatTime = DateTime.Now;
        public DateTime CreatTime
        {
            get { return m_dtCreatTime; }
        }


        //返回封装过的信道对象
        public MessageDocument oMessageDocument
        {
            // A new document is built on every read, and a null Sign makes the MessageDocument
            // constructor throw.
            get
            {
                MessageDocument document = new MessageDocument(m_szSign);
                document.Annex = this;
                return document;
            }
        }

        /// <summary>
        /// 克隆此对象
        /// </summary>
        public HSMessageStruct Copy()
        {
            // The copy is shallow: Content and Content_Ex refer to the same objects as in the
            // original.
            HSMessageStruct oData = new HSMessageStruct();
            oData.m_szSign = this.m_szSign;
            oData.m_szSender = this.m_szSender;
            oData.m_szReceiver = this.m_szReceiver;
            oData.m_oContent = this.m_oContent;
            oData.m_oContent_Ex = this.m_oContent_Ex;

            return oData;
        }
    }
}
