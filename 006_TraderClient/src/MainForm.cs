using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.library;
using GarriRel.tool;
using WebSocket4Net;

namespace TraderClient
{
    public partial class MainForm : HSVistaForm, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 全局对象
        /// </summary>
        private HSConsoleWindow m_oConsoleWindow = null;

        /// <summary>
        /// 消息控件
        /// </summary>
        private readonly GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();

        /// <summary>
        /// 本窗体唯一标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// 口号
        /// </summary>
        private string m_szSlogan = string.Empty;

        /// <summary>
        /// 本地是否主动退出
        /// </summary>
        private bool m_bIsLineOff = false;

        /// <summary>
        /// 结算是否完成
        /// </summary>
        private bool m_bIsReckonComplete = false;

        /// <summary>
        /// 开市是否完成
        /// </summary>
        private bool m_bIsOpeningComplete = false;

        /// <summary>
        /// 重连服务次数
        /// </summary>
        private int m_iReconnectServiceCount = 0;

        /// <summary>
        /// 计算器进程
        /// </summary>
        private Process m_pCalc = null;

        /// <summary>
        /// 银行页面进程
        /// </summary>
        private Process m_oBankProcess = null;

        #region[WindowForm]

        #region WinApi
        /// <summary>
        /// Win32 ShowWindow; the code passes 5 (SW_SHOW) and 9 (SW_RESTORE), either for this form
        /// after the last-login notifier or for the bank browser process window when it is already
        /// running.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Win32 SetForegroundWindow, called right after ShowWindow in both places so the shown
        /// window also becomes the active foreground window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", SetLastError = true)]
        private static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Lets timer_servertime_Tick test whether this window accepts input; while a dialog shown
        /// with ShowDialog is open, Windows Forms disables the owner, so the check returns false
        /// and the automatic bulletin dialog is not stacked on top.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool IsWindowEnabled(IntPtr hWnd);

        /// <summary>
        /// Window message and command values combined in toolStrip_tool_MouseDown to start a system
        /// window move from the toolbar.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        /// <summary>
        /// Releases the mouse capture the toolbar took on mouse-down; without this the system move
        /// started by SendMessage would not receive the drag.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        private static extern bool ReleaseCapture();

        /// <summary>
        /// Declared with plain int parameters because the only call passes small constant values
        /// and a zero lParam.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        private static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion
        #endregion

        #region[键盘鼠标钩子]

        /// <summary>
        /// 鼠标键盘钩子
        /// </summary>
        private HSLocalHook m_oHSLocalHook = null;

        /// <summary>
        /// LocalHook时间
        /// </summary>
        private DateTime m_dtLocalHookTime = DateTime.Now;
        #endregion

