/*
 * A modal dialog where the user files a delivery application against one held buy position,
 * sending it to a business service over an HSMessageClient and waiting for the reply. OnLoad
 * registers the client, subscribes to quote, order-queue and fund pushes, and binds the combo
 * boxes; binding the contract combo fires its selection handler, which sets selectedContractInfo
 * and the quantity range. Submitting validates the form, builds a DeliveryApplyInfo, flattens it
 * to a dictionary, optionally asks for confirmation, sends it and starts a one-second timer that
 * times out after about 120 ticks. MsgResponse, always run on the UI thread via BeginInvoke, stops
 * the timer on the commit reply and restores the controls. m_bIsAcceptQuote is shared between the
 * submit, timeout and reply paths and decides whether quote pushes are applied.
 */
using System;
using System.Net.Sockets;
using System.Security.Principal;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.Win32;
using GarriRel;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    /// <summary>
    /// 交收申请
    /// </summary>
    public class DeliveryApplyForm : GarriRel.tool.HSVistaForm, IFormSetting, IMessageDeal
    {
        #region 变量
        /// <summary>
        /// The held position being delivered, normally passed to the second constructor; with the
        /// parameterless constructor it stays null, so InitQuantity leaves the quantity box
        /// untouched and GetDeliveryApplyInfo fails and returns null.
        /// </summary>
        private HoldFloatInfo m_HoldOrder = null;
        public HoldFloatInfo HoldOrder
        {
            get { return m_HoldOrder; }
            set { m_HoldOrder = value; }
        }

        /// <summary>
        /// 客户端消息通讯
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 唯一交易身份
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// 合约信息
        /// </summary>
        private ContractInfo selectedContractInfo;
        /// <summary>
        /// Progress bar maximum used while waiting for the commit reply; with a 1000 ms timer, a
        /// step of 1 and a start value of 1, the timeout fires on the 120th tick, about two minutes
        /// after submitting.
        /// </summary>
        private int m_CommitWaitTime = 120;
        /// <summary>
        /// Starts false, so quote pushes are ignored until a submission has ended by reply, timeout
        /// or a send that never happened, each of which sets it back to true.
        /// </summary>
        private bool m_bIsAcceptQuote = false;//是否接受行情
        #endregion

        public DeliveryApplyForm()
        {
            InitializeComponent();
        }

        public DeliveryApplyForm(HoldFloatInfo holdFloatInfo)
        {
            InitializeComponent();

            this.HoldOrder = holdFloatInfo;
        }

        /// <summary>
        /// Reading Handle here creates the window handle, which makes the identity unique per
        /// window and lets Message_MessageReceived pass its IsHandleCreated check.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //客户端消息通讯
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            // The identity must be set before Connect, and it is later used as the Sender of the
            // commit message so the reply can find this client.
            m_oMessageClient.Identity = m_szIdentity;

            //收到消息事件
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            //连接服务端
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            //订阅行情消息
            string markquotesubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)IFM.I1_QUOTE_CHANGE, (int)enHSMessageType.PushData);
            // Each subscription string is built from g_MsgFormat_Post with a message id and the
            // PushData type; MsgResponse handles these three ids plus the commit reply.
            m_oMessageClient.Subscibe(markquotesubscribe);

            //订阅限价单排队消息
            string strsubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)IFM.I22_ORDER_QUEUE_CHANGE, (int)enHSMessageType.PushData);
            m_oMessageClient.Subscibe(strsubscribe);
            //订阅资金账户消息
            strsubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)IFM.I25_FUND_CHANGE, (int)enHSMessageType.PushData);
            m_oMessageClient.Subscibe(strsubscribe);

            //预确认
            this.chk_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;

            // RegistEvent must run before InitContract so that binding the contract combo raises
            // SelectedIndexChanged and fills selectedContractInfo and the quantity limits.
            this.SetLanguage();
            this.SetFormStyle();
            this.RegistEvent();
            this.InitContract();
            this.InitInvoicetType();
            this.InitPickupType();
        }

        #region 方法
        /// <summary>
        /// 检验表单
        /// </summary>
        /// <param name="errormsg"></param>
        /// <returns></returns>
        private bool ValidateForm(out string errormsg)
        {
            // Checks run in screen order and stop at the first failure, focusing that control and
            // returning false with its message; the invoice title and type are only required while
            // chk_invoice is checked. An unexpected exception is logged and its message returned
            // with false.
            bool bRet = false;
            errormsg = string.Empty;

            try
            {
                if (this.cb_contract.SelectedItem == null)
                {
                    this.cb_contract.Focus();
                    errormsg = "商品名称不能够为空！";
                    return bRet;
                }

                if (nud_qty.Value <= 0)
                {
                    nud_qty.Focus();
                    errormsg = "数量必须大于0！";
                    return bRet;
                }

                if (string.IsNullOrEmpty(t_identitycard.Text.Trim()))
                {
                    t_identitycard.Focus();
                    errormsg = "身份证不能够为空！";
                    return bRet;
                }

                if (string.IsNullOrEmpty(t_name.Text.Trim()))
                {
                    t_name.Focus();
                    errormsg = "姓名不能够为空！";
                    return bRet;
                }

                if (string.IsNullOrEmpty(t_telephoneNo.Text.Trim()))
                {
                    t_telephoneNo.Focus();
                    errormsg = "电话不能够为空！";
                    return bRet;
                }

                if (string.IsNullOrEmpty(t_postaladdress.Text.Trim()))
                {
                    t_postaladdress.Focus();
                    errormsg = "通讯地址不能够为空！";
                    return bRet;
                }

                if (chk_invoice.Checked && string.IsNullOrEmpty(t_invoicetitle.Text.Trim()))
                {
                    t_invoicetitle.Focus();
                    errormsg = "发票抬头不能够为空！";
                    return bRet;
                }

                if (chk_invoice.Checked && string.IsNullOrEmpty(cb_invoicetype.Text.Trim()))
                {
                    cb_invoicetype.Focus();
                    errormsg = "发票类型不能够为空！";
                    return bRet;
                }

                if (string.IsNullOrEmpty(cb_pickuptype.Text.Trim()))
                {
                    cb_pickuptype.Focus();
                    errormsg = "提货方式不能够为空！";
                    return bRet;
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                errormsg = ex.Message;
            }

            return bRet;
        }

        /// <summary>
        /// 加载合约
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Builds a contract id to name dictionary and binds it, so the combo shows names
                // and SelectedValue is the long id; a duplicate id makes Add throw, which is
                // logged and leaves the combo unbound. An empty or null list leaves the combo
                // empty.
                ContractArrayList contractList = GlobalInfo.g_oContractList.CopyLock();
                //合约信息
                Dictionary<long, string> dirContract = new Dictionary<long, string>();
                if (contractList != null && contractList.Count > 0)
                {
                    foreach (ContractInfo contractinfo in contractList)
                    {
                        dirContract.Add(contractinfo.m_lId, contractinfo.m_szName);
                    }

                    BindingSource conbs = new System.Windows.Forms.BindingSource();
                    conbs.DataSource = dirContract;

                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    this.cb_contract.DataSource = conbs;

                    if (m_HoldOrder != null)
                    {
                        cb_contract.SelectedValue = m_HoldOrder.m_lContractId;
                    }
                    // The combo is locked after preselecting the held contract, so the application
                    // always targets the position's own contract.
                    cb_contract.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载商品数量信息
        /// </summary>
        void InitQuantity(ContractInfo contract, HoldFloatInfo holdorder)
        {
            try
            {
                // Quantity limits are set only for a buy position whose contract matches the
                // selected one; otherwise the box keeps its previous range.
                if (contract != null && holdorder != null
                    && holdorder.m_iBSType == (int)enHSSimpleTradeDir.Buy
                    && contract.m_lId == holdorder.m_lContractId)
                {
                    decimal qty = holdorder.m_dbQty;

                    // Resetting bounds to zero first lets the new Minimum and Maximum be assigned
                    // in any relation to the old ones. Example: minimum quantity 1, step 1, held
                    // quantity 5 gives range 1 to 5, value 5 and the tip "(可填范围:1-5)"; a held
                    // quantity of 0 shows "(可填范围:0-0)" and ValidateForm then rejects the quantity.
                    this.nud_qty.Minimum = 0;
                    this.nud_qty.Maximum = 0;
                    this.nud_qty.Increment = 0;

                    string strqtytip = string.Empty;

                    this.nud_qty.Minimum = contract.m_dbMinQty;
                    this.nud_qty.Maximum = qty;
                    this.nud_qty.Increment = contract.m_dbStepUnit;
                    this.nud_qty.Value = qty;
                    if (qty <= 0)
                    {
                        strqtytip = string.Format("(可填范围:{0}-{1})", 0, 0);
                    }
                    else
                    {
                        strqtytip = string.Format("(可填范围:{0}-{1})", contract.m_dbMinQty, qty);
                    }

                    this.l_qtydescript.Text = strqtytip;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        ///初始化发票类型
        private void InitInvoicetType()
        {
            // Binds the invoice type dictionary with Key as the value; GetDeliveryApplyInfo
            // unboxes SelectedValue as int, so the keys must be int. SelectedIndex 0 needs at
            // least one entry and is not guarded by a try here.
            BindingSource ckbs = new System.Windows.Forms.BindingSource();
            ckbs.DataSource = GlobalInfo.dir_LadingBillInvoiceBit;
            cb_invoicetype.DisplayMember = "Value";
            cb_invoicetype.ValueMember = "Key";
            this.cb_invoicetype.DataSource = ckbs;

            cb_invoicetype.SelectedIndex = 0;
        }

        ///初始化提货方式
        private void InitPickupType()
        {
            //提货交货方式
            BindingSource ckbs = new System.Windows.Forms.BindingSource();
            // Same binding pattern as the invoice types: Key must be an int for the cast in
            // GetDeliveryApplyInfo, and the dictionary must not be empty when index 0 is selected.
            ckbs.DataSource = GlobalInfo.dir_ShipWay;
            cb_pickuptype.DisplayMember = "Value";
            cb_pickuptype.ValueMember = "Key";
            this.cb_pickuptype.DataSource = ckbs;

            cb_pickuptype.SelectedIndex = 0;
        }

        /// <summary>
        /// 生成委托单
        /// </summary>
        /// <returns></returns>
        private DeliveryApplyInfo GetDeliveryApplyInfo()
        {
            // Needs HoldOrder and selectedContractInfo to be set; if either is null the exception
            // is logged and null is returned, which b_submit_Click reports as a data extraction
            // error.
            DeliveryApplyInfo order = null;
            try
            {
                DeliveryApplyInfo busiorder = new DeliveryApplyInfo();
                busiorder.m_lHoldOrderId = this.HoldOrder.m_lOrderId;
                busiorder.m_lContractId = selectedContractInfo.m_lId;
                busiorder.m_lFId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                busiorder.m_lTrdeRivalFid = selectedContractInfo.m_lTradeRivalFid;
                busiorder.m_dbQty = Convert.ToDecimal(this.nud_qty.Value);
                // The request time is local time shifted by g_dbServerTimeDelay seconds, formatted
                // to whole seconds.
                busiorder.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");

                busiorder.m_IdCard = t_identitycard.Text.Trim();
                busiorder.m_TelephoneNo = t_telephoneNo.Text.Trim();
                busiorder.m_Name = t_name.Text.Trim();
                busiorder.m_CommunicateAddress = t_postaladdress.Text.Trim();
                // The invoice flag is 1 when an invoice is requested and 2 otherwise; the title
                // and type are only filled in when it is requested, so they keep their defaults
                // otherwise.
                if (chk_invoice.Checked)
                {
                    busiorder.m_IsBill = 1;
                }
                else
                {
                    busiorder.m_IsBill = 2;
                }
                if (chk_invoice.Checked && !string.IsNullOrEmpty(t_invoicetitle.Text.Trim()))
                {
                    busiorder.m_BillHeader = t_invoicetitle.Text.Trim();
                }
                if (chk_invoice.Checked && cb_invoicetype.SelectedItem != null)
                {
                    busiorder.m_BillType = (int)cb_invoicetype.SelectedValue;
                }
                if (cb_pickuptype.SelectedItem != null)
                {
                    busiorder.m_PickupType = (int)cb_pickuptype.SelectedValue;
                }

                if (!string.IsNullOrEmpty(rt_disdes.Text.Trim()))
                {
                    busiorder.m_DisDescription = rt_disdes.Text.Trim();
                }

                busiorder.m_szDescriptInfo = string.Format("商品：{0}\r\n数量：{1}\r\n", cb_contract.Text, nud_qty.Value);
                // If the current buy price text does not parse, TryParse leaves the market price
                // at 0, and that 0 is sent and shown in the confirmation text.
                decimal.TryParse(selectedContractInfo.GetCurBuyPrice_sz(), out busiorder.m_dbMarketPrice);
                busiorder.m_szDescriptInfo += string.Format("价格：{0}\r\n", busiorder.m_dbMarketPrice);

                order = busiorder;
            }
            catch (Exception ex)
            {
                order = null;
                Program.g_HSLog.Write(ex);
            }
            return order;
        }

        /// <summary>
        /// 委托单类型转成字典类型,方便网络接收处理
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Dictionary<string, object> TransClassToDir(DeliveryApplyInfo info)
        {
            Dictionary<string, object> data = null;
            try
            {
                // Returns null for a null order. Each field is stored under its MyKeys name, and a
                // null string field such as an empty bill header is added as a null value.
                if (info != null)
                {
                    data = new Dictionary<string, object>();
                    data.Add(MyKeys.CommitOrder_fid, info.m_lFId);
                    data.Add(MyKeys.CommitOrder_traderivalfid, info.m_lTrdeRivalFid);
                    data.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
                    data.Add(MyKeys.CommitOrder_holdorderid, info.m_lHoldOrderId);
                    data.Add(MyKeys.CommitOrder_marketprice, info.m_dbMarketPrice);
                    data.Add(MyKeys.CommitOrder_qty, info.m_dbQty);
                    data.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);

                    data.Add(MyKeys.DeliverApply_apply_IdCard, info.m_IdCard);
                    data.Add(MyKeys.DeliverApply_apply_TelephoneNo, info.m_TelephoneNo);
                    data.Add(MyKeys.DeliverApply_apply_Name, info.m_Name);
                    data.Add(MyKeys.DeliverApply_apply_CommunicateAddress, info.m_CommunicateAddress);
                    data.Add(MyKeys.DeliverApply_apply_IsBill, info.m_IsBill);
                    data.Add(MyKeys.DeliverApply_apply_BillHeader, info.m_BillHeader);
                    data.Add(MyKeys.DeliverApply_apply_BillType, info.m_BillType);
                    data.Add(MyKeys.DeliverApply_apply_PickupType, info.m_PickupType);
                    data.Add(MyKeys.DeliverApply_apply_DisDescription, info.m_DisDescription);
                }
            }
            catch (Exception ex)
            {
                data = null;
                Program.g_HSLog.Write(ex);
            }
            return data;
        }

        /// <summary>
        /// 刷新价格信息
        /// </summary>
        private void RefreshBidPrice(Quote qoute)
        {
            try
            {
                if (selectedContractInfo != null)
                {
                    // A null quote means pull the latest one for the selected contract from the
                    // global quote list; a pushed quote is applied only when its id matches the
                    // selected contract.
                    if (qoute == null)
                    {
                        Quote tmpquote = GlobalInfo.g_oQuoteList.GetLock(selectedContractInfo.m_lId);
                        if (tmpquote != null)
                        {
                            selectedContractInfo.QuoteInfo = tmpquote;
                        }
                    }
                    else
                    {
                        if (qoute.id == selectedContractInfo.m_lId)
                        {
                            selectedContractInfo.QuoteInfo = qoute;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 事件
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each one-second tick advances the bar by its step; once it reaches Maximum, the wait
            // is treated as timed out, and the UI is restored the same way the commit reply
            // restores it.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                timer.Stop();

                ntLoadingCircle.Active = false;
                ntLoadingCircle.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "提交单据超时,请重试!";
                b_submit.Enabled = true;

                this.m_bIsAcceptQuote = true;
            }
        }

        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_contract.SelectedItem != null)
            {
                // SelectedValue is the long contract key bound in InitContract; the contract
                // object comes from the global list, not from the combo.
                selectedContractInfo = GlobalInfo.g_oContractList.GetLock((long)cb_contract.SelectedValue);
                InitQuantity(selectedContractInfo, m_HoldOrder);
            }
        }

        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
            decimal nQty = nud_qty.Value;
        }

        private void chk_invoice_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_invoice.Checked)
            {
                t_invoicetitle.Enabled = true;
                t_invoicetitle.EmptyTextTip = "不能为空";

                cb_invoicetype.Enabled = true;
            }
            else
            {
                // Unchecking clears the invoice title, so text typed earlier is not left behind in
                // the disabled box.
                t_invoicetitle.Enabled = false;
                t_invoicetitle.EmptyTextTip = "";
                t_invoicetitle.Text = "";

                cb_invoicetype.Enabled = false;
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            string errStr;
            // Nothing is sent unless every check in ValidateForm passes; otherwise its message is
            // shown in a dialog.
            bool bResult = ValidateForm(out errStr);

            if (bResult)
            {
                // Submit is disabled and quote updates paused while a request is in flight, so a
                // second request cannot be sent before the reply or timeout.
                this.b_submit.Enabled = false;
                m_bIsAcceptQuote = false;

                //发送消息
                bool bcommit = false;

                //获得委托单
                DeliveryApplyInfo forder = GetDeliveryApplyInfo();
                Dictionary<string, object> fdata = this.TransClassToDir(forder);//转换成字典
                if (forder != null && fdata != null)
                {
                    //确认
                    bool bcommitorder = true;
                    // With pre-confirmation on, the built description is shown; Cancel leaves
                    // bcommit false, so the button and quote updates are restored below without
                    // sending.
                    if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                    {
                        if (GarriRel.tool.HSMessageBox.Instance().ShowDialog(180, forder.m_szDescriptInfo, "单据确认")
                            == System.Windows.Forms.DialogResult.Cancel)
                        {
                            bcommitorder = false;
                        }
                    }

                    if (bcommitorder)
                    {
                        //提交
                        HSMessageStruct csendMsg = new HSMessageStruct();
                        // The sign carries the delivery commit id; MsgResponse matches the reply
                        // on this same id.
                        csendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)IFM.I20004_DELIVERYAPPLY_COMMIT, 1, GlobalInfo.g_iMsgQuantity);
                        csendMsg.Sender = m_szIdentity;
                        csendMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                        csendMsg.Content = fdata;//内容
                        m_oMessageClient.Notify(csendMsg.Receiver, csendMsg.oMessageDocument);    //发送消息

                        bcommit = true;
                    }
                }
                else
                {
                    //界面数据异常
                    l_errnotice.Visible = true;
                    l_errnotice.Text = "提取界面数据异常!";
                }

                // Only a message that was actually sent starts the wait, with the bar reset to 1
                // out of m_CommitWaitTime.
                if (bcommit)
                {
                    l_errnotice.Text = string.Empty;
                    l_errnotice.Visible = false;
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;

                    pb_status.Maximum = m_CommitWaitTime;
                    pb_status.Value = 1;
                    timer.Start();//启动计时器
                }
                else
                {
                    // Covers both a cancelled confirmation and failed data extraction, so the form
                    // stays usable.
                    this.b_submit.Enabled = true;
                    this.m_bIsAcceptQuote = true;
                }
            }
            else
            {
                GarriRel.tool.HSMessageBox.Instance().ShowDialog(errStr);
            }
        }

        private void chk_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = this.chk_orderconfirm.Checked;

                // Saves the pre-confirm setting to the per-service user.xml under the domain path.
                // Setting Checked in OnLoad also raises this handler when the stored value is
                // true, which rewrites the file.
                string userconfigpath = string.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(userconfigpath, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void t_telephoneNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digit keys and backspace are accepted as typed characters in the phone box.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) // keyChar!=(char)8退格键
            {
                e.Handled = true;
            }
        }

        private void b_maxqty_Click(object sender, EventArgs e)
        {
            // Relies on m_HoldOrder being set and its quantity lying inside the range InitQuantity
            // gave nud_qty.
            this.nud_qty.Value = m_HoldOrder.m_dbQty;
        }
        #endregion

        #region IPropertySetting
        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置样式
        /// </summary>
        public void SetFormStyle()
        {
            // 双缓冲
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer |
                                    System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.UserPaint, true);

            // Panel.DoubleBuffered is protected, so it is turned on through reflection to reduce
            // flicker in the main panel.
            p_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_main, true, null);

            this.Icon = GlobalInfo.CustomerMainIcon;

            this.VistaBackColor = GlobalInfo.g_cVistaFormColor;
            this.SetMinMaxHide();
        }
        #endregion

        #region IMessageDeal
        /// <summary>
        /// 收到消息事件
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Responses are marshalled to the UI thread with BeginInvoke; messages that arrive
                // before the window handle exists are dropped. A null Annex reaches MsgResponse as
                // null, where the resulting exception is caught and logged.
                HSMessageStruct rmsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse action = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    BeginInvoke(action, rmsg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)IFM.I1_QUOTE_CHANGE:
                        if (msg.MsgType == enHSMessageType.PushData)
                        {
                            // Quotes are copied before use and applied only for the selected
                            // contract, and only while no submission is pending.
                            if (m_bIsAcceptQuote)
                            {
                                List<Quote> l_listqoute = msg.Content as List<Quote>;
                                if (l_listqoute != null && l_listqoute.Count > 0)
                                {
                                    foreach (var item in l_listqoute)
                                    {
                                        if (item != null && selectedContractInfo != null && selectedContractInfo.m_lId == item.id)
                                        {
                                            Quote UIquote = item.Copy();
                                            RefreshBidPrice(UIquote);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case (int)IFM.I20004_DELIVERYAPPLY_COMMIT:
                        {
                            // The reply ends the wait, whatever its result: timer, spinner and bar
                            // are stopped and hidden, and submit is enabled again.
                            timer.Stop();

                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_submit.Enabled = true;

                            if (msg.MsgType == enHSMessageType.Accept)
                            {
                                l_errnotice.Text = "单据提交成功!";

                                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm)
                                {
                                    GarriRel.tool.HSMessageBox.Instance().ShowDialog("单据提交成功!");
                                }

                                // Setting DialogResult closes the form when it is shown modally,
                                // reporting success to the caller.
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                // A rejection carries an ErrMsg whose formatted text is shown; any
                                // other content gets a generic failure message.
                                ErrMsg errMsg = msg.Content as ErrMsg;
                                if (errMsg != null)
                                {
                                    l_errnotice.Text = errMsg.FormatErrMessage;
                                }
                                else
                                {
                                    l_errnotice.Text = "单据提交失败,未知异常!";
                                }
                            }

                            this.m_bIsAcceptQuote = true;
                        }
                        break;
                    case (int)IFM.I22_ORDER_QUEUE_CHANGE://限价单
                        if (msg.MsgType == enHSMessageType.PushData)
                        {
                            // Any pushed order-queue change closes the dialog, including a pending
                            // submission.
                            this.Close();
                        }
                        break;
                    case (int)IFM.I25_FUND_CHANGE://资金账户
                        break;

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

        #region IEventProcess
        /// <summary>
        /// 注册事件
        /// </summary>
        public void RegistEvent()
        {
            // The handler is attached here and not in InitializeComponent, so it is active only
            // from OnLoad on.
            this.cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
        }

        /// <summary>
        /// 注销事件
        /// </summary>
        public void UnRegistEvent()
        {
            this.cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it stops the timer as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog. The timer ticks every 1000 ms into timer_Tick, Enter triggers
        /// b_submit and Escape b_cancle (which returns Cancel), and the invoice title and type
        /// start disabled to match the unchecked invoice box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_main = new System.Windows.Forms.Panel();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.chk_orderconfirm = new System.Windows.Forms.CheckBox();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_submit = new System.Windows.Forms.Button();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_telephone = new System.Windows.Forms.Label();
            this.rt_disdes = new System.Windows.Forms.RichTextBox();
            this.cb_pickuptype = new System.Windows.Forms.ComboBox();
            this.l_disdes = new System.Windows.Forms.Label();
            this.l_pickuptype = new System.Windows.Forms.Label();
            this.cb_invoicetype = new System.Windows.Forms.ComboBox();
            this.l_invoicetype = new System.Windows.Forms.Label();
            this.l_invoicetitle = new System.Windows.Forms.Label();
            this.l_postaladdress = new System.Windows.Forms.Label();
            this.l_name = new System.Windows.Forms.Label();
            this.l_identitycard = new System.Windows.Forms.Label();
            this.chk_invoice = new System.Windows.Forms.CheckBox();
            this.gb_orderInfo = new System.Windows.Forms.GroupBox();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.b_maxqty = new System.Windows.Forms.Button();
            this.l_qtydescript = new System.Windows.Forms.Label();
            this.l_qty = new System.Windows.Forms.Label();
            this.l_contract = new System.Windows.Forms.Label();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.t_telephoneNo = new TextBoxEx();
            this.t_invoicetitle = new TextBoxEx();
            this.t_postaladdress = new TextBoxEx();
            this.t_name = new TextBoxEx();
            this.t_identitycard = new TextBoxEx();
            this.p_main.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_orderInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.panel_bottom);
            this.p_main.Controls.Add(this.groupBox1);
            this.p_main.Controls.Add(this.gb_orderInfo);
            this.p_main.Location = new System.Drawing.Point(2, 24);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(343, 428);
            this.p_main.TabIndex = 3;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_bottom.Controls.Add(this.pb_status);
            this.panel_bottom.Controls.Add(this.chk_orderconfirm);
            this.panel_bottom.Controls.Add(this.l_errnotice);
            this.panel_bottom.Controls.Add(this.b_cancle);
            this.panel_bottom.Controls.Add(this.b_submit);
            this.panel_bottom.Controls.Add(this.ntLoadingCircle);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 393);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(343, 35);
            this.panel_bottom.TabIndex = 4;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(214, 10);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(10, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 8;
            this.pb_status.Visible = false;
            // 
            // chk_orderconfirm
            // 
            this.chk_orderconfirm.AutoSize = true;
            this.chk_orderconfirm.Location = new System.Drawing.Point(4, 8);
            this.chk_orderconfirm.Name = "chk_orderconfirm";
            this.chk_orderconfirm.Size = new System.Drawing.Size(72, 16);
            this.chk_orderconfirm.TabIndex = 0;
            this.chk_orderconfirm.Text = "单据确认";
            this.chk_orderconfirm.UseVisualStyleBackColor = true;
            this.chk_orderconfirm.CheckedChanged += new System.EventHandler(this.chk_orderconfirm_CheckedChanged);
            // 
            // l_errnotice
            // 
            this.l_errnotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_errnotice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_errnotice.Location = new System.Drawing.Point(73, 1);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(158, 29);
            this.l_errnotice.TabIndex = 7;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Location = new System.Drawing.Point(289, 6);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(45, 24);
            this.b_cancle.TabIndex = 2;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_submit
            // 
            this.b_submit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_submit.Location = new System.Drawing.Point(237, 6);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(45, 24);
            this.b_submit.TabIndex = 1;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(120, 3);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(48, 29);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.t_telephoneNo);
            this.groupBox1.Controls.Add(this.l_telephone);
            this.groupBox1.Controls.Add(this.rt_disdes);
            this.groupBox1.Controls.Add(this.cb_pickuptype);
            this.groupBox1.Controls.Add(this.l_disdes);
            this.groupBox1.Controls.Add(this.l_pickuptype);
            this.groupBox1.Controls.Add(this.cb_invoicetype);
            this.groupBox1.Controls.Add(this.l_invoicetype);
            this.groupBox1.Controls.Add(this.t_invoicetitle);
            this.groupBox1.Controls.Add(this.l_invoicetitle);
            this.groupBox1.Controls.Add(this.t_postaladdress);
            this.groupBox1.Controls.Add(this.l_postaladdress);
            this.groupBox1.Controls.Add(this.t_name);
            this.groupBox1.Controls.Add(this.l_name);
            this.groupBox1.Controls.Add(this.t_identitycard);
            this.groupBox1.Controls.Add(this.l_identitycard);
            this.groupBox1.Controls.Add(this.chk_invoice);
            this.groupBox1.Location = new System.Drawing.Point(7, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 309);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "单据信息";
            // 
            // l_telephone
            // 
            this.l_telephone.AutoSize = true;
            this.l_telephone.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_telephone.ForeColor = System.Drawing.Color.Black;
            this.l_telephone.Location = new System.Drawing.Point(167, 84);
            this.l_telephone.Name = "l_telephone";
            this.l_telephone.Size = new System.Drawing.Size(53, 12);
            this.l_telephone.TabIndex = 25;
            this.l_telephone.Text = "联系电话";
            this.l_telephone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rt_disdes
            // 
            this.rt_disdes.Location = new System.Drawing.Point(66, 238);
            this.rt_disdes.Name = "rt_disdes";
            this.rt_disdes.Size = new System.Drawing.Size(253, 56);
            this.rt_disdes.TabIndex = 8;
            this.rt_disdes.Text = "";
            // 
            // cb_pickuptype
            // 
            this.cb_pickuptype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_pickuptype.FormattingEnabled = true;
            this.cb_pickuptype.Location = new System.Drawing.Point(68, 207);
            this.cb_pickuptype.Name = "cb_pickuptype";
            this.cb_pickuptype.Size = new System.Drawing.Size(134, 20);
            this.cb_pickuptype.TabIndex = 7;
            // 
            // l_disdes
            // 
            this.l_disdes.AutoSize = true;
            this.l_disdes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_disdes.ForeColor = System.Drawing.Color.Black;
            this.l_disdes.Location = new System.Drawing.Point(10, 239);
            this.l_disdes.Name = "l_disdes";
            this.l_disdes.Size = new System.Drawing.Size(53, 12);
            this.l_disdes.TabIndex = 22;
            this.l_disdes.Text = "配送说明";
            this.l_disdes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_pickuptype
            // 
            this.l_pickuptype.AutoSize = true;
            this.l_pickuptype.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_pickuptype.ForeColor = System.Drawing.Color.Black;
            this.l_pickuptype.Location = new System.Drawing.Point(10, 208);
            this.l_pickuptype.Name = "l_pickuptype";
            this.l_pickuptype.Size = new System.Drawing.Size(53, 12);
            this.l_pickuptype.TabIndex = 20;
            this.l_pickuptype.Text = "提货方式";
            this.l_pickuptype.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_invoicetype
            // 
            this.cb_invoicetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_invoicetype.Enabled = false;
            this.cb_invoicetype.FormattingEnabled = true;
            this.cb_invoicetype.Location = new System.Drawing.Point(68, 176);
            this.cb_invoicetype.Name = "cb_invoicetype";
            this.cb_invoicetype.Size = new System.Drawing.Size(134, 20);
            this.cb_invoicetype.TabIndex = 6;
            // 
            // l_invoicetype
            // 
            this.l_invoicetype.AutoSize = true;
            this.l_invoicetype.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_invoicetype.ForeColor = System.Drawing.Color.Black;
            this.l_invoicetype.Location = new System.Drawing.Point(10, 177);
            this.l_invoicetype.Name = "l_invoicetype";
            this.l_invoicetype.Size = new System.Drawing.Size(53, 12);
            this.l_invoicetype.TabIndex = 18;
            this.l_invoicetype.Text = "发票类型";
            this.l_invoicetype.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_invoicetitle
            // 
            this.l_invoicetitle.AutoSize = true;
            this.l_invoicetitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_invoicetitle.ForeColor = System.Drawing.Color.Black;
            this.l_invoicetitle.Location = new System.Drawing.Point(10, 146);
            this.l_invoicetitle.Name = "l_invoicetitle";
            this.l_invoicetitle.Size = new System.Drawing.Size(53, 12);
            this.l_invoicetitle.TabIndex = 16;
            this.l_invoicetitle.Text = "发票抬头";
            this.l_invoicetitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_postaladdress
            // 
            this.l_postaladdress.AutoSize = true;
            this.l_postaladdress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_postaladdress.ForeColor = System.Drawing.Color.Black;
            this.l_postaladdress.Location = new System.Drawing.Point(10, 115);
            this.l_postaladdress.Name = "l_postaladdress";
            this.l_postaladdress.Size = new System.Drawing.Size(53, 12);
            this.l_postaladdress.TabIndex = 14;
            this.l_postaladdress.Text = "通讯地址";
            this.l_postaladdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_name
            // 
            this.l_name.AutoSize = true;
            this.l_name.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_name.ForeColor = System.Drawing.Color.Black;
            this.l_name.Location = new System.Drawing.Point(10, 84);
            this.l_name.Name = "l_name";
            this.l_name.Size = new System.Drawing.Size(29, 12);
            this.l_name.TabIndex = 12;
            this.l_name.Text = "姓名";
            this.l_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_identitycard
            // 
            this.l_identitycard.AutoSize = true;
            this.l_identitycard.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_identitycard.ForeColor = System.Drawing.Color.Black;
            this.l_identitycard.Location = new System.Drawing.Point(10, 53);
            this.l_identitycard.Name = "l_identitycard";
            this.l_identitycard.Size = new System.Drawing.Size(41, 12);
            this.l_identitycard.TabIndex = 10;
            this.l_identitycard.Text = "身份证";
            this.l_identitycard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chk_invoice
            // 
            this.chk_invoice.AutoSize = true;
            this.chk_invoice.Location = new System.Drawing.Point(10, 21);
            this.chk_invoice.Name = "chk_invoice";
            this.chk_invoice.Size = new System.Drawing.Size(72, 16);
            this.chk_invoice.TabIndex = 0;
            this.chk_invoice.Text = "开具发票";
            this.chk_invoice.UseVisualStyleBackColor = true;
            this.chk_invoice.CheckedChanged += new System.EventHandler(this.chk_invoice_CheckedChanged);
            // 
            // gb_orderInfo
            // 
            this.gb_orderInfo.Controls.Add(this.cb_contract);
            this.gb_orderInfo.Controls.Add(this.b_maxqty);
            this.gb_orderInfo.Controls.Add(this.l_qtydescript);
            this.gb_orderInfo.Controls.Add(this.l_qty);
            this.gb_orderInfo.Controls.Add(this.l_contract);
            this.gb_orderInfo.Controls.Add(this.nud_qty);
            this.gb_orderInfo.Location = new System.Drawing.Point(6, 6);
            this.gb_orderInfo.Name = "gb_orderInfo";
            this.gb_orderInfo.Size = new System.Drawing.Size(333, 69);
            this.gb_orderInfo.TabIndex = 0;
            this.gb_orderInfo.TabStop = false;
            this.gb_orderInfo.Text = "商品信息";
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.FormattingEnabled = true;
            this.cb_contract.Location = new System.Drawing.Point(67, 14);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(137, 20);
            this.cb_contract.TabIndex = 0;
            // 
            // b_maxqty
            // 
            this.b_maxqty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_maxqty.Location = new System.Drawing.Point(151, 40);
            this.b_maxqty.Name = "b_maxqty";
            this.b_maxqty.Size = new System.Drawing.Size(39, 24);
            this.b_maxqty.TabIndex = 2;
            this.b_maxqty.Text = "最大";
            this.b_maxqty.UseVisualStyleBackColor = true;
            this.b_maxqty.Click += new System.EventHandler(this.b_maxqty_Click);
            // 
            // l_qtydescript
            // 
            this.l_qtydescript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_qtydescript.BackColor = System.Drawing.Color.Transparent;
            this.l_qtydescript.ForeColor = System.Drawing.Color.Black;
            this.l_qtydescript.Location = new System.Drawing.Point(195, 43);
            this.l_qtydescript.Name = "l_qtydescript";
            this.l_qtydescript.Size = new System.Drawing.Size(131, 18);
            this.l_qtydescript.TabIndex = 12;
            this.l_qtydescript.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(10, 46);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(29, 12);
            this.l_qty.TabIndex = 9;
            this.l_qty.Text = "数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_contract
            // 
            this.l_contract.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contract.ForeColor = System.Drawing.Color.Black;
            this.l_contract.Location = new System.Drawing.Point(10, 13);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(58, 23);
            this.l_contract.TabIndex = 6;
            this.l_contract.Text = "商品名称";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_qty.Location = new System.Drawing.Point(67, 42);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(78, 21);
            this.nud_qty.TabIndex = 1;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_qty_KeyUp);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // t_telephoneNo
            // 
            this.t_telephoneNo.EmptyTextTip = "不能为空";
            this.t_telephoneNo.Location = new System.Drawing.Point(227, 80);
            this.t_telephoneNo.Name = "t_telephoneNo";
            this.t_telephoneNo.Size = new System.Drawing.Size(92, 21);
            this.t_telephoneNo.TabIndex = 3;
            this.t_telephoneNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t_telephoneNo_KeyPress);
            // 
            // t_invoicetitle
            // 
            this.t_invoicetitle.Enabled = false;
            this.t_invoicetitle.Location = new System.Drawing.Point(68, 144);
            this.t_invoicetitle.Name = "t_invoicetitle";
            this.t_invoicetitle.Size = new System.Drawing.Size(134, 21);
            this.t_invoicetitle.TabIndex = 5;
            // 
            // t_postaladdress
            // 
            this.t_postaladdress.EmptyTextTip = "不能为空";
            this.t_postaladdress.Location = new System.Drawing.Point(68, 112);
            this.t_postaladdress.Name = "t_postaladdress";
            this.t_postaladdress.Size = new System.Drawing.Size(251, 21);
            this.t_postaladdress.TabIndex = 4;
            // 
            // t_name
            // 
            this.t_name.EmptyTextTip = "不能为空";
            this.t_name.Location = new System.Drawing.Point(68, 80);
            this.t_name.Name = "t_name";
            this.t_name.Size = new System.Drawing.Size(92, 21);
            this.t_name.TabIndex = 2;
            // 
            // t_identitycard
            // 
            this.t_identitycard.EmptyTextTip = "不能为空";
            this.t_identitycard.Location = new System.Drawing.Point(66, 48);
            this.t_identitycard.Name = "t_identitycard";
            this.t_identitycard.Size = new System.Drawing.Size(134, 21);
            this.t_identitycard.TabIndex = 1;
            // 
            // DeliveryApplyForm
            // 
            this.AcceptButton = this.b_submit;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(347, 454);
            this.Controls.Add(this.p_main);
            this.KeyPreview = true;
            this.Name = "DeliveryApplyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "交收申请";
            this.Controls.SetChildIndex(this.p_main, 0);
            this.p_main.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_orderInfo.ResumeLayout(false);
            this.gb_orderInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.GroupBox gb_orderInfo;
        private System.Windows.Forms.Label l_qty;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.NumericUpDown nud_qty;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx t_identitycard;
        private System.Windows.Forms.Label l_identitycard;
        private System.Windows.Forms.CheckBox chk_invoice;
        private TextBoxEx t_name;
        private System.Windows.Forms.Label l_name;
        private TextBoxEx t_invoicetitle;
        private System.Windows.Forms.Label l_invoicetitle;
        private TextBoxEx t_postaladdress;
        private System.Windows.Forms.Label l_postaladdress;
        private System.Windows.Forms.Label l_disdes;
        private System.Windows.Forms.Label l_pickuptype;
        private System.Windows.Forms.ComboBox cb_invoicetype;
        private System.Windows.Forms.Label l_invoicetype;
        private System.Windows.Forms.RichTextBox rt_disdes;
        private System.Windows.Forms.ComboBox cb_pickuptype;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.CheckBox chk_orderconfirm;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_submit;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Label l_errnotice;
        private TextBoxEx t_telephoneNo;
        private System.Windows.Forms.Label l_telephone;
        private System.Windows.Forms.Button b_maxqty;
        private System.Windows.Forms.Label l_qtydescript;
        private System.Windows.Forms.ComboBox cb_contract;
        /// <summary>
        /// Started in b_submit_Click and stopped either by the commit reply in MsgResponse or by
        /// the timeout branch in timer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Counts elapsed wait seconds; its Maximum is reset to m_CommitWaitTime on every
        /// submission.
        /// </summary>
        private System.Windows.Forms.ProgressBar pb_status;
        #endregion
    }
}
