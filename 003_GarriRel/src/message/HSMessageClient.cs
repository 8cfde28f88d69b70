/*
 * Connects a named endpoint to an HSMessageServer and exchanges MessageDocument objects through
 * it. The server keeps the client in its terminal list under its Identity. Broadcast and Notify
 * stamp each document with that Identity and pass it to the server's Cast, which calls
 * MessageReceive on the receiving clients. Received messages raise MessageReceived, marshalled to
 * the server's MainForm thread when there is one. The subscription list decides which broadcasts
 * reach this client, and Identity must be set before connecting.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarriRel.message
{
    public class HSMessageClient : Component
    {
        #region service event

        /// <summary>
        /// Key for the MessageReceived handlers in the component's Events list; one shared key is
        /// enough because each component has its own list.
        /// </summary>
        private static readonly object messageReceived = new object();

        /// <summary>
        /// 消息接收事件
        /// </summary>
        public event EventHandler<MessageEventArgs> MessageReceived
        {
            add { base.Events.AddHandler(messageReceived, value); }
            remove { base.Events.RemoveHandler(messageReceived, value); }
        }

        #endregion

        #region priavte field

        bool m_IsConnected;
        String m_Info;
        HSMessageServer m_Site;
        Collection<object> m_Subscription;
        IContainer components;
        #endregion

        #region ctor

        public HSMessageClient()
        {
            m_Subscription = new Collection<object>();

            InitializeComponent();
        }

        public HSMessageClient(IContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            container.Add(this);

            m_Subscription = new Collection<object>();

            InitializeComponent();
        }
 
        #endregion

        #region public property

        public string Identity
        {
            get { return m_Info; }
            set
            {
                // Blocked while connected because the server's TerminalCollection keys clients by
                // Identity, and a change would leave the stored key stale.
                if (!this.IsConnected)
                    m_Info = value;
                else
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        ///  是否已经连接到信息管理器
        /// </summary>
        public bool IsConnected
        {
            get { return m_IsConnected; }
        }

        /// <summary>
        ///  指定终端连接到的传输管理器
        /// </summary>
        public HSMessageServer ServiceSite
        {
            get { return m_Site; }
            set
            {
                // Null disconnects, and a non-null site needs an Identity first. Connect ignores
                // the call while the client is already connected, so assigning a different server
                // at that point keeps the old one.
                if (value == null)
                {
                    this.Disconnect();
                }
                else
                {
                    if(string.IsNullOrEmpty(m_Info))
                    {
                        throw new NotImplementedException("Identity property is empty");
                    }

                    this.Connect(value);
                }
            }
        }

        #endregion

        #region internal method

        /// <summary>
        /// Throws if the identity is empty or no site is set, so sending before connecting fails
        /// here.
        /// </summary>
        protected virtual void Validate(string identity)
        {
            if (string.IsNullOrEmpty(identity)) throw new ArgumentNullException("identity");
            if (m_Site == null) throw new NotImplementedException("ServiceSite property is empty");
        }
 
        #endregion

        #region message transfer method

        /// <summary>
        /// 广播信息
        /// </summary>
        public void Broadcast(MessageDocument messageDocument)
        {
            if (messageDocument == null)
            {
                throw new ArgumentNullException("messageDocument");
            }

            this.Validate(m_Info);

            // Author is overwritten with this client's Identity, whatever the caller set.
            messageDocument.Author = m_Info;

            MessageEventArgs e = new MessageEventArgs(messageDocument);
            // The server delivers broadcasts to every connected client that subscribed to the
            // document's TypeCode, including this sender.
            e.IsBroadcast = true;
            OnBroadcast(e);
        }

        protected virtual void OnBroadcast(MessageEventArgs e)
        {
            m_Site.Cast(e);
        }

        /// <summary>
        ///  向指定标识符的客户端发送消息
        ///  异步委托通知
        ///  不保证接收方会收到消息
        /// </summary>
        public void Notify(string target, MessageDocument messageDocument)
        {
            Notify(target, messageDocument, false);
        }

        /// <summary>
        ///  向指定标识符的客户端发送消息
        ///  waitForEnd = true 方发送说接受方收到后才返回
        ///  waitForEnd = false 发送方立即返回
        /// </summary>
        public void Notify(string target, MessageDocument messageDocument, bool waitForEnd)
        {
            if (messageDocument == null)
            {
                throw new ArgumentNullException("messageDocument");
            }

            this.Validate(m_Info);

            messageDocument.Author = m_Info;

            MessageEventArgs e = new MessageEventArgs(messageDocument);
            e.Target = target;
            // With waitForEnd true the server calls the target's MessageReceive on this thread,
            // but that method only posts the handlers, so Notify can return before they finish. An
            // unknown target drops the message without error.
            e.IsWaitForEnd = waitForEnd;
            OnNotify(e);
        }

        protected virtual void OnNotify(MessageEventArgs e)
        {
            m_Site.Cast(e);
        }

        #endregion

        #region message receive method

        internal void MessageReceive(MessageEventArgs e)
        {
            OnMessageReceive(e);
        }

        protected virtual void OnMessageReceive(MessageEventArgs e)
        {
            // Delivery stops if this client has no site or the site's MainForm is disposed.
            if (ServiceSite == null || (ServiceSite.MainForm != null && ServiceSite.MainForm.IsDisposed))
                return;

            // The entry is null when no handler has been added, and the type test rejects null.
            if (base.Events[messageReceived] is EventHandler<MessageEventArgs>)
            {
                EventHandler<MessageEventArgs> vHandle = (EventHandler<MessageEventArgs>)base.Events[messageReceived];
                // When a MainForm exists and this is not its UI thread, the whole handler chain is
                // posted to the form, so the handlers run there in order. Otherwise each handler
                // starts separately on the thread pool, with no order between them.
                if (IsConnected && ServiceSite!=null && ServiceSite.MainForm != null &&
                    !ServiceSite.MainForm.IsDisposed && ServiceSite.MainForm.InvokeRequired)
                    ServiceSite.MainForm.BeginInvoke(vHandle, this, e);
                else
                    foreach (EventHandler<MessageEventArgs> vItem in vHandle.GetInvocationList())
                        vItem.BeginInvoke(this, e, null, null);
            }
        }

        #endregion

        #region Connect process

        /// <summary>
        ///  连接到指定管理器
        /// </summary>
        public bool Connect(HSMessageServer serviceSite)
        {
            // A second call while connected returns false and changes nothing.
            if (!m_IsConnected)
            {
                if (serviceSite == null) throw new ArgumentNullException("serviceSite");

                m_Site = serviceSite;
                // If another client already holds this Identity, this one is not added, yet it
                // still keeps the site and reports itself connected. A null Identity makes
                // Contains throw.
                if (!m_Site.TerminalList.Contains(this.Identity))
                    m_Site.TerminalList.Add(this);

                m_IsConnected = true;

                return true;
            }

            return false;
        }

        /// <summary>
        ///  断开连接
        /// </summary>
        public bool Disconnect()
        {
            if (m_IsConnected)
            {
                // Removal is by reference, so a client that Connect skipped because of a duplicate
                // Identity removes nothing.
                if (m_Site.TerminalList.Contains(this))
                    m_Site.TerminalList.Remove(this);

                m_Site = null;
                m_IsConnected = false;

                return true;
            }

            return false;
        }

        #endregion

        #region 主题相关代码

        public virtual void Subscibe(params object[] paraTypeCode)
        {
            foreach (object vTypeCode in paraTypeCode)
            {
                // Codes are compared with Equals, so equal strings or equal boxed numbers count as
                // one subscription and duplicates are ignored.
                if (!m_Subscription.Contains(vTypeCode))
                    m_Subscription.Add(vTypeCode);
            }
        }

        public void Subscibe(IEnumerable<object> aryTypeCode)
        {
            foreach (object vTypeCode in aryTypeCode)
            {
                Subscibe(vTypeCode);
            }
        }

        public virtual void Unsubscibe(params object[] paraTypeCode)
        {
            foreach (object vTypeCode in paraTypeCode)
            {
                if (m_Subscription.Contains(vTypeCode))
                    m_Subscription.Remove(vTypeCode);
            }
        }

        public void Unsubscibe(IEnumerable<object> aryTypeCode)
        {
            foreach (object vTypeCode in aryTypeCode)
            {
                Unsubscibe(vTypeCode);
            }
        }

        public virtual void ClearSubList()
        {
            m_Subscription.Clear();
        }

        public virtual bool IsSubscibed(object typeCode)
        {
            return m_Subscription.Contains(typeCode);
        }
        #endregion

        #region override method

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                // Clearing the subscriptions and disconnecting takes this client out of the
                // server's list when the component is disposed.
                ClearSubList();
                if (IsConnected)
                    this.Disconnect();
            }
            catch
            {
                throw;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Windows 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
