/*
 * Lets the trader move money in or out through a signed bank and sends the request over a message
 * client. On Load the client gets a per-window identity, connects and subscribes, and the bank
 * combo is filled from the shared bank table. Confirming sends a 12204 request and disables the
 * panel; replies arrive on the client, are marshalled to the UI thread and handled in MsgResponse,
 * which re-enables the panel and closes the form on success. The refresh icon sends an 11028 query
 * whose reply rebuilds the bank list. The client is disposed when the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using GarriRel.message;
using GarriRel.library;
using System.Collections.Generic;

namespace TraderClient
{
    public partial class MoneyInOutForm : Form,IFormSetting,IMessageDeal
    {
        /// <summary>
        /// Owned by this form: created with it, connected only in Load and disposed in FormClosing.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until Load runs; it is the Sender of every request, so replies are addressed
        /// back to this window.
        /// </summary>
        private string m_szIdentity = string.Empty;
        public MoneyInOutForm()
        {
            InitializeComponent();
        }
        private void MoneyInOutForm_Load(object sender, EventArgs e)
        {
            // Reading Handle forces the window handle to exist, and combining it with ToString
            // gives each open instance its own identity.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            // The handler is attached before Connect and Subscibe, so messages that arrive right
            // after subscribing already reach MsgResponse.
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            // This subscription delivers message 22, handled at the end of MsgResponse, where an
            // Alert closes the form.
            string szSignPost = string.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
            m_oMessageClient.Subscibe(new object[] { szSignPost });
            SetFormStyle();
            SetLanguage();

            // Filling the combo raises SelectedIndexChanged, which writes the bank's operating
            // hours into l_bank_desc.
            InitBank();
            // The form stays invisible until the first timer tick, about 100 ms later, sets
            // Opacity back to 1.
            this.Opacity = 0d;
            timer.Interval = 100;
            timer.Start();
            tb_money.Focus();
        }
        private void MoneyInOutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }
        //初始化银行
        private void InitBank()
        {
            try
            {
                // Rows are deduplicated by bank id and the first row's name wins: two rows with id
                // "01" show only the first name.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (DataRow dr in GlobalInfo.g_dtBankInfor.Rows)
                {
                    string key = dr[MyKeys.BankInfo_bankid].ToString();
                    if (!dic.ContainsKey(key))
                    {
                        dic.Add(key, dr[MyKeys.BankInfo_bankname].ToString());
                    }
                }

                if (dic != null && dic.Count > 0)
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dic;
                    // Bound through a BindingSource over the dictionary, so each item is a
                    // KeyValuePair: the name is shown and the id is the value.
                    this.cb_bank.DataSource = bs;
                    this.cb_bank.DisplayMember = "Value";
                    this.cb_bank.ValueMember = "Key";
                    if (this.cb_bank.Items.Count > 0)
                        this.cb_bank.SelectedIndex = 0;
                }
                else
                    this.cb_bank.DataSource = null;
            }
            catch (Exception err)
            {
                // Errors are only logged; the combo keeps whatever it held before.
                Program.g_HSLog.Write(err);
            }
        }
        public void SetLanguage()
        {
        }
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on Panel, so it is set through reflection.
            this.p_tool.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_tool, true, null);//使双缓冲
            this.Icon = GlobalInfo.CustomerMainIcon;
            this.pb_refresh.Image = Program.g_Picture.GetPNG("b_refresh");
        }
        #region Event
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oMsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // MsgResponse runs asynchronously on the form's UI thread; if the handle does not
                // exist the message is dropped.
                if (this.IsHandleCreated) this.BeginInvoke(del, new object[] { oMsg });
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Message ids not listed here are ignored.
                switch (msg.MsgId)
                {
                    case 12204://出入金回复
                        // Re-enables the panel that b_commit_Click disabled, whatever the outcome.
                        this.p_tool.Enabled = true;
                        if (msg.MsgType == enHSMessageType.Resp)
                        {
                            HSMessageStruct oRequest = new HSMessageStruct();
                            oRequest.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 11, 7);
                            oRequest.Sender = m_szIdentity;
                            m_oMessageClient.Broadcast(oRequest.oMessageDocument);//发送一个广播，刷新数据主界面获取资金
                            MessageBoxEx.Show(this, "出入金操作成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                        }
                        else
                        {
                            // Fallback text used when the reply content is not an ErrMsg.
                            string szErrMessage = "出入金操作失败,未知异常!";
                            ErrMsg oErr = msg.Content as ErrMsg;
                            if (oErr != null) szErrMessage = oErr.FormatErrMessage;
                            MessageBoxEx.Show(this, szErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Both fields are cleared after either outcome, so a failed attempt must
                        // be typed again.
                        this.tb_password.Text = "";
                        this.tb_money.Text = "";
                        break;
                    case 11028://查询银行操作
                        // Clears the pressed look set in pb_refresh_Click.
                        this.pb_refresh.BorderStyle = BorderStyle.None;
                        if (msg.MsgType == enHSMessageType.Resp)
                        {
                            // The reply content is not read here; InitBank re-reads
                            // GlobalInfo.g_dtBankInfor.
                            InitBank();
                        }
                        else
                        {
                            string szErrMessage = "查询签约银行信息失败,未知异常!";
                            ErrMsg oErr = msg.Content as ErrMsg;
                            if (oErr != null) szErrMessage = oErr.FormatErrMessage;
                            MessageBoxEx.Show(this, szErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    case 22://客户端启动通知
                        if (msg.MsgType == enHSMessageType.Alert)
                        {
                            this.Close();
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        
        #endregion
        #region Hnadle
        private void b_commit_Click(object sender, EventArgs e)
        {
            if (this.cb_bank.SelectedIndex < 0)
            {
                MessageBoxEx.Show(this, "签约银行有误,请刷新后提交!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            decimal money = 0m;
            // A failed parse leaves money at 0, so empty or non-numeric text is rejected by the
            // next check.
            decimal.TryParse(this.tb_money.Text, out money);
            if (money <= 0m)
            {
                MessageBoxEx.Show(this, "出入金金额有误，请输入一个正整数后提交!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only the lower bound is checked; MaxLength 16 on the text box caps the upper.
            if (this.tb_password.Text.Trim().Length < 6)
            {
                MessageBoxEx.Show(this, "资金密码错误，请输入6~16位数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // n2 gives two decimals with group separators per the current culture, e.g. 1234.5
            // becomes "1,234.50".
            string szMore = string.Format("请确定入金金额:{0}", money.ToString("n2"));
            if (this.rb_money_out.Checked) szMore = string.Format("请确定出金金额:{0}", money.ToString("n2"));
            DialogResult drBtn = MessageBoxEx.Show(this, szMore, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (drBtn == DialogResult.OK)
            {
                HSMessageStruct oRequest = new HSMessageStruct();
                // Id 12204 is the one MsgResponse matches when the reply comes back.
                oRequest.Sign = string.Format(GlobalInfo.g_MsgFormat, 12204, 1, GlobalInfo.g_iMsgQuantity);
                oRequest.Sender = m_szIdentity;
                oRequest.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add(MyKeys.MoneyInOutForm_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // Type 1 means money in and 3 means money out.
                if (this.rb_money_in.Checked) dic.Add(MyKeys.MoneyInOutForm_req_type, 1);
                else dic.Add(MyKeys.MoneyInOutForm_req_type, 3);
                dic.Add(MyKeys.MoneyInOutForm_req_money, money);
                // The password is not sent as typed: the string "account_password" is passed
                // through HSMD5.GetMD5 with argument 3.
                dic.Add(MyKeys.MoneyInOutForm_req_mpwd, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, this.tb_password.Text.Trim()), 3));
                oRequest.Content = dic;
                m_oMessageClient.Notify(oRequest.Receiver, oRequest.oMessageDocument);
                // Blocks a second submit until the 12204 reply arrives; with no reply it stays
                // disabled, though Escape still closes the form.
                this.p_tool.Enabled = false;
            }
        }
        private void MoneyInOutForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is Escape; KeyPreview lets the form see it even while a text box has focus.
            if (e.KeyChar == 27)
                this.Close();
        }
        private void tb_money_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed input is limited to digits, backspace (8) and a single '.'; pasted text is not
            // filtered here.
            if (e.KeyChar.Equals('.'))
            {
                if (this.tb_money.Text.Contains(".")) e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void pb_refresh_Click(object sender, EventArgs e)
        {
            // The sunken border marks a query in flight until the 11028 reply resets it.
            pb_refresh.BorderStyle = BorderStyle.Fixed3D;
            HSMessageStruct oRequest = new HSMessageStruct();
            oRequest.Sign = string.Format(GlobalInfo.g_MsgFormat, 11028, 1, GlobalInfo.g_iMsgQuantity);
            oRequest.Sender = m_szIdentity;
            oRequest.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(MyKeys.BankInfo_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            oRequest.Content = dic;
            m_oMessageClient.Notify(oRequest.Receiver, oRequest.oMessageDocument);
        }
        #endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            // Runs once: the first tick shows the form and stops the timer.
            if (this.Opacity < 1)
            {
                this.Opacity = 1;
                timer.Stop();
            }
        }

        private void cb_bank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                l_bank_desc.Text = "";
                // The cast holds because the data source is a Dictionary<string,string>; with no
                // selection it throws, the error is logged and the label stays empty.
                KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)this.cb_bank.SelectedItem;
                // Single quotes are doubled so the id stays a valid string literal in the
                // DataTable filter expression.
                DataRow[] drBank = GlobalInfo.g_dtBankInfor.Select(string.Format("{0}='{1}'", MyKeys.BankInfo_bankid, (kvp.Key ?? string.Empty).Replace("'", "''")));
                if (drBank != null && drBank.Length != 0)
                {
                    l_bank_desc.Text = string.Format("操作时段 {0}-{1}", drBank[0][MyKeys.BankInfo_bntime], drBank[0][MyKeys.BankInfo_edtime]);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        private void tb_money_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tb_money.Text.Length > 0)
                {
                    // A leading dot gets a zero, e.g. ".5" becomes "0.5", with the caret moved to
                    // the end; setting Text raises this handler again, but the second pass finds
                    // no leading dot.
                    if (this.tb_money.Text.Substring(0, 1).Equals("."))
                    {
                        this.tb_money.Text = "0" + this.tb_money.Text;
                        this.tb_money.Select(this.tb_money.Text.Length, 1);
                    }
                }
                if (this.tb_money.Text.Contains("."))
                {
                    int intPos = this.tb_money.Text.IndexOf(".");
                    // Keeps at most two decimals: "12.345" has length 6 and the dot at 2, 6-2=4>3,
                    // so the last character is removed, giving "12.34".
                    if (this.tb_money.Text.Length - intPos > 3)//小数点后两位
                    {
                        this.tb_money.Text = this.tb_money.Text.Remove(this.tb_money.Text.Length - 1, 1);
                        this.tb_money.Select(this.tb_money.Text.Length, 1);
                    }
                }
                if (this.tb_money.Text.Length > 0)
                {
                    // Shows the amount in Chinese words below the box; text that cannot be
                    // converted, e.g. pasted letters, throws and is only logged.
                    l_money_notice.Text = NumToChinese.CalculateChineseSign(Convert.ToDouble(this.tb_money.Text), NumToChinese.NumLevel.Yuan, true, NumToChinese.IsStartOfTen(Convert.ToDouble(this.tb_money.Text)));
                }
                else
                    l_money_notice.Text = "";
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        private void rb_money_in_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both buttons when the choice changes, so each handler acts
            // only for the one that became checked; switching direction clears both fields.
            if (this.rb_money_in.Checked)
            {
                this.tb_password.Text = "";
                this.tb_money.Text = "";
            }
        }

        private void rb_money_out_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rb_money_out.Checked)
            {
                this.tb_password.Text = "";
                this.tb_money.Text = "";
            }
        }
    }
}
