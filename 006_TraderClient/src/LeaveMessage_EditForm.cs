/*
 * A dialog that collects a title and content and sends them to the business service as an
 * add-message request. On Load it connects its own HSMessageClient under an identity built from
 * the form and its window handle. b_ok_Click validates the text, sends the request and disables
 * the button. Replies arrive in Message_MessageReceived and are passed with BeginInvoke to
 * MsgResponse, which re-enables the button and then shows the error or reports success and sets
 * DialogResult. The client is disposed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    /// <summary>
    /// 留言: sends a new message (title and content) of the logged-in user to the server.
    /// </summary>
    public class LeaveMessage_EditForm : Form, IFormSetting, IMessageDeal
    {
        // The message list is queried with 11035; a new message is submitted with the next id.
        private const int MSG_LEAVEMESSAGE_ADD = 11036;

        /// <summary>
        /// Owned by this form: it is disposed in FormClosing, or in Load when setting up the
        /// connection throws.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        private string m_szIdentity = string.Empty;
        private Label l_title;
        private TextBox tb_title;
        private Label l_content;
        private TextBox tb_content;
        private Button b_ok;
        private Button b_cancel;

        public LeaveMessage_EditForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void InitializeComponent()
        {
            this.l_title = new Label();
            this.tb_title = new TextBox();
            this.l_content = new Label();
            this.tb_content = new TextBox();
            this.b_ok = new Button();
            this.b_cancel = new Button();
            this.SuspendLayout();
            // 
            // l_title
            // 
            this.l_title.AutoSize = true;
            this.l_title.Location = new Point(12, 15);
            this.l_title.Name = "l_title";
            this.l_title.Text = "主题:";
            // 
            // tb_title
            // 
            this.tb_title.Location = new Point(60, 12);
            this.tb_title.MaxLength = 50;
            this.tb_title.Name = "tb_title";
            this.tb_title.Size = new Size(352, 21);
            this.tb_title.TabIndex = 0;
            // 
            // l_content
            // 
            this.l_content.AutoSize = true;
            this.l_content.Location = new Point(12, 45);
            this.l_content.Name = "l_content";
            this.l_content.Text = "内容:";
            // 
            // tb_content
            // 
            this.tb_content.Location = new Point(60, 42);
            this.tb_content.MaxLength = 500;
            this.tb_content.Multiline = true;
            this.tb_content.Name = "tb_content";
            this.tb_content.ScrollBars = ScrollBars.Vertical;
            this.tb_content.Size = new Size(352, 180);
            this.tb_content.TabIndex = 1;
            // 
            // b_ok
            // 
            this.b_ok.Location = new Point(236, 234);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new Size(80, 27);
            this.b_ok.TabIndex = 2;
            this.b_ok.Text = "提交";
            this.b_ok.Click += new EventHandler(this.b_ok_Click);
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = DialogResult.Cancel;
            this.b_cancel.Location = new Point(332, 234);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new Size(80, 27);
            this.b_cancel.TabIndex = 3;
            this.b_cancel.Text = "取消";
            // 
            // LeaveMessage_EditForm
            // 
            this.CancelButton = this.b_cancel;
            this.ClientSize = new Size(424, 272);
            this.Controls.Add(this.l_title);
            this.Controls.Add(this.tb_title);
            this.Controls.Add(this.l_content);
            this.Controls.Add(this.tb_content);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.b_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LeaveMessage_EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "留言";
            this.Load += new EventHandler(this.LeaveMessage_EditForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.LeaveMessage_EditForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void LeaveMessage_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Including the window handle gives each open dialog its own identity, which is
                // also sent as the Sender of each request.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        private void LeaveMessage_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields need non-blank text, and the trimmed text is what gets sent.
                if (tb_title.Text.Trim().Length == 0 || tb_content.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(this, "请输入留言主题和内容!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                HSMessageStruct request = new HSMessageStruct();
                // Sign carries this request's message id, and MsgResponse accepts only replies
                // with the same id.
                request.Sign = string.Format(GlobalInfo.g_MsgFormat, MSG_LEAVEMESSAGE_ADD, 1, GlobalInfo.g_iMsgQuantity);
                request.Sender = m_szIdentity;
                request.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.LeaveMessage_req_uid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid);
                content.Add(MyKeys.LeaveMessage_req_asktitle, tb_title.Text.Trim());
                content.Add(MyKeys.LeaveMessage_req_akcontent, tb_content.Text.Trim());
                request.Content = content;
                m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);
                // Stays disabled until the reply, so the message is not sent twice.
                b_ok.Enabled = false;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                // BeginInvoke runs MsgResponse on the form's thread; a message that arrives before
                // the handle exists is dropped.
                if (this.IsHandleCreated) this.BeginInvoke(new GlobalInfo.Del_MessageResponse(MsgResponse), new object[] { msg });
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
                // Replies for other ids are ignored and leave the button disabled.
                if (msg.MsgId != MSG_LEAVEMESSAGE_ADD) return;
                b_ok.Enabled = true;
                // A reply whose Content is an ErrMsg is a failure; any other reply counts as
                // success.
                ErrMsg error = msg.Content as ErrMsg;
                if (error != null)
                {
                    MessageBoxEx.Show(this, error.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBoxEx.Show(this, "留言成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On a dialog shown with ShowDialog, setting DialogResult closes it.
                this.DialogResult = DialogResult.OK;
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
            this.Icon = Program.g_Picture.GetIcon("fico_leavemessage");
        }
    }
}
