/*
 * Runs the borderless login window: it builds the server list, loads the remembered account for
 * the chosen server, fetches a captcha image and drives the login exchange over an
 * HSMessageClient. Requests go out through m_oMessageClient.Notify; replies arrive in
 * Message_MessageReceived, are posted to the UI thread and are dispatched by MsgResponse on their
 * message id. After a successful 10001 reply the form saves the local account settings, may run an
 * update check on a pool thread, and then requests 11029 and 11001; the 11001 reply marks the
 * login and closes the dialog with OK. Failure replies go through ReSetLoginStatus, which shows
 * the error, asks for a fresh captcha and re-enables the login button. Captcha replies are matched
 * against m_listVerifyCodeGet, and failed ones can walk the current service's links until the
 * first link comes round again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GarriRel.library;
using GarriRel.message;
using System.Diagnostics;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TraderClient
{
    public partial class LoginForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// ReleaseCapture and SendMessage together let LoginForm_MouseDown start a system move, so
        /// the borderless window can be dragged from its background.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImportAttribute("user32.dll")]
        private static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// Called once, from SetFormStyle, with command 1 to show the window in its normal state.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);
        /// <summary>
        /// SC_MOVE plus HTCAPTION gives 0xF012, the value LoginForm_MouseDown sends with
        /// WM_SYSCOMMAND.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        delegate void Del_ServiceConnectBack(int status);

        /// <summary>
        /// Set only by tb_account_TextChanged: true when the account text is non-empty and passes
        /// EditByNumAndEn. While it is false, b_login_Click refuses to send the login.
        /// </summary>
        private bool m_bNameIsOk = false;
        /// <summary>
        /// Captcha id taken from the "id" field of the last accepted 10003 reply. It is sent with
        /// the login request next to the typed code and stays empty until such a reply arrives.
        /// </summary>
        private string m_szVerifyCodeID = "";

        /// <summary>
        /// 消息客户端
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 消息标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// While true, a failed captcha reply moves the service to its next link and asks again.
        /// pb_setting_Click and hscb_service_SelectedValueChanged turn it off around their resets.
        /// </summary>
        private bool m_bIsAutoSwitchLink = true;

        /// <summary>
        /// Link id at which the current round of link switching began, or -1 when no round is under
        /// way. MsgResponse stops switching when the current link comes back to this id.
        /// </summary>
        private long m_lFirstLink = -1;

        /// <summary>
        /// Signs of captcha requests still waiting for a reply. GetVerifyCode sends only while this
        /// is empty, so at most one request is outstanding. A 10003 reply is handled only if its
        /// rebuilt sign is in here, so clearing the list makes any late reply be ignored.
        /// </summary>
        private List<string> m_listVerifyCodeGet = new List<string>();

        public LoginForm()
        {
            // Only the designer setup runs here; styling, the message connection and the server
            // list are set up in LoginForm_Load.
            InitializeComponent();
        }

        #region "接口实现"
        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {
        }

        #region"皮肤"
        /// <summary>
        /// 设置窗体界面风格
        /// </summary>
        public void SetFormStyle()
        {
            //窗体双缓存
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on Control, so it is set on the captcha picture box
            // through reflection to avoid flicker when its image is replaced.
            pb_code.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(pb_code, true, null);

            //窗体皮肤
            Icon = GlobalInfo.CustomerMainIcon;
            // Images come from GlobalInfo or by name from Program.g_Picture; the hover handlers
            // below swap the same boxes to the names with a "_1" suffix and back.
            pb_customer_image.Image = GlobalInfo.CustomerLoginBGImage;
            b_login.Image = Program.g_Picture.GetPNG("login_button_bg");
            b_cancle.Image = Program.g_Picture.GetPNG("login_button_bg");
            pb_setting.Image = Program.g_Picture.GetPNG("login_setting");
            pb_close.Image = Program.g_Picture.GetPNG("login_close");
            pb_minimized.Image = Program.g_Picture.GetPNG("login_minimized");
            pb_help.Image = Program.g_Picture.GetPNG("login_help");
            hscb_service.DropButtonImage = Program.g_Picture.GetPNG("lgoin_dropbutton");
            // The window outline is cut from the login_bg bitmap by
            // HSImageForm.CreateControlRegion, which gives the borderless form its shape.
            Bitmap bitMap = new Bitmap(Program.g_Picture.GetPNG("login_bg"));
            HSImageForm.CreateControlRegion(this, bitMap);
            // Showing the window and then switching TopMost on and off brings it to the front
            // without leaving it always on top.
            ShowWindow(this.Handle, 1);
            TopMost = true;
            TopMost = false;
        }
        #endregion

        /// <summary>
        /// 消息返回处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Annex is cast to HSMessageStruct; a failed cast or any other error here is only
                // logged.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse sh = MsgResponse;
                // The reply is posted with BeginInvoke so that MsgResponse runs on the form's UI
                // thread and can update controls. A reply that comes while no handle exists is
                // dropped.
                if (this.IsHandleCreated)
                {
                    BeginInvoke(sh, new object[] { msg });
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }
        #endregion

        /// <summary>
        /// Dispatches replies by MsgId. The login chain is 10001 (the request sent by
        /// b_login_Click), then 11029, then 11001, each started by the previous success; 10003
        /// carries the captcha. Any exception is logged and leaves the form as it is.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                string szMsg = "";
                switch (msg.MsgId)
                {
                    case 10003://获取验证码
                        // A captcha reply is accepted only when the sign rebuilt from its id, the
                        // constant 1 and its MsgQuantity equals a sign stored by GetVerifyCode.
                        // The list is then cleared so that the next request can go out.
                        if (m_listVerifyCodeGet.Contains(string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, 1, msg.MsgQuantity)))
                        {
                            m_listVerifyCodeGet.Clear();
                            if (msg.MsgType == enHSMessageType.Msg_Response)
                            {
                                MyDictionary<string, object> rep = msg.Content as MyDictionary<string, object>;
                                if (rep != null)
                                {
                                    object obj = null;
                                    if (rep.TryGetValue("id", out obj))
                                    {
                                        // If the reply has no "id", the previous id and image are
                                        // kept.
                                        m_szVerifyCodeID = obj.ToString();
                                        object obj_img = null;
                                        rep.TryGetValue("img", out obj_img);
                                        if (obj_img != null)
                                        {
                                            // The "img" field holds base64 image data. A copy is
                                            // made with new Bitmap because an Image loaded from a
                                            // stream needs that stream to stay open, and both the
                                            // stream and the loaded image are disposed when the
                                            // using blocks end.
                                            byte[] imgeData = Convert.FromBase64String(obj_img.ToString());
                                            using (MemoryStream ms = new MemoryStream(imgeData))
                                            {
                                                using (Image img = Image.FromStream(ms))
                                                {
                                                    pb_code.Image = new Bitmap(img);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A successful reply ends any link-switch round. The switching
                                // notice is cleared only if such a round had recorded a starting
                                // link.
                                if (m_lFirstLink > 0)
                                {
                                    l_notice.Text = "";
                                }
                                m_lFirstLink = -1;
                            }
                            else
                            {
                                // Example: the service is on link 7 and m_lFirstLink is -1. The
                                // first failure records 7, moves to GetNextLinkId (say 8) and asks
                                // again. Further failures keep 7 recorded and keep moving on. When
                                // a failure arrives while the current link is 7 again, the error
                                // is shown and the round ends.
                                if (m_bIsAutoSwitchLink)//切换链路
                                {
                                    if (m_lFirstLink == GlobalInfo.g_oCurSelService.CurSelLinkId)//跳出
                                    {
                                        ErrMsg errCode = msg.Content as ErrMsg;
                                        if (errCode != null)
                                            l_notice.Text = errCode.FormatErrMessage;
                                        m_lFirstLink = -1;
                                    }
                                    else
                                    {
                                        if (m_lFirstLink < 0)
                                        {
                                            m_lFirstLink = GlobalInfo.g_oCurSelService.CurSelLinkId;
                                        }
                                        l_notice.Text = "网络异常,正尝试切换链路，请稍等";
                                        // GetVerifyCode does send here, because the pending list
                                        // was cleared when this reply was accepted.
                                        GlobalInfo.g_oCurSelService.CurSelLinkId = GlobalInfo.g_oCurSelService.GetNextLinkId();
                                        GetVerifyCode();
                                    }
                                }
                                else
                                {
                                    // With switching off, the error text is shown and no retry is
                                    // made; a new captcha comes only from the user or from
                                    // ReSetLoginStatus.
                                    ErrMsg errCode = msg.Content as ErrMsg;
                                    if (errCode != null)
                                        l_notice.Text = errCode.FormatErrMessage;
                                }
                            }
                        }
                        break;
                    case 10001:
                        if (msg.MsgType == enHSMessageType.Msg_Response)
                        {
                            AccountInfo oTraderInfo = GlobalInfo.g_oLoginInfo.m_oTraderInfo;
                            // A successful login reply with a dealer type other than 3 or 5 is
                            // turned away. A 10002 notice is sent, the UI thread pauses 500 ms,
                            // the user is told the account does not exist, and the form closes.
                            if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType != 5 && GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType != 3)
                            {
                                HSMessageStruct hsMsg = new HSMessageStruct();
                                hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                                hsMsg.Sender = m_szIdentity;
                                hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                                m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                                Thread.Sleep(500);
                                MessageBoxEx.Show(this, "账号不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Close();
                                break;
                            }
                            // The remembered-account settings are written before the update check
                            // or the next request, using the password and checkbox still on
                            // screen.
                            SaveUserSystemInfo();
                            //检查是否需要升级
                            if (GlobalInfo.g_oLoginInfo.m_iUpdateFlag == 1)
                            {
                                // With update flag 1, the check runs through the delegate's
                                // BeginInvoke on a pool thread. Update_CallBack collects the
                                // result and Update_End decides what follows, so the 11029 request
                                // below is not sent on this path.
                                Del_Update_Begin st = new Del_Update_Begin(Update_Begin);
                                st.BeginInvoke(GlobalInfo.g_oLoginInfo.m_szUpdateUrl, new AsyncCallback(Update_CallBack), st);
                                l_notice.Text = "检测到新版本,升级准备中...";
                                break;
                            }
                            bool isTrade = true;
                            if (isTrade)
                            {
                                HSMessageStruct hsMsg = new HSMessageStruct();
                                // The 11029 request carries only the trader's m_lDid; its success
                                // reply in turn sends 11001 with the same key.
                                hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11029, 1, GlobalInfo.g_iMsgQuantity);
                                hsMsg.Sender = m_szIdentity;
                                hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                                Dictionary<string, object> conditions = new Dictionary<string, object>();
                                conditions.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                                hsMsg.Content = conditions;
                                m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                                l_notice.Text = "获取配置信息...";
                            }
                            else
                            {
                                Hide();
                                HSMessageStruct hsMsg = new HSMessageStruct();
                                hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10002, 1, GlobalInfo.g_iMsgQuantity);
                                hsMsg.Sender = m_szIdentity;
                                hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                                m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                                Thread.Sleep(500);
                                Close();
                            }
                        }
                        else
                        {
                            // Failure replies to 10001, 11029 and 11001 all go through
                            // ReSetLoginStatus, with a fixed text when the content is not an
                            // ErrMsg.
                            ErrMsg errCode = msg.Content as ErrMsg;
                            if (errCode != null)
                            {
                                ReSetLoginStatus(errCode.FormatErrMessage);
                            }
                            else
                            {
                                ReSetLoginStatus("未知异常!");
                            }
                        }
                        break;
                    case 11029:
                        if (msg.MsgType == enHSMessageType.Msg_Response)
                        {
                            HSMessageStruct hsMsg = new HSMessageStruct();
                            hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11001, 1, GlobalInfo.g_iMsgQuantity);
                            hsMsg.Sender = m_szIdentity;
                            hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                            Dictionary<string, object> conditions = new Dictionary<string, object>();
                            conditions.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                            hsMsg.Content = conditions;
                            m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                            l_notice.Text = "获取配置信息...";
                        }
                        else
                        {
                            ErrMsg errCode = msg.Content as ErrMsg;
                            if (errCode != null)
                            {
                                ReSetLoginStatus(errCode.FormatErrMessage);
                            }
                            else
                            {
                                ReSetLoginStatus("未知异常!");
                            }
                        }
                        break;
                    case 11001:
                        if (msg.MsgType == enHSMessageType.Msg_Response)
                        {
                            // A successful 11001 reply finishes the login: the global flag is set,
                            // and setting DialogResult closes the modal form with OK.
                            GlobalInfo.g_oLoginInfo.m_bIsLogin = true;
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            ErrMsg errCode = msg.Content as ErrMsg;
                            if (errCode != null)
                            {
                                ReSetLoginStatus(errCode.FormatErrMessage);
                            }
                            else
                            {
                                ReSetLoginStatus("未知异常!");
                            }
                        }
                        break;
                    default:
                        break;
                }
                if (szMsg != null && szMsg.Length > 0)
                {
                    l_notice.Text = szMsg;
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }

        /// <summary>
        /// Puts the form back into a state where the user can retry. The message is shown, a new
        /// captcha is requested (sent only if none is pending), and the login button is enabled
        /// again.
        /// </summary>
        private void ReSetLoginStatus(string msg)
        {
            l_notice.Text = msg;
            GetVerifyCode();
            b_login.Enabled = true;
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Order matters here. Styling comes first, then the identity, which reads Handle
                // and so needs the window handle. The client subscribes to replies before it
                // connects.
                SetFormStyle();
                SetLanguage();
                // The identity is the form's ToString text, an underscore and the window handle
                // number, which keeps it distinct per window; every request names it as sender.
                m_szIdentity = m_szIdentity + this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                //订阅消息返回
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                //连接服务端
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The form starts fully transparent, and the first timer tick, about 100 ms later,
                // makes it opaque. The timer keeps running to manage the placeholder labels.
                Opacity = 0.0;
                timer.Interval = 100;
                timer.Start();
                // InitControl sets SelectedKey, which can raise hscb_service_SelectedValueChanged
                // and so start the captcha request and the account load for the chosen server.
                InitControl();
            }
            catch (Exception eEx)
            {
                // If setup fails, the client is disposed and the error is logged; the form stays
                // open without a connection.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(eEx);
            }
        }

        private void InitControl()
        {
            // Reloads the services into GlobalInfo.g_dirServices before the combo box is filled
            // from them.
            MyServiceXml.Instance().LoadSeverce();

            string szCheckServiceId = string.Empty;
            DataTable oTable = new DataTable();
            oTable.Columns.Add("key");
            oTable.Columns.Add("value");
            // Each service becomes a row of its id as text and its name. The last service flagged
            // m_bSelect sets the selected key; if none is flagged, the key stays empty.
            foreach (long lId in GlobalInfo.g_dirServices.Keys)
            {
                oTable.Rows.Add(lId.ToString(), GlobalInfo.g_dirServices[lId].m_szName);
                if (GlobalInfo.g_dirServices[lId].m_bSelect)
                {
                    szCheckServiceId = lId.ToString();
                }
            }
            hscb_service.DataSourceTable = oTable;
            hscb_service.SelectedKey = szCheckServiceId;
        }

        /// <summary>
        /// 初始化账号
        /// </summary>
        private void InitAccount()
        {
            try
            {
                // The fields are cleared first, so a server with no remembered account shows an
                // empty form and gets a fresh AccountLocalSystemInfo.
                tb_account.Text = "";
                cb_password.Checked = false;
                tb_password.Text = "";
                GlobalInfo.g_oAccountLocalSystemInfo = new AccountLocalSystemInfo();
                string szFile = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);//对应的服务器账号
                List<AccountLocalSystemInfo> list = UserSystemInfoXml.Instance().LoadUserSystemInfo(szFile);
                foreach (AccountLocalSystemInfo oSysInfo in list)
                {
                    // If more than one entry is flagged m_bSelect, the last one in the list is the
                    // one left on screen.
                    if (oSysInfo.m_bSelect)
                    {
                        GlobalInfo.g_oAccountLocalSystemInfo = oSysInfo;
                        tb_account.Text = oSysInfo.m_szAccount;
                        cb_password.Checked = oSysInfo.m_bIsSavePassWord;
                        if (cb_password.Checked)
                        {
                            string szPassword = string.Empty;
                            // A saved password is never shown. The box gets as many spaces as the
                            // saved length, for example 6 spaces for a 6-character password.
                            // b_login_Click and SaveUserSystemInfo take an all-space box to mean
                            // the stored value.
                            for (int i = 0; i < oSysInfo.m_iPassWordLengh; i++)
                            {
                                szPassword += " ";
                            }
                            tb_password.Text = szPassword;
                        }
                    }
                }
                // Focus goes to the login button, so the text boxes stay unfocused and their
                // placeholder labels can show over empty fields.
                b_login.Select();
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }

        /// <summary>
        /// Sends a 10003 request only when none is pending. It clears the picture box and records
        /// the request's sign so MsgResponse can match the reply. Repeated clicks while waiting do
        /// nothing.
        /// </summary>
        private void GetVerifyCode()
        {
            if (m_listVerifyCodeGet.Count == 0)
            {
                HSMessageStruct hsMsg = new HSMessageStruct();
                hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10003, 1, GlobalInfo.g_iMsgQuantity);
                hsMsg.Sender = m_szIdentity;
                hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                pb_code.Image = null;
                m_listVerifyCodeGet.Add(hsMsg.Sign);
            }
        }

        private void l_change_Click(object sender, EventArgs e)
        {
            GetVerifyCode();
        }

        /// <summary>
        /// Runs from the button and also from Enter in the captcha box. The Enabled check stops a
        /// second login while one is under way, because the button stays disabled until
        /// ReSetLoginStatus.
        /// </summary>
        private void b_login_Click(object sender, EventArgs e)
        {
            if (!b_login.Enabled)
                return;
            // The checks run in order: server, account, password, captcha. The first failure shows
            // a box, repeats its text in the notice line, focuses the field and stops.
            if (hscb_service.IsSelect() == false)
            {
                MessageBoxEx.Show(this, "登录服务器为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                l_notice.Text = "登录服务器为空!";
                hscb_service.Focus();
                return;
            }
            l_notice.Text = "";
            if (!m_bNameIsOk)
            {
                MessageBoxEx.Show(this, "账号不符合要求,请重新输入!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                l_notice.Text = "账号不符合要求,请重新输入!";
                tb_account.Focus();
                return;
            }
            if (!(tb_password.Text.Length > 0))
            {
                MessageBoxEx.Show(this, "请输入密码!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                l_notice.Text = "请输入密码!";
                tb_password.Focus();
                return;
            }
            if (!(tb_checkcode.Text.Length > 0))
            {
                MessageBoxEx.Show(this, "请输入验证码!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                l_notice.Text = "请输入验证码!";
                tb_checkcode.Focus();
                return;
            }
            //同机检查
            string szKey = string.Format("{0}_{1}", Application.ExecutablePath, tb_account.Text.Trim());
            // The key joins this executable's path and the account, and it is sent by process name
            // using this class's namespace. On a true result the user is told the account is
            // already logged in, and nothing is sent.
            bool isStart = HSWinSendMessage.SendMessageByProcessName(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace, szKey, Handle);
            if (isStart)
            {
                MessageBoxEx.Show(this, "您已登录" + tb_account.Text.Trim() + ",请不要重复登录此账号!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            l_notice.Text = "正在验证用户账号...";
            HSMessageStruct hsMsg = new HSMessageStruct();
            hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10001, 1, GlobalInfo.g_iMsgQuantity);
            hsMsg.Sender = m_szIdentity;
            hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;

            string szAccount = tb_account.Text.Trim();
            // The tick count is both the login time field and part of the encrypted text, so each
            // request carries a different password value.
            string szNowTime = DateTime.Now.Ticks.ToString();
            string pwd = string.Empty;
            string localPwd = string.Empty;
            // When a password was saved and the box holds only spaces, the key comes from the
            // stored hash; otherwise it comes from "account_password" as typed. Either way, the
            // text "account|ticks" is AES-encrypted with that MD5-derived key, and a separate MD5
            // string is kept for local use.
            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsSavePassWord && tb_password.Text.Trim(new char[] { ' ' }).Length <= 0)
            {
                pwd = HSAESCrypto.Instance().EncryptAsString(string.Format("{0}|{1}", szAccount, szNowTime), HSMD5.Instance().GetBytesMD5(GlobalInfo.g_oAccountLocalSystemInfo.m_szPassWord, 1));
                localPwd = HSMD5.Instance().GetMD5(GlobalInfo.g_oAccountLocalSystemInfo.m_szPassWord, 1);
            }
            else
            {
                pwd = HSAESCrypto.Instance().EncryptAsString(string.Format("{0}|{1}", szAccount, szNowTime), HSMD5.Instance().GetBytesMD5(string.Format("{0}_{1}", tb_account.Text.Trim(), tb_password.Text.Trim()), 3));
                localPwd = HSMD5.Instance().GetMD5(string.Format("{0}_{1}", tb_account.Text.Trim(), tb_password.Text.Trim()), 3);
            }

            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add(MyKeys.LoginInfo_req_account, szAccount);
            conditions.Add(MyKeys.LoginInfo_req_password, pwd);
            // Account type 2 and source type 4 are fixed values in every login request.
            conditions.Add(MyKeys.LoginInfo_req_accounttype, 2);
            conditions.Add(MyKeys.LoginInfo_req_verifycodeid, m_szVerifyCodeID);
            conditions.Add(MyKeys.LoginInfo_req_verifycode, tb_checkcode.Text.Trim());
            conditions.Add(MyKeys.LoginInfo_req_logintime, szNowTime);
            conditions.Add(MyKeys.LoginInfo_req_sourcetype, 4);
            conditions.Add(MyKeys.LoginInfo_req_version, GlobalInfo.g_szAppVersion);
            hsMsg.Content = conditions;
            m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
            // The account and the local password hash are stored globally before the reply
            // arrives; SaveUserSystemInfo later compares this account.
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount = tb_account.Text.Trim();
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord = localPwd;
            b_login.Enabled = false;
        }

        private void b_cancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client here ends the connection on every way the form closes,
            // including a DialogResult set by MsgResponse or Update_End.
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void tb_checkcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the captcha box acts like clicking the login button.
            if (e.KeyChar.Equals('\r'))
            {
                b_login.Focus();
                b_login_Click(this, new EventArgs());
            }
        }

        private void b_serviceset_Click(object sender, EventArgs e)
        {
            // Opens the service settings dialog up and to the left of this form, and rebuilds the
            // server list whenever that dialog raises m_AppEvent.
            ServiceSetForm frm = new ServiceSetForm();
            frm.Location = new Point(this.Location.X - 200, this.Location.Y - 50);
            frm.m_AppEvent += new ServiceSetForm.ApplicationData(oServiceSetForm_m_AppEvent);
            frm.ShowDialog(this);

        }

        /// <summary>
        /// Null or empty input returns true, so an empty account passes here and is caught by the
        /// length check in tb_account_TextChanged. Any other text is matched against
        /// MyRegex.Regex_string_2.
        /// </summary>
        public static bool EditByNumAndEn(string strIn)
        {
            bool bReturn = true;
            if (strIn != null && strIn.Length > 0)
                bReturn = System.Text.RegularExpressions.Regex.IsMatch(strIn, MyRegex.Regex_string_2);
            return bReturn;
        }

        void oServiceSetForm_m_AppEvent()
        {
            // Same rebuild as InitControl, except that the old table is detached first and the
            // service file is not reloaded.
            hscb_service.DataSourceTable = null;
            string szCheckServiceId = string.Empty;
            DataTable oTable = new DataTable();
            oTable.Columns.Add("key");
            oTable.Columns.Add("value");
            foreach (long lId in GlobalInfo.g_dirServices.Keys)
            {
                oTable.Rows.Add(lId.ToString(), GlobalInfo.g_dirServices[lId].m_szName);
                if (GlobalInfo.g_dirServices[lId].m_bSelect)
                {
                    szCheckServiceId = lId.ToString();
                }
            }
            hscb_service.DataSourceTable = oTable;
            hscb_service.SelectedKey = szCheckServiceId;
        }

        /// <summary>
        /// Each placeholder label hides while its box has focus. It shows again when the box is
        /// unfocused and empty; a box that holds text leaves its label as it was.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Opacity < 1.0)
            {
                Opacity = 1.0;
            }

            if (tb_account.Focused)
            {
                l_account.Visible = false;
            }
            else
            {
                if (!(tb_account.Text.Length > 0))
                {
                    l_account.Visible = true;
                }
            }

            if (tb_password.Focused)
            {
                l_pass_word.Visible = false;
            }
            else
            {
                if (!(tb_password.Text.Length > 0))
                {
                    l_pass_word.Visible = true;
                }
            }

            if (tb_checkcode.Focused)
            {
                l_checkcode.Visible = false;
            }
            else
            {
                if (!(tb_checkcode.Text.Length > 0))
                {
                    l_checkcode.Visible = true;
                }
            }
        }

        private void pb_code_Click(object sender, EventArgs e)
        {
            GetVerifyCode();
        }

        /// <summary>
        /// Writes the remembered-account record for the current server after a successful login. If
        /// no record exists, or the record belongs to another account, it is replaced by a new one
        /// keyed by the current ticks.
        /// </summary>
        private void SaveUserSystemInfo()
        {
            if (GlobalInfo.g_oAccountLocalSystemInfo == null || !GlobalInfo.g_oAccountLocalSystemInfo.m_szAccount.Equals(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount))
            {
                AccountLocalSystemInfo oNew = new AccountLocalSystemInfo();
                oNew.m_lId = DateTime.Now.Ticks;
                oNew.m_szAccount = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount;
                GlobalInfo.g_oAccountLocalSystemInfo = oNew;
            }
            // When the box is unchecked, the saved flag, password and length are wiped.
            if (!cb_password.Checked)
            {
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsSavePassWord = false;
                GlobalInfo.g_oAccountLocalSystemInfo.m_szPassWord = string.Empty;
                GlobalInfo.g_oAccountLocalSystemInfo.m_iPassWordLengh = 0;
            }
            else
            {
                // First time saving: the typed length is stored, along with an MD5 string of
                // "account_password".
                if (!GlobalInfo.g_oAccountLocalSystemInfo.m_bIsSavePassWord)
                {
                    GlobalInfo.g_oAccountLocalSystemInfo.m_bIsSavePassWord = true;
                    GlobalInfo.g_oAccountLocalSystemInfo.m_iPassWordLengh = tb_password.Text.Length;
                    GlobalInfo.g_oAccountLocalSystemInfo.m_szPassWord = HSMD5.Instance().GetMD5(string.Format("{0}_{1}", tb_account.Text.Trim(), tb_password.Text.Trim()), 2);
                }
                else
                {
                    // Already saved: only a box with non-space text counts as a new password. An
                    // untouched all-space box keeps the stored hash and length.
                    if (tb_password.Text.Trim(new char[] { ' ' }).Length > 0)
                    {
                        GlobalInfo.g_oAccountLocalSystemInfo.m_iPassWordLengh = tb_password.Text.Length;
                        GlobalInfo.g_oAccountLocalSystemInfo.m_szPassWord = HSMD5.Instance().GetMD5(string.Format("{0}_{1}", tb_account.Text.Trim(), tb_password.Text.Trim()), 2);
                    }
                }
            }
            // This is the same per-server file that InitAccount reads.
            string szFile = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);//对应的服务器账号
            UserSystemInfoXml.Instance().UpdateUserSystemInfo(szFile, GlobalInfo.g_oAccountLocalSystemInfo);
        }

        private void LoginForm_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a single click starts a drag; double clicks and a maximized window are
                // ignored.
                if (this.WindowState != FormWindowState.Maximized && e.Clicks == 1)
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }

        private void tb_password_TextChanged(object sender, EventArgs e)
        {
            // The placeholder hides as soon as there is text and shows again only when the box is
            // empty and unfocused.
            if (tb_password.Text.Length > 0)
            {
                l_pass_word.Visible = false;
            }
            else
            {
                if (!tb_password.Focused)
                {
                    l_pass_word.Visible = true;
                }
            }
        }

        private void l_pass_word_Click(object sender, EventArgs e)
        {
            l_pass_word.Visible = false;
            tb_password.Focus();
        }

        private void tb_checkcode_TextChanged(object sender, EventArgs e)
        {
            if (tb_checkcode.Text.Length > 0)
            {
                l_checkcode.Visible = false;
            }
            else
            {
                if (!tb_checkcode.Focused)
                {
                    l_checkcode.Visible = true;
                }
            }
            // Captcha text is cut to 4 characters. For example, pasting "abcde" leaves "abcd" with
            // the caret at the end. Setting Text raises this handler again, which then finds 4
            // characters and stops.
            if (tb_checkcode.Text.Length > 4)
            {
                tb_checkcode.Text = tb_checkcode.Text.Remove(4);
                tb_checkcode.Select(4, 0);
            }
        }

        private void l_checkcode_Click(object sender, EventArgs e)
        {
            l_checkcode.Visible = false;
            tb_checkcode.Focus();
        }

        private void tb_account_TextChanged(object sender, EventArgs e)
        {
            // Keeps the length counter, the placeholder and m_bNameIsOk in step with the account
            // text. For example, "ab12" shows 4 in l_account_len.
            if (tb_account.Text.Length > 0)
            {
                l_account.Visible = false;
                l_account_len.Text = tb_account.Text.Length.ToString();
            }
            else
            {
                if (!tb_account.Focused)
                {
                    l_account.Visible = true;
                }
                l_account_len.Text = "";
            }
            if (!EditByNumAndEn(tb_account.Text))
            {
                toolTip.SetToolTip(tb_account, "请输入数字或者字母!");
                // When the pattern fails, the mouse pointer is moved onto the box, 10 pixels in
                // from its right edge at half its height, where the tooltip with the warning is
                // attached.
                Cursor.Position = tb_account.PointToScreen(new Point(tb_account.Width - 10, tb_account.Height / 2));
                m_bNameIsOk = false;
                l_notice.Text = "用户名输入格式不正确,请输入数字或者字母!";

            }
            else
            {
                toolTip.SetToolTip(tb_account, "");
                if (tb_account.Text.Length > 0)
                {
                    toolTip.SetToolTip(tb_account, "");
                    m_bNameIsOk = true;
                    l_notice.Text = "";
                }
                else
                {
                    m_bNameIsOk = false;
                    l_notice.Text = "";
                }
            }
        }

        private void l_account_Click(object sender, EventArgs e)
        {
            l_account.Visible = false;
            tb_account.Focus();
        }

        private void tb_account_Enter(object sender, EventArgs e)
        {
            // On entering the box with invalid text, the format warning is put back, since
            // b_login_Click and other steps clear l_notice.
            if (!m_bNameIsOk && tb_account.Text.Length > 0)
            {
                l_notice.Text = "用户名输入格式不正确,请输入数字或者字母!";
            }
        }

        private void pb_setting_Click(object sender, EventArgs e)
        {
            // Pauses link switching and forgets any pending captcha request while the settings
            // dialog is open, so a reply to the old request is ignored. Switching is turned back
            // on when the dialog closes.
            m_bIsAutoSwitchLink = false;
            m_listVerifyCodeGet.Clear();
            m_lFirstLink = -1;
            l_notice.Text = "";
            ServiceSetForm frm = new ServiceSetForm();
            frm.Location = new Point(this.Location.X - 200, this.Location.Y - 50);
            frm.m_AppEvent += new ServiceSetForm.ApplicationData(oServiceSetForm_m_AppEvent);
            frm.ShowDialog(this);
            m_bIsAutoSwitchLink = true;
        }

        private void pb_setting_MouseEnter(object sender, EventArgs e)
        {
            pb_setting.Image = Program.g_Picture.GetPNG("login_setting_1");
        }

        private void pb_setting_MouseLeave(object sender, EventArgs e)
        {
            pb_setting.Image = Program.g_Picture.GetPNG("login_setting");
        }

        private void pb_minimized_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void pb_minimized_MouseEnter(object sender, EventArgs e)
        {
            pb_minimized.Image = Program.g_Picture.GetPNG("login_minimized_1");
        }

        private void pb_minimized_MouseLeave(object sender, EventArgs e)
        {
            pb_minimized.Image = Program.g_Picture.GetPNG("login_minimized");
        }

        private void pb_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pb_close_MouseEnter(object sender, EventArgs e)
        {
            pb_close.Image = Program.g_Picture.GetPNG("login_close_1");
        }

        private void pb_close_MouseLeave(object sender, EventArgs e)
        {
            pb_close.Image = Program.g_Picture.GetPNG("login_close");
        }

        private void pb_help_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(GlobalInfo.g_szHelpUrl) && GlobalInfo.g_szHelpUrl.Length > 0)
                {
                    // Prefers the global help address. Only when it is empty does it open the help
                    // address of the current service's selected link; launch errors are logged.
                    Process.Start(GlobalInfo.g_szHelpUrl);
                }
                else
                {
                    Process.Start(GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Help);
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }

        private void pb_help_MouseEnter(object sender, EventArgs e)
        {
            pb_help.Image = Program.g_Picture.GetPNG("login_help_1");
        }

        private void pb_help_MouseLeave(object sender, EventArgs e)
        {
            pb_help.Image = Program.g_Picture.GetPNG("login_help");
        }

        private void hscb_service_SelectedValueChanged(object selitem)
        {
            try
            {
                // The item is a key/value pair whose key is the service id text. Pending captcha
                // state is reset so that the new server's request is sent and old replies are
                // ignored. The account is then reloaded for that server, and the choice is saved
                // as checked.
                if (selitem != null)
                {
                    m_bIsAutoSwitchLink = false;
                    m_listVerifyCodeGet.Clear();
                    m_lFirstLink = -1;
                    l_notice.Text = "";
                    KeyValuePair<string, string> kv = (KeyValuePair<string, string>)selitem;
                    // A key missing from g_dirServices throws, and the error is only logged.
                    GlobalInfo.g_oCurSelService = GlobalInfo.g_dirServices[Convert.ToInt64(kv.Key)];
                    GetVerifyCode();
                    m_bIsAutoSwitchLink = true;
                    //账号切换
                    InitAccount();
                    MyServiceXml.Instance().UpdateServiceCheck(kv.Key);
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }

        }

        #region "更新"
        delegate CheckUpdateResult Del_Update_Begin(string url);

        private CheckUpdateResult Update_Begin(string url)
        {
            // Runs on a pool thread through Del_Update_Begin.BeginInvoke, so it touches no
            // controls.
            return CheckUpdate.Instance().CheckIsUpdate(url);
        }

        private void Update_CallBack(IAsyncResult async)
        {
            // This callback runs off the UI thread. EndInvoke returns the check result, or
            // rethrows its exception, and Update_End is posted to the UI thread if the handle
            // exists.
            Del_Update_Begin st = (Del_Update_Begin)async.AsyncState;
            CheckUpdateResult result = st.EndInvoke(async);
            if (this.IsHandleCreated)
            {
                BeginInvoke(new Del_Update_End(Update_End), new object[] { result });
            }
        }

        delegate void Del_Update_End(CheckUpdateResult result);
        private void Update_End(CheckUpdateResult result)
        {
            try
            {
                // There are three outcomes. Update starts AutoUpdate.exe. Exception shows an error
                // and requests a new captcha through ReSetLoginStatus. Anything else continues the
                // login by sending 11001 directly. In the last two cases the download directory is
                // removed if it exists.
                if (result.m_enCheckUpdateResult == enCheckUpdateResult.Update)
                {
                    // Each argument is wrapped in quotes, as "url" "file", so a path with spaces
                    // stays one argument.
                    Process.Start("AutoUpdate.exe", string.Format("\"{0}\" \"{1}\"", result.m_szUpdateDownUrl, result.m_szUpdateDownloadFile));
                    // Cancel ends the login dialog and MainForm_Load closes the main window, as 取消 does: under Mono,
                    // Application.Exit inside this dialog left the main window's message loop running.
                    DialogResult = DialogResult.Cancel;
                }
                else if (result.m_enCheckUpdateResult == enCheckUpdateResult.Exception)
                {
                    ReSetLoginStatus("版本升级异常,请重试或者下载最近安装程序!");
                    if (Directory.Exists(result.m_szUpdateDownloadFile))
                    {
                        Directory.Delete(result.m_szUpdateDownloadFile, true);
                    }
                }
                else
                {
                    HSMessageStruct hsMsg = new HSMessageStruct();
                    hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11001, 1, GlobalInfo.g_iMsgQuantity);
                    hsMsg.Sender = m_szIdentity;
                    hsMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                    Dictionary<string, object> conditions = new Dictionary<string, object>();
                    conditions.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                    hsMsg.Content = conditions;
                    m_oMessageClient.Notify(hsMsg.Receiver, hsMsg.oMessageDocument);
                    l_notice.Text = "获取配置信息...";
                    if (Directory.Exists(result.m_szUpdateDownloadFile))
                    {
                        Directory.Delete(result.m_szUpdateDownloadFile, true);
                    }
                }
            }
            catch (Exception eEx)
            {
                Program.g_HSLog.Write(eEx);
            }
        }
        #endregion

        private void ll_register_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the registration dialog. On OK, its new account is put into the account box,
            // which runs the usual account validation.
            AccountRegisterForm frm = new AccountRegisterForm();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                tb_account.Text = frm.m_szNewAccount;
            }
        }

    }
}
