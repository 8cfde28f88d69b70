/*
 * Wraps a MessageDocument with the routing flags that HSMessageServer.Cast reads; the same
 * instance reaches every recipient of a broadcast.
 */
using System;

namespace GarriRel.message
{
    public class MessageEventArgs:EventArgs
    {
        #region private field
        string m_Target;
        bool m_isbroad;
        bool m_iswait;
        MessageDocument m_Message;
        #endregion

        #region internal method

        /// <summary>
        /// Target and IsWaitForEnd matter only for non-broadcast sends; HSMessageClient.Notify sets
        /// them.
        /// </summary>
        internal string Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        public bool IsBroadcast
        {
            get { return m_isbroad; }
            internal set { m_isbroad = value; }
        }

        internal bool IsWaitForEnd
        {
            get { return m_iswait; }
            set { m_iswait = value; }
        }
        #endregion

        #region public method

        /// <summary>
        /// Set at construction, and all receivers share this one document.
        /// </summary>
        public MessageDocument Message
        {
            get { return m_Message; }
        }
        #endregion

        #region ctor

        public MessageEventArgs(MessageDocument message)
        {
            m_Message = message;
        }
        #endregion
 
    }
}
