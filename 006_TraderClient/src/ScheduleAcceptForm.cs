/*
 * Lets the trader accept a schedule request whose contract, quantity limit, price and date are
 * passed in and shown read-only. On load the form connects its own message client under an
 * identity built from its window handle, then fills the controls from the constructor values.
 * Submit validates the controls, sends request 19005 and starts a once-a-second timer. The reply
 * comes back through Message_MessageReceived, which hands it to MsgResponse on the UI thread to
 * stop the timer and show the result. If no reply arrives in time, timer_Tick restores the form
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
    public partial class ScheduleAcceptForm : Form,IFormSetting,IMessageDeal
    {
       #region 响应消息相关属性

        HSMessageClient m_oMessageClient = new HSMessageClient();
        string m_szIdentity = string.Empty;    // 客户端标识
        /// <summary>
        /// Timeout counted in timer ticks; it becomes pb_status.Maximum, so at the 1000 ms interval
        /// 120 ticks are about 120 seconds.
        /// </summary>
        int m_CommitWaitTime = 120;            //响应超时
        #endregion

        private ContractInfo m_selectedContract;
        private decimal m_schedulePrice;
        private DateTime m_time;
        decimal m_scheduleNo = 0;
        long m_sdid = 0;
        
        /// <summary>
        /// Only stores the values; the controls are not filled until OnLoad.
        /// </summary>
        public ScheduleAcceptForm(ContractInfo selectedcontract,decimal scheduleno, decimal scheduleprice, DateTime time, long sdid)
        {
            InitializeComponent();
            m_selectedContract = selectedcontract;
            m_scheduleNo = scheduleno;
            m_schedulePrice = scheduleprice;
            m_time = time;
            m_sdid = sdid;
        }

        #region 控件初始化

        /// <summary>
        /// Quantities are scaled by m_iAgreeUnit. For example, with a minimum of 1, a step of 1, an
        /// m_iAgreeUnit of 10 and a scheduleno of 5, the range is 10 to 50 in steps of 10. Raising
        /// Minimum above the current Value pulls Value up to it. Setting Maximum below Minimum also
        /// lowers Minimum.
        /// </summary>
        private void InitQty()
        {
            if (m_selectedContract != null)
            {
                nud_qty.Minimum = m_selectedContract.m_cCParameterQty.m_dbMinQty * m_selectedContract.m_iAgreeUnit;
                nud_qty.Increment = m_selectedContract.m_dbStepUnit * m_selectedContract.m_iAgreeUnit;
                nud_qty.Maximum = m_scheduleNo * m_selectedContract.m_iAgreeUnit;
            }
        }

        /// <summary>
        /// Builds an id-to-name map so the combo shows names but SelectedValue yields the contract
        /// id. Two contracts with the same m_lId would make Add throw. The combo is always disabled
        /// afterwards, so the contract cannot be changed.
        /// </summary>
        private void InitContract(long selectedctid)
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> contractdic = new Dictionary<long, string>();
                foreach (ContractInfo item in GlobalInfo.g_oContractList)
                {
                    contractdic.Add(item.m_lId, item.m_szName);
                }

                BindingSource bindingsource = new BindingSource();
                bindingsource.DataSource = contractdic;

                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bindingsource;
                if (contractdic != null && contractdic.Count > 0)
                    cbb_contract.SelectedValue = selectedctid;
            }
            else
            {
                cbb_contract.Items.Clear();
            }
            cbb_contract.Enabled = false;
        }

        #endregion

        #region 参数构造

        /// <summary>
        /// The request carries only the trader's id and m_sdid. The quantity, price and date
        /// controls are not read here.
        /// </summary>
        private Dictionary<string, object> GetSubmitContent()
        {
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add(MyKeys.Schedule_accept_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            paraDic.Add(MyKeys.Schedule_accept_req_sdid, m_sdid);

            return paraDic;
        }
        #endregion

        #region 界面验证
        /// <summary>
        /// Checks run in order and stop at the first failure. The matching control is focused and
        /// errorMsg holds the text for the caller to show.
        /// </summary>
        private bool VailidateForm(out string errorMsg)
        {
            errorMsg = string.Empty;
            if (cbb_contract.SelectedValue == null)
            {
                cbb_contract.Focus();
                errorMsg = "必须要选择商品！";
                return false;
            }
            if (nud_qty.Value <= 0)
            {
                nud_qty.Focus();
                errorMsg = "排期数量必须大于0！";
                return false;
            }
            if (nud_price.Value <= 0)
            {
                nud_price.Focus();
                errorMsg = "排期价格必须大于0！";
                return false;
            }

            return true;
        }
        #endregion

        #region 窗体事件和方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetLanguage();
            SetFormStyle();
            

            // Ties the timeout to the progress bar, which timer_Tick uses as its counter.
            this.pb_status.Maximum = this.m_CommitWaitTime;

            // Reading Handle makes the identity differ per open window, so replies addressed to
            // m_szIdentity reach this instance only. The handler is attached before Connect so no
            // early message is missed.
            this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

            // m_selectedContract must not be null here, unlike in InitQty, which checks for null.
            InitContract(m_selectedContract.m_lId);
            InitQty();
            // m_schedulePrice must lie within nud_price's range of 0 to 100000, or this assignment
            // throws.
            nud_price.Value = m_schedulePrice;
            dtp_time.Value = m_time;
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.m_oMessageClient != null)
            {
                // Disposing the client here stops further replies from being raised after the
                // window is gone.
                this.m_oMessageClient.Dispose();
            }
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }
        #endregion

        #region 响应消息处理

        /// <summary>
        /// Only takes the message's Annex and queues MsgResponse on the UI thread with BeginInvoke,
        /// because MsgResponse touches controls. If the handle does not exist, the message is
        /// dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct receivedMessage = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse delmsg = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delmsg, new object[] { receivedMessage });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {

            try
            {
                // Only 19005, the id sent by b_submit_Click, is handled; any other id is ignored.
                int id = msg.MsgId;
                switch (id)
                {
                    //接受排期请求响应
                    case 19005:
                        {
                            // Undoes everything b_submit_Click started, so the timeout in
                            // timer_Tick cannot fire after a reply.
                            this.timer.Stop();
                            this.ntLoadingCircle_submit.Active = false;
                            ntLoadingCircle_submit.Visible = false;
                            this.pb_status.Visible = false;
                            this.l_errnotice.Visible = true;
                            this.b_submit.Enabled = true;
                            l_errnotice.Text = "";

                            if (msg.MsgType == enHSMessageType.Success)
                            {
                                l_errnotice.Text = "接受排期申请成功!";
                                MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Setting DialogResult closes the form when it is shown modally
                                // and reports OK to the caller.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                // If Content is not an ErrMsg, the box shows only the generic
                                // failure line and l_errnotice stays empty.
                                ErrMsg error = msg.Content as ErrMsg;
                                string messageboxErr = "接受排期申请失败!\r\n\r\n";
                                if (error != null)
                                {
                                    messageboxErr += string.Format("原因：{0}", error.FormatErrMessage);
                                    l_errnotice.Text = error.FormatErrMessage;
                                }
                                MessageBoxEx.Show(this, messageboxErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.b_submit.Select();
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 界面事件和方法

        private void b_submit_Click(object sender, EventArgs e)
        {
            try
            {
                string errMessage;
                if (VailidateForm(out errMessage))
                {
                    bool bSendSuccess = false;
                    // The button is disabled before sending so a second request cannot be issued
                    // while one is pending. It is enabled again by MsgResponse or by the timeout.
                    this.b_submit.Enabled = false;
                    HSMessageStruct message = new HSMessageStruct();
                    // Message id 19005 here must match the case in MsgResponse, or the reply will
                    // never be handled.
                    message.Sign = string.Format(GlobalInfo.g_MsgFormat, 19005, 1, GlobalInfo.g_iMsgQuantity);
                    message.Sender = m_szIdentity;
                    message.Receiver = Program.g_BizComm.ServiceIdentity;
                    message.Content = GetSubmitContent();
                    this.m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);
                    bSendSuccess = true;
                    l_errnotice.Visible = true;
                    this.l_errnotice.Text = "正在处理,请稍后...";
                    if (bSendSuccess)
                    {
                        this.ntLoadingCircle_submit.Visible = true;
                        this.ntLoadingCircle_submit.Active = true;
                        // Resets the counter so each submit gets the full m_CommitWaitTime before
                        // timing out.
                        this.pb_status.Value = 0;
                        this.timer.Start();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(errMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Each tick adds Step, which is 1, to the bar. Once Value reaches Maximum (120 ticks from
        /// 0), the request counts as timed out and the form is returned to its idle state with
        /// submit enabled.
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
                ntLoadingCircle_submit.Visible = false;
                this.pb_status.Visible = false;
                this.l_errnotice.Visible = true;
                this.l_errnotice.Text = "申请超时,请重试!";
                this.b_submit.Enabled = true;
            }
        }
        #endregion
    }
}
