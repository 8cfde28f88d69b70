/*
 * Lets a trader submit a mall top-up amount and fund password as requests over the message client.
 * On load the form connects, subscribes to two server pushes and sends a check request, covering
 * the panel with an overlay until the reply arrives. That reply fills the shared
 * GlobalInfo.m_oMallMoneyInInfo with a status, a time window and a minimum amount, and stores the
 * minimum in tb_money.Tag. Every incoming message is marshalled to the UI thread and dispatched by
 * id in MsgResponse. Submit checks the input against the available amount in t_freemarge.Tag and
 * that minimum, then disables the panel until the response arrives.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using GarriRel.tool;
using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
	/// <summary>
	/// Holds the values parsed from the check reply; submit accepts a request only when Status is
	/// 1.
	/// </summary>
	public class MallMoneyInInfo
	{
		private int status;  /* 0非充值时段 1可充值 */
		private string begintime;   
		private string endtime;    
		/// <summary>
		/// Lower bound for a top-up amount; it is also copied into tb_money.Tag for validation.
		/// </summary>
		private decimal minmoney;  

		public int Status
		{
			get { return this.status;}
			set { this.status = value; }
		}
		public string Begintime
		{
			get { return this.begintime;}
			set { this.begintime = value; }
		}
		public string Endtime
		{
			get { return this.endtime;}
			set { this.endtime = value; }
		}
		public decimal Minmoney
		{
			get { return this.minmoney;}
			set { this.minmoney = value; }
		}
	}

	public class MallMoneyInForm : HSVistaForm, IFormSetting, IMessageDeal
	{
		private HSMessageClient m_oMessageClient = new HSMessageClient();
		/// <summary>
		/// Built in OnLoad and sent as Sender on every request, so the replies are routed back to
		/// this window instance.
		/// </summary>
		private string m_szIdentity = string.Empty;
		private OpaqueCommand m_Opaquecommand = null;
		/// <summary>
		/// Display templates: the first takes the begin and end times, the second takes the minimum
		/// amount.
		/// </summary>
		private static readonly string banktimsdes = "操作时段 {0}-{1}";
		private static readonly string mallmoneyminmax = "最低为{0}元，支持两位小数";
		private System.ComponentModel.IContainer components;
		private Panel p_tool;
		private TextBox tb_password;
		private Label l_password;
		private TextBox tb_money;
		private Label l_money;
		private Button b_reset;
		private Button b_commit;
		private Label l_bank_desc;
		private Label l_desc;
		private Timer timer;
		private Label l_money_notice;
		private Label label1;
		private TextBox t_freemarge;
		private Label label2;
		private Label l_money_minmax_notice;

		public MallMoneyInForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The window handle makes the identity differ between open instances of this form.
			this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
			this.m_oMessageClient.Identity = this.m_szIdentity;
			this.m_oMessageClient.MessageReceived += 
				new EventHandler<MessageEventArgs>(Message_MessageReceived);
			this.m_oMessageClient.Connect(HSMessageServer.ServerSite);

			// These two pushes are handled in MsgResponse: ValueChanged refreshes the available
			// amount and Risk_MgSetting closes the form.
			string szSign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBIZ_MSG_IDS.Risk_MgSetting, (int)enBIZ_MSG_TYPES.BIZ_MSG_TYPES_SERVERPUSH);
			this.m_oMessageClient.Subscibe(szSign);

			szSign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBIZ_MSG_IDS.ValueChanged, (int)enBIZ_MSG_TYPES.BIZ_MSG_TYPES_SERVERPUSH);
			this.m_oMessageClient.Subscibe(szSign);

			this.SetFormStyle();
			this.SetLanguage();

			// The form stays invisible until the first timer tick about 100 ms later sets it fully
			// opaque.
			this.Opacity = 0;
			this.timer.Interval = 100;
			this.timer.Start();

			this.tb_money.Focus();

			this.m_Opaquecommand = new OpaqueCommand();

			// The overlay shown by this call is removed only in the Customer_MallMoneyInCheck
			// branch of MsgResponse.
			this.RefreshMallMoneyInTimes();

			this.t_freemarge.Text = GlobalInfo.g_oTraderFundInfo.TodayCanOutMoney.ToString();
			// Text is for display; the decimal in Tag is the upper bound used by b_commit_Click
			// and is refreshed on ValueChanged.
			this.t_freemarge.Tag = GlobalInfo.g_oTraderFundInfo.TodayCanOutMoney;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			if (this.m_oMessageClient != null)
				this.m_oMessageClient.Dispose();
		}

		/// <summary>
		/// Sends a content-free check request; its reply supplies the status, time window and
		/// minimum.
		/// </summary>
		private void RefreshMallMoneyInTimes()
		{
			HSMessageStruct sendData = new HSMessageStruct();
			sendData.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enBIZ_MSG_SUBTYPES.Customer_MallMoneyInCheck, (int)enBIZ_MSG_TYPES.BIZ_MSG_TYPES_REQUEST, GlobalInfo.g_iMsgQuantity);
			sendData.Sender = this.m_szIdentity;
			sendData.Receiver = Program.g_BizComm.ServiceIdentity;
			this.m_oMessageClient.Notify(sendData.Receiver, sendData.oMessageDocument);

			this.m_Opaquecommand.ShowOpaqueLayer((Control)this.p_tool, 80, Color.Black, true);
		}

		public void SetLanguage()
		{
		}

		public void SetFormStyle()
		{
			//设置窗体双缓冲，防止重绘时闪烁  
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			//设置panel双缓冲，防止重绘时闪烁
			this.p_tool.GetType().GetProperty("DoubleBuffered",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.p_tool, true, null);

			//窗体为对话框，不能最大化最小化
			this.SetMinMaxHide();

			//背景色
			this.VistaBackColor = GlobalInfo.g_cVistaFormColor;

			//Icon
			this.Icon = GlobalInfo.CustomerMainIcon;
		}

		/// <summary>
		/// Messages that arrive while no window handle exists are dropped, because BeginInvoke
		/// needs a handle.
		/// </summary>
		public void Message_MessageReceived(object sender, MessageEventArgs e)
		{
			try
			{
				HSMessageStruct oMsgStruct = e.Message.Annex as HSMessageStruct;
				GlobalInfo.Del_MessageResponse oDelMsgResp = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
				if (this.IsHandleCreated == true)
					this.BeginInvoke(oDelMsgResp, oMsgStruct);
			}
			catch (Exception ex)
			{
				Program.g_HSLog.Write(ex);
			}
		}

		public void MsgResponse(HSMessageStruct msg)
		{
			try
			{
				switch (msg.MsgId)
				{
					case (int)enBIZ_MSG_SUBTYPES.Customer_MallMoneyIn:
						// Re-enables the panel that b_commit_Click disabled, whether the request
						// succeeded or failed.
						this.p_tool.Enabled = true;
						if (msg.MsgType == enHSMessageType.BIZ_MSG_TYPES_RESPONSE_SUCCEED)
						{
							string sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBIZ_MSG_IDS.AssetRisk, (int)enBIZ_MSG_TYPES.BIZ_MSG_TYPES_SERVERPUSH);
							HSMessageStruct output = new HSMessageStruct();
							output.Sign = sign;
							output.Sender = this.m_szIdentity;
							// Broadcasts an empty AssetRisk server-push sign to the other message
							// clients.
							this.m_oMessageClient.Broadcast(output.oMessageDocument);

							HSMessageBox.Instance().ShowDialog("商城充值申请成功");
							this.Close();
						}
						else
						{
							// Used when the failure reply carries no ErrMsg content.
							string szErrMsg = "商城充值申请失败,未知异常!";
							ErrMsg errmsg = msg.Content as ErrMsg;
							if (errmsg != null)
							{
								szErrMsg = errmsg.FormatErrMessage;
							}
							HSMessageBox.Instance().ShowDialog(szErrMsg);
						}

						this.tb_password.Text = "";
						this.tb_money.Text = "";

						break;

					case (int)enBIZ_MSG_SUBTYPES.Customer_MallMoneyInCheck:
						this.m_Opaquecommand.HideOpaqueLayer();
						if (msg.MsgType == enHSMessageType.BIZ_MSG_TYPES_RESPONSE_SUCCEED)
						{
							Dictionary<string, object> dic = msg.Content as Dictionary<string, object>;
							if (dic != null && dic.Count > 0)
							{
								// int.TryParse writes 0 on failure, so an unparseable status
								// becomes 0, which submit rejects. A missing key throws, and the
								// exception is logged.
								int status = -1;
								int.TryParse(dic[MyKeys.Mall_MoneyIn_Time_req_status].ToString(), out status);
								GlobalInfo.m_oMallMoneyInInfo.Status = status;
								GlobalInfo.m_oMallMoneyInInfo.Begintime = dic[MyKeys.Mall_MoneyIn_Time_req_sttime].ToString();
								GlobalInfo.m_oMallMoneyInInfo.Endtime = dic[MyKeys.Mall_MoneyIn_Time_req_edtime].ToString();
								decimal minmoney = 0;
								// An unparseable minimum becomes 0, which removes the lower bound
								// in submit.
								decimal.TryParse(dic[MyKeys.Mall_MoneyIn_Time_req_minmoney].ToString(), out minmoney);
								GlobalInfo.m_oMallMoneyInInfo.Minmoney = minmoney;

								// A time string that does not parse throws here, so the labels and
								// tb_money.Tag below are left unchanged.
								DateTime begintim = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + GlobalInfo.m_oMallMoneyInInfo.Begintime);
								DateTime endtim = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + GlobalInfo.m_oMallMoneyInInfo.Endtime);

								// For example, "09:00:00" and "15:00:00" produce 操作时段
								// 09:00:00-15:00:00.
								this.l_bank_desc.Text = string.Format(banktimsdes, GlobalInfo.m_oMallMoneyInInfo.Begintime, GlobalInfo.m_oMallMoneyInInfo.Endtime);
								this.l_money_minmax_notice.Text = string.Format(mallmoneyminmax, GlobalInfo.m_oMallMoneyInInfo.Minmoney);

								//tb_money 存放最小可充值金额
								tb_money.Tag = GlobalInfo.m_oMallMoneyInInfo.Minmoney;
							}
						}

						break;

					case (int)enBIZ_MSG_IDS.ValueChanged:
						if (msg.MsgType == enHSMessageType.BIZ_MSG_TYPES_SERVERPUSH)
						{
							t_freemarge.Text = GlobalInfo.g_oTraderFundInfo.TodayCanOutMoney.ToString();
							t_freemarge.Tag = GlobalInfo.g_oTraderFundInfo.TodayCanOutMoney;
						}

						break;

					case (int)enBIZ_MSG_IDS.Risk_MgSetting:
						if (msg.MsgType == enHSMessageType.BIZ_MSG_TYPES_SERVERPUSH)
						{
							this.Close();  //出金额度变化后，关闭此窗口
						}

						break;

					default: break;
				}
			}
			catch (Exception ex)
			{
				Program.g_HSLog.Write(ex);
			}
		}

		private void b_commit_Click(object sender, EventArgs e)
		{
			try
			{
				decimal idMoney = 0;
				// Text that does not parse leaves 0, which the check below rejects.
				decimal.TryParse(this.tb_money.Text, out idMoney);
				if (idMoney <= 0)
				{
					HSMessageBox.Instance().ShowDialog("充值金额有误，请输入一个正整数后提交!");
					return;
				}

				// Only the minimum length of 6 is checked here; the upper bound of 16 comes from
				// the MaxLength of tb_password.
				if (this.tb_password.Text.Trim().Length < 6)
				{
					HSMessageBox.Instance().ShowDialog("资金密码错误，请输入6~16位数字!");
					return;
				}

				// tb_money.Tag is set only by a successful check reply, so submitting before that
				// reply shows the parameter error.
				if (t_freemarge.Tag != null && tb_money.Tag != null)
				{
					decimal allout = 0;
					decimal mainout = 0;
					decimal.TryParse(t_freemarge.Tag.ToString(), out allout);
					decimal.TryParse(tb_money.Tag.ToString(), out mainout);

					if (allout <= 0)
					{
						HSMessageBox.Instance().ShowDialog("可充值金额为0！");
						return;
					}
					// A minimum above the available amount leaves no amount that could pass.
					if (mainout > allout)
					{
						HSMessageBox.Instance().ShowDialog("可充值金额剩额不足！");
						return;
					}

					// Both bounds are inclusive. With an available amount of 1000 and a minimum of
					// 100, 50 and 1000.01 are rejected, and 100 and 1000 pass.
					if (idMoney > allout || idMoney < mainout)
					{
						HSMessageBox.Instance().ShowDialog(string.Format("充值金额必须限于[{0}-{1}]",mainout, allout));
						return;
					}
				}
				else
				{
					HSMessageBox.Instance().ShowDialog("获取系统参数错误!");
					return;
				}

				if (!GlobalInfo.m_oMallMoneyInInfo.Status.Equals(1))
				{
					HSMessageBox.Instance().ShowDialog("当前不可充值，请联系客服!");
					return;
				}

				//充值时段合法性检查
				DateTime begintim = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + GlobalInfo.m_oMallMoneyInInfo.Begintime);
				DateTime endtim = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + GlobalInfo.m_oMallMoneyInInfo.Endtime);
				// Both times are taken on today's date, so a window whose begin is later than its
				// end always fails. With 22:00-02:00, 23:00 is after the end and 01:00 is before
				// the begin.
				if (DateTime.Now.ToOADate() > endtim.ToOADate() || DateTime.Now.ToOADate() < begintim.ToOADate())
				{
					HSMessageBox.Instance().ShowDialog("当前不可充值，请联系客服!");
					return;
				}

				// n2 gives two decimals with the current culture's group separators, for example
				// 1234.5 shown as 1,234.50.
				string szMsg = string.Format("请确定充值金额:{0}", idMoney.ToString("n2"));
				DialogResult dr = HSMessageBox.Instance().ShowDialog(szMsg);
				if (dr == DialogResult.OK)
				{
					HSMessageStruct sendData = new HSMessageStruct();
					sendData.Sign = string.Format(GlobalInfo.g_MsgFormat, 
						(int)enBIZ_MSG_SUBTYPES.Customer_MallMoneyIn, (int)enBIZ_MSG_TYPES.BIZ_MSG_TYPES_REQUEST, 
						GlobalInfo.g_iMsgQuantity);
					sendData.Sender = this.m_szIdentity;
					sendData.Receiver = Program.g_BizComm.ServiceIdentity;
					Dictionary<string, object> content = new Dictionary<string, object>();
					content.Add(MyKeys.Mall_MoneyIn_req_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
					content.Add(MyKeys.Mall_MoneyIn_req_money, idMoney);
					// The password is sent as the HSMD5 result of the account, an underscore and
					// the trimmed password.
					content.Add(MyKeys.Mall_MoneyIn_req_pwd,
						HSMD5.Instance().GetMD5(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount
							+ "_" + this.tb_password.Text.Trim(), 3));
					sendData.Content = content;
					this.m_oMessageClient.Notify(sendData.Receiver, sendData.oMessageDocument);

					// Disabling the panel blocks a second submit until the Customer_MallMoneyIn
					// reply re-enables it.
					this.p_tool.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Program.g_HSLog.Write(ex);
			}
		}
		/// <summary>
		/// Because KeyPreview is set, the form receives ESC before the focused control does.
		/// </summary>
		private void MoneyInOutForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)27)   //ESC
			{
				this.Close();
			}
		}

		/// <summary>
		/// Accepts digits, backspace and a single '.'; every other typed character is swallowed.
		/// </summary>
		private void tb_money_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('.'))
			{
				if (this.tb_money.Text.Contains("."))
				{
					e.Handled = true;
				}
			}
			else if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
			{
				//不可见字符有ESC(27)，退格(8)
				e.Handled = true;
			}
		}

		private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// The timer runs once: the first tick shows the form and stops the timer.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (this.Opacity < 1)
			{
				this.Opacity = 1;
				this.timer.Stop();
			}
		}

		private void tb_money_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.tb_money.Text.Length > 0)
				{
					// A leading '.' gets a 0 prefix, so ".5" becomes "0.5". Setting Text re-enters
					// this handler, and that pass changes nothing.
					if (this.tb_money.Text.Substring(0, 1).Equals("."))
					{
						this.tb_money.Text = "0" + this.tb_money.Text;
						//选中一个字符
						this.tb_money.Select(this.tb_money.Text.Length, 1);
					}
				}

				if (this.tb_money.Text.Contains("."))
				{
					int iIndex = this.tb_money.Text.IndexOf(".");
					// This trims the text to two decimals. For "12.345" the index is 2 and
					// 6-2=4>3, so the last character is dropped and the text becomes "12.34".
					if (this.tb_money.Text.Length - iIndex > 3)
					{
						this.tb_money.Text = this.tb_money.Text.Remove(this.tb_money.Text.Length - 1, 1);
						//选中一个字符
						this.tb_money.Select(this.tb_money.Text.Length, 1);
					}
				}

				if (this.tb_money.Text.Length > 0)
				{
					this.l_money_notice.Text = NumToChinese.CalculateChineseSign(Convert.ToDouble(this.tb_money.Text),
						 NumToChinese.NumLevel.Yuan, true, NumToChinese.IsStartOfTen(Convert.ToDouble(this.tb_money.Text)));
				}
				else
				{
					this.l_money_notice.Text = "";
				}
			}
			catch (Exception ex)
			{
				Program.g_HSLog.Write(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// The components container owns the timer, so the timer is disposed here.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// b_reset has no Click handler; its Cancel DialogResult closes the form when the form is
		/// shown as a dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.p_tool = new System.Windows.Forms.Panel();
			this.l_money_minmax_notice = new System.Windows.Forms.Label();
			this.t_freemarge = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.l_money_notice = new System.Windows.Forms.Label();
			this.l_desc = new System.Windows.Forms.Label();
			this.b_reset = new System.Windows.Forms.Button();
			this.b_commit = new System.Windows.Forms.Button();
			this.l_bank_desc = new System.Windows.Forms.Label();
			this.tb_password = new System.Windows.Forms.TextBox();
			this.l_password = new System.Windows.Forms.Label();
			this.tb_money = new System.Windows.Forms.TextBox();
			this.l_money = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.p_tool.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_tool
			// 
			this.p_tool.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.p_tool.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p_tool.Controls.Add(this.l_money_minmax_notice);
			this.p_tool.Controls.Add(this.t_freemarge);
			this.p_tool.Controls.Add(this.label2);
			this.p_tool.Controls.Add(this.label1);
			this.p_tool.Controls.Add(this.l_money_notice);
			this.p_tool.Controls.Add(this.l_desc);
			this.p_tool.Controls.Add(this.b_reset);
			this.p_tool.Controls.Add(this.b_commit);
			this.p_tool.Controls.Add(this.l_bank_desc);
			this.p_tool.Controls.Add(this.tb_password);
			this.p_tool.Controls.Add(this.l_password);
			this.p_tool.Controls.Add(this.tb_money);
			this.p_tool.Controls.Add(this.l_money);
			this.p_tool.Location = new System.Drawing.Point(2, 27);
			this.p_tool.Name = "p_tool";
			this.p_tool.Size = new System.Drawing.Size(384, 211);
			this.p_tool.TabIndex = 1;
			// 
			// l_money_minmax_notice
			// 
			this.l_money_minmax_notice.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(134)));
			this.l_money_minmax_notice.ForeColor = System.Drawing.Color.DimGray;
			this.l_money_minmax_notice.Location = new System.Drawing.Point(226, 58);
			this.l_money_minmax_notice.Name = "l_money_minmax_notice";
			this.l_money_minmax_notice.Size = new System.Drawing.Size(154, 22);
			this.l_money_minmax_notice.TabIndex = 20;
			this.l_money_minmax_notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// t_freemarge
			// 
			this.t_freemarge.Enabled = false;
			this.t_freemarge.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(134)));
			this.t_freemarge.Location = new System.Drawing.Point(89, 13);
			this.t_freemarge.MaxLength = 13;
			this.t_freemarge.Name = "t_freemarge";
			this.t_freemarge.Size = new System.Drawing.Size(189, 25);
			this.t_freemarge.TabIndex = 18;
			this.t_freemarge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Location = new System.Drawing.Point(6, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 12);
			this.label2.TabIndex = 19;
			this.label2.Text = "当前可用金额";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.DimGray;
			this.label1.Location = new System.Drawing.Point(-5, 171);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(395, 1);
			this.label1.TabIndex = 17;
			// 
			// l_money_notice
			// 
			this.l_money_notice.ForeColor = System.Drawing.Color.DimGray;
			this.l_money_notice.Location = new System.Drawing.Point(3, 83);
			this.l_money_notice.Name = "l_money_notice";
			this.l_money_notice.Size = new System.Drawing.Size(378, 25);
			this.l_money_notice.TabIndex = 10;
			this.l_money_notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// l_desc
			// 
			this.l_desc.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(134)));
			this.l_desc.ForeColor = System.Drawing.Color.DimGray;
			this.l_desc.Location = new System.Drawing.Point(220, 113);
			this.l_desc.Name = "l_desc";
			this.l_desc.Size = new System.Drawing.Size(154, 22);
			this.l_desc.TabIndex = 15;
			this.l_desc.Text = "6~16个字符，仅使用数字";
			this.l_desc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// b_reset
			// 
			this.b_reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.b_reset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.b_reset.Location = new System.Drawing.Point(205, 179);
			this.b_reset.Name = "b_reset";
			this.b_reset.Size = new System.Drawing.Size(60, 22);
			this.b_reset.TabIndex = 7;
			this.b_reset.Text = "取消";
			this.b_reset.UseVisualStyleBackColor = true;
			// 
			// b_commit
			// 
			this.b_commit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.b_commit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.b_commit.Location = new System.Drawing.Point(118, 179);
			this.b_commit.Name = "b_commit";
			this.b_commit.Size = new System.Drawing.Size(60, 22);
			this.b_commit.TabIndex = 6;
			this.b_commit.Text = "确认";
			this.b_commit.UseVisualStyleBackColor = true;
			this.b_commit.Click += new System.EventHandler(this.b_commit_Click);
			// 
			// l_bank_desc
			// 
			this.l_bank_desc.ForeColor = System.Drawing.Color.DimGray;
			this.l_bank_desc.Location = new System.Drawing.Point(79, 148);
			this.l_bank_desc.Name = "l_bank_desc";
			this.l_bank_desc.Size = new System.Drawing.Size(186, 22);
			this.l_bank_desc.TabIndex = 8;
			this.l_bank_desc.Text = "操作时段 00:00:00-12:00:00";
			this.l_bank_desc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tb_password
			// 
			this.tb_password.Location = new System.Drawing.Point(89, 115);
			this.tb_password.MaxLength = 16;
			this.tb_password.Name = "tb_password";
			this.tb_password.PasswordChar = '*';
			this.tb_password.Size = new System.Drawing.Size(131, 21);
			this.tb_password.TabIndex = 5;
			this.tb_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
			// 
			// l_password
			// 
			this.l_password.AutoSize = true;
			this.l_password.ForeColor = System.Drawing.Color.DimGray;
			this.l_password.Location = new System.Drawing.Point(30, 119);
			this.l_password.Name = "l_password";
			this.l_password.Size = new System.Drawing.Size(53, 12);
			this.l_password.TabIndex = 6;
			this.l_password.Text = "资金密码";
			// 
			// tb_money
			// 
			this.tb_money.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(134)));
			this.tb_money.Location = new System.Drawing.Point(89, 55);
			this.tb_money.MaxLength = 10;
			this.tb_money.Name = "tb_money";
			this.tb_money.Size = new System.Drawing.Size(131, 25);
			this.tb_money.TabIndex = 4;
			this.tb_money.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tb_money.TextChanged += new System.EventHandler(this.tb_money_TextChanged);
			this.tb_money.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_money_KeyPress);
			// 
			// l_money
			// 
			this.l_money.AutoSize = true;
			this.l_money.ForeColor = System.Drawing.Color.DimGray;
			this.l_money.Location = new System.Drawing.Point(30, 61);
			this.l_money.Name = "l_money";
			this.l_money.Size = new System.Drawing.Size(53, 12);
			this.l_money.TabIndex = 4;
			this.l_money.Text = "充值金额";
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// MallMoneyInForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(388, 240);
			this.Controls.Add(this.p_tool);
			this.KeyPreview = true;
			this.Name = "MallMoneyInForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "充值";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MoneyInOutForm_KeyPress);
			this.Controls.SetChildIndex(this.p_tool, 0);
			this.p_tool.ResumeLayout(false);
			this.p_tool.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
