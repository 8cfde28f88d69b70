/*
 * Lets a trader pick an invoice image for one delivery record, send it to the business service as
 * message 19008, and wait for the reply. On load the form builds an identity from its handle,
 * connects its message client, and routes incoming messages through Message_MessageReceived, which
 * hands them to MsgResponse on the UI thread. The submit click validates and encodes the chosen
 * file, sends the request, and starts a once-per-second timer. Either a 19008 reply or the timer
 * running out re-enables the submit button. The client is disposed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarriRel.message;
using GarriRel.library;


namespace TraderClient
{
    public partial class DeliverySubmitInvoiceForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Owned by this form: connected in OnLoad, used to send the request, and disposed in
        /// OnClosed.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Sender address for outgoing messages; it stays empty until OnLoad runs.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Number of timer ticks to wait for a reply; with the designer's 1000 ms interval and step
        /// of 1, this is about 120 seconds.
        /// </summary>
        private int m_CommitWaitTime = 120;

        /// <summary>
        /// Delivery record id given to the constructor and sent unchanged in the request body.
        /// </summary>
        private Int64 m_Dlyid = 0;
        public DeliverySubmitInvoiceForm(Int64 dlyid)
        {
            InitializeComponent();
            m_Dlyid = dlyid;       
        }
        /// <summary>
        /// Returns false with a user-facing message when no file is chosen, or when the file cannot
        /// be read or is too large; on success base64 and imgext hold the encoded content and
        /// extension for the request body.
        /// </summary>
        private bool VailidateForm(out string base64, out string imgext, out string errorMsg)
        {
            errorMsg = string.Empty;
            base64 = string.Empty;
            imgext = string.Empty;
            // The path box is read-only, so only the browse dialog fills it; an empty box means
            // nothing was picked, and focus moves to the browse button.
            if (string.IsNullOrEmpty(t_path.Text))
            {
                b_brows.Focus();
                errorMsg = "请选择上传的发票图片！";
                return false;
            }
            else
            {
                base64 = GetFileDialogBase64(t_path.Text.Trim(), out imgext, out errorMsg);
                // Success is judged only by errorMsg staying empty, so any message set by
                // GetFileDialogBase64 fails validation.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    return false;
                }    
            }                     
            return true;
        }

        /// <summary>
        /// Reads the whole file and returns its bytes as text, reporting problems through errorMsg
        /// and returning an empty string in those cases.
        /// </summary>
        private string GetFileDialogBase64(string filepath, out string imgext, out string errorMsg)
        {
            errorMsg = string.Empty;
            string base64 = string.Empty;
            imgext = string.Empty;
            if (string.IsNullOrEmpty(filepath))
            {
                errorMsg = "文件路径为空";
            }
            if (!System.IO.File.Exists(filepath))
            {
                errorMsg = "文件路径不存在";
            }
            else
            {
                try
                {
                    // GetExtension keeps the leading dot, so "C:\a\inv.JPG" gives ".JPG", and that
                    // value is sent as it is.
                    imgext = System.IO.Path.GetExtension(filepath);
                    using (System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.Open))
                    {
                        byte[] bytes = new byte[fs.Length];
                        // 819200 is 800 × 1024 bytes, which matches the 800k in the message; a
                        // file of exactly 819200 bytes passes, while one of 819201 fails without
                        // being read.
                        if (bytes.Length > 819200)
                        {
                            errorMsg = "图片大小超过800k，请上传符合大小的图片";
                        }
                        else
                        {
                            fs.Read(bytes, 0, bytes.Length);
                            fs.Close();
                            // BitConverter.ToString gives dash-separated uppercase hex pairs;
                            // removing the dashes leaves two characters per byte, so bytes 0x0A
                            // 0xFF become "0AFF" and the text is twice the file size.
                            base64 = BitConverter.ToString(bytes).Replace("-", "");
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Open or read failures reach the user through the exception text and are also
                    // logged.
                    errorMsg = ex.Message;
                    Program.g_HSLog.Write(ex);
                }
            }
            return base64;
        }

        /// <summary>
        /// Compares the extension name case-insensitively, without a dot, and maps it to a GDI+
        /// format; "jpg" and "jpeg" both give Jpeg, and anything unrecognised falls back to Bmp.
        /// </summary>
        private ImageFormat GetImageFormat(string fileextension)
        {
            ImageFormat format = System.Drawing.Imaging.ImageFormat.Bmp;
            switch (fileextension.ToLower())
            {
                case "jpg":
                    {
                        format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    }
                case "png":
                    {
                        format= System.Drawing.Imaging.ImageFormat.Png;
                        break;
                    }
                case "jpeg":
                    {
                        format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    }
                case "bmp":
                    {
                        format = System.Drawing.Imaging.ImageFormat.Bmp;
                        break;
                    }
                case "gif":
                    {
                        format = System.Drawing.Imaging.ImageFormat.Gif;
                        break;
                    }
                default:
                    {
                        break;
                    }              
            }
            return format;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetLanguage();
            SetFormStyle();
            pb_status.Maximum = m_CommitWaitTime;
            // Reading Handle creates the window handle if needed, and joining it to the type name
            // gives each open instance a distinct identity for message routing.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The client is created when the field is initialised, so this check only guards
            // against it being null.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        public void SetLanguage()
        {
          
        }

        public void SetFormStyle()
        {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker while the
            // loading circle animates.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }

        /// <summary>
        /// Marshals each message to the UI thread with BeginInvoke because MsgResponse changes
        /// controls. BeginInvoke needs a created handle, so a message that arrives when no handle
        /// exists is dropped. If Annex is not an HSMessageStruct, MsgResponse receives null; the
        /// exception that follows is caught and logged there.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct tempmsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse dr = MsgResponse;
                if (this.IsHandleCreated)
                    this.BeginInvoke(dr, new object[] { tempmsg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Only message id 19008 is handled, and other ids are ignored. Each 19008 reply stops the
        /// timeout, hides the progress indicators and re-enables submit before showing the outcome.
        /// </summary>
        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                int msgid = msg.MsgId;
                switch (msgid)
                {
                    case 19008:
                        {
                            this.timer.Stop();
                            this.ntLoadingCircle_submit.Active = false;
                            this.ntLoadingCircle_submit.Visible = false;
                            this.pb_status.Visible = false;
                            this.l_errnotice.Visible = true;
                            b_submit.Enabled = true;
                            l_errnotice.Text = "";
                            // Any message type other than an acknowledgement counts as failure;
                            // the reason text is shown only when Content is an ErrMsg.
                            if (msg.MsgType != enHSMessageType.Ackn)
                            {
                                ErrMsg errmsg = msg.Content as ErrMsg;
                                string message = "上传发票申请失败!\r\n\r\n";
                                if (errmsg != null)
                                {
                                    message += string.Format("原因：{0}", new object[] { errmsg.FormatErrMessage });
                                    l_errnotice.Text = errmsg.FormatErrMessage;
                                }
                                MessageBoxEx.Show(this, message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                b_submit.Select();
                            }
                            else
                            {
                                l_errnotice.Text = "上次发票成功!";
                                MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Setting DialogResult on a modal form closes it, so the caller
                                // sees OK only after a successful upload.
                                DialogResult = DialogResult.OK;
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

        private void b_submit_Click(object sender, EventArgs e)
        {
            try
            {
                string errorMsg; string base64; string imgext;
                if (VailidateForm(out base64, out imgext, out errorMsg))
                {
                    bool isrequested = false;

                    // Disabled here so the request cannot be sent twice; it is re-enabled only by
                    // a 19008 reply or by the timeout in timer_Tick.
                    this.b_submit.Enabled = false;

                    HSMessageStruct msg = new HSMessageStruct();
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 19008, 1, GlobalInfo.g_iMsgQuantity);
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_BizComm.ServiceIdentity;
                    // The body carries the trader's did from the login info, the delivery id, the
                    // encoded image text and its extension, under the MyKeys request names.
                    Dictionary<string, object> body = new Dictionary<string, object>();
                    body.Add(MyKeys.Delivery_Post_Invoice_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                    body.Add(MyKeys.Delivery_Post_Invoice_req_dlyid, m_Dlyid);
                    body.Add(MyKeys.Delivery_Post_Invoice_req_invoiceb64, base64);
                    body.Add(MyKeys.Delivery_Post_Invoice_req_invoiceext, imgext);
                    msg.Content = body;
                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                    isrequested = true;
                    this.l_errnotice.Visible = true;
                    this.l_errnotice.Text = "正在处理,请稍后...";
                    // isrequested is always true at this point, so the indicator and countdown
                    // start whenever Notify returns without throwing.
                    if (isrequested)
                    {
                        this.ntLoadingCircle_submit.Visible = true;
                        this.ntLoadingCircle_submit.Active = true;
                        // Resets the tick counter; pb_status stays hidden and serves only as the
                        // countdown.
                        this.pb_status.Value = 0;
                        this.timer.Start();
                    }                       
                }
                else
                {
                    MessageBox.Show(errorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Advances the counter by Step once a second; once Maximum is reached (120 by default) the
        /// next tick gives up, so the timeout comes about 121 seconds after submit. A reply that
        /// arrives later is still handled by MsgResponse.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.pb_status.Value < this.pb_status.Maximum)
            {
                this.pb_status.Value += this.pb_status.Step;
            }
            else
            {
                this.timer.Stop();
                this.ntLoadingCircle_submit.Active = false;
                this.ntLoadingCircle_submit.Visible = false;
                this.pb_status.Visible = false;
                this.l_errnotice.Visible = true;
                l_errnotice.Text = "申请超时,请重试!";
                b_submit.Enabled = true;
            }
        }

        /// <summary>
        /// The only place that sets t_path; a cancelled dialog leaves the previous path as it was.
        /// </summary>
        private void b_brows_Click(object sender, EventArgs e)
        {
            if (ofg_image.ShowDialog() == DialogResult.OK)
            {
                t_path.Text = ofg_image.FileName;
            }
        }

    }
}
