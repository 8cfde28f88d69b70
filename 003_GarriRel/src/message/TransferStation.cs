using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace GarriRel.message
{
	/// <summary>
	/// 消息服务站，负责传递各个终端（物件和线程）之间的消息
	/// </summary>
	public class TransferStation : Component
	{
		//全局的通信站
		private static TransferStation m_Site = new TransferStation();

		/// <summary>
		/// 当前活动的（默认）的通信站
		/// </summary>
		public static TransferStation ServerSite
		{
			// This station is created once with the type. Terminals attach to it only when it is
			// assigned to ServiceSite or passed to Connect.
			get { return m_Site; }
		}

		/// <summary>
		/// 初始化 TransferStation 类的新实例。
		/// </summary>
		public TransferStation()
		{
			m_TerminalList = new TerminalCollection();
			InitializeComponent();
		}

		/// <summary>
		/// 初始化 TransferStation 类的新实例。
		/// </summary>
		/// <param name="container">一个实现 System.ComponentModel.IContainer 的对象，表示 TransferStation 的容器。</param>
		public TransferStation(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}

			m_TerminalList = new TerminalCollection();

			container.Add(this);
			InitializeComponent();
		}

		#region 对象数据
		//终端列表（Terminal 按 Identity 索引）
		protected internal sealed class TerminalCollection : System.Collections.ObjectModel.KeyedCollection<string, Terminal>
		{
			protected override string GetKeyForItem(Terminal item) { return item.Identity; }
		}
		private TerminalCollection m_TerminalList;
		//用户界面主线程的窗体
		private Form m_MainForm;
		//IContainer
		private System.ComponentModel.IContainer components;

		#endregion		

		#region 接口数据
		/// <summary>
		/// 终端列表
		/// </summary>
		protected internal TerminalCollection TerminalList
		{
			get { return m_TerminalList; }
		}		

		/// <summary>
		/// 界面线程上下文的主窗体
		/// </summary>
		[Description("获取或设置界面线程上下文的主窗体")]
		[Category("Behavior")]
		public Form MainForm
		{
			get { return m_MainForm; }
			// Handlers are posted to the thread that owns this form. With null, they start on
			// thread-pool threads.
			set { m_MainForm = value; }
		}
		#endregion

		#region 业务方法
		/// <summary>
		/// 判断是否存在指定标识的终端
		/// </summary>
		/// <param name="identity">终端的标识</param>
		/// <returns>如果存在，则返回 true；否则返回 false。</returns>
		public bool ContainsTerminal(string identity)
		{
			// The lookup is by identity string, the same key directed notes use.
			return m_TerminalList.Contains(identity);
		}

		/// <summary>
		/// 投送消息
		/// </summary>
		/// <param name="e">事件参数</param>
		internal void Cast(MessageEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			//委托对象
			EventHandler<MessageEventArgs> casting = new EventHandler<MessageEventArgs>(Casting);

			//广播
			if (e.IsBroadcast)
			{
				foreach (Terminal terminal in m_TerminalList)
				{
					if (terminal.IsSubscibed(e.Message.TypeCode))
					{
						// Each subscribed terminal gets its own thread-pool call, so the order of
						// delivery between terminals is not fixed. The delegate is passed as state
						// so the callback can end the call.
						casting.BeginInvoke(terminal, e, new AsyncCallback(CastingCallback), casting);
					}
				}
			}
			//投送
			else if (m_TerminalList.Contains(e.Target))
			{
				//排它执行
				if (e.IsWaitForEnd)
				{
					// This runs on the sender's thread and returns after the target's receive
					// method returns.
					casting.Invoke(m_TerminalList[e.Target], e);
				}
				//异步执行
				else
				{
					casting.BeginInvoke(m_TerminalList[e.Target], e, new AsyncCallback(CastingCallback), casting);
				}
			}		
		}

		/// <summary>
		/// 代理委托：投送消息至终端
		/// </summary>
		/// <param name="sender">已注册的终端</param>
		/// <param name="e">消息</param>
		private void Casting(object sender, MessageEventArgs e)
		{
			Terminal terminal = (Terminal)sender;
			terminal.MessageReceive(e);
		}

		/// <summary>
		/// 异步执行投送消息
		/// </summary>
		/// <param name="ar">异步操作的状态</param>
		private void CastingCallback(IAsyncResult ar)
		{
			EventHandler<MessageEventArgs> casting = (EventHandler<MessageEventArgs>)ar.AsyncState;
			// EndInvoke completes the asynchronous call, and an exception thrown inside Casting is
			// raised again here.
			casting.EndInvoke(ar);
		}

		#endregion

		#region 释放资源
		/// <summary>
		/// 组件设计器生成的代码
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		    // Terminals are detached whether or not disposing is true. The loop below ends only
		    // because each Disconnect removes the first terminal from the list.
		    try
		    {
		        if (disposing)
		        {
					if (components != null)
			            components.Dispose();
				}
				//终端断开连接
				while (TerminalList.Count != 0)
					TerminalList[0].Disconnect();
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
	}
}
