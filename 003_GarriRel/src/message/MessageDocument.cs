/*
 * Carries one message: a required type code used for subscription matching, the sender's Identity,
 * a text and an attached object of any type.
 */
using System;

namespace GarriRel.message
{
    
    /// <summary>
    /// 消息文档
    /// </summary>
    public class MessageDocument
    {

        #region private field

        object m_MessageType;
        object m_Annex;
        string m_Text;
        string m_Author;

        #endregion
        #region public property

        public MessageDocument(object typeCode)
        {
            // TypeCode is fixed here; HSMessageServer matches it with Equals against each client's
            // subscriptions, so it must be non-null.
            if (typeCode == null) throw new ArgumentNullException("typeCode is empty");
            m_MessageType = typeCode;
        }

        /// <summary>
        ///  消息类型
        /// </summary>
        public object TypeCode
        {
            get { return m_MessageType; }
        }

        /// <summary>
        ///  消息发送方
        /// </summary>
        public string Author
        {
            get { return m_Author; }
            // Only code in this assembly sets it; HSMessageClient overwrites it with its own
            // Identity on every send.
            internal set { m_Author = value; }
        }

        /// <summary>
        ///  消息文本
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        ///  即将要传递的对象
        /// </summary>
        public object Annex
        {
            get { return m_Annex; }
            set { m_Annex = value; }
        }

        #endregion


    }
}
