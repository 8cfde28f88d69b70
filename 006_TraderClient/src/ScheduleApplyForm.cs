/*
 * Collects a schedule application for one contract in a modal dialog, sends it as a 19003 request
 * through a message client and waits for the reply. OnLoad gives the client an identity built from
 * the form's handle, subscribes to incoming messages and connects, then fills the controls from
 * the contract passed to the constructor. Submit validates the input, sends the dictionary from
 * GetSubmitContent and starts a one-second timer that counts up to m_CommitWaitTime. A reply is
 * posted to the UI thread into MsgResponse, which stops the timer, re-enables submit and on
 * success sets DialogResult OK. If the timer reaches its maximum first, a timeout notice is shown
 * instead.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel;
using GarriRel.message;
using GarriRel.library;


using GarriRel.tool;

namespace TraderClient
{
    public class ScheduleApplyForm : Form, IFormSetting,IMessageDeal
    {
        /// <summary>
        /// Supplies the unit, step and scale values for InitQty and the unit conversion in
        /// GetSubmitContent.
        /// </summary>
        private ContractInfo m_selectedContract = null; //选择的合约
        /// <summary>
        /// Sent unchanged as Schedule_req_ioid.
        /// </summary>
        long m_waitInOutStorageId;
        /// <summary>
        /// Given in contract units and multiplied by m_iAgreeUnit wherever it reaches a control.
        /// </summary>
        decimal m_maxScheduleNo = 0;//最大排期数量
        /// <summary>
        /// Counted in timer ticks of 1000 ms, since it becomes pb_status.Maximum with Step 1, so
        /// 120 is roughly two minutes.
        /// </summary>
        int m_CommitWaitTime = 120;//消息等待时间
        /// <summary>
        /// Created with the form, connected in OnLoad and disposed in OnClosed.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();//消息客户端 
        /// <summary>
        /// Set in OnLoad and used both as the client's Identity and as the Sender of the request.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Written only by cbb_scheduletype_SelectedIndexChanged; GetSubmitContent reads it to
        /// decide the fee.
        /// </summary>
        enScheuleApplyType m_SelectedScheuleApplyType  ;
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="selectedcontract"></param>
        /// <param name="maxscheduleno"></param>
        /// <param name="waitinoutstorageid"></param>
        public ScheduleApplyForm(ContractInfo selectedcontract, decimal maxscheduleno,long waitinoutstorageid)
        {
            // Data filling waits for OnLoad, which also needs the window handle for the identity.
            InitializeComponent();

            m_selectedContract = selectedcontract;
            m_maxScheduleNo = maxscheduleno;
            m_waitInOutStorageId = waitinoutstorageid;
        }
        #endregion

        #region 界面数据填充

        /// <summary>
        /// 初始化要选中的商品
        /// </summary>
        /// <param name="selectedctid"></param>
        void InitContract(long selectedctid)
        {
            // With no contracts loaded the combo is emptied and the SelectedValue check in
            // VailidateForm then blocks submitting.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> cb_Source = new Dictionary<long, string>();
                foreach (ContractInfo contract in GlobalInfo.g_oContractList)
                {
                    // Dictionary.Add throws on a repeated m_lId.
                    cb_Source.Add(contract.m_lId, contract.m_szName);
                }

                BindingSource bds = new BindingSource();
                bds.DataSource = cb_Source;

                // "Value" and "Key" are the properties of the KeyValuePair entries the dictionary
                // yields.
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bds;
                
                //设置选中的商品
                if (cb_Source != null && cb_Source.Count > 0)
                    cbb_contract.SelectedValue = selectedctid;

            }
            else
            {
                cbb_contract.Items.Clear();
            }
            // Always disabled, so only the constructor's contract can be submitted.
            cbb_contract.Enabled = false;

        }
        /// <summary>
        /// 初始化数量组件
        /// </summary>
        void InitQty()
        {
            // The spinner works in display units, contract units times m_iAgreeUnit: with min qty
            // 1, unit 10 and m_maxScheduleNo 5 the range is 10 to 50 and the start value 50.
            nud_qty.Minimum = m_selectedContract.m_cCParameterQty.m_dbMinQty * m_selectedContract.m_iAgreeUnit;
            nud_qty.Maximum = m_maxScheduleNo * m_selectedContract.m_iAgreeUnit;
            //设置数量的步长
            nud_qty.Increment = m_selectedContract.m_dbStepUnit * m_selectedContract.m_iAgreeUnit;
            //设置默认数值,换算单位
            nud_qty.Value = m_maxScheduleNo * m_selectedContract.m_iAgreeUnit;
            //设置小数点
            nud_qty.DecimalPlaces = m_selectedContract.QtyDecimalPlaces();

            //设置排期价格小数点
            nud_price.DecimalPlaces = m_selectedContract.m_iScale;
            nud_price.Increment = m_selectedContract.GetFactor_Narrow();
            // Replaces the designer's 100000 limit so any non-negative price can be typed.
            nud_price.Maximum = decimal.MaxValue;
            nud_price.Minimum = 0;
            nud_price.Value = 0;

            // With m_maxScheduleNo 5 and unit 10 this reads 范围[0-50].
            l_qty_desc.Text = string.Format("范围[{0}-{1}]", 0, m_maxScheduleNo * m_selectedContract.m_iAgreeUnit);
        }

        /// <summary>
        /// 初始化排期方式
        /// </summary> 
        void InitScheduletype()
        {
            // Binding and selecting the first entry raise SelectedIndexChanged, which is where
            // m_SelectedScheuleApplyType and the price visibility get set.
            if (GlobalInfo.dir_ScheuleApplyType.Count > 0)
            {
                BindingSource bsd = new BindingSource();
                bsd.DataSource = GlobalInfo.dir_ScheuleApplyType;
                cbb_scheduletype.DisplayMember = "Value";
                cbb_scheduletype.ValueMember = "Key";
                cbb_scheduletype.DataSource = bsd;
                //第一个设置为选中项 
                if (GlobalInfo.dir_ScheuleApplyType != null && GlobalInfo.dir_ScheuleApplyType.Count > 0)
                    cbb_scheduletype.SelectedIndex = 0 ;

            }
            else
            {
                cbb_scheduletype.Items.Clear();
            }
        }

        #endregion

        #region 数据处理

        /// <summary>
        /// 设置提交至的数据
        /// </summary>
        /// <returns></returns>
        Dictionary<string, object> GetSubmitContent()
        {
            // Values are the trader id, storage id, quantity, fee and schedule type under MyKeys
            // names.
            Dictionary<string, object> item = new Dictionary<string, object>();
            item.Add(MyKeys.Schedule_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);//现货商id 
            item.Add(MyKeys.Schedule_req_ioid, m_waitInOutStorageId);//现货入库id 

            // The box shows quantity in display units (contract units × m_iAgreeUnit); dividing
            // brings it back to contract units as a decimal. With m_iAgreeUnit 10, a display value
            // of 35 is sent as 3.5.
            item.Add(MyKeys.Schedule_req_qty, (nud_qty.Value) / m_selectedContract.m_iAgreeUnit);


            // Face-to-face sends a fee of 0 whatever the hidden price box holds.
            if (m_SelectedScheuleApplyType == enScheuleApplyType.FaceToFaceScheule)//面议，价格为0
            {
                item.Add(MyKeys.Schedule_req_fee, 0);
            }
            else
            {
                item.Add(MyKeys.Schedule_req_fee, nud_price.Value);
            }

            // Sends the boxed dictionary key of the selected schedule type.
            item.Add(MyKeys.Schedule_req_type, cbb_scheduletype.SelectedValue);
            return item;
        }

        /// <summary>
        /// 界面数据合法性校验
        /// </summary>
        /// <returns></returns>
        bool VailidateForm(out string errorMsg)
        {
            // Checks run in the order contract, quantity, price; the first failure focuses its
            // control and returns its message.
            errorMsg = string.Empty;
            //合约
            if (cbb_contract.SelectedValue == null)
            {
                cbb_contract.Focus();
                errorMsg = "必须要选择商品！";
                return false;
            }
            //数量
            if (nud_qty.Value <= 0)
            {
                nud_qty.Focus();
                errorMsg = "排期数量必须大于0！";
                return false;
            }
            //排期类型
            int schetype = -1;
            // TryParse sets schetype to 0 when parsing fails, so the price check is skipped in
            // that case as well as for face-to-face.
            int.TryParse(cbb_scheduletype.SelectedValue.ToString(), out schetype);
            if (schetype > 0 && schetype != (int)enScheuleApplyType.FaceToFaceScheule)
                if (nud_price.Value <= 0)
                {
                    nud_price.Focus();
                    errorMsg = "排期价格必须大于0！";
                    return false;
                }

            return true;
        }
        #endregion 

        #region IFormSetting 成员

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetLanguage();
            SetFormStyle();

            // One Step per second, so the bar is full after m_CommitWaitTime ticks.
            pb_status.Maximum = m_CommitWaitTime;

            //建立管道
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            // The handler is attached before connecting.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            //数据填充 
            InitContract(m_selectedContract.m_lId);
            InitQty();
            InitScheduletype();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Disposed here because Dispose only releases the components container.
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
            // Double-buffering flags to reduce flicker on repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");


        }
        #endregion
        #region 消息发送处理

        /// <summary>
        /// 消息反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A non-HSMessageStruct annex gives null here, and MsgResponse then throws on
                // msg.MsgId inside its own try, which logs it.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // The event may arrive off the UI thread; BeginInvoke queues MsgResponse without
                // blocking, and the message is dropped if the handle does not exist.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, msg);
                }
            }

            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息反馈
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                //1  交易相关
                if (msg.MsgId == (int)enHSMsgID.Msg_19003)
                {
                    timer.Stop();
                    ntLoadingCircle_submit.Active = false;
                    ntLoadingCircle_submit.Visible = false;
                    pb_status.Visible = false;
                    l_errnotice.Visible = true;
                    b_submit.Enabled = true;

                    l_errnotice.Text = "";

                    // Setting DialogResult closes a form shown with ShowDialog and returns OK to
                    // the caller.
                    if (msg.MsgType == enHSMessageType.Response_Success)
                    {
                        l_errnotice.Text = "提交排期申请成功!";
                        MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        this.DialogResult = DialogResult.OK;

                    }
                    else
                    {
                        // Content is optional; without an ErrMsg only the generic failure text is
                        // shown and the label stays empty.
                        ErrMsg errormsg = msg.Content as ErrMsg;
                        string temp = string.Format("提交排期申请失败!\r\n\r\n");
                        if (errormsg != null)
                        {
                            temp += string.Format("原因：{0}", errormsg.FormatErrMessage);

                            l_errnotice.Text = errormsg.FormatErrMessage;
                        }
                        MessageBoxEx.Show(this, temp, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // Puts focus back on submit so the user can retry.
                        b_submit.Select();
                    }
                }

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
            }
        }
        #endregion 
        #region 事件处理
        /// <summary>
        /// 申请
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_submit_Click(object sender, EventArgs e)
        {
            try
            {
                string err;
                if (VailidateForm(out err))
                {
                    bool bSendMsgOK = false;

                    // Kept disabled until MsgResponse or the timeout re-enables it.
                    b_submit.Enabled = false;

                    HSMessageStruct msg = new HSMessageStruct();
                    // The reply handler matches on the same 19003 id placed in this sign.
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enHSMsgID.Msg_19003, (int)enHSMsgType.Request, GlobalInfo.g_iMsgQuantity);
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_BizComm.ServiceIdentity;
                    msg.Content = GetSubmitContent();
                    // If Notify throws, control goes to the catch and the spinner and timer are
                    // not started.
                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                    bSendMsgOK = true;

                    l_errnotice.Visible = true;
                    l_errnotice.Text = "正在处理,请稍后...";

                    if (bSendMsgOK)
                    {
                        ntLoadingCircle_submit.Visible = true;
                        ntLoadingCircle_submit.Active = true;
                        // Reset so each submission gets the full wait time.
                        pb_status.Value = 0;
                        timer.Start();//计时器开始
                    }

                }
                else
                {
                    MessageBox.Show(err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {

            // With Maximum 120 and Step 1, ticks 1 to 120 raise the value and tick 121 reports the
            // timeout, about 121 seconds after submit.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value = pb_status.Value + this.pb_status.Step;
            }
            else //时间超时
            {
                timer.Stop();
                ntLoadingCircle_submit.Active = false;
                ntLoadingCircle_submit.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "申请超时,请重试!";
                b_submit.Enabled = true;

            }
        }

        /// <summary>
        /// 排期方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbb_scheduletype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbb_scheduletype.SelectedValue != null)
                {
                    // int.Parse throws on a non-numeric key, which is logged and leaves the
                    // previous type in place.
                    m_SelectedScheuleApplyType = (enScheuleApplyType)int.Parse(cbb_scheduletype.SelectedValue.ToString());
                    if (m_SelectedScheuleApplyType == enScheuleApplyType.FaceToFaceScheule)
                    {
                        // Hiding the price box matches the zero fee in GetSubmitContent and the
                        // skipped price check in VailidateForm.
                        l_price.Visible = false;
                        nud_price.Visible = false;
                    }
                    else
                    {
                        l_price.Visible = true;
                        nud_price.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
            }

        }
        #endregion 
        /// <summary>
        /// 最大量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void b_maxqty_Click(object sender, EventArgs e)
        {
            // Maximum is m_maxScheduleNo times m_iAgreeUnit as set by InitQty.
            nud_qty.Value = nud_qty.Maximum;
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Owns the timer, so disposing the form stops and releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel p_bottom;
        private Button b_submit;
        private Button b_cancle;
        private HSLoadingCircle ntLoadingCircle_submit;
        private Label l_errnotice;
        private Timer timer;
        private ProgressBar pb_status;
        private Label l_line_2;
        private ComboBox cbb_contract;
        private Label l_qty_desc;
        private Button b_maxqty;
        private NumericUpDown nud_qty;
        private Label l_qty;
        private Label l_price;
        private NumericUpDown nud_price;
        private Label l_contrat;
        private Label l_scheduletype;
        private ComboBox cbb_scheduletype;

        /// <summary>
        /// The message client is not in components and is disposed in OnClosed instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter trigger submit, and b_cancle closes the dialog with Cancel
        /// through its DialogResult and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.ntLoadingCircle_submit = new GarriRel.tool.HSLoadingCircle();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_submit = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_qty_desc = new System.Windows.Forms.Label();
            this.b_maxqty = new System.Windows.Forms.Button();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.l_qty = new System.Windows.Forms.Label();
            this.l_price = new System.Windows.Forms.Label();
            this.nud_price = new System.Windows.Forms.NumericUpDown();
            this.l_contrat = new System.Windows.Forms.Label();
            this.l_scheduletype = new System.Windows.Forms.Label();
            this.cbb_scheduletype = new System.Windows.Forms.ComboBox();
            this.p_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).BeginInit();
            this.SuspendLayout();
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_line_2);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.ntLoadingCircle_submit);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_submit);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 165);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(384, 45);
            this.p_bottom.TabIndex = 1;
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(-6, 2);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(660, 1);
            this.l_line_2.TabIndex = 15;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(198, 17);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 14;
            this.pb_status.Visible = false;
            // 
            // l_errnotice
            // 
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(7, 12);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(200, 21);
            this.l_errnotice.TabIndex = 13;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ntLoadingCircle_submit
            // 
            this.ntLoadingCircle_submit.Active = false;
            this.ntLoadingCircle_submit.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle_submit.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle_submit.InnerCircleRadius = 5;
            this.ntLoadingCircle_submit.Location = new System.Drawing.Point(157, 11);
            this.ntLoadingCircle_submit.Name = "ntLoadingCircle_submit";
            this.ntLoadingCircle_submit.NumberSpoke = 12;
            this.ntLoadingCircle_submit.OuterCircleRadius = 11;
            this.ntLoadingCircle_submit.RotationSpeed = 100;
            this.ntLoadingCircle_submit.Size = new System.Drawing.Size(34, 25);
            this.ntLoadingCircle_submit.SpokeThickness = 2;
            this.ntLoadingCircle_submit.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle_submit.TabIndex = 12;
            this.ntLoadingCircle_submit.Visible = false;
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(304, 11);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 1;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_submit
            // 
            this.b_submit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_submit.Location = new System.Drawing.Point(213, 11);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(70, 27);
            this.b_submit.TabIndex = 0;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(71, 20);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(209, 20);
            this.cbb_contract.TabIndex = 0;
            // 
            // l_qty_desc
            // 
            this.l_qty_desc.Location = new System.Drawing.Point(286, 95);
            this.l_qty_desc.Name = "l_qty_desc";
            this.l_qty_desc.Size = new System.Drawing.Size(93, 21);
            this.l_qty_desc.TabIndex = 43;
            this.l_qty_desc.Text = "数量提示";
            this.l_qty_desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // b_maxqty
            // 
            this.b_maxqty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_maxqty.Location = new System.Drawing.Point(215, 94);
            this.b_maxqty.Name = "b_maxqty";
            this.b_maxqty.Size = new System.Drawing.Size(65, 23);
            this.b_maxqty.TabIndex = 2;
            this.b_maxqty.Text = "&M最大量";
            this.b_maxqty.UseVisualStyleBackColor = true;
            this.b_maxqty.Click += new System.EventHandler(this.b_maxqty_Click);
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_qty.Location = new System.Drawing.Point(71, 89);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(138, 30);
            this.nud_qty.TabIndex = 1;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(12, 98);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(53, 12);
            this.l_qty.TabIndex = 41;
            this.l_qty.Text = "排期数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_qty.UseMnemonic = false;
            // 
            // l_price
            // 
            this.l_price.AutoSize = true;
            this.l_price.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_price.ForeColor = System.Drawing.Color.Black;
            this.l_price.Location = new System.Drawing.Point(12, 138);
            this.l_price.Name = "l_price";
            this.l_price.Size = new System.Drawing.Size(53, 12);
            this.l_price.TabIndex = 45;
            this.l_price.Text = "排期价格";
            this.l_price.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_price.UseMnemonic = false;
            // 
            // nud_price
            // 
            this.nud_price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_price.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_price.Location = new System.Drawing.Point(71, 129);
            this.nud_price.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_price.Name = "nud_price";
            this.nud_price.Size = new System.Drawing.Size(138, 30);
            this.nud_price.TabIndex = 3;
            this.nud_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // l_contrat
            // 
            this.l_contrat.AutoSize = true;
            this.l_contrat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contrat.ForeColor = System.Drawing.Color.Black;
            this.l_contrat.Location = new System.Drawing.Point(12, 23);
            this.l_contrat.Name = "l_contrat";
            this.l_contrat.Size = new System.Drawing.Size(53, 12);
            this.l_contrat.TabIndex = 46;
            this.l_contrat.Text = "商品名称";
            this.l_contrat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_contrat.UseMnemonic = false;
            // 
            // l_scheduletype
            // 
            this.l_scheduletype.AutoSize = true;
            this.l_scheduletype.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_scheduletype.ForeColor = System.Drawing.Color.Black;
            this.l_scheduletype.Location = new System.Drawing.Point(12, 58);
            this.l_scheduletype.Name = "l_scheduletype";
            this.l_scheduletype.Size = new System.Drawing.Size(53, 12);
            this.l_scheduletype.TabIndex = 48;
            this.l_scheduletype.Text = "排期方式";
            this.l_scheduletype.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_scheduletype.UseMnemonic = false;
            // 
            // cbb_scheduletype
            // 
            this.cbb_scheduletype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_scheduletype.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_scheduletype.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_scheduletype.FormattingEnabled = true;
            this.cbb_scheduletype.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_scheduletype.Location = new System.Drawing.Point(71, 55);
            this.cbb_scheduletype.Name = "cbb_scheduletype";
            this.cbb_scheduletype.Size = new System.Drawing.Size(138, 20);
            this.cbb_scheduletype.TabIndex = 47;
            this.cbb_scheduletype.SelectedIndexChanged += new System.EventHandler(this.cbb_scheduletype_SelectedIndexChanged);
            // 
            // ScheduleApplyForm
            // 
            this.AcceptButton = this.b_submit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(384, 210);
            this.Controls.Add(this.l_scheduletype);
            this.Controls.Add(this.cbb_scheduletype);
            this.Controls.Add(this.l_contrat);
            this.Controls.Add(this.l_price);
            this.Controls.Add(this.nud_price);
            this.Controls.Add(this.l_qty_desc);
            this.Controls.Add(this.b_maxqty);
            this.Controls.Add(this.nud_qty);
            this.Controls.Add(this.l_qty);
            this.Controls.Add(this.cbb_contract);
            this.Controls.Add(this.p_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleApplyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "排期申请";
            this.p_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
