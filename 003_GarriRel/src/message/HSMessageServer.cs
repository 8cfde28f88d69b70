/*
 * Routes messages between HSMessageClient components kept in a TerminalCollection keyed by
 * Identity. Clients call Cast with a MessageEventArgs. Broadcasts go asynchronously to each
 * subscribed client, and a targeted message goes to the one client with that Identity, either on
 * the caller's thread or asynchronously. A static shared server and a static HSLog are created on
 * first use of the type, which also starts the log's worker thread.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using GarriRel.library;

namespace GarriRel.message
{
    public class HSMessageServer : Component
    {
        #region private field
        
        private TerminalCollection m_TerminalList;
        private Form m_MainForm;
        private IContainer components;
        public static HSLog log = new HSLog();

        #endregion

        #region Global Object

        public static HSMessageServer ServerSite
        {
            get
            {
                return m_Site;
            }
        }


        /// <summary>
        /// Static initialisers run in textual order, so log exists before this instance is built.
        /// </summary>
        static HSMessageServer m_Site=new HSMessageServer();
        
        #endregion
   

        #region ctor

        public HSMessageServer() 
        {
            m_TerminalList = new TerminalCollection();

            InitializeComponent();
        }

        public HSMessageServer(IContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            m_TerminalList = new TerminalCollection();

            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region public property

        protected internal TerminalCollection TerminalList
        {
            get { return m_TerminalList; }
        }

        /// <summary>
        /// 消息管理器 Windows 窗口用来调度 Invoke 的窗口
        /// </summary>
        public Form MainForm
        {
            // Clients read this to marshal their MessageReceived handlers onto the form's thread;
            // when it is null, handlers run on thread-pool threads.
            get { return m_MainForm; }
            set { m_MainForm = value; }
        }

        #endregion

        #region help method

        /// <summary>
        /// 判断指定的标识符是否已经存在在此消息管理器中
        /// </summary>
        /// <param name="identity">标识符索引</param>
        /// <returns>true 存在 false 不存在</returns>
        public bool ContainsTerminal(string identity)
        {
            return m_TerminalList.Contains(identity);
        }

        #endregion

        #region message cast pocess

        /// <summary>
        /// 驱动信息转递处理
        /// </summary>
        internal void Cast(MessageEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            // Each asynchronous call passes the delegate itself as state, so CastingCallback can
            // call EndInvoke on it and complete the call.
            EventHandler<MessageEventArgs> action = new EventHandler<MessageEventArgs>(this.Casting);
            if (e.IsBroadcast)
            {
                foreach (HSMessageClient vItem in m_TerminalList)
                {
                    if (vItem.IsSubscibed(e.Message.TypeCode))
                        action.BeginInvoke(vItem, e, CastingCallback, action);
                }
            }
            else
            {
                // A target that is not in the list is dropped without error; a null Target makes
                // Contains throw ArgumentNullException.
                if (m_TerminalList.Contains(e.Target))
                {
                    if (e.IsWaitForEnd)
                        action.Invoke(m_TerminalList[e.Target], e);
                    else
                        action.BeginInvoke(m_TerminalList[e.Target], e, CastingCallback, action);
                }
            }
        }

        private void Casting(object sender, MessageEventArgs e)
        {
            HSMessageClient vClient = (HSMessageClient)sender;
            vClient.MessageReceive(e);
        }

        private void CastingCallback(IAsyncResult ar)
        {
            EventHandler<MessageEventArgs> vCallAction = (EventHandler<MessageEventArgs>)ar.AsyncState;
            // EndInvoke rethrows, on this callback thread, any exception raised by the receiver's
            // MessageReceive.
            vCallAction.EndInvoke(ar);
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

                //卸载所有链接
                while (TerminalList.Count != 0)
                {
                    // Each Disconnect removes its client from this list, and that is what lets the
                    // loop end.
                    TerminalList[0].Disconnect();
                }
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

    /// <summary>
    /// Keys come from Identity at insertion, so a client's Identity must not change while it is in
    /// the collection; adding a second client with the same Identity throws.
    /// </summary>
    public sealed class TerminalCollection : KeyedCollection<string, HSMessageClient>
    {
        protected override string GetKeyForItem(HSMessageClient item)
        {
            return item.Identity;
        }
    }
}
