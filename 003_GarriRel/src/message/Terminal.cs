using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GarriRel.message
{
	/// <summary>
	/// 带有实际功能的终端类，为广播消息和定向通知提供具有实际功能的对象
	/// </summary>
	[Description("终端类，为广播消息和定向通知提供具有实际功能的对象")]
	[DefaultEvent("MessageReceived")]
	[DefaultProperty("Identity")]
	[DesignerCategory("Component")]
	public class Terminal : Component
	{
		#region 成员
					
		//IContainer
		private System.ComponentModel.IContainer components;

		//标识是否已经注册到通信站
		private bool m_IsConnected;
		//标识信息
		private string m_Info;
		//通信站
		private TransferStation m_Site;
		//消息订阅列表
		private Collection<object> m_Subscription = new Collection<object>();
		//信息接收事件的键
		private static readonly object messageReceived = new object();
		#endregion

		/// <summary>
		/// 初始化 Terminal 类的新实例。
		/// </summary>
		public Terminal()
		{
			// The parameterless constructor leaves the terminal outside any container, so nothing
			// disposes it automatically.
			InitializeComponent();
		}

		/// <summary>
		/// 初始化 Terminal 类的新实例。
		/// </summary>
		/// <param name="container">一个实现 System.ComponentModel.IContainer 的对象，表示 Terminal 的容器。</param>
		public Terminal(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			container.Add(this);

			InitializeComponent();
		}

		#region 释放对象
		/// <summary>
		/// 组件设计器生成的代码
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    try
		    {
		        if( disposing )
		        {
				    if(components != null)
			            components.Dispose();
				}
				// This runs whether or not disposing is true. Afterwards no type is subscribed and
				// the station no longer lists this terminal.
				ClearSubList();
				//与通信站联系
				if (IsConnected)
				{
					Disconnect();
				}
			}
			catch
			{
				throw;
			}
			finally
			{
			    // This runs even when disconnecting throws, so the base component is always
			    // disposed.
			    base.Dispose( disposing );
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region 标识
		/// <summary>
		/// 标识
		/// </summary>
		[Description("获取或设置该终端的实例身份")]
		[Category("Behavior")]
		public string Identity
		{
			get { return m_Info; }
			set
			{
				// Identity is locked while connected because the station finds directed notes'
				// targets by this string. Renaming a listed terminal would break that lookup.
				if (!IsConnected)
				{
					m_Info = value;
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
		}
		#endregion

		#region 当前连接状态
		/// <summary>
		/// 当前连接状态
		/// </summary>
		[Category("Behavior")]
		[Description("获取一个值,指示当前终端是否已经连接到一个消息服务站")]
		public bool IsConnected
		{
			get { return m_IsConnected; }
		}
		#endregion

		#region 服务站
		/// <summary>
		/// 服务站
		/// </summary>
		[Category("Behavior")]
		[Description("获取或设置连接的消息服务站")]
		public TransferStation ServiceSite
		{
			get { return m_Site; }
			set
			{
				// Assigning null detaches the terminal. It does nothing if the terminal is already
				// detached.
				if (value == null)
				{
					Disconnect();
				}
				else
				{
					// A non-empty Identity is required before attaching. While connected,
					// assigning another station has no effect, because Connect then returns false.
					if (string.IsNullOrEmpty(m_Info))
						throw new NotImplementedException("Identity property is empty");
					Connect(value);
				}
			}
		}		
		#endregion

		#region 信息接收事件
		/// <summary>
		/// 信息接收事件
		/// </summary>
		[Category("Behavior")]
		[Description("当接收到一个消息时触发")]
		public event EventHandler<MessageEventArgs> MessageReceived
		{
			add { Events.AddHandler(messageReceived, value); }
			remove { Events.RemoveHandler(messageReceived, value); }
		}

		/// <summary>
		/// 验证发送条件
		/// </summary>
		/// <param name="identity">要验证的消息标识</param>
		protected virtual void Validate(string identity)
		{
			// Both sending paths pass the terminal's own identity, so an unset Identity surfaces
			// here as ArgumentNullException.
			if (string.IsNullOrEmpty(identity))
				throw new ArgumentNullException("identity");
			if (m_Site == null)
				throw new NotImplementedException("ServiceSite property is empty");
		}
		#endregion

		#region 广播
		/// <summary>
		/// 发送广播信息。
		/// </summary>
		/// <param name="messageDocument">广播消息内容。</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="messageDocument"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <see cref="Terminal.Identity"/> is a null reference or empty string. Use the <see cref="Terminal.Identity"/>  property to set it to a non-null or empty string.
		/// </exception>
		/// <exception cref="System.NotImplementedException">
		/// The <see cref="Terminal.ServiceSite"/> property has not been set.  Use the <see cref="Terminal.ServiceSite"/> property to set it to a <see cref="message.TransferStation"/> object.
		/// </exception>
		public void Broadcast(MessageDocument messageDocument)
		{
			if (messageDocument == null)
				throw new ArgumentNullException("messageDocument");

			Validate(m_Info);

			// Author is written into the caller's document object, so that object keeps the
			// sender's identity after the call.
			messageDocument.Author = m_Info;
			MessageEventArgs message = new MessageEventArgs(messageDocument);
			// Broadcasts carry no Target. The station delivers them to every listed terminal
			// subscribed to the document's TypeCode, this one included.
			message.IsBroadcast = true;
			OnBroadcast(message);
		}

		/// <summary>
		/// 执行广播
		/// </summary>
		protected virtual void OnBroadcast(MessageEventArgs e)
		{
			m_Site.Cast(e);
		}
		#endregion

		#region 投送
		/// <summary>
		/// 向指定的终端投送一个消息。
		/// </summary>
		/// <param name="target">消息发送的目标终端的标识。</param>
		/// <param name="messageDocument">消息内容。</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="messageDocument"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <see cref="Terminal.Identity"/> is a null reference or empty string. Use the <see cref="Terminal.Identity"/>  property to set it to a non-null or empty string.
		/// </exception>
		/// <exception cref="System.NotImplementedException">
		/// The <see cref="Terminal.ServiceSite"/> property has not been set.  Use the <see cref="Terminal.ServiceSite"/> property to set it to a <see cref="message.TransferStation"/> object.
		/// </exception>
		public void Notify(string target, MessageDocument messageDocument)
		{
			Notify(target, messageDocument, false);
		}

		/// <summary>
		/// 向指定的终端投送一个消息，并指定是否等待指定终端的处理结束才返回。
		/// </summary>
		/// <param name="target">消息发送的目标终端的标识。</param>
		/// <param name="messageDocument">消息内容。</param>
		/// <param name="waitForEnd">指定是否等待指定终端的处理结束才返回。</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="messageDocument"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <see cref="Terminal.Identity"/> is a null reference or empty string. Use the <see cref="Terminal.Identity"/>  property to set it to a non-null or empty string.
		/// </exception>
		/// <exception cref="System.NotImplementedException">
		/// The <see cref="Terminal.ServiceSite"/> property has not been set.  Use the <see cref="Terminal.ServiceSite"/> property to set it to a <see cref="message.TransferStation"/> object.
		/// </exception>
		public void Notify(string target, MessageDocument messageDocument, bool waitForEnd)
		{
			if (messageDocument == null)
				throw new ArgumentNullException("messageDocument");

			Validate(m_Info);

			messageDocument.Author = m_Info;
			MessageEventArgs message = new MessageEventArgs(messageDocument);			
			// A target that matches no listed terminal is dropped by the station without an error.
			message.Target = target;
			// With waitForEnd true the station calls the target on this thread. The wait ends once
			// the target's OnMessageReceive has queued its handlers, not when they finish.
			message.IsWaitForEnd = waitForEnd;
			OnNotify(message);
		}

		/// <summary>
		/// 执行投送
		/// </summary>
		protected virtual void OnNotify(MessageEventArgs e)
		{
			m_Site.Cast(e);
		}		
		#endregion

		#region 接收
		/// <summary>
		/// 接收消息
		/// </summary>
		internal void MessageReceive(MessageEventArgs e)
		{
			OnMessageReceive(e);
		}

		/// <summary>
		/// 执行消息接收
		/// </summary>
		protected virtual void OnMessageReceive(MessageEventArgs e)
		{
			//未连接消息服务站，或服务站所在的界面线程已经释放
			if (ServiceSite == null || (ServiceSite.MainForm != null && ServiceSite.MainForm.IsDisposed))
				return;

			//触发接收事件
			if (Events[messageReceived] != null)
			{
				// If MainForm belongs to another thread, handlers are posted to that UI thread.
				// Otherwise, including calls already on that thread or with no MainForm, they
				// start on a thread-pool thread. In both cases this method returns before the
				// handlers run.
				EventHandler<MessageEventArgs> eventHander = (EventHandler<MessageEventArgs>)Events[messageReceived];
				//判断是否可异步执行
				if (IsConnected && ServiceSite != null && ServiceSite.MainForm != null && !ServiceSite.MainForm.IsDisposed && ServiceSite.MainForm.InvokeRequired)
					ServiceSite.MainForm.BeginInvoke(eventHander, this, e);
				else
					foreach (EventHandler<MessageEventArgs> handler in eventHander.GetInvocationList())
						handler.BeginInvoke(this, e, null, null);
			}
		}

		#endregion

		#region 连接
		/// <summary>
		/// 连接到指定的通信站
		/// </summary>
		/// <param name="serviceSite">指定将要连接的通信站。</param>
		/// <returns>
		/// 成功返回 true，否则返回 false。
		/// </returns>
		/// <remarks>
		/// 若已连接则返回 false。
		/// </remarks>
		public bool Connect(TransferStation serviceSite)
		{
			// When already connected this returns false without checking serviceSite or changing
			// the station.
			if (!m_IsConnected)
			{
				if (serviceSite == null)
					throw new ArgumentNullException("serviceSite");

				m_Site = serviceSite;
				// The station is checked by identity, so each identity is listed at most once
				// through this path.
				if (!m_Site.TerminalList.Contains(this.Identity))		
					m_Site.TerminalList.Add(this);
				m_IsConnected = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 传送断开连接的请求。
		/// </summary>
		/// <returns>
		/// 如果成功断开连接则返回 true；如果连接本身已经断开，则返回 false。
		/// </returns>
		public bool Disconnect()
		{
			if (m_IsConnected)
			{
				// Removal is by reference. The station and the flag are cleared even when this
				// terminal was not listed.
				if (m_Site.TerminalList.Contains(this))
					m_Site.TerminalList.Remove(this);
				m_Site = null;
				m_IsConnected = false;
				return true;
			}
			return false;
		}
		#endregion

		#region 订阅列表

        /// <summary>
        /// 订阅指定类型的消息
        /// </summary>
        /// <param name="paraTypeCode">消息类型</param>
        public virtual void Subscibe(params object[] paraTypeCode)
        {
            // Type codes are compared with Equals, so boxed equal values, for example two boxed
            // integers 5, count as one code. Duplicates are skipped.
            foreach (object typeCode in paraTypeCode)
            {
                if (!m_Subscription.Contains(typeCode))
                {
                    m_Subscription.Add(typeCode);
                }
            }
        }

        /// <summary>
        /// 订阅指定类型的消息
        /// </summary>
        /// <param name="aryTypeCode">消息类型</param>
        public void Subscibe(IEnumerable<object> aryTypeCode)
        {
            foreach (object typeCode in aryTypeCode)
            {
                // Each element is passed separately to the params overload, so an override of that
                // overload sees every code.
                Subscibe(typeCode);
            }
        }
        
        /// <summary>
        /// 取消订阅指定类型的消息
        /// </summary>
        /// <param name="paraTypeCode">消息类型</param>
        public virtual void Unsubscibe(params object[] paraTypeCode)
        {
            foreach (object typeCode in paraTypeCode)
            {
                // Codes that are not subscribed are ignored.
                if (m_Subscription.Contains(typeCode))
                {
                    m_Subscription.Remove(typeCode);
                }
            }
        }

        /// <summary>
        /// 取消订阅指定类型的消息
        /// </summary>
        /// <param name="aryTypeCode">消息类型</param>
        public void Unsubscibe(IEnumerable<object> aryTypeCode)
        {
            foreach (object typeCode in aryTypeCode)
            {
                Unsubscibe(typeCode);
            }
        }

        /// <summary>
        /// 清空已订阅消息列表
        /// </summary>
        public virtual void ClearSubList()
        {
            // Dispose also calls this.
            m_Subscription.Clear();
        }

        /// <summary>
        /// 是否订阅了这一类型的消息
        /// </summary>
        /// <param name="typeCode">消息类型</param>
        public virtual bool IsSubscibed(object typeCode)
        {
            // The station calls this for every listed terminal on each broadcast.
            return m_Subscription.Contains(typeCode);
        }

		#endregion		
	}
}
