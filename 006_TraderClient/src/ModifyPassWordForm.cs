/*
 * A dialog that lets the logged-in trader change the password picked by a radio button, sending
 * the change as a hashed request through its own message client. On load it builds a per-window
 * identity, connects, subscribes to account-login posts, and starts a timer that fades the form in
 * from zero opacity. Submit checks the new password, builds a request keyed by password kind, and
 * disables itself until a reply arrives. Replies come in on the message client's side and are
 * passed to the UI thread with BeginInvoke, where MsgResponse closes the form on success or on a
 * login rollback, or shows the error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
    public partial class ModifyPassWordForm : Form, IFormSetting
    {
        #region 变量定义
        /// <summary>
        /// Owned by this form alone and disposed in OnClosed.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Starts empty and gets the form's type text plus its window handle appended in Load, so
        /// each open dialog has a distinct identity; it is reused as the request's Sender.
        /// </summary>
        private String m_szIdentity = "";
        #endregion
        #region 构造函数

        public ModifyPassWordForm()
        {
            InitializeComponent();
        }
        #endregion
        #region 事件处理
        private void ModifyPassWordForm_Load(object sender, EventArgs e)
        {
            m_szIdentity = m_szIdentity + this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            // Attached before Connect and Subscibe, so replies to both the subscription and the
            // modify request reach MsgResponse.
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            //连接到业务组件中心
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            //登陆消息订阅
            string data = string.Format(GlobalInfo.g_MsgFormat_Post, (int)GlobalInfo.Msg_Post_Kind.AccountLogin, 7);
            // This subscription is what lets MsgResponse close the dialog when an AccountLogin
            // rollback is posted.
            m_oMessageClient.Subscibe(data);
            SetFormStyle();
            SetLanguage();// 多语言设置
            // The form becomes visible only as timer_Tick raises Opacity.
            Opacity = 0;
            timer.Interval = 100;
            timer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }
        private void ModifyPassWordForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is Escape; KeyPreview is set in the designer, so the form sees the key even while
            // a text box has focus.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Shared by all three password boxes. Under phone or money mode only digits and backspace
        /// (8) get through; every other key is marked Handled and dropped.
        /// </summary>
        private void tb_old_pw_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (rb_phone_pw.Checked || rb_money_pw.Checked)
            {
                if (!(char.IsDigit(e.KeyChar)) && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Each radio handler resets the hint and clears all boxes, so text typed under one rule is
        /// never submitted under another; the handler of the button being unchecked also fires but
        /// does nothing because of the Checked test.
        /// </summary>
        private void rb_trade_pw_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_trade_pw.Checked)
            {
                l_desc.Text = "6~16个字符，区分大小写";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }
        private void rb_phone_pw_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_phone_pw.Checked)
            {
                l_desc.Text = "6~16个字符，仅使用数字";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }
        private void rb_money_pw_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_money_pw.Checked)
            {
                l_desc.Text = "6~16个字符，仅使用数字";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }
        private void b_submit_Click(object sender, EventArgs e)
        {
            // Only the lower bound is checked here; the designer's MaxLength of 16 caps the upper
            // end. For example, "abc12" (5 characters) is rejected.
            if (this.tb_new_pw.Text.Length < 6)
            {
                MessageBoxEx.Show(this, "新密码位数不得小于六位!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb_new_pw.Focus();
                return;
            }
            // Plain Equals is ordinal and case-sensitive, so "Abc123" and "abc123" do not match.
            if (!tb_new_pw.Text.Equals(tb_re_new_pw.Text))
            {
                MessageBoxEx.Show(this, "两次新密码不一致!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb_re_new_pw.Focus();
                return;
            }
            HSMessageStruct msg = new HSMessageStruct();
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)GlobalInfo.Msg_Request_Kind.ModifyPassWord, (int)enHSMessageCode.HSMsgCode_Request, GlobalInfo.g_iMsgQuantity);
            msg.Sender = m_szIdentity;
            msg.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dicRequest = new Dictionary<string, object>();
            // Type codes: phone sends 5 with no passwords, money sends 3 with hashes salted by the
            // dealer code, login sends 2 salted by the account. With account "A1" and password "
            // abc123 ", Trim makes the hashed text "A1_abc123".
            if (rb_phone_pw.Checked)
            {
                dicRequest.Add(MyKeys.ModifyPassWord_type, 5);
            }
            else if (rb_money_pw.Checked)
            {
                dicRequest.Add(MyKeys.ModifyPassWord_type, 3);
                dicRequest.Add(MyKeys.ModifyPassWord_old_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode, tb_old_pw.Text.Trim()), 3));
                dicRequest.Add(MyKeys.ModifyPassWord_new_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode, tb_new_pw.Text.Trim()), 3));
            }
            else
            {
                dicRequest.Add(MyKeys.ModifyPassWord_type, 2);
                dicRequest.Add(MyKeys.ModifyPassWord_old_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_old_pw.Text.Trim()), 3));
                dicRequest.Add(MyKeys.ModifyPassWord_new_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_new_pw.Text.Trim()), 3));
            }
            msg.Content = dicRequest;
            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
            // Stays disabled until a ModifyPassWord reply re-enables it in MsgResponse.
            b_submit.Enabled = false;
        }

        #endregion
        #region 消息处理
        private void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // If the window handle is gone the message is dropped; BeginInvoke queues
                // MsgResponse on the UI thread without waiting.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, msg);
                }
            }
            catch (Exception ex)
            {
                // A failed cast of Annex or any other error is only logged.
                Program.g_HSLog.Write(ex);
            }
        }
        private void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)GlobalInfo.Msg_Request_Kind.ModifyPassWord:
                        b_submit.Enabled = true;
                        // Only Complete counts as success; any other type is a failure, and a
                        // message is shown only when Content is an ErrMsg.
                        if (msg.MsgType == enHSMessageType.HSMsgType_Complete)
                        {
                            MessageBoxEx.Show(this, "修改成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                        }
                        else
                        {
                            ErrMsg eMsg = msg.Content as ErrMsg;
                            if (eMsg != null)
                            {
                                MessageBoxEx.Show(this, eMsg.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        break;
                    case (int)GlobalInfo.Msg_Post_Kind.AccountLogin:
                        // A rollback of the login post closes the dialog.
                        if (msg.MsgType == enHSMessageType.HSMsgType_Rollback)//notify back
                        {
                            this.Close();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting 成员
        /// <summary>
        /// Empty, present only to satisfy IFormSetting.
        /// </summary>
        public void SetLanguage()
        {

        }
        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
            
        }
        #endregion

        /// <summary>
        /// Fade-in: the first tick (100 ms) raises 0 to 0.5 and shortens the interval to 10 ms;
        /// later ticks add 0.1 (0.6, 0.7 … about 1.0), and once Opacity is at least 1 it is pinned
        /// to 1 and the timer stops.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Opacity < 0.5)
            {
                Opacity += 0.5;
                timer.Interval = 10;
            }
            else if (Opacity < 1)
            {
                Opacity += 0.1;
            }
            else
            {
                Opacity = 1;
                timer.Stop();
            }
        }
    }
}