        #region WinInit
        public MainForm()
        {
            // Creates every designer control; it must run before the next line, which needs
            // dockPanel_main to exist.
            InitializeComponent();
            // The theme is set before any content is docked, so every dock form added later by the
            // layout methods and ShowGroupForm is drawn with it.
            dockPanel_main.Theme = new DockTheme.PlainTheme();
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Customer data, styling and captions are applied before the login dialog, so the tray
            // icon and window already carry the customer icon and fonts; the window itself stays
            // invisible because the designer sets Opacity to 0 until timer_show_Tick raises it.
            LoadCustomerInfo();
            SetFormStyle();
            SetLanguage();
            // The login dialog is modal and decides the path: OK continues into the session setup
            // below, while No or Cancel close the main form straight away.
            var loginFormDlg = new LoginForm();
            var dlgRtn = loginFormDlg.ShowDialog();
            if (dlgRtn == DialogResult.OK)
            {
                try
                {
                    // Maximized here, while still transparent, so the window appears at full size
                    // when timer_show_Tick makes it opaque.
                    WindowState = FormWindowState.Maximized;
                    // The tray context menu, holding the exit item, is attached only after a
                    // successful login.
                    notifyIcon.ContextMenuStrip = menu_notify;
                    // The identity is the form's ToString text followed by its window handle, e.g.
                    // the form text plus a handle value, which makes it differ per window; reading
                    // Handle also creates the handle, which Message_MessageReceived checks before
                    // it can BeginInvoke.
                    m_szIdentity += ToString() + Handle;
                    m_oMessageClient.Identity = m_szIdentity;
                    m_oMessageClient.ServiceSite = null;
                    // The receive handler is attached before Connect, so messages delivered as
                    // soon as the connection exists already reach MsgResponse.
                    m_oMessageClient.MessageReceived += Message_MessageReceived;
                    m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);
                    // Each subscription id is formatted from g_MsgFormat_Post with a message
                    // number and 7; the numbers subscribed here (-7, -8, 7, 8, 9, 10, 19, 20, 27,
                    // 28) are exactly the broadcast cases in MsgResponse, so a new broadcast case
                    // needs its own subscription added here as well.
                    var strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, -7, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, -8, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 7, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 8, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 9, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 10, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 19, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 20, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 27, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    strMsgId = String.Format(GlobalInfo.g_MsgFormat_Post, 28, 7);
                    m_oMessageClient.Subscibe(new object[] { strMsgId });
                    // InitServiceInfo fills cms_service with the selected service's links, which
                    // tsb_connect_info_Click and timer_reconnect_Tick later search; ClearHisData
                    // then removes the cached quote folder before fresh data is requested.
                    InitServiceInfo();
                    ClearHisData();
                    // The startup requests are sent without waiting; their replies arrive later
                    // through MsgResponse, where ids 11008, 11027 and 11028 are handled.
                    GetOtherInfoFromService();
                    // Shows the logged-in trader's name in the status strip and the selected
                    // service name on the connection button.
                    tsl_name_value.Text = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName;
                    tsb_connect_info.Text = GlobalInfo.g_oCurSelService.m_szName;
                    // One-second timer that shows server time, checks the auto-lock idle limit,
                    // toggles the password placeholder and opens a pending bulletin dialog.
                    timer_servertime.Start();
                    // Builds the dock layout; the dock forms it creates are constructed only now,
                    // after the message client is connected and the startup requests are out.
                    SetLayout();
                    // FormClosing, timer_reconnect_Tick and cms_service_ItemClicked address
                    // messages to Program.g_SocketConnect.ServiceIdentity, so this object is
                    // created here as part of setup.
                    Program.g_SocketConnect = new SocketConnect();
                    // The 1 ms interval makes the timer fire as soon as the message loop runs
                    // after Load, and its handler reveals the window and stops itself.
                    timer_show.Start();
                    // Installing the hook last also resets m_dtLocalHookTime, so auto-lock idle
                    // time is counted from the end of setup rather than from process start.
                    AddLocalHook();
                }
                catch (Exception ex)
                {
                    // Any failure during setup disposes the message client and only logs the
                    // exception; the form itself stays open.
                    if (m_oMessageClient != null)
                    {
                        m_oMessageClient.Dispose();
                    }
                    Program.g_HSLog.Write(ex);
                }
                finally { }
            }
            else if (dlgRtn == DialogResult.No || dlgRtn == DialogResult.Cancel)
            {
                // Closing from Load after a refused login goes through FormClosing, where
                // m_bIsLogin is expected to be false, so only the cleanup part runs.
                Close();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing picks one of four paths for a logged-in session: a silent exit after a
            // forced drop, a restart prompt after the reckon-complete or opening-complete status,
            // or a confirmation prompt that can cancel the close.
            try
            {
                // When the login never succeeded or MsgResponse case -8 already cleared
                // m_bIsLogin, no service message or prompt is needed and the handler goes straight
                // to cleanup.
                if (GlobalInfo.g_oLoginInfo.m_bIsLogin)
                {
                    // Nothing is sent when MsgResponse case -8 set m_bIsLineOff or when
                    // Program.g_bExceptionExit is set; the close continues without a prompt.
                    if (m_bIsLineOff || Program.g_bExceptionExit)
                    { }
                    else if (m_bIsReckonComplete)
                    {
                        // Sends message 10002 to the business service and then to the socket
                        // connection service before asking about a restart; each message gets a
                        // fresh HSMessageStruct with this form as sender.
                        HSMessageStruct msgObj = new HSMessageStruct();
                        msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                        msgObj.Sender = this.m_szIdentity;
                        msgObj.Receiver = Program.g_BizComm.ServiceIdentity;
                        m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                        msgObj = new HSMessageStruct();
                        msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                        msgObj.Sender = this.m_szIdentity;
                        msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                        m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                        // OK sets Program.g_bRestart; Cancel does not set e.Cancel in this branch,
                        // so the form closes either way and the choice only decides whether a
                        // restart is requested.
                        DialogResult dlgRtn = MessageBoxEx.Show(this, "结算完毕,需重启客户端!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (dlgRtn == DialogResult.OK)
                        {
                            Program.g_bRestart = true;
                        }
                    }
                    else if (m_bIsOpeningComplete)
                    {
                        // Same sequence as the reckon branch, reached when case 10 saw status 2,
                        // but the socket connection service is notified before the business
                        // service.
                        HSMessageStruct msgObj = new HSMessageStruct();
                        msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                        msgObj.Sender = this.m_szIdentity;
                        msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                        m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                        msgObj = new HSMessageStruct();
                        msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                        msgObj.Sender = this.m_szIdentity;
                        msgObj.Receiver = Program.g_BizComm.ServiceIdentity;
                        m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                        DialogResult dlgRtn = MessageBoxEx.Show(this, "开市准备完毕,需重启客户端!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (dlgRtn == DialogResult.OK)
                        {
                            Program.g_bRestart = true;
                        }
                    }
                    else
                    {
                        // The prompt asks about a restart instead of an exit when
                        // Program.g_bRestart was already set before this close.
                        string szTip = "您确定要退出应用程序?";
                        if (Program.g_bRestart)
                        {
                            szTip = "你确定要重启应用程序?";
                        }
                        DialogResult dlgRtn = MessageBoxEx.Show(this, szTip, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dlgRtn == DialogResult.OK)
                        {
                            // On OK only the business service receives message 10002, and the
                            // thread then sleeps one second before the cleanup below disposes the
                            // message client that carries it.
                            HSMessageStruct msgObj = new HSMessageStruct();
                            msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                            msgObj.Sender = this.m_szIdentity;
                            msgObj.Receiver = Program.g_BizComm.ServiceIdentity;
                            m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            // Cancelling clears any pending restart as well as the close, so a
                            // later ordinary close is not turned into a restart.
                            Program.g_bRestart = false;
                            e.Cancel = true;
                        }
                    }
                }
                // The cleanup runs for every close that was not cancelled, logged in or not, and
                // each step checks its own object before acting.
                if (!e.Cancel)
                {
                    // Saves the local system settings, then stops both timers so no later tick
                    // touches the client or controls during disposal.
                    MyCustomXml.Instance().UpdateSystem();
                    timer_servertime.Stop();
                    timer_show.Stop();
                    if (m_oMessageClient != null)
                    {
                        m_oMessageClient.Dispose();
                    }
                    notifyIcon.Dispose();
                    // The hook exists only after a successful login, hence the null check before
                    // stopping it.
                    if (m_oHSLocalHook != null)
                    {
                        m_oHSLocalHook.Stop();
                    }
                    // Child processes started from the toolbar are killed only if they were
                    // started and are still running; HasExited avoids calling Kill on a process
                    // that already ended.
                    if (m_oBankProcess != null && !m_oBankProcess.HasExited)
                    {
                        m_oBankProcess.Kill();
                    }
                    if (m_pCalc != null && !m_pCalc.HasExited)
                    {
                        m_pCalc.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during closing are logged and do not stop the form from closing unless
                // e.Cancel was already set.
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region[Method]
        /// <summary>
        /// 从服务端获取相关信息
        /// </summary>
        private void GetOtherInfoFromService()
        {

            // Sends six requests to the business service, each signed with g_MsgFormat, its id, 1
            // and g_iMsgQuantity: 10110 and 15261 carry an empty Contract_id list, 13009 carries
            // no content, and 11008, 11027 and 11028 carry the trader's m_lDid.
            HSMessageStruct msgObj = new HSMessageStruct();
            msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, 10110, 1, GlobalInfo.g_iMsgQuantity);
            msgObj.Sender = m_szIdentity;
            msgObj.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirContent_1 = new Dictionary<string, object>();
            // An empty ArrayList is sent under Contract_id, so the request names no particular
            // contract.
            dirContent_1.Add(MyKeys.Contract_id, new ArrayList());
            msgObj.Content = dirContent_1;
            m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
            HSMessageStruct msgObj1 = new HSMessageStruct();
            msgObj1.Sign = String.Format(GlobalInfo.g_MsgFormat, 13009, 1, GlobalInfo.g_iMsgQuantity);
            msgObj1.Sender = m_szIdentity;
            msgObj1.Receiver = Program.g_BizComm.ServiceIdentity;
            m_oMessageClient.Notify(msgObj1.Receiver, msgObj1.oMessageDocument);
            HSMessageStruct msgObj5 = new HSMessageStruct();
            msgObj5.Sign = String.Format(GlobalInfo.g_MsgFormat, 15261, 1, GlobalInfo.g_iMsgQuantity);
            msgObj5.Sender = m_szIdentity;
            msgObj5.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirContent_5 = new Dictionary<string, object>();
            dirContent_5.Add(MyKeys.Contract_id, new ArrayList());
            msgObj5.Content = dirContent_5;
            m_oMessageClient.Notify(msgObj5.Receiver, msgObj5.oMessageDocument);

            //行情状态
            HSMessageStruct msgObj2 = new HSMessageStruct();
            // The reply to 11008 is handled in MsgResponse, where it sets the market status label
            // and records the starting g_iMarketStatus without any close logic.
            msgObj2.Sign = String.Format(GlobalInfo.g_MsgFormat, 11008, 1, GlobalInfo.g_iMsgQuantity);
            msgObj2.Sender = m_szIdentity;
            msgObj2.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirContent = new Dictionary<string, object>();
            dirContent.Add(MyKeys.MarketStatus_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgObj2.Content = dirContent;
            m_oMessageClient.Notify(msgObj2.Receiver, msgObj2.oMessageDocument);
            //公告数据
            HSMessageStruct msgObj3 = new HSMessageStruct();
            // The reply to 11027 is compared in MsgResponse with the last bulletin id stored for
            // the account to decide whether the bulletin button shows new.
            msgObj3.Sign = String.Format(GlobalInfo.g_MsgFormat, 11027, 1, GlobalInfo.g_iMsgQuantity);
            msgObj3.Sender = m_szIdentity;
            msgObj3.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirContent1 = new Dictionary<string, object>();
            dirContent1.Add(MyKeys.Bulletin_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgObj3.Content = dirContent1;
            m_oMessageClient.Notify(msgObj3.Receiver, msgObj3.oMessageDocument);
            //获取银行信息
            HSMessageStruct msgObj4 = new HSMessageStruct();
            // MsgResponse case 11028 reads GlobalInfo.g_dtBankInfor rather than the reply content,
            // so that table has to be filled by the time this reply arrives.
            msgObj4.Sign = String.Format(GlobalInfo.g_MsgFormat, 11028, 1, GlobalInfo.g_iMsgQuantity);
            msgObj4.Sender = m_szIdentity;
            msgObj4.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirContent2 = new Dictionary<string, object>();
            dirContent2.Add(MyKeys.BankInfo_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgObj4.Content = dirContent2;
            m_oMessageClient.Notify(msgObj4.Receiver, msgObj4.oMessageDocument);
        }

        /// <summary>
        /// 清除缓存数据
        /// </summary>
        private void ClearHisData()
        {
            try
            {
                // The path is g_szDomainPath with quote appended directly, so g_szDomainPath is
                // expected to end with a path separator.
                string szHisQuotePath = GlobalInfo.g_szDomainPath + "quote";
                if (Directory.Exists(szHisQuotePath))
                {
                    // A recursive delete removes the cached quote folder with all its files;
                    // failures such as a locked file are logged and startup continues.
                    Directory.Delete(szHisQuotePath, true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 布局设置_默认布局
        /// </summary>
        private void ShowDefaultLayout()
        {
            try
            {
                // The dock panel is hidden while the old forms are closed and the new ones docked,
                // so the intermediate states are not drawn.
                dockPanel_main.Visible = false;
                CloseAllDockForm();
                // Docks the forms in a fixed order: fund and quote list on the left, then hold
                // totals, hold, limit, open, close and warning forms as tabs along the bottom.
                TraderFundForm traderFundForm = new TraderFundForm();
                traderFundForm.Show(dockPanel_main, DockState.DockLeft);
                QuoteListForm quoteListForm = new QuoteListForm();
                quoteListForm.Show(dockPanel_main, DockState.DockLeft);
                HoldOrderTotalForm totalHoldOrderForm = new HoldOrderTotalForm();
                totalHoldOrderForm.Show(dockPanel_main, DockState.DockBottom);
                totalHoldOrderForm.Show(dockPanel_main, DockState.DockBottom);
                HoldOrderForm holdOrderForm = new HoldOrderForm();
                holdOrderForm.Show(dockPanel_main, DockState.DockBottom);
                LimitOrderForm limitOrderForm = new LimitOrderForm();
                limitOrderForm.Show(dockPanel_main, DockState.DockBottom);
                OpenOrderForm openOrderForm = new OpenOrderForm();
                openOrderForm.Show(dockPanel_main, DockState.DockBottom);
                CloseOrderForm closeOrderForm = new CloseOrderForm();
                closeOrderForm.Show(dockPanel_main, DockState.DockBottom);
                WarnForm warnForm = new WarnForm();
                warnForm.Show(dockPanel_main, DockState.DockBottom);

                // The dock panel reads a portion above 1 as pixels and one of 1 or less as a
                // fraction, so the left area is 380 px wide and the bottom area takes a quarter of
                // the panel height.
                dockPanel_main.DockLeftPortion = 380;
                dockPanel_main.DockBottomPortion = 0.25;
                // Activating the hold totals form and then the fund form puts each in front in its
                // own pane, leaving the fund form as the last activated content.
                totalHoldOrderForm.Activate();
                traderFundForm.Activate();

                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType == 3)
                {
                    tsb_switchorder.Visible = false;
                }
                else
                {
                    tsb_switchorder.Visible = false;
                }

                // Shows the rebuilt layout and returns focus to the main window.
                dockPanel_main.Visible = true;
                Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 关闭所有Dockform
        /// </summary>
        private void CloseAllDockForm()
        {
            try
            {
                // The count is taken once and Contents[0] is closed that many times, since each
                // Close removes the content from the collection and moves the next one to index 0.
                int iCount = dockPanel_main.Contents.Count;
                while (iCount > 0)
                {
                    if (dockPanel_main.Contents[0] is DockContent)
                    {
                        DockContent dockContent = dockPanel_main.Contents[0] as DockContent;
                        dockContent.Close();
                    }
                    iCount--;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化服务连接菜单
        /// </summary>
        private void InitServiceInfo()
        {
            try
            {
                // Without a selected service the connection menu stays empty.
                if (GlobalInfo.g_oCurSelService != null)
                {

                    // Adds one item per link of the selected service, named tsmi_link_ plus the
                    // link id; the Tag holds a MyServiceLink that the click, check-mark and
                    // reconnect code read back by type and id.
                    foreach (long key in GlobalInfo.g_oCurSelService.m_dirLinks.Keys)
                    {
                        MyServiceLink myServiceLink = GlobalInfo.g_oCurSelService.m_dirLinks[key];
                        ToolStripMenuItem tsmiLink = new ToolStripMenuItem();
                        tsmiLink.Name = String.Format("tsmi_link_{0}", myServiceLink.m_lId);
                        tsmiLink.Text = myServiceLink.m_szName;
                        tsmiLink.Tag = myServiceLink.Copy();
                        cms_service.Items.Add(tsmiLink);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置布局
        /// </summary>
        private void SetLayout()
        {
            try
            {
                // The saved custom layout file wins; if it is missing or fails to load,
                // ShowLayout_System tries the shipped layout and then the coded default.
                bool bIsShowCustom = false;
                if (File.Exists(GlobalInfo.g_szDefaultLayoutXml_Custom))
                {
                    dockPanel_main.Visible = false;
                    CloseAllDockForm();

                    try
                    {
                        // LoadFromXml calls InitDockForm for every persisted content string;
                        // contents it could not rebuild come back as bare DockContent placeholders
                        // and are collected after loading.
                        DeserializeDockContent deserializeDockContent = new DeserializeDockContent(InitDockForm);
                        dockPanel_main.LoadFromXml(GlobalInfo.g_szDefaultLayoutXml_Custom, deserializeDockContent);
                        List<DockContent> listDockForm = new List<DockContent>();
                        foreach (DockContent dockContent in dockPanel_main.Contents)
                        {
                            // The exact type name is compared, so only plain DockContent
                            // placeholders match and real form subclasses are kept.
                            if (dockContent.GetType().Name.Equals("DockContent"))
                            {
                                listDockForm.Add(dockContent);
                            }
                        }
                        // The placeholders are closed in a second loop because closing them inside
                        // the first foreach would change Contents while it is being enumerated.
                        foreach (DockContent dockContent in listDockForm)
                        {
                            dockContent.Close();
                        }

                        bIsShowCustom = true;
                    }
                    catch
                    { }

                    // The dock panel is shown again whether the load succeeded or the exception
                    // was swallowed.
                    dockPanel_main.Visible = true;
                }

                if (!bIsShowCustom)
                {
                    ShowLayout_System();
                }
                else
                {
                    // After a custom layout only the first chart is opened; chart forms are not
                    // restored from XML because InitDockForm turns them into placeholders.
                    ShowFirstChartForm();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置布局
        /// </summary>
        private void ShowLayout_System()
        {
            try
            {
                // Same load-and-prune steps as SetLayout, but reading the shipped
                // g_szDefaultLayoutXml; if that file is missing or fails, ShowDefaultLayout builds
                // the layout in code.
                bool bIsShowCustom = false;
                if (File.Exists(GlobalInfo.g_szDefaultLayoutXml))
                {
                    dockPanel_main.Visible = false;
                    CloseAllDockForm();

                    try
                    {
                        DeserializeDockContent deserializeDockContent = new DeserializeDockContent(InitDockForm);
                        dockPanel_main.LoadFromXml(GlobalInfo.g_szDefaultLayoutXml, deserializeDockContent);
                        List<DockContent> listDockForm = new List<DockContent>();
                        foreach (DockContent dockContent in dockPanel_main.Contents)
                        {
                            if (dockContent.GetType().Name.Equals("DockContent"))
                            {
                                listDockForm.Add(dockContent);
                            }
                        }
                        foreach (DockContent dockContent in listDockForm)
                        {
                            dockContent.Close();
                        }

                        bIsShowCustom = true;
                    }
                    catch
                    { }

                    dockPanel_main.Visible = true;
                }

                if (!bIsShowCustom)
                {
                    ShowDefaultLayout();
                }

                // Runs after either the file layout or the coded layout, so a chart is opened in
                // both cases.
                ShowFirstChartForm();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 依据配置显示第一个图表窗体
        /// </summary>
        private void ShowFirstChartForm()
        {
            try
            {
                // Activates the first content whose exact type name is TraderFundForm, if one is
                // docked.
                foreach (DockContent content in dockPanel_main.Contents)
                {
                    if (content.GetType().Name.Equals("TraderFundForm"))
                    {
                        content.Activate();
                        break;
                    }
                }

                // Picks the first contract in list order that the account has not hidden and whose
                // m_iRights_Show equals 1, and opens only that chart; e.g. when contracts A and B
                // both qualify, only A's chart is shown.
                ContractArrayList listContract = GlobalInfo.g_oContractList.CopyLock();
                if (listContract.Count > 0)
                {
                    bool bIsShow = false;
                    foreach (ContractInfo info in listContract)
                    {
                        if (!GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(info.GetIdentity()) && info.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            ShowChartForm(info.Copy());
                            bIsShow = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示图表窗体
        /// </summary>
        private void ShowChartForm(ContractInfo info)
        {
            try
            {
                // A null contract does nothing.
                if (info != null)
                {
                    // An open form whose tab text equals the contract name is reused: it is moved
                    // to the first tab of its pane and activated instead of opening a second chart
                    // for the same contract.
                    bool bIsFound = false;
                    foreach (IDockContent content in dockPanel_main.Contents)
                    {
                        Control ctrlForm = content as Control;
                        if (ctrlForm is DockContent)
                        {
                            DockContent dockContent = ctrlForm as DockContent;
                            if (dockContent.TabText != null && dockContent.TabText.Equals(info.m_szName))
                            {
                                dockContent.Pane.SetContentIndex(dockContent, 0);
                                dockContent.Activate();
                                bIsFound = true;
                                break;
                            }
                        }
                    }
                    if (!bIsFound)
                    {
                        try
                        {
                            // Otherwise a new chart form for the contract is docked as a document,
                            // moved to the first tab and activated; a failure here is logged and
                            // the pruning below still runs.
                            Chart_All_Form chartForm_Commodity = new Chart_All_Form(info);
                            chartForm_Commodity.Show(dockPanel_main, DockState.Document);
                            chartForm_Commodity.Pane.SetContentIndex(chartForm_Commodity, 0);
                            chartForm_Commodity.Activate();
                        }
                        catch (Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }


                    // Then closes at most one other chart, the first chart form in Contents whose
                    // tab text differs from this contract; e.g. with charts A and B open and A
                    // first, showing C closes A and leaves B and C.
                    int i = 0;
                    while (dockPanel_main.Contents.Count > 0 && i < dockPanel_main.Contents.Count)
                    {
                        if (dockPanel_main.Contents[i] is DockContent)
                        {
                            DockContent dockContent = dockPanel_main.Contents[i] as DockContent;
                            if (dockContent is Chart_All_Form && dockContent.TabText != null && !dockContent.TabText.Equals(info.m_szName))
                            {
                                dockContent.Close();
                                break;
                            }
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始Dockform
        /// </summary>
        private IDockContent InitDockForm(string str)
        {
            // Layout deserialization callback: str is the persisted type string, and a fresh empty
            // DockContent is returned when it names a chart form or the type cannot be resolved,
            // which SetLayout and ShowLayout_System then close as placeholders.
            DockContent dockContent = new DockContent();
            // Chart forms are not rebuilt from the layout file; ShowFirstChartForm opens a chart
            // after loading instead.
            if (!str.Contains("Chart_All_Form"))
            {
                // Type.GetType resolves a name without assembly only for types in the calling
                // assembly or the core library, so the persisted string must be resolvable that
                // way.
                Type formType = Type.GetType(str);
                if (formType != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor; forms
                    // implementing IFormSetting get their style applied before the dock panel
                    // shows them.
                    object formObj = Activator.CreateInstance(formType);
                    if (formObj != null)
                    {
                        dockContent = formObj as DockContent;
                        IFormSetting formSetting = formObj as IFormSetting;
                        if (formSetting != null)
                        {
                            formSetting.SetFormStyle();
                        }
                    }
                }
            }
            return dockContent;
        }
        #endregion

        #region[Event]

        /// <summary>
        /// 显示窗体
        /// </summary>
        private void timer_show_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Opacity <= 1.0)
                {
                    // The window was kept fully transparent through Load and login; setting
                    // Opacity to 1.0 reveals it, and stopping the timer makes this block run once.
                    Opacity = 1.0;
                    Focus();
                    timer_show.Stop();
                    // The last-login notifier is shown only when both the previous login time and
                    // the previous IP are known.
                    if (!String.IsNullOrEmpty(GlobalInfo.g_oLoginInfo.m_szPreLoginTime) && !String.IsNullOrEmpty(GlobalInfo.g_oLoginInfo.m_szPreLoginIp))
                    {
                        HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                        oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                        Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                        Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                        if (imgBg != null && imgClose != null)
                        {
                            // Pure blue (0, 0, 255) is passed as the color key for both bitmaps;
                            // when either image is missing the notifier is shown without the
                            // custom background and close button.
                            oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                            oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                        }
                        String szMsg = String.Format("上次登录时间:{0} \r\n\r\n上次登录IP:{1}", GlobalInfo.g_oLoginInfo.m_szPreLoginTime, GlobalInfo.g_oLoginInfo.m_szPreLoginIp);
                        oHSTaskbarNotifier.Show("登录提醒", szMsg, 500, 10000, 500);
                        // After the notifier is shown, the main window is shown with command 5 and
                        // made the foreground window.
                        ShowWindow(Handle, 5);
                        SetForegroundWindow(Handle);
                    }

                    // When the login result flags m_iIsFocusModifyPassWord as 1, a modal password
                    // change dialog opens before the user can work in the main window.
                    if (GlobalInfo.g_oLoginInfo.m_iIsFocusModifyPassWord == 1)
                    {
                        ModifyPassWordForm modifyPassWordForm = new ModifyPassWordForm();
                        modifyPassWordForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 重新连接时间到时，重新连接
        /// </summary>
        private void timer_reconnect_Tick(object sender, EventArgs e)
        {
            try
            {
                // With auto-switch enabled the tick moves to another link of the selected service
                // by simulating a click on its connection menu item; with it disabled, message -9
                // goes to the socket connection service, the same message sent when the current
                // link is picked again from the menu.
                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoSwitchLink)
                {
                    m_iReconnectServiceCount++;
                    if (m_iReconnectServiceCount >= 1)
                    {
                        // GetNextLinkId chooses the target; each menu item whose tagged link has
                        // that id gets a simulated click, which makes the link current, sends -10
                        // and resets m_iReconnectServiceCount to 0.
                        long lNextLinkid = GlobalInfo.g_oCurSelService.GetNextLinkId();
                        foreach (ToolStripItem tsItem in cms_service.Items)
                        {
                            if (tsItem.Tag != null && tsItem.Tag is MyServiceLink)
                            {
                                MyServiceLink myServiceLink = tsItem.Tag as MyServiceLink;
                                if (lNextLinkid == myServiceLink.m_lId)
                                {
                                    cms_service_ItemClicked(this, new ToolStripItemClickedEventArgs(tsItem));
                                }
                            }
                        }
                    }
                    else
                    {
                        HSMessageStruct msgObj = new HSMessageStruct();
                        msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, -9, 1, GlobalInfo.g_iMsgQuantity);
                        msgObj.Sender = m_szIdentity;
                        msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                        m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                    }
                }
                else
                {
                    HSMessageStruct msgObj = new HSMessageStruct();
                    msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, -9, 1, GlobalInfo.g_iMsgQuantity);
                    msgObj.Sender = m_szIdentity;
                    msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                    m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            // The next interval is a random whole number of seconds from 5 to 59 (Random.Next
            // excludes its upper bound), e.g. Next returning 17 gives 17000 ms; the timer is then
            // stopped, so it runs again only after case -7 reports another Closed state.
            timer_reconnect.Interval = new Random().Next(5, 60) * 1000;
            timer_reconnect.Stop();
        }

        /// <summary>
        /// 监听消息
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                // Only WM_COPYDATA (0x004A) is handled here; every other message goes to the base
                // implementation.
                switch (m.Msg)
                {
                    case 0x004A:
                        // The lParam is marshalled into CopyDataStruct, and the reply is 1 when
                        // this window is logged in and the sent text equals this executable's
                        // path, an underscore and the logged-in account, otherwise 0; e.g. a
                        // sender passing the same exe path plus _1001 gets 1 only from the window
                        // logged in as account 1001.
                        CopyDataStruct copyData = new CopyDataStruct();
                        copyData = (CopyDataStruct)m.GetLParam(copyData.GetType());
                        String strAppPath = String.Format("{0}_{1}", Application.ExecutablePath, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);
                        if (GlobalInfo.g_oLoginInfo.m_bIsLogin && strAppPath.Equals(copyData.m_szContent))
                        {
                            m.Result = new IntPtr(1);
                        }
                        else
                        {
                            m.Result = new IntPtr(0);
                        }
                        break;
                    default:
                        base.DefWndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting Members
        /// <summary>
        /// 设置多语
        /// </summary>
        public void SetLanguage()
        {
            if (!string.IsNullOrEmpty(GlobalInfo.CustomInfo.m_szMemberName) && GlobalInfo.CustomInfo.m_szMemberName.Length > 0)
            {
            }
            // The tray icon tooltip takes the window caption text.
            this.notifyIcon.Text = this.Text;
        }

        /// <summary>
        /// 设置窗体风格
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on user painting with double buffering for the form itself to reduce flicker
            // when the layout is rebuilt.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property of Control, so reflection with NonPublic and
            // Instance flags is used to enable it on the dock panel and both lock panels.
            dockPanel_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dockPanel_main, true, null);
            p_lock.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_lock, true, null);
            p_lock_picture.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_lock_picture, true, null);
            // The maximum size is the working area, which excludes the taskbar, so a maximized
            // window does not cover it.
            Rectangle rectWork = SystemInformation.WorkingArea;
            this.MaximumSize = new Size(rectWork.Width, rectWork.Height);
            // The toolbar renderer uses the configured Vista form color, the same color applied to
            // the form and message boxes below.
            HSWindowsVistaRenderer HSobj = new HSWindowsVistaRenderer(true, GlobalInfo.g_cVistaFormColor);
            toolStrip_tool.Renderer = HSobj;

            //Status按钮
            tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect");
            tsb_noticemsg_info.Image = Program.g_Picture.GetPNG("status_message");
            tsb_noticemsg_info.Image = Program.g_Picture.GetPNG("status_message");
            // The customer icon replaces the designer icon on both the window and the tray, and
            // the tray icon becomes visible here, before login.
            this.Icon = GlobalInfo.CustomerMainIcon;
            notifyIcon.Icon = GlobalInfo.CustomerMainIcon;
            notifyIcon.Visible = true;
            //Tool按钮
            pb_help.Image = Program.g_Picture.GetPNG("menu_help");
            tsb_about.Image = Program.g_Picture.GetPNG("menu_about");
            tsb_modify_pw.Image = Program.g_Picture.GetPNG("menu_password");
            tsb_login_out.Image = Program.g_Picture.GetPNG("menu_loginout");
            tsddb_his_query.Image = Program.g_Picture.GetPNG("menu_hisquery");
            tsddb_goods.Image = Program.g_Picture.GetPNG("menu_warehousereceipt_manager");
            tsb_summary_report.Image = Program.g_Picture.GetPNG("menu_report");
            tsb_bulletin.Image = Program.g_Picture.GetPNG("menu_bulletin");
            tsb_moneyinout.Image = Program.g_Picture.GetPNG("menu_moneyinout");
            tsddb_layout.Image = Program.g_Picture.GetPNG("menu_layout");
            tsb_systemsetting.Image = Program.g_Picture.GetPNG("menu_systemsetting");
            tsb_lock.Image = Program.g_Picture.GetPNG("menu_lock");
            tsb_calc.Image = Program.g_Picture.GetPNG("menu_calc");
            tsb_delivery_search.Image = Program.g_Picture.GetPNG("menu_delivery");
            tsb_schedule_search.Image = Program.g_Picture.GetPNG("menu_schedulsearch");
            tsb_switchorder.Image = Program.g_Picture.GetPNG("menu_switchorder");
            // The same color and icon are set as globals for HSMessageBox, so message boxes opened
            // later match this window.
            VistaBackColor = GlobalInfo.g_cVistaFormColor;
            HSMessageBox.GlobleBackColor = GlobalInfo.g_cVistaFormColor;
            HSMessageBox.GlobleFormIcon = GlobalInfo.CustomerMainIcon;
            // Lock screen images replace the designer resources at runtime.
            p_lock_picture.BackgroundImage = Program.g_Picture.GetPNG("login_lock_bg");
            b_login.Image = Program.g_Picture.GetPNG("login_button_bg");

            pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about1");
            // The four status value labels keep size 9 bold but switch to the configured custom
            // font family.
            tsl_name_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9F, FontStyle.Bold);
            tsl_curbalance_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9F, FontStyle.Bold);
            tsl_floatpl_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9F, FontStyle.Bold);
            tsl_risk_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9F, FontStyle.Bold);
            dockPanel_main.Font = GlobalInfo.g_fSystemCustomFont;
        }
        #endregion

        #region[IMessageDeal]

        /// <summary>
        /// Matches MsgResponse so it can be queued to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void Del_MessageReceived(GarriRel.library.HSMessageStruct msg);

        /// <summary>
        /// Called by the message client, not necessarily on the UI thread; the message is taken
        /// from Annex and queued with BeginInvoke to MsgResponse, so controls are touched only on
        /// the UI thread.
        /// </summary>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = (HSMessageStruct)(e.Message.Annex);
                Del_MessageReceived del_MsgRcvd = MsgResponse;
                // BeginInvoke needs a window handle; messages arriving before the handle exists
                // are dropped rather than queued.
                if (this.IsHandleCreated)
                {
                    BeginInvoke(del_MsgRcvd, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                // Dispatches on MsgId; the small and negative ids are broadcasts subscribed in
                // MainForm_Load, the ids above 11000 are replies to GetOtherInfoFromService, and
                // each case also checks MsgType so a message of the other type with the same id is
                // ignored.
                switch (msg.MsgId)
                {
                    // Connection state change, carried as ConnectStateChangeEventArgs with a
                    // WebSocket state.
                    case -7:
                        {
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                ConnectStateChangeEventArgs csceArgs = msg.Content as ConnectStateChangeEventArgs;
                                if (csceArgs != null)
                                {
                                    // Closed: shows the disconnected icon, plays connect.wav with
                                    // argument 3, and starts the reconnect timer only while logged
                                    // in and not closing for the reckon or opening status.
                                    if (csceArgs.State == WebSocketState.Closed)
                                    {
                                        tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect_no");
                                        String szUnconnectSound = String.Format("{0}{1}", GlobalInfo.g_szDomainPath, "sound\\connect.wav");
                                        HSSoundPlayer.PlaySound(szUnconnectSound, 3);
                                        if (GlobalInfo.g_oLoginInfo.m_bIsLogin && !m_bIsReckonComplete && !m_bIsOpeningComplete)
                                        {
                                            timer_reconnect.Start();
                                        }
                                    }
                                    else if (csceArgs.State == WebSocketState.Open)
                                    {
                                        // Open: restores the connected icon, plays unconnect.wav,
                                        // stops reconnecting and resets the interval to one second
                                        // and the switch counter, so the next drop retries after
                                        // one second.
                                        tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect");
                                        String szUnconnectSound = String.Format("{0}{1}", GlobalInfo.g_szDomainPath, "sound\\unconnect.wav");
                                        HSSoundPlayer.PlaySound(szUnconnectSound, 1);
                                        timer_reconnect.Stop();
                                        timer_reconnect.Interval = 1000;
                                        m_iReconnectServiceCount = 0;
                                    }
                                }
                            }
                            break;
                        }
                    // Session ended by the server; handled once, because m_bIsLogin is cleared
                    // first.
                    case -8:
                        {
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                if (GlobalInfo.g_oLoginInfo.m_bIsLogin)
                                {
                                    // Clearing m_bIsLogin stops this case from running again and
                                    // makes FormClosing skip its service messages and prompts;
                                    // m_bIsSessionFailure records the cause globally.
                                    GlobalInfo.g_oLoginInfo.m_bIsLogin = false;
                                    GlobalInfo.m_bIsSessionFailure = true;
                                    // A minimized window is restored so the modal prompt can be
                                    // seen.
                                    if (WindowState == FormWindowState.Minimized)
                                    {
                                        WindowState = FormWindowState.Normal;
                                    }
                                    // Shows the server's formatted error text when the content is
                                    // an ErrMsg, otherwise a generic session error; OK requests a
                                    // restart, and in both cases m_bIsLineOff is set before Close
                                    // so FormClosing exits silently.
                                    ErrMsg msgErr = (msg.Content as ErrMsg);
                                    if (msgErr != null)
                                    {
                                        DialogResult dlgRtn = MessageBoxEx.Show(this, msgErr.FormatErrMessage + "\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                        if (dlgRtn == DialogResult.OK)
                                        {
                                            Program.g_bRestart = true;
                                        }
                                    }
                                    else
                                    {
                                        DialogResult dlgRtn = MessageBoxEx.Show(this, "会话异常!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                        if (dlgRtn == DialogResult.OK)
                                        {
                                            Program.g_bRestart = true;
                                        }
                                    }
                                    m_bIsLineOff = true;
                                    Close();
                                }
                            }
                            break;
                        }
                    case 7:
                        {
                            //限价委托成交
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // Shows a trade notifier built from the LimitOrderTradeInfo
                                // content.
                                ShowNotifyForm_LimitOrderDeal(msg.Content as LimitOrderTradeInfo);
                            }
                            break;
                        }
                    case 8:
                        {
                            //占仓通知
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // Shows a notifier for the ZhanCangInfo content, titled by its
                                // type.
                                ShowNotifyForm_ZhanCang(msg.Content as ZhanCangInfo);
                            }
                            break;
                        }
                    case 9:
                        {
                            //公告通知
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // The bulletin button switches to its animated image and the
                                // pending flag is set only when the bulletin form is not already
                                // open; the news notifier is shown in either case, and the flag
                                // later makes timer_servertime_Tick open the bulletin dialog.
                                if (!GlobalInfo.g_bIsShowBulletinForm)
                                {
                                    tsb_bulletin.Image = Program.g_Picture.GetGif("menu_bulletin_new");
                                    GlobalInfo.g_IsHasNewBulletin = true;
                                }
                                ShowNotifyForm_News(msg.Content as NewsInfo);
                            }
                            break;
                        }
                    case 10:
                        {
                            //市场状态
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // Every status broadcast refreshes the label, using the name from
                                // dir_MarketStatusType or the raw status number, followed by the
                                // trade date in brackets.
                                MarketStatusInfo obj = msg.Content as MarketStatusInfo;
                                if (obj != null)
                                {
                                    if (GlobalInfo.dir_MarketStatusType.ContainsKey(obj.m_iStatus))
                                    {
                                        this.tsl_marketstatus.Text = String.Format("{0}【{1}】", GlobalInfo.dir_MarketStatusType[obj.m_iStatus], obj.m_szTradeDate);
                                    }
                                    else
                                    {
                                        this.tsl_marketstatus.Text = String.Format("{0}【{1}】", obj.m_iStatus, obj.m_szTradeDate);
                                    }
                                    // A change is acted on only when a previous status is known
                                    // (not -1) and differs: status 10 sets m_bIsReckonComplete and
                                    // status 2 sets m_bIsOpeningComplete, and both close the form
                                    // so FormClosing takes its restart branch; e.g. a move from 1
                                    // to 10 closes, while 10 arriving with the stored status still
                                    // -1 only updates the label.
                                    if (GlobalInfo.g_iMarketStatus != -1 && obj.m_iStatus != GlobalInfo.g_iMarketStatus)
                                    {
                                        GlobalInfo.g_iMarketStatus = obj.m_iStatus;
                                        if (obj.m_iStatus == 10)
                                        {
                                            if (WindowState == FormWindowState.Minimized)
                                            {
                                                WindowState = FormWindowState.Normal;
                                            }
                                            m_bIsReckonComplete = true;
                                            Close();
                                        }
                                        else if (obj.m_iStatus == 2)
                                        {
                                            if (WindowState == FormWindowState.Minimized)
                                            {
                                                WindowState = FormWindowState.Normal;
                                            }
                                            m_bIsOpeningComplete = true;
                                            Close();
                                        }
                                    }
                                    // The latest status is recorded whether or not it was
                                    // compared.
                                    GlobalInfo.g_iMarketStatus = obj.m_iStatus;
                                }
                            }
                            break;
                        }
                    case 19:
                        {
                            //告警通知 
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // Shows the warning title and content in a notifier.
                                ShowNotifyForm_Warn(msg.Content as NoticeMsg);
                            }
                            break;
                        }
                    case 20:
                        {
                            //资金变动推送
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // A TraderFundInfo broadcast refreshes the balance, floating
                                // profit and risk labels through UpdateFundsInfo.
                                TraderFundInfo obj = msg.Content as TraderFundInfo;
                                if (obj != null)
                                {
                                    UpdateFundsInfo(obj.Copy());
                                }
                            }
                            break;
                        }
                    case 27:
                        {
                            //出入金通知
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // A MoneyInoutInfo broadcast shows a funds change notifier.
                                MoneyInoutInfo obj = msg.Content as MoneyInoutInfo;
                                if (obj != null)
                                {
                                    ShowNotifyForm_MoneyInout(obj);
                                }
                            }
                            break;
                        }
                    case 28:
                        {
                            //显示合约图表
                            if (msg.MsgType == enHSMessageType.hsMSG_Broadcast)
                            {
                                // A ContractInfo broadcast opens or activates that contract's
                                // chart through ShowChartForm.
                                ContractInfo obj = msg.Content as ContractInfo;
                                if (obj != null)
                                {
                                    ShowChartForm(obj);
                                }
                            }
                            break;
                        }
                    case 11008:
                        {
                            //市场状态
                            if (msg.MsgType == enHSMessageType.hsResponse)
                            {
                                // Reply to the startup request: sets the label and g_iMarketStatus
                                // without the close logic of case 10, so the status present at
                                // login never closes the form.
                                MarketStatusInfo obj = msg.Content as MarketStatusInfo;
                                if (obj != null)
                                {
                                    if (GlobalInfo.dir_MarketStatusType.ContainsKey(obj.m_iStatus))
                                    {
                                        this.tsl_marketstatus.Text = String.Format("{0}【{1}】", GlobalInfo.dir_MarketStatusType[obj.m_iStatus], obj.m_szTradeDate);
                                    }
                                    else
                                    {
                                        this.tsl_marketstatus.Text = String.Format("{0}【{1}】", obj.m_iStatus, obj.m_szTradeDate);
                                    }
                                    GlobalInfo.g_iMarketStatus = obj.m_iStatus;
                                }
                            }
                            break;
                        }
                    case 11027:
                        {
                            //公告数据
                            if (msg.MsgType == enHSMessageType.hsResponse)
                            {
                                // The reply is a dictionary; if its Bulletin_Info_id parses as a
                                // long greater than the last bulletin id stored for the account,
                                // the bulletin button shows new; e.g. stored 41 and reply 42
                                // lights it, reply 41 does not.
                                MyDictionary<string, object> obj = msg.Content as MyDictionary<string, object>;
                                if (obj != null)
                                {
                                    if (obj.ContainsKey(MyKeys.Bulletin_Info_id))
                                    {
                                        long l = -1;
                                        if (long.TryParse(obj[MyKeys.Bulletin_Info_id].ToString(), out l))
                                        {
                                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId < l)
                                            {
                                                if (!GlobalInfo.g_bIsShowBulletinForm)
                                                {
                                                    tsb_bulletin.Image = Program.g_Picture.GetGif("menu_bulletin_new");
                                                    GlobalInfo.g_IsHasNewBulletin = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case 11028:
                        {
                            //银行信息
                            if (msg.MsgType == enHSMessageType.hsResponse)
                            {
                                // This case reads the shared bank table GlobalInfo.g_dtBankInfor,
                                // not the reply content.
                                if (GlobalInfo.g_dtBankInfor != null)
                                {
                                    if (GlobalInfo.g_dtBankInfor.Rows.Count > 0)
                                    {
                                        DataRow[] drbank = GlobalInfo.g_dtBankInfor.Select("signStatus='2' and bcode in('CHANPAY','EPAY')");
                                        if (drbank != null && drbank.Length > 0)
                                        {
                                            tsb_moneyinout.Visible = true;
                                        }
                                        else
                                        {
                                            tsb_moneyinout.Visible = true;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region[Panel事件]
        private void toolStrip_tool_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging by the toolbar moves the window only when it is not maximized, and only on
            // a single click so a double click does not start a move.
            if (WindowState != FormWindowState.Maximized)
            {
                if (e.Clicks == 1)
                {
                    // 移动无窗体的窗体
                    // 产生标题栏被按下的效果
                    ReleaseCapture();
                    // After releasing capture, WM_SYSCOMMAND with SC_MOVE plus HTCAPTION (0xF012)
                    // hands the drag to the system move loop as if the title bar were pressed.
                    SendMessage(this.Handle, WM_SYSCOMMAND, HTCAPTION + SC_MOVE, 0);
                }
            }
        }
        private void ts_status_Paint(object sender, PaintEventArgs e)
        {
            // With the system renderer, clipping to one pixel less in width and two in height
            // leaves the last column and the bottom two rows of the status strip unpainted.
            ToolStrip toolStrip = sender as ToolStrip;
            if (toolStrip.RenderMode == ToolStripRenderMode.System)
            {
                Rectangle rect = new Rectangle(0, 0, ts_status.Width - 1, ts_status.Height - 2);
                e.Graphics.SetClip(rect);
            }
        }
        private void ts_status1_Paint(object sender, PaintEventArgs e)
        {
            // Same clipping for the right-hand status strip.
            ToolStrip toolStrip = sender as ToolStrip;
            if (toolStrip.RenderMode == ToolStripRenderMode.System)
            {
                Rectangle rect = new Rectangle(0, 0, ts_status1.Width - 1, ts_status1.Height - 2);
                e.Graphics.SetClip(rect);
            }
        }
        private void toolStrip_tool_Paint(object sender, PaintEventArgs e)
        {
            // Draws the slogan near the right end using an estimate of 9 px per character: x =
            // width - 50 - 9 * length and y = half height - 10; e.g. a width of 993 and a
            // 6-character slogan give x = 993 - 50 - 54 = 889.
            if (!String.IsNullOrEmpty(m_szSlogan) && m_szSlogan.Length > 0)
            {
                e.Graphics.DrawString(m_szSlogan, new Font(this.Font, FontStyle.Underline), new SolidBrush(Color.WhiteSmoke), new PointF(toolStrip_tool.Width - 50 - m_szSlogan.Length * 9, toolStrip_tool.Height / 2 - 10));
            }
        }
        private void ScrollingText_TextClicked(object sender, EventArgs args)
        {
        }
        private void toolStrip_tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Dispatches on the clicked item's Name; items that match no name fall through to
                // the last branch, which opens the dock form named by the item's Tag.
                if (e.ClickedItem.Name.Equals("tsb_modify_pw"))
                {
                    ModifyPassWordForm modifyPassWordForm = new ModifyPassWordForm();
                    modifyPassWordForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_summary_report"))
                {
                    // This named branch runs before the Tag fallback, so the summary report opens
                    // as a modal dialog and its Tag is not used for docking.
                    SummaryReport_Form summaryReportForm = new SummaryReport_Form();
                    summaryReportForm.ShowDialog();
                }
                else if (e.ClickedItem.Name.Equals("tsb_login_out"))
                {
                    Close();
                }
                else if (e.ClickedItem.Name.Equals("tsb_about"))
                {
                    try
                    {
                        // Process.Start with a URL opens it through the shell; failures are
                        // logged.
                        Process.Start(GlobalInfo.g_szCompanyUrl);
                    }
                    catch (Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                    }
                }
                else if (e.ClickedItem.Name.Equals("tsb_bulletin"))
                {
                    // The button icon is reset and the pending flag cleared before the dialog
                    // opens, so timer_servertime_Tick does not reopen it while it is shown.
                    this.tsb_bulletin.Image = Program.g_Picture.GetPNG("menu_bulletin");
                    GlobalInfo.g_IsHasNewBulletin = false;
                    BulletinInfoForm bulletinInfoForm = new BulletinInfoForm();
                    bulletinInfoForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_moneyinout"))
                {
                    // With at least one row whose signStatus is '2', the bcode in row 0 decides
                    // the page: SEB uses the bank page in HSBrowser.exe, BAOFOO, CHANPAY, EPAY and
                    // HFBANK use the in-app WebForm, and any other code uses HSBrowser.exe.
                    DataRow[] drbank = GlobalInfo.g_dtBankInfor.Select("signStatus='2'");
                    if (drbank != null && drbank.Length > 0)
                    {
                        string szbcode = GlobalInfo.g_dtBankInfor.Rows[0]["bcode"].ToString();
                        if (szbcode == "SEB")
                        {
                            // HSBrowser.exe is looked up relative to the current directory; when
                            // it is absent nothing is opened.
                            if (File.Exists("HSBrowser.exe"))
                            {
                                // A single bank browser process is kept: while it runs its window
                                // is restored (9), shown (5) and brought forward instead of
                                // starting a second one.
                                if (m_oBankProcess == null || m_oBankProcess.HasExited)
                                {
                                    String szUrl = "";
                                    // The URL appends the session to the bank link and the current
                                    // tick count as r, so each opened URL differs.
                                    szUrl = String.Format("{0}{1}&r={2}",
                                        GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Bank,
                                        GlobalInfo.g_oLoginInfo.m_szSession,
                                        DateTime.Now.Ticks);
                                    Rectangle rectWork = SystemInformation.WorkingArea;
                                    // Centers an 850 by 550 window in the working area, clamped at
                                    // 0; e.g. a 1920 by 1040 area gives left 535 and top 245.
                                    Int32 i32Left = (rectWork.Width - 850) / 2;
                                    if (i32Left < 0)
                                    {
                                        i32Left = 0;
                                    }
                                    Int32 i32Top = (rectWork.Height - 550) / 2;
                                    if (i32Top < 0)
                                    {
                                        i32Top = 0;
                                    }
                                    m_oBankProcess = new Process();
                                    m_oBankProcess.StartInfo.FileName = "HSBrowser.exe";
                                    // The browser gets one comma-joined argument list: URL, the
                                    // clicked button's text, left, top, width and height.
                                    m_oBankProcess.StartInfo.Arguments = String.Format("{0},{1},{2},{3},{4},{5}", szUrl, e.ClickedItem.Text, i32Left, i32Top, 850, 550);
                                    // EnableRaisingEvents must be true for Exited to fire;
                                    // BankProcess_Exit then broadcasts a message to subscribers.
                                    m_oBankProcess.EnableRaisingEvents = true;
                                    m_oBankProcess.Exited += new EventHandler(BankProcess_Exit);
                                    m_oBankProcess.Start();
                                }
                                else
                                {
                                    ShowWindow(m_oBankProcess.MainWindowHandle, 9);
                                    ShowWindow(m_oBankProcess.MainWindowHandle, 5);
                                    SetForegroundWindow(m_oBankProcess.MainWindowHandle);
                                }
                            }
                        }
                        else
                        {
                            if (GlobalInfo.g_dtBankInfor.Columns.Contains("bcode"))
                            {
                                string bcode = GlobalInfo.g_dtBankInfor.Rows[0]["bcode"].ToString();
                                if (bcode == "BAOFOO" || bcode == "CHANPAY" || bcode == "EPAY"||bcode=="HFBANK")
                                {
                                    // The fund page URL carries the session, the client ticket,
                                    // the account, the did and the name converted by
                                    // GlobalFunc.String2Unicode as query parameters.
                                    String szTicket = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket;
                                    String szAccount = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount;
                                    String szDid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid.ToString();
                                    String szName = GlobalFunc.String2Unicode(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName);
                                    String szLink = string.Format("{0}?sid={1}&skey={2}&userVal={3}&fid={4}&userName={5}",
                                        GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_FundOutIn,
                                        GlobalInfo.g_oLoginInfo.m_szSession,
                                        szTicket,
                                        szAccount,
                                        szDid,
                                        szName);
                                    // The web form is modal and takes the main window's icon.
                                    WebForm webForm = new WebForm(szLink);
                                    webForm.Icon = this.Icon;
                                    webForm.ShowDialog();
                                }
                                else
                                {
                                    // Same launch-or-activate logic as the SEB branch, using the
                                    // bank link.
                                    if (File.Exists("HSBrowser.exe"))
                                    {
                                        if (m_oBankProcess == null || m_oBankProcess.HasExited)
                                        {
                                            String szUrl = "";
                                            szUrl = String.Format("{0}{1}&r={2}",
                                                GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Bank,
                                                GlobalInfo.g_oLoginInfo.m_szSession,
                                                DateTime.Now.Ticks);
                                            Rectangle rectWork = SystemInformation.WorkingArea;
                                            Int32 i32Left = (rectWork.Width - 850) / 2;
                                            if (i32Left < 0)
                                            {
                                                i32Left = 0;
                                            }
                                            Int32 i32Top = (rectWork.Height - 550) / 2;
                                            if (i32Top < 0)
                                            {
                                                i32Top = 0;
                                            }
                                            m_oBankProcess = new Process();
                                            m_oBankProcess.StartInfo.FileName = "HSBrowser.exe";
                                            m_oBankProcess.StartInfo.Arguments = String.Format("{0},{1},{2},{3},{4},{5}", szUrl, e.ClickedItem.Text, i32Left, i32Top, 850, 550);
                                            m_oBankProcess.EnableRaisingEvents = true;
                                            m_oBankProcess.Exited += new EventHandler(BankProcess_Exit);
                                            m_oBankProcess.Start();
                                        }
                                        else
                                        {
                                            ShowWindow(m_oBankProcess.MainWindowHandle, 9);
                                            ShowWindow(m_oBankProcess.MainWindowHandle, 5);
                                            SetForegroundWindow(m_oBankProcess.MainWindowHandle);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a signed row, a papers_type column decides: ID card or passport
                        // types get the in-app fund page, other types the bank browser, with the
                        // type read from row 0.
                        if (GlobalInfo.g_dtBankInfor.Columns.Contains("papers_type"))
                        {
                            enPapersType enType = (enPapersType)Convert.ToInt32(GlobalInfo.g_dtBankInfor.Rows[0]["papers_type"].ToString());
                            if (enType == enPapersType.Idcard || enType == enPapersType.Passport)
                            {
                                String szTicket = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket;
                                String szAccount = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount;
                                String szDid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid.ToString();
                                String szName = GlobalFunc.String2Unicode(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName);
                                String szLink = string.Format("{0}?sid={1}&skey={2}&userVal={3}&fid={4}&userName={5}",
                                    GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_FundOutIn,
                                    GlobalInfo.g_oLoginInfo.m_szSession,
                                    szTicket,
                                    szAccount,
                                    szDid,
                                    szName);
                                WebForm webForm = new WebForm(szLink);
                                webForm.Icon = this.Icon;
                                webForm.ShowDialog();
                            }
                            else
                            {
                                if (File.Exists("HSBrowser.exe"))
                                {
                                    if (m_oBankProcess == null || m_oBankProcess.HasExited)
                                    {
                                        String szUrl = "";
                                        szUrl = String.Format("{0}{1}&r={2}",
                                            GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Bank,
                                            GlobalInfo.g_oLoginInfo.m_szSession,
                                            DateTime.Now.Ticks);
                                        Rectangle rectWork = SystemInformation.WorkingArea;
                                        Int32 i32Left = (rectWork.Width - 850) / 2;
                                        if (i32Left < 0)
                                        {
                                            i32Left = 0;
                                        }
                                        Int32 i32Top = (rectWork.Height - 550) / 2;
                                        if (i32Top < 0)
                                        {
                                            i32Top = 0;
                                        }
                                        m_oBankProcess = new Process();
                                        m_oBankProcess.StartInfo.FileName = "HSBrowser.exe";
                                        m_oBankProcess.StartInfo.Arguments = String.Format("{0},{1},{2},{3},{4},{5}", szUrl, e.ClickedItem.Text, i32Left, i32Top, 850, 550);
                                        m_oBankProcess.EnableRaisingEvents = true;
                                        m_oBankProcess.Exited += new EventHandler(BankProcess_Exit);
                                        m_oBankProcess.Start();
                                    }
                                    else
                                    {
                                        ShowWindow(m_oBankProcess.MainWindowHandle, 9);
                                        ShowWindow(m_oBankProcess.MainWindowHandle, 5);
                                        SetForegroundWindow(m_oBankProcess.MainWindowHandle);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("tsb_systemsetting"))
                {
                    // System settings open as a modal dialog owned by this window.
                    SystemSettingForm systemSettingForm = new SystemSettingForm();
                    systemSettingForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_lock"))
                {
                    // Locks the workspace at once, the same as the idle auto-lock.
                    LockApp(true);
                }
                else if (e.ClickedItem.Name.Equals("tsb_calc"))
                {
                    if (m_pCalc == null)
                    {
                        m_pCalc = Process.Start("Calc.exe");
                    }
                    else
                    {
                        try
                        {
                            m_pCalc.Kill();
                        }
                        catch
                        {
                            m_pCalc = Process.Start("Calc.exe");
                        }
                    }
                }
                else
                {
                    // Fallback: the Tag is a form class name, e.g. ScheduleTotalForm or
                    // DeliveryOrderForm, which ShowGroupForm activates or creates.
                    ToolStripItem tsItem = e.ClickedItem;
                    if (tsItem.Tag != null)
                    {
                        ShowGroupForm(tsItem.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 历史查询下拉菜单
        /// </summary>
        private void tsddb_his_query_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each history item's Tag is a form class name passed to ShowGroupForm.
            ShowGroupForm(e.ClickedItem.Tag.ToString());
        }

        /// <summary>
        /// 布局设置
        /// </summary>
        private void tsddb_layout_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Reloads the system layout, then deletes the saved custom file so the next start
                // also uses the system layout instead of the custom one.
                if (e.ClickedItem.Name.Equals("tsmi_layout_default"))
                {
                    ShowLayout_System();
                    if (File.Exists(GlobalInfo.g_szDefaultLayoutXml_Custom))
                    {
                        try
                        {
                            File.Delete(GlobalInfo.g_szDefaultLayoutXml_Custom);
                        }
                        catch (Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }


                }
                else if (e.ClickedItem.Name.Equals("tsmi_layout_save"))
                {
                    // Creates the folder if needed and writes the current dock layout; SetLayout
                    // reads this file at the next start.
                    string szDirPath = Path.GetDirectoryName(GlobalInfo.g_szDefaultLayoutXml_Custom);
                    if (!Directory.Exists(szDirPath))
                    {
                        Directory.CreateDirectory(szDirPath);
                    }
                    dockPanel_main.SaveAsXml(GlobalInfo.g_szDefaultLayoutXml_Custom);
                    MessageBoxEx.Show(this, "您已成功保存当前布局!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void BankProcess_Exit(object sender, EventArgs e)
        {
            try
            {
                // Broadcast signed with g_MsgFormat_Post, 11 and 7 to all subscribers rather than
                // a Notify to one service; with no SynchronizingObject set, Process raises Exited
                // on a thread-pool thread.
                HSMessageStruct msgObj = new HSMessageStruct();
                msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat_Post, 11, 7);
                msgObj.Sender = this.m_szIdentity;
                m_oMessageClient.Broadcast(msgObj.oMessageDocument);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region[服务连接菜单事件]   

        /// <summary>
        /// 弹出连接菜单
        /// </summary>
        private void tsb_connect_info_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticks only the item whose link id equals CurSelLinkId, then opens the connection
                // menu above and to the right of the cursor.
                foreach (ToolStripMenuItem mi in cms_service.Items)
                {
                    mi.Checked = false;
                    if (mi.Tag != null && mi.Tag is MyServiceLink)
                    {
                        MyServiceLink ed = mi.Tag as MyServiceLink;
                        if (ed != null)
                        {
                            if (ed.m_lId == GlobalInfo.g_oCurSelService.CurSelLinkId)
                            {
                                mi.Checked = true;
                            }
                        }
                    }
                }
                Point pCur = Cursor.Position;
                cms_service.Show(pCur, ToolStripDropDownDirection.AboveRight);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 连接选择时间
        /// </summary>
        private void cms_service_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Picking the current link sends -9 to the socket connection service; picking
                // another link makes it current, sends -10 and shows the disconnected icon until
                // case -7 reports Open.
                if (e.ClickedItem != null)
                {
                    ToolStripItem eI = e.ClickedItem;
                    if (eI != null)
                    {
                        if (eI.Tag != null && eI.Tag is MyServiceLink)
                        {
                            MyServiceLink eD = eI.Tag as MyServiceLink;
                            if (eD != null)
                            {
                                if (eD.m_lId == GlobalInfo.g_oCurSelService.CurSelLinkId)
                                {
                                    HSMessageStruct msgObj = new HSMessageStruct();
                                    msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, -9, 1, GlobalInfo.g_iMsgQuantity);
                                    msgObj.Sender = m_szIdentity;
                                    msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                                    m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                                }
                                else
                                {
                                    GlobalInfo.g_oCurSelService.CurSelLinkId = eD.m_lId;
                                    HSMessageStruct msgObj = new HSMessageStruct();
                                    msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat, -10, 1, GlobalInfo.g_iMsgQuantity);
                                    msgObj.Sender = m_szIdentity;
                                    msgObj.Receiver = Program.g_SocketConnect.ServiceIdentity;
                                    m_oMessageClient.Notify(msgObj.Receiver, msgObj.oMessageDocument);
                                    tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect_no");
                                }
                            }
                        }
                    }
                }
                // The switch counter is reset after any pick, whether by the user or simulated by
                // timer_reconnect_Tick.
                m_iReconnectServiceCount = 0;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 展开查询Form
        /// </summary>
        private void ShowGroupForm(string classformname)
        {
            try
            {
                // The dock panel is hidden while searching and creating, and the finally block
                // shows it again even after an error.
                dockPanel_main.Visible = false;
                bool bIsFind = false;
                foreach (IDockContent content in dockPanel_main.Contents)
                {
                    Control ctrlForm = content as Control;
                    if (ctrlForm is DockContent)
                    {
                        DockContent dockContent = ctrlForm as DockContent;
                        // Existing forms are matched by Name, not by type; a match is moved to the
                        // first tab of its pane and activated instead of opening a duplicate.
                        if (dockContent.Name != null && dockContent.Name.Equals(classformname))
                        {
                            dockContent.Pane.SetContentIndex(dockContent, 0);
                            dockContent.Activate();
                            bIsFind = true;
                            break;
                        }
                    }
                }
                if (!bIsFind)
                {
                    // Resolves the class in this method's namespace, e.g.
                    // TraderClient.Funds_His_Form for the Tag Funds_His_Form; an unknown name
                    // leaves t null and nothing opens.
                    Type t = Type.GetType(String.Format("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace, classformname));
                    if (t != null)
                    {
                        object obj = Activator.CreateInstance(t);
                        if (obj != null)
                        {
                            // The direct cast throws for a type that is not a DockContent, and the
                            // catch logs it.
                            DockContent contentForm = (DockContent)obj;
                            contentForm.Show(dockPanel_main, DockState.Document);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                if (!dockPanel_main.Visible)
                {
                    dockPanel_main.Visible = true;
                }
            }
        }
        #endregion

        #region[通知窗体]
        /// <summary>
        /// 显示新闻框
        /// </summary>
        private void ShowNotifyForm_News(NewsInfo obj)
        {
            try
            {
                // Every notifier method builds a new taskbar notifier with a 213 by 128 content
                // area at (10, 40) and optional background and close images keyed on pure blue,
                // with the close button placed 20 px left of the background's right edge.
                HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                }
                // Shows the news title and text, then plays news.wav from the sound folder.
                oHSTaskbarNotifier.Show(obj.m_szTitle, obj.m_szMsg, 500, 10000, 500);
                String szSound = String.Format("{0}\\sound\\news.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSound, 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示限价通知框
        /// </summary>
        private void ShowNotifyForm_LimitOrderDeal(LimitOrderTradeInfo obj)
        {
            try
            {
                HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                }
                // Builds a multi-line text of order number, trade number, open or close type and
                // buy or sell side, then quantity, price and trade time.
                String szContent = String.Format("委托单号: {0}", obj.m_strOrderNumber);
                szContent += Environment.NewLine;
                szContent += String.Format("成交单号: {0}", obj.m_strTradeNumber);
                szContent += Environment.NewLine;
                // Lookup names are used when the table has the flag, otherwise the raw number;
                // e.g. a flag missing from dir_OpenCloseType prints as its number.
                if (GlobalInfo.dir_OpenCloseType.ContainsKey(obj.m_iOpenCloseFlag))
                {
                    szContent += String.Format("成交类型: {0}", GlobalInfo.dir_OpenCloseType[obj.m_iOpenCloseFlag]);
                }
                else
                {
                    szContent += String.Format("成交类型: {0}", obj.m_iOpenCloseFlag);
                }
                szContent += Environment.NewLine;
                if (GlobalInfo.dir_BSType.ContainsKey(obj.m_iBuySellFlag))
                {
                    szContent += String.Format("买卖方向: {0}", GlobalInfo.dir_BSType[obj.m_iBuySellFlag]);
                }
                else
                {
                    szContent += String.Format("买卖方向: {0}", obj.m_iBuySellFlag);
                }
                szContent += Environment.NewLine;
                szContent += String.Format("成交数量: {0}", obj.m_dbQty);
                szContent += Environment.NewLine;
                szContent += String.Format("成交价格: {0}", obj.m_dbTradePrice);
                szContent += Environment.NewLine;
                szContent += String.Format("成交时间: {0}", obj.m_szTradeTime);
                oHSTaskbarNotifier.Show("成交通知", szContent, 500, 10000, 500);
                String szSound = String.Format("{0}\\sound\\limitorder.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSound, 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        ///占仓通知
        /// </summary>
        private void ShowNotifyForm_ZhanCang(ZhanCangInfo obj)
        {
            try
            {
                HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                }
                // Only types 1, 2 and 3 show a notifier, titled from dir_ZanCanType; any other
                // type shows nothing, yet the sound below still plays.
                switch (obj.m_type)
                {
                    case 1:
                        {
                            oHSTaskbarNotifier.Show(GlobalInfo.dir_ZanCanType[1], String.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                            break;
                        }
                    case 2:
                        {
                            oHSTaskbarNotifier.Show(GlobalInfo.dir_ZanCanType[2], String.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                            break;
                        }
                    case 3:
                        {
                            oHSTaskbarNotifier.Show(GlobalInfo.dir_ZanCanType[3], String.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                            break;
                        }
                }
                String szSound = String.Format("{0}\\sound\\zancang.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSound, 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示告警通知框
        /// </summary>
        private void ShowNotifyForm_Warn(NoticeMsg obj)
        {
            try
            {
                HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                }
                // Warnings show title and content without a sound.
                oHSTaskbarNotifier.Show(obj.m_szTitle, obj.m_szContent, 500, 10000, 500);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示出入金通知框
        /// </summary>
        /// <param name="obj"></param>
        private void ShowNotifyForm_MoneyInout(MoneyInoutInfo obj)
        {
            try
            {
                HSTaskbarNotifier oHSTaskbarNotifier = new HSTaskbarNotifier();
                oHSTaskbarNotifier.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    oHSTaskbarNotifier.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    oHSTaskbarNotifier.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0 - 0));
                }
                // The type text defaults to the number and is replaced by its dir_FundsFlowType
                // name when present; the amount uses n2, e.g. 12345.6 shows as 12,345.60 under an
                // en-US culture.
                String szContent = obj.m_iType.ToString();
                if (GlobalInfo.dir_FundsFlowType.ContainsKey(obj.m_iType))
                {
                    szContent = GlobalInfo.dir_FundsFlowType[obj.m_iType];
                }
                String szTitle = "资金变更通知";
                String szMsg = String.Format("类型：{0}\r\n金额：{1}\r\n时间：{2}", szContent, obj.m_dbAmount.ToString("n2"), obj.m_szDealTime);
                oHSTaskbarNotifier.Show(szTitle, szMsg, 500, 10000, 500);
                String szPath = String.Format("{0}\\sound\\leavemessage.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szPath, 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示历史通知信息
        /// </summary>
        private void tsb_noticemsg_info_Click(object sender, EventArgs e)
        {
            // Notice history opens as a modal dialog owned by this window.
            NoticeMsgHisForm noticeMsgHisForm = new NoticeMsgHisForm();
            noticeMsgHisForm.ShowDialog(this);
        }
        #endregion

        #region[Timer]

        /// <summary>
        /// 服务时间
        /// </summary>
        private void timer_servertime_Tick(object sender, EventArgs e)
        {
            try
            {
                // Server time is local time plus g_dbServerTimeDelay seconds; e.g. a delay of -3.5
                // shows local 10:00:00 as 09:59:56, since the format drops fractions.
                tsl_servicetime_value.Text = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");

                #region[甄别是否到达自动锁定窗体时间节点]
                // Auto-lock fires when enabled, the lock panel is not already shown, and the
                // minutes since the last hooked input reach m_lAutoLockTime; e.g. a limit of 5
                // with last input at 10:00 locks at the first tick at or after 10:05.
                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoLockApp)
                {
                    if (!p_lock.Visible)
                    {
                        if (DateTime.Now.Subtract(m_dtLocalHookTime).TotalMinutes >= GlobalInfo.g_oAccountLocalSystemInfo.m_lAutoLockTime)
                        {
                            LockApp(true);
                        }
                    }
                }
                #endregion

                // The placeholder label hides while the password box has focus and shows again
                // once the box loses focus while empty.
                if (tb_password.Focused)
                {
                    l_pass_word.Visible = false;
                }
                else
                {
                    if (tb_password.Text.Length <= 0)
                    {
                        l_pass_word.Visible = true;
                    }
                }
                // A pending bulletin is opened by simulating a toolbar click, but not while
                // minimized or while a modal dialog disables this window; opening it clears the
                // flag, so it opens once.
                if (IsWindowEnabled(this.Handle) && WindowState != FormWindowState.Minimized && GlobalInfo.g_IsHasNewBulletin)
                {
                    toolStrip_tool_ItemClicked(this, new ToolStripItemClickedEventArgs(tsb_bulletin));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region[NotifyIcon,Menu事件]
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Restores a minimized window to maximized; otherwise setting TopMost on and off again
            // raises the window above others without leaving it on top.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                TopMost = true;
                TopMost = false;
            }
        }

        private void menu_notify_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The tray menu's exit item closes the form through the normal FormClosing path.
            if (e.ClickedItem.Name.Equals("menuitem_close"))
            {
                Close();
            }
        }
        #endregion

        #region[Helper事件]
        private void pb_help_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the global help URL when set, otherwise the selected service's help link,
                // opened through the shell.
                if (!String.IsNullOrEmpty(GlobalInfo.g_szHelpUrl) && GlobalInfo.g_szHelpUrl.Length > 0)
                {
                    Process.Start(GlobalInfo.g_szHelpUrl);
                }
                else
                {
                    Process.Start(GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Help);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void pb_help_MouseEnter(object sender, EventArgs e)
        {
            // Hover swaps the help image and restores the default cursor; MouseLeave swaps it
            // back.
            Cursor = Cursors.Default;
            pb_help.Image = Program.g_Picture.GetPNG("menu_help_1");
        }

        private void pb_help_MouseLeave(object sender, EventArgs e)
        {
            pb_help.Image = Program.g_Picture.GetPNG("menu_help");
        }

        private void pb_help_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
        }
        #endregion

        #region[键盘鼠标钩子事件]

        private void AddLocalHook()
        {
            try
            {
                // Resets the idle clock, then subscribes to mouse activity and key-up; both
                // handlers only stamp m_dtLocalHookTime, which timer_servertime_Tick compares with
                // the auto-lock limit, and FormClosing stops the hook.
                m_dtLocalHookTime = DateTime.Now;
                m_oHSLocalHook = new HSLocalHook();
                m_oHSLocalHook.OnMouseActivity += new MouseEventHandler(LocalHook_OnMouseActivity);
                m_oHSLocalHook.KeyUp += new KeyEventHandler(LocalHook_KeyUp);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void LocalHook_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Any mouse activity counts as use and restarts the idle count.
            m_dtLocalHookTime = DateTime.Now;
        }

        private void LocalHook_KeyUp(object sender, KeyEventArgs e)
        {
            m_dtLocalHookTime = DateTime.Now;
        }
        #endregion

        #region[LockForm事件]
        private void LockApp(bool flag)
        {
            // Locking shows p_lock over the workspace, hides the dock panel and disables the
            // toolbar and status panel; unlocking reverses all four.
            p_lock.Visible = flag;
            dockPanel_main.Visible = !flag;
            toolStrip_tool.Enabled = !flag;
            panel_status.Enabled = !flag;
            if (flag)
            {
                // Only locking broadcasts a message, signed with g_MsgFormat_Post, 22 and 7;
                // unlocking sends nothing.
                HSMessageStruct msgObj = new HSMessageStruct();
                msgObj.Sign = String.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
                m_oMessageClient.Broadcast(msgObj.oMessageDocument);
            }
        }

        private void p_lock_SizeChanged(object sender, EventArgs e)
        {
            // Centers the lock picture in the panel, clamped at 0 when the panel is smaller; e.g.
            // a 987 by 604 panel and a 909 by 467 picture give (39, 69).
            Int32 i32X = p_lock.Width / 2 - p_lock_picture.Width / 2;
            if (i32X < 0)
            {
                i32X = 0;
            }
            Int32 i32Y = p_lock.Height / 2 - p_lock_picture.Height / 2;
            if (i32Y < 0)
            {
                i32Y = 0;
            }
            p_lock_picture.Location = new Point(i32X, i32Y);
        }

        private void b_login_Click(object sender, EventArgs e)
        {
            // Hashes the account, an underscore and the trimmed password with HSMD5.GetMD5(…, 3),
            // e.g. the string 1001_abc, and compares the result with m_szClientPassWord; a match
            // unlocks and clears the box, anything else, including an empty result, shows the
            // error text.
            l_lock_notice.Text = "";
            string szMd5Str = HSMD5.Instance().GetMD5(String.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_password.Text.Trim()), 3);
            if (!String.IsNullOrEmpty(szMd5Str))
            {
                if (szMd5Str.Equals(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord))
                {
                    LockApp(false);
                    tb_password.Text = "";
                }
                else
                {
                    l_lock_notice.Text = "密码错误";
                }
            }
            else
            {
                l_lock_notice.Text = "密码错误";
            }
        }

        private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password box moves focus to the button and runs the same unlock check.
            if (e.KeyChar.Equals('\r'))
            {
                b_login.Focus();
                b_login_Click(this, new EventArgs());
            }
        }

        private void l_pass_word_Click(object sender, EventArgs e)
        {
            // Clicking the placeholder hides it and focuses the password box beneath it.
            l_pass_word.Visible = false;
            tb_password.Focus();
        }

        private void tb_password_TextChanged(object sender, EventArgs e)
        {
            // Any text change hides the placeholder.
            l_pass_word.Visible = false;
        }
        #endregion

        #region[Method]

        /// <summary>
        /// 刷新资金信息
        /// </summary>
        private void UpdateFundsInfo(TraderFundInfo info)
        {
            // Balance and floating profit are shown with n2 formatting, two decimals with group
            // separators.
            tsl_curbalance_value.Text = info.CurBalance.ToString("n2");
            tsl_floatpl_value.Text = info.m_dbFloatPL.ToString("n2");
            tsl_risk_value.Text = info.Risk;
            // Risk is text such as 85.5%; the percent sign is trimmed and the number compared with
            // the step values times 100: above step 1 is Lime, above step 2 up to step 1 Yellow,
            // otherwise Red, and unparsable text stays Lime; e.g. steps 0.8 and 0.5 make 85.5
            // Lime, 60 Yellow and 50 Red.
            decimal dbRisk = 0;
            if (decimal.TryParse(info.Risk.Trim('%'), out dbRisk))
            {
                if (dbRisk > info.m_dbRiskStep_1 * 100)
                {
                    tsl_risk_value.BackColor = Color.Lime;
                }
                else if (dbRisk <= info.m_dbRiskStep_1 * 100 && dbRisk > info.m_dbRiskStep_2 * 100)
                {
                    tsl_risk_value.BackColor = Color.Yellow;
                }
                else
                {
                    tsl_risk_value.BackColor = Color.Red;
                }
            }
            else
            {
                tsl_risk_value.BackColor = Color.Lime;
            }

        }
        #endregion

        #region[customer customer]
        /// <summary>
        /// 加载定制信息
        /// </summary>
        private void LoadCustomerInfo()
        {
            try
            {
                String szCustomerPath = String.Format("{0}\\custom\\", GlobalInfo.g_szDomainPath);
                String szImagePath = szCustomerPath + "loginimage.png";
                if (File.Exists(szImagePath))
                {
                }
                String szIconPath = szCustomerPath + "mainicon.ico";
                if (File.Exists(szIconPath))
                {
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region [关于本软件]

        private void pb_about_tool_Click(object sender, EventArgs e)
        {
            try
            {
                // The about dialog is modal and owned by this window; errors are logged.
                AboutForm aboutForm = new AboutForm();
                aboutForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void pb_about_tool_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            // Hover shows the highlighted about image; MouseLeave restores the normal one.
            this.pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about");
        }

        private void pb_about_tool_MouseLeave(object sender, EventArgs e)
        {
            this.pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about1");
        }
        #endregion

        #region 仓单管理
        private void tsddb_goods_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Warehouse receipt items open dock forms named by their Tag, the same way as the
            // history items.
            ShowGroupForm(e.ClickedItem.Tag.ToString());
        }
        #endregion
    }
}
