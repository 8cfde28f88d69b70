/*
 * Registers a simulated trading account by exchanging messages with a back-end service through an
 * HSMessageClient. Each user action (refresh groups, check account, fetch a verify code, register)
 * builds an HSMessageStruct, sends it with Notify and disables its own control. Replies arrive on
 * Message_MessageReceived, are marshalled to the UI thread into MsgResponse, and are dispatched on
 * the request's message id, which updates the UI and re-enables that control. m_szIdentity is the
 * Sender of every request, and m_szVerifyCodeID carries the id from the code reply into the
 * register request. The Load handler must run before any request, because it sets the identity and
 * connects the client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;

using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    public partial class AccountRegisterForm : Form,
        IFormSetting, IMessageDeal
    {
        #region Data
        /// <summary>
        /// Owned by this form and disposed in FormClosing; every request is sent through it, and
        /// its MessageReceived event feeds MsgResponse.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Empty until Load appends the form's ToString text, an underscore and the window handle,
        /// so each open form instance gets its own sender identity.
        /// </summary>
        String m_szIdentity = "";

        /// <summary>
        /// Lazy getter: whenever the backing table is null or has no columns, it is replaced by an
        /// empty table with the group id and group name columns, so InitGroup can index those
        /// columns before any reply arrives. The setter stores a reply table as given.
        /// </summary>
        DataTable GroupDataTable
        {
            get
            {
                // The field initializer creates a table with zero columns, so the first get always
                // takes this branch.
                if (m_dtGroupTable == null || m_dtGroupTable.Columns.Count <= 0)
                {
                    m_dtGroupTable = new DataTable();
                    m_dtGroupTable.Columns.Add(MyKeys.GroupInfo_groupid);
                    m_dtGroupTable.Columns.Add(MyKeys.GroupInfo_groupname);
                }
                return m_dtGroupTable;
            }
            set { m_dtGroupTable = value; }
        }
        DataTable m_dtGroupTable = new DataTable();

        //模拟账号信息
        public String m_szNewAccount = String.Empty;
        /// <summary>
        /// Both are filled by b_ok_Click just before the register request is sent and are read back
        /// by MsgResponse for the success message; being public, they stay readable after the
        /// dialog closes.
        /// </summary>
        public String m_szNewAccount_PassWord = String.Empty;

        //验证码用
        String m_szVerifyCodeID = "";
        #endregion

        #region Constructor
        public AccountRegisterForm()
        {
            InitializeComponent();
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// The order matters: identity, handler and connection come first, because the group-list
        /// request sent further down uses them.
        /// </summary>
        private void AccountRegisterForm_Load(object sender, EventArgs e)
        {
            // For example, a handle whose value prints as 132456 gives an identity that ends in
            // "_132456".
            m_szIdentity = m_szIdentity + this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            // The handler is attached before Connect and before the first request, so the
            // group-list reply has a handler to reach.
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            this.SetFormStyle();
            this.SetLanguage();

            InitPapersType();//证件类型
            // Calls the refresh handler directly with a dummy link argument to send the first
            // group-list request; its reply later fills cb_group.
            ll_refresh_LinkClicked(this, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            // Prefix for the account number, shown read-only; both the check and register steps
            // require it to be exactly three characters after trimming.
            tb_number.Text = GlobalInfo.CustomInfo.m_szMemberNumber;

            // Fade-in: the form starts transparent, and the first tick comes 100 ms later, when
            // timer_Tick takes over.
            this.Opacity = 0;
            timer.Interval = 100;
            timer.Start();
            // No interval is set here, so timer_show runs at the WinForms Timer default of 100 ms
            // and keeps polling the hint labels for the form's lifetime.
            timer_show.Start();
        }

        private void AccountRegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                // Releases the connection when the form closes; no further replies reach
                // MsgResponse after this.
                m_oMessageClient.Dispose();
            }
        }

        //初始化客户分组列表
        private void InitGroup()
        {
            try
            {
                // Keyed by group id, so duplicate rows collapse. If two rows carry id 5, the first
                // row's name is kept.
                Dictionary<long, string> dirGroup = new Dictionary<long, string>();
                // Rows are read only when the global contract list exists; otherwise dirGroup
                // stays empty and the else branch below clears the combobox.
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList oList = GlobalInfo.g_oContractList.CopyLock();
                    foreach (DataRow dr in GroupDataTable.Rows)
                    {
                        // A non-numeric id makes Convert.ToInt64 throw; the catch only logs it,
                        // and the combobox keeps its previous binding.
                        long iGroupId = Convert.ToInt64(dr[MyKeys.GroupInfo_groupid].ToString());
                        if (!dirGroup.ContainsKey(iGroupId))
                        {
                            String szGroupName = dr[MyKeys.GroupInfo_groupname].ToString();
                            dirGroup.Add(iGroupId, szGroupName);
                        }
                    }
                }

                if (dirGroup != null && dirGroup.Count > 0)
                {
                    // The items bound here are KeyValuePair<long, string>, which b_ok_Click casts
                    // SelectedItem back to; changing the key type would break that cast.
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dirGroup;
                    cb_group.DataSource = bs;
                    cb_group.DisplayMember = "Value";
                    cb_group.ValueMember = "Key";

                    if (cb_group.Items.Count > 0) cb_group.SelectedIndex = 0;
                }
                else
                {
                    // With no data source, SelectedItem is null, so b_ok_Click stops at its first
                    // check.
                    cb_group.DataSource = null;
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged; no message is shown to the user.
                Program.g_HSLog.Write(ex);
            }
        }

        //初始化证件类型
        private void InitPapersType()
        {
            try
            {
                // The bound items must be KeyValuePair<int, string>, because b_ok_Click casts the
                // selected item to that type. If the dictionary is null or empty, the combobox is
                // left unbound.
                if (GlobalInfo.dir_PapersType != null && GlobalInfo.dir_PapersType.Count > 0)
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = GlobalInfo.dir_PapersType;
                    cb_papers_type.DataSource = bs;
                    cb_papers_type.DisplayMember = "Value";
                    cb_papers_type.ValueMember = "Key";

                    if (cb_papers_type.Items.Count > 0) cb_papers_type.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        public void SetLanguage()
        {

        }
        public void SetFormStyle()
        {
            // Uses the shared application icon from GlobalInfo.
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        /// <summary>
        /// First tick (after 100 ms): opacity 0 rises to 0.5 and the interval drops to 10 ms. Later
        /// ticks add 0.1 until opacity reaches 1, and the final branch then pins it at 1.0 and
        /// stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1.0;
                timer.Stop();
                timer.Interval = 1000;
            }
        }

        /// <summary>
        /// Hint labels act as placeholders. Each is hidden while its box has focus and shown again
        /// only when the box is unfocused and blank. If the user types "123" and tabs away, neither
        /// branch applies, so the label stays hidden.
        /// </summary>
        private void timer_show_Tick(object sender, EventArgs e)
        {
            if (tb_account.Focused)
            {
                l_account_des.Visible = false;
            }
            else if (!(this.tb_account.Text.Trim().Length > 0))
            {
                l_account_des.Visible = true;
            }
            if (tb_password.Focused)
            {
                l_password_des.Visible = false;
            }
            else if (!(this.tb_password.Text.Trim().Length > 0))
            {
                l_password_des.Visible = true;
            }
            if (tb_checkcode.Focused)
            {
                l_checkcode_des.Visible = false;
            }
            else if (!(this.tb_checkcode.Text.Trim().Length > 0))
            {
                l_checkcode_des.Visible = true;
            }
        }

        /// <summary>
        /// A member number is required before anything is sent. The request carries only that
        /// number, and the link stays disabled until MsgResponse handles the group-list reply.
        /// </summary>
        private void ll_refresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!String.IsNullOrEmpty(GlobalInfo.CustomInfo.m_szMemberNumber))
            {
                HSMessageStruct req = new HSMessageStruct();
                // The same enum id put in Sign is the case that MsgResponse switches on when the
                // reply comes back.
                req.Sign = String.Format(GlobalInfo.g_MsgFormat, (uint)enHsMsgId.RegisterGroupListRequest, 1, GlobalInfo.g_iMsgQuantity);
                req.Sender = m_szIdentity;
                req.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dir = new Dictionary<string, object>();
                dir.Add(MyKeys.GroupInfo_req_membernumbe, GlobalInfo.CustomInfo.m_szMemberNumber);

                req.Content = dir;
                // Sending does not wait for a reply; the answer arrives later through
                // Message_MessageReceived.
                m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
                // Re-enabled only in MsgResponse, so if no reply ever arrives the link stays
                // disabled.
                ll_refresh.Enabled = false;
            }
            else
            {
                MessageBoxEx.Show(this, "会员编号信息错误!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ll_check_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The read-only prefix is checked first, so a bad member number is reported even when
            // the account box is filled in.
            if (tb_number.Text.Trim().Length != 3)
            {
                l_checkinfo.Text = "会员编号错误";
            }
            else if (!String.IsNullOrEmpty(tb_account.Text.Trim()) && tb_account.Text.Trim().Length == 12)
            {
                HSMessageStruct req = new HSMessageStruct();
                req.Sign = String.Format(GlobalInfo.g_MsgFormat, (uint)enHsMsgId.RegisterAccountCheckRequest, 1, GlobalInfo.g_iMsgQuantity);
                req.Sender = m_szIdentity;
                req.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dir = new Dictionary<string, object>();
                // The full account is the prefix plus the 12 digits, for example "001" +
                // "123456789012" = "001123456789012", 15 characters.
                dir.Add(MyKeys.CheckAccountInfo_req_Account, tb_number.Text.Trim() + tb_account.Text.Trim());

                req.Content = dir;
                m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
                // Disabled until the check reply arrives; the old result text is cleared so a
                // stale answer is not shown.
                ll_check.Enabled = false;
                l_checkinfo.Text = "";
            }
            else
            {
                l_checkinfo.Text = "请输入12位账号";
                // Both a blank box and a wrong length land here, since the branch above requires
                // exactly 12 trimmed characters.
                tb_account.Focus();
            }
        }
        #endregion

        #region Process Message
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The message's Annex must be an HSMessageStruct; a failed cast throws and is only
                // logged.
                HSMessageStruct ms = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse oDelTmp = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Moves handling onto the UI thread without blocking the caller. Replies that
                // arrive before the handle exists are dropped.
                if (this.IsHandleCreated) { this.BeginInvoke(oDelTmp, new object[] { ms }); }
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
                switch ((uint)msg.MsgId)
                {
                    case (uint)enHsMsgId.RegisterGroupListRequest:
                        // Only a Response carries the table. Any other type still falls through to
                        // re-enable the link.
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null)
                            {
                                // The setter replaces the backing table, and InitGroup then
                                // rebuilds the combobox from it.
                                GroupDataTable = dt;
                                InitGroup();
                            }
                        }
                        ll_refresh.Enabled = true;
                        break;
                    case (uint)enHsMsgId.RegisterAccountCheckRequest:
                        // A non-Response message shows "检测失败" (check failed) in the else branch.
                        // If the content is not a MyDictionary or lacks the flag, the label is
                        // left unchanged but the link is still re-enabled.
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            MyDictionary<string, object> dirRsp = msg.Content as MyDictionary<string, object>;
                            if (dirRsp != null)
                            {
                                Object objTmp = null;
                                if (dirRsp.TryGetValue(MyKeys.CheckAccountInfo_returnflag, out objTmp))
                                {
                                    // The initial value 2 is always overwritten by TryParse; only
                                    // the parse result decides the branch.
                                    int iOut = 2;
                                    if (Int32.TryParse(objTmp.ToString(), out iOut))
                                    {
                                        // Only a flag of 1 means the account is taken. Any other
                                        // integer, for example 0 or 2, is shown as available;
                                        // non-numeric text is shown as a failed check.
                                        if (iOut == 1)
                                        {
                                            l_checkinfo.Text = "账号已存在";
                                            l_checkinfo.ForeColor = Color.Red;
                                        }
                                        else
                                        {
                                            l_checkinfo.Text = "账号可用";
                                            l_checkinfo.ForeColor = Color.Green;
                                        }
                                    }
                                    else
                                    {
                                        l_checkinfo.Text = "检测失败";
                                        l_checkinfo.ForeColor = Color.Red;
                                    }
                                }
                            }
                        }
                        else
                        {
                            l_checkinfo.Text = "检测失败";
                            l_checkinfo.ForeColor = Color.Red;
                        }
                        ll_check.Enabled = true;
                        break;
                    case (uint)enHsMsgId.RegisterAccountRequest:
                        // On success the stored account and plain password are shown, and setting
                        // DialogResult closes the form when it is shown modally.
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            String szOk = "注册成功!";
                            szOk += "\r\n";
                            szOk += "\r\n";
                            szOk += String.Format("登录账号:{0}", m_szNewAccount);
                            szOk += "\r\n";
                            szOk += String.Format("登录密码:{0}", m_szNewAccount_PassWord);
                            MessageBoxEx.Show(this, szOk, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            ErrMsg err = msg.Content as ErrMsg;
                            if (err != null) MessageBoxEx.Show(this, err.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // After a failure the code image, its id and the typed code are
                            // cleared and a fresh code is requested, so the next attempt uses a
                            // new pair.
                            this.GetVerifyCode();
                        }
                        // Re-enabled on both outcomes so the user can submit again.
                        b_ok.Enabled = true;
                        break;
                    //验证码
                    case (uint)enHsMsgId.CheckCodeRequest:
                        // Re-enabled before the type check, so even a failed reply lets the user
                        // click for a new code.
                        pb_checkcode.Enabled = true;
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            MyDictionary<string, object> dirRsp = msg.Content as MyDictionary<string, object>;
                            if (dirRsp != null)
                            {
                                Object objTmp = null;
                                if (dirRsp.TryGetValue("id", out objTmp))
                                {
                                    // The id is stored before the image is decoded, so a bad image
                                    // still leaves a usable id for b_ok_Click.
                                    this.m_szVerifyCodeID = objTmp.ToString();
                                    Object objimg = null;
                                    dirRsp.TryGetValue("img", out objimg);
                                    if (objimg != null)
                                    {
                                        // An invalid Base64 string throws a FormatException, which
                                        // is caught and logged, leaving the picture box empty.
                                        byte[] bytes = Convert.FromBase64String(objimg.ToString());
                                        using (MemoryStream memoryStream = new MemoryStream(bytes))
                                        {
                                            using (Image img = Image.FromStream(memoryStream))
                                            {
                                                // Image.FromStream needs its stream to stay open for
                                                // the image's lifetime, so a Bitmap copy is kept
                                                // before both are disposed.
                                                this.pb_checkcode.Image = new Bitmap(img);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //********************************************************************************
        // 确认开户
        //********************************************************************************
        private void b_ok_Click(object sender, EventArgs e)
        {
            // The checks run in order, and the first failure shows a warning and returns before
            // anything is sent.
            try
            {
                //选择的客户分组
                if (cb_group.SelectedItem == null)
                {
                    MessageBoxEx.Show(this, "客户分组信息不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same three-character prefix rule as the check link.
                if (tb_number.Text.Trim().Length != 3)
                {
                    MessageBoxEx.Show(this, "会员编号信息错误!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // KeyPress filtering limits typing to digits and MaxLength caps the box at 12
                // characters, so this mainly rejects short or blank input.
                if (String.IsNullOrEmpty(tb_account.Text.Trim()) || tb_account.Text.Trim().Length != 12)
                {
                    MessageBoxEx.Show(this, "自定义账号信息必须为12为数字!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_account.Focus();
                    return;
                }
                // Only the lower bound is checked here; the upper bound of 16 comes from
                // MaxLength. Trimming applies, so "  abc123 " counts as six characters.
                if (String.IsNullOrEmpty(tb_password.Text.Trim()) || tb_password.Text.Trim().Length < 6)
                {
                    MessageBoxEx.Show(this, "登录密码必须为6-16位字符!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_password.Focus();
                    return;
                }
                // Both values are trimmed before comparing, so trailing spaces in either box do
                // not cause a mismatch.
                if (!tb_password.Text.Trim().Equals(tb_password_re.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "确认密码不匹配!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_password.Focus();
                    return;
                }

                if (String.IsNullOrEmpty(tb_papers_number.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "证件号码不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_papers_number.Focus();
                    return;
                }
                if (String.IsNullOrEmpty(tb_name.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "真实姓名不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_name.Focus();
                    return;
                }
                if (String.IsNullOrEmpty(tb_mobile.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "手机号码不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_mobile.Focus();
                    return;
                }
                if (String.IsNullOrEmpty(tb_checkcode.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "验证码不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_checkcode.Focus();
                    return;
                }

                HSMessageStruct req = new HSMessageStruct();
                req.Sign = String.Format(GlobalInfo.g_MsgFormat, (uint)enHsMsgId.RegisterAccountRequest, 1, GlobalInfo.g_iMsgQuantity);
                req.Sender = m_szIdentity;
                req.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dir = new Dictionary<string, object>();

                //选择的客户分组
                KeyValuePair<long, string> kv = (KeyValuePair<long, string>)cb_group.SelectedItem;
                // Sends the group id, the long key of the selected pair.
                dir.Add(MyKeys.RegisterAccount_req_groupId, kv.Key);

                //账号
                String szNewAccount = tb_number.Text.Trim() + tb_account.Text.Trim();
                // Saved before sending so the success message in MsgResponse can show them.
                this.m_szNewAccount = szNewAccount;
                this.m_szNewAccount_PassWord = tb_password.Text.Trim();
                // The password is not sent as typed: HSMD5 receives the string account_password,
                // for example "001123456789012_abc123", with the argument 3.
                dir.Add(MyKeys.RegisterAccount_req_account, szNewAccount);

                //登录密码
                dir.Add(MyKeys.RegisterAccount_req_password, HSMD5.Instance().GetMD5(
                    string.Format("{0}_{1}", szNewAccount, tb_password.Text.Trim())
                    , 3));

                //性别
                if (rb_man.Checked)
                {
                    // 1 when the man option (the designer default) is checked, 2 otherwise.
                    dir.Add(MyKeys.RegisterAccount_req_sex, 1);
                }
                else
                {
                    dir.Add(MyKeys.RegisterAccount_req_sex, 2);
                }

                //证件类型
                KeyValuePair<int, string> kv1 = (KeyValuePair<int, string>)cb_papers_type.SelectedItem;
                // Sends the int key of the selected certificate-type pair.
                dir.Add(MyKeys.RegisterAccount_req_pstype, kv1.Key);

                //证件号码
                dir.Add(MyKeys.RegisterAccount_req_pscode, tb_papers_number.Text.Trim());

                //真实姓名
                dir.Add(MyKeys.RegisterAccount_req_name, tb_name.Text.Trim());

                //手机号码
                dir.Add(MyKeys.RegisterAccount_req_mobile, tb_mobile.Text.Trim());

                //联系电话
                dir.Add(MyKeys.RegisterAccount_req_phone, tb_phone.Text.Trim());

                //电子邮件
                dir.Add(MyKeys.RegisterAccount_req_email, tb_email.Text.Trim());

                //联系地址
                dir.Add(MyKeys.RegisterAccount_req_address, tb_address.Text.Trim());

                //验证码
                dir.Add(MyKeys.RegisterAccount_req_checkcodeid, this.m_szVerifyCodeID);

                //验证内容
                dir.Add(MyKeys.RegisterAccount_req_checkcode, tb_checkcode.Text.Trim());

                req.Content = dir;
                // The verify code id and the typed code both travel in this request; the result
                // comes back to the RegisterAccountRequest case in MsgResponse.
                m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);

                // Blocks repeat submissions until MsgResponse gets the register reply.
                b_ok.Enabled = false;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //********************************************************************************
        // 登录密码：6-16位字符
        //********************************************************************************
        private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 数字 || 小写字母 || 大写字母 || 标点符号 || 退格
            if (!char.IsDigit(e.KeyChar) && !char.IsLower(e.KeyChar) && !char.IsUpper(e.KeyChar)
                && !char.IsPunctuation(e.KeyChar)
                && e.KeyChar != (char)8 && e.KeyChar != '$' && e.KeyChar != '^' && e.KeyChar != '`' && e.KeyChar != '+' && e.KeyChar != '='
                && e.KeyChar != '~' && e.KeyChar != '|' && e.KeyChar != '>' && e.KeyChar != '<')
            {
                // Allows digits, letters, punctuation and backspace (char 8). The listed symbols
                // are allowed explicitly because char.IsPunctuation does not cover them. Spaces
                // and non-letter characters are rejected. The email box also uses this filter.
                e.Handled = true;
            }
        }

        //********************************************************************************
        // 证件号码：数字、大小写字母、“-”
        //********************************************************************************
        private void tb_papers_number_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 数字 || 小写字母 || 大写字母 || 退格
            if (!char.IsDigit(e.KeyChar) && !char.IsLower(e.KeyChar) && !char.IsUpper(e.KeyChar)
                && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                // Allows digits, letters, hyphen and backspace only.
                e.Handled = true;
            }
        }

        //********************************************************************************
        // 自定义账户段：12位数字
        //********************************************************************************
        private void tb_account_KeyPress(object sender, KeyPressEventArgs e)
        {
            //数字 || 退格
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                // Allows digits and backspace; this filter is shared with the phone and mobile
                // boxes. char.IsDigit also accepts other Unicode decimal digits, such as
                // full-width ones.
                e.Handled = true;
            }
        }
        //********************************************************************************
        // 验证码
        //********************************************************************************

        private void tb_checkcode_Enter(object sender, EventArgs e)
        {
            // Fetches a code on first entry only. An empty image with the picture box disabled
            // means a request is already pending, so no duplicate is sent.
            if (pb_checkcode.Image == null && pb_checkcode.Enabled == true) this.GetVerifyCode();
        }
        private void tb_checkcode_Click(object sender, EventArgs e)
        {
            // Same guard as the Enter handler, for clicks into an already focused box.
            if (pb_checkcode.Image == null && pb_checkcode.Enabled == true) this.GetVerifyCode();
        }
        private void pb_checkcode_Click(object sender, EventArgs e)
        {
            // Clicking the image always requests a new code, even while one is pending.
            this.GetVerifyCode();
        }
        private void GetVerifyCode()
        {
            //图片验证
            HSMessageStruct req = new HSMessageStruct();
            req.Sign = String.Format(GlobalInfo.g_MsgFormat, (uint)enHsMsgId.CheckCodeRequest, 1, GlobalInfo.g_iMsgQuantity);
            req.Sender = m_szIdentity;
            req.Receiver = Program.g_BizComm.ServiceIdentity;
            // The code request carries no Content; the reply supplies both the id and the image.
            m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);

            // Clearing after sending leaves the picture empty and disabled, which stops the Enter
            // and Click handlers from sending again until the reply re-enables it.
            pb_checkcode.Image = null;
            this.m_szVerifyCodeID = String.Empty;
            this.tb_checkcode.Text = String.Empty;
            pb_checkcode.Enabled = false;
        }

        //********************************************************************************
        // 提示语
        //********************************************************************************
        private void l_checkcode_des_Click(object sender, EventArgs e)
        {
            // Hides the hint and focuses the box; timer_show keeps the hint hidden while that box
            // has focus.
            l_checkcode_des.Visible = false;
            tb_checkcode.Focus();
        }
        private void l_account_des_Click(object sender, EventArgs e)
        {
            // Same pattern as the verify code hint, for the account box.
            l_account_des.Visible = false;
            tb_account.Focus();
        }
        private void l_password_des_Click(object sender, EventArgs e)
        {
            // Same pattern, for the password box.
            l_password_des.Visible = false;
            tb_password.Focus();
        }
        #endregion
    }
}
