/*
 * Shows an order-entry dialog for one side, buy or sell: it lists the contracts that may be shown,
 * displays quote data for the chosen one, bounds the quantity and price inputs, and sends the
 * order as a message to the business service. Callers set the Sel* properties before showing the
 * form; Load then connects the message client, subscribes, fills the contract and trade type
 * lists, and applies the preset contract and price. Choosing a contract loads its quote data,
 * recomputes the quantity range and refills the price. Submitting disables the input panels and
 * starts a one-second timer as a timeout countdown; the reply arrives through
 * Message_MessageReceived and MsgResponse on the UI thread and re-enables the panels, or the timer
 * does so when it runs out. m_bIsAcceptQuote gates live quote updates while a contract switch or a
 * submission is in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.message;

namespace TraderClient
{
    /// <summary>
    /// 订单编辑窗口
    /// </summary>
    public partial class Order_EditForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Owned by this form. It is connected in Load and disposed on closing or when Load fails,
        /// and its identity is the sender name on outgoing orders.
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();

        /// <summary>
        /// 订单提交信息
        /// </summary> 
        public OrderSubmitInfo m_oOrderSubmitInfo = new OrderSubmitInfo();
        /// <summary>
        /// These write-only setters fill m_oOrderSubmitInfo before the form is shown. InitData
        /// reads them during Load to choose the side, the contract and the preset price.
        /// </summary>
        public enEditOrderType SelEditOrderType { set { m_oOrderSubmitInfo.m_enEditOrderType = value; } }
        /// <summary>
        /// Stored as an int. InitData treats 1 as buy and any other value as sell, while
        /// RefreashPrice handles only 1 and 2.
        /// </summary>
        public enBuyOrSellType SelBSType { set { m_oOrderSubmitInfo.m_iBuyOrSellType = (int)value; } }
        /// <summary>
        /// A negative id means no preset contract, and InitData then selects the first list entry
        /// instead.
        /// </summary>
        public long SelContractId { set { m_oOrderSubmitInfo.m_lContractId = value; } }
        public long TradeRivalFid { get; set; }

        /// <summary>
        /// Index last handled by cb_contract_SelectedIndexChanged. -1 means none, so the first real
        /// selection always reloads and picking the same index again is ignored.
        /// </summary>
        private int m_iContractSelIndex = -1;

        /// <summary>
        /// Starts empty, so Load turns it into "_" followed by the window handle, which keeps the
        /// identities of open order windows apart.
        /// </summary>
        private String m_szIdentity = String.Empty;

        /// <summary>
        /// Gates the live quote cases 1 and 2 in MsgResponse. It is false while a contract is being
        /// reloaded and while an order is pending, and set back to true after a reload, on a reply,
        /// on timeout, or when a submission is abandoned.
        /// </summary>
        private bool m_bIsAcceptQuote = false;

        /// <summary>
        /// Null until the first contract selection. InitQty, RefreashPrice, GetOrder_Open and
        /// b_showlastprcie_Click dereference it inside try blocks, so before a selection they only
        /// log the exception.
        /// </summary>
        private ContractInfo m_SelContract = null;

        /// <summary>
        /// Side used for quantity limits and for the order's buy/sell flag. InitData sets it from
        /// the caller's side and tc_orderinfo_SelectedIndexChanged sets it from the tab.
        /// </summary>
        private enBuyOrSellType m_enBuyOrSellType = enBuyOrSellType.Sell;

        /// <summary>
        /// Becomes the progress maximum. The count starts at 1 and the 1000 ms timer adds Step 1
        /// per tick, so the value reaches 120 after 119 ticks and the 120th tick times the order
        /// out, about 120 seconds after sending.
        /// </summary>
        private int m_CommitWaitTime = 120;

        public Order_EditForm()
        {
            InitializeComponent();
        }

        private void Order_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key char 27 is Escape. KeyPreview lets the form see it before the focused control,
            // and setting DialogResult closes a modally shown form with Cancel.
            if ((int)e.KeyChar == 27)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void Order_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first keeps a pending countdown from firing on a closing form.
            timer.Stop();

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }

            // Stored so that the next order form's Load can reopen at the same spot.
            GlobalInfo.g_pOrderFormLoaction = this.Location;

        }

        private void Order_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed. The handle value makes this
                // window's message identity distinct from other open instances.
                m_szIdentity += "_" + this.Handle.ToString();

                this.m_oMessageClient.Identity = this.m_szIdentity;
                this.m_oMessageClient.MessageReceived += Message_MessageReceived;
                // The client must be connected before the subscriptions below. Received messages
                // go through Message_MessageReceived.
                this.m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

                //订阅消息
                String szKeys = String.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                // The three subscriptions, built from the same format with ids 1, 22 and 2, match
                // the quote, close and order-book cases in MsgResponse. The order reply with id
                // 12201 is not subscribed here and comes back addressed to this identity.
                this.m_oMessageClient.Subscibe(szKeys);

                szKeys = String.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
                this.m_oMessageClient.Subscibe(szKeys);

                szKeys = String.Format(GlobalInfo.g_MsgFormat_Post, 2, 7);
                this.m_oMessageClient.Subscibe(szKeys);

                SetFormStyle();
                SetLanguage();

                // Shrinks the card's fonts below the designer's 10 and 11 to fit this dialog.
                ccc_contractinfo.ColorTable.CommonFontSize = 9;
                ccc_contractinfo.ColorTable.Title_FontSize = 10;

                //初始化商品合约列表
                InitContract();

                // Both lists are filled before InitData, because InitData picks the contract by
                // value from the bound list and that selection fires the contract reload.
                // GetOrder_Open later reads the trade type's SelectedValue.
                InitTraderType();

                //初始化数据
                InitData();

                // Point.Empty means no position has been stored yet. Otherwise the remembered
                // location overrides the designer's CenterParent.
                if (GlobalInfo.g_pOrderFormLoaction != Point.Empty)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = GlobalInfo.g_pOrderFormLoaction;
                }
            }
            catch (Exception ex)
            {
                // Any failure during Load disposes the client, logs the error, informs the user
                // and closes the form, so a half-initialized dialog is never left open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
                MessageBoxEx.Show(this, "初始化窗口失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }
        /// <summary>
        /// 初始化交易类型
        /// </summary>
        private void InitTraderType()
        {
            // Binding a dictionary through a BindingSource yields KeyValuePair items, so "Value"
            // is shown and "Key" becomes the SelectedValue that GetOrder_Open parses into the
            // trade type.
            if (GlobalInfo.dir_TraderLimiteType.Count > 0)
            {
                BindingSource pnewBind = new BindingSource();
                pnewBind.DataSource = GlobalInfo.dir_TraderLimiteType;
                cbb_traderType.DisplayMember = "Value";
                cbb_traderType.ValueMember = "Key";
                cbb_traderType.DataSource = pnewBind;
                // Preselecting the first entry gives SelectedValue a key before any submission.
                cbb_traderType.SelectedIndex = 0;
            }
            else
            {
                cbb_traderType.Items.Clear();
            }
        }

        private void b_cancle_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // One step per 1000 ms tick while the count is below the maximum set by SubmitOrder.
            // Once it is reached, the order is treated as timed out.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                // The timeout restores the same UI state a reply would: spinner off, notice shown,
                // button and panels enabled, and quotes accepted again. A reply that arrives later
                // is still handled by MsgResponse.
                timer.Stop();
                ntLoadingCircle.Active = false;
                this.ntLoadingCircle.Visible = false;
                this.pb_status.Visible = false;
                this.l_errnotice.Visible = true;
                l_errnotice.Text = "委托超时,请重试!";
                b_submit.Enabled = true;
                SetPanleEnable(true);
                m_bIsAcceptQuote = true;
            }
        }
        /// <summary>
        /// 初始化商品合约
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Reset so that whatever selection follows counts as new and triggers a full
                // reload.
                m_iContractSelIndex = -1;
                Dictionary<Int64, String> pdatasource = new Dictionary<Int64, String>();

                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList pnew = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo pcontract in pnew)
                    {
                        // Only contracts whose show right equals 1 are listed. A repeated id keeps
                        // the first name seen, which prevents a duplicate-key exception from Add.
                        if (!pdatasource.ContainsKey(pcontract.m_lId) && pcontract.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            pdatasource.Add(pcontract.m_lId, pcontract.m_szName);
                        }
                    }
                }

                if (pdatasource != null && pdatasource.Count > 0)
                {
                    // The handler is detached while binding, because binding selects the first
                    // item and would otherwise load it. The index is then cleared and the handler
                    // reattached, so InitData's selection is the first one that loads a contract.
                    cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);

                    BindingSource pnewBind = new BindingSource();
                    pnewBind.DataSource = pdatasource;
                    cb_contract.DataSource = pnewBind;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    //避免自动触发事件
                    if (cb_contract.Items.Count > 0)
                    {
                        cb_contract.SelectedIndex = -1;
                    }
                    cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
                }
                else
                {
                    // With no visible contracts the combo box has no items, no contract is ever
                    // loaded, and CompleteData_Open rejects every submission.
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // Setting Checked fires cb_orderconfirm_CheckedChanged when the value differs from
                // the designer's false, which writes the same preference back to user.xml.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;

                // Side 1 gives a buy-colored button, and every other value a sell-colored one. The
                // text comes from dir_BSType only when that map has the side.
                if (m_oOrderSubmitInfo.m_iBuyOrSellType == 1)
                {
                    b_submit.BackColor = Color.FromArgb(255, 128, 128);
                    m_enBuyOrSellType = enBuyOrSellType.Buy;
                }
                else
                {
                    b_submit.BackColor = Color.FromArgb(192, 255, 255);
                    m_enBuyOrSellType = enBuyOrSellType.Sell;
                }

                if (GlobalInfo.dir_BSType.ContainsKey(m_oOrderSubmitInfo.m_iBuyOrSellType))
                {
                    b_submit.Text = String.Format("订立  {0}", GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType]);
                    tp_sell.Text = GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType];
                }

                // Setting SelectedValue fires cb_contract_SelectedIndexChanged, which loads the
                // contract, the quantity range and the market price. An id missing from the list
                // leaves nothing selected.
                if (m_oOrderSubmitInfo.m_lContractId >= 0)
                {
                    cb_contract.SelectedValue = m_oOrderSubmitInfo.m_lContractId;
                }
                else
                {
                    if (cb_contract.Items.Count > 0 && cb_contract.SelectedIndex < 0)
                    {
                        cb_contract.SelectedIndex = 0;
                    }
                }

                // A positive preset price overrides the market price RefreashPrice just set. Which
                // preset is used depends on side and m_opeStalls: sell with stalls > 0 or buy with
                // stalls <= 0 uses the reverse price, and the other two cases use the submit
                // price. For example, buy with stalls 0, submit 10.5 and reverse 10.6 gives 10.6.
                if (m_oOrderSubmitInfo.m_dbSumitPrice > 0)
                {
                    if (m_enBuyOrSellType == enBuyOrSellType.Sell)
                    {
                        if (m_oOrderSubmitInfo.m_opeStalls > 0)
                        {
                            // Value must lie within nud_price's Minimum and Maximum, otherwise the
                            // assignment throws and is logged. Without a loaded contract the
                            // designer maximum of 100000 still applies.
                            nud_price.Value = m_oOrderSubmitInfo.m_dbSumitReversePrice;
                        }
                        else
                        {
                            nud_price.Value = m_oOrderSubmitInfo.m_dbSumitPrice;
                        }
                    }
                    else
                    {
                        if (m_oOrderSubmitInfo.m_opeStalls > 0)
                        {
                            nud_price.Value = m_oOrderSubmitInfo.m_dbSumitPrice;
                        }
                        else
                        {
                            nud_price.Value = m_oOrderSubmitInfo.m_dbSumitReversePrice;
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
        /// 格式化全局句柄
        /// </summary>
        private void FormatControlDic()
        {
            if (m_SelContract != null)
            {
                // Decimal places follow the contract's scale, and the arrow step is whatever
                // GetFactor_Narrow returns for it.
                GlobalFunc.SetDecimalPlaces(nud_price, m_SelContract.m_iScale);
                nud_price.Increment = m_SelContract.GetFactor_Narrow();

                // The upper bound is lifted so that any quoted or typed price fits. The value is
                // reset to 0, so the caller must run RefreashPrice afterwards to show a real
                // price.
                nud_price.Maximum = Decimal.MaxValue;
                nud_price.Minimum = 0;
                nud_price.Value = 0; 
            }
        }
        /// <summary>
        /// 刷新价格
        /// </summary>
        private void RefreashPrice()
        {
            try
            {
                // Starts from the last price n and replaces it with the first sell-side level for
                // side 1 or the first buy-side level for side 2 when that side has levels. For
                // example, n = 100 and s[0].p = 101 give 101 for a buy.
                nud_price.Value = m_SelContract.QuoteInfo.n;

                if (m_oOrderSubmitInfo.m_iBuyOrSellType == 1)
                {
                    if (m_SelContract.QuotePVInfo.s.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.s[0].p;
                    }
                }
                else if (m_oOrderSubmitInfo.m_iBuyOrSellType == 2)
                {
                    if (m_SelContract.QuotePVInfo.b.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.b[0].p;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 初始化数量
        /// </summary>
        private void InitQty()
        {
            try
            {
                // The open limit is the smallest of three caps, and the minimum comes from the
                // contract. Buy example: BuyMaxQty 50 with 10 open bid gives 40; MaxQty 30 caps it
                // at 30; NetMaxQty 20 - bid 10 + ask 5 gives 15, so the range is [min, 15].
                Decimal dMaxOpenQty = 0.0000M;
                Decimal dMinOpenQty = m_SelContract.m_cCParameterQty.m_dbMinQty;
                Decimal dbBidOpenQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);
                Decimal dbAskOpenQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);

                if (m_enBuyOrSellType == enBuyOrSellType.Buy)
                {
                    dMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbBuyMaxQty - dbBidOpenQty;
                    if (dMaxOpenQty > m_SelContract.m_cCParameterQty.m_dbMaxQty)
                    {
                        dMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbMaxQty;
                    }

                    Decimal dbMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbNetMaxQty - dbBidOpenQty + dbAskOpenQty;
                    if (dMaxOpenQty > dbMaxOpenQty)
                    {
                        dMaxOpenQty = dbMaxOpenQty;
                    }

                    // A non-positive cap or minimum collapses the range to [0, 0], and
                    // CompleteData_Open then rejects the zero quantity.
                    if (dMaxOpenQty <= 0 || dMinOpenQty <= 0)
                    {
                        dMaxOpenQty = 0;
                        dMinOpenQty = 0;
                    }
                }
                else
                {
                    // Mirror of the buy branch. The sell cap subtracts open ask quantity, and the
                    // net cap adds the bid back instead of the ask.
                    dMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbSellMaxQty - dbAskOpenQty;
                    if (dMaxOpenQty > m_SelContract.m_cCParameterQty.m_dbMaxQty)
                    {
                        dMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbMaxQty;
                    }

                    Decimal dbMaxOpenQty = m_SelContract.m_cCParameterQty.m_dbNetMaxQty - dbAskOpenQty + dbBidOpenQty;
                    if (dMaxOpenQty > dbMaxOpenQty)
                    {
                        dMaxOpenQty = dbMaxOpenQty;
                    }

                    if (dMaxOpenQty <= 0 || dMinOpenQty <= 0)
                    {
                        dMaxOpenQty = 0;
                        dMinOpenQty = 0;
                    }
                }

                l_qty_desc.Text = String.Format("数量提示 : [{0} - {1}]", dMinOpenQty, dMaxOpenQty);
                // Tag keeps the computed maximum. b_maxqty_Click reads nud_qty.Maximum, which is
                // set to the same number below.
                b_maxqty.Tag = dMaxOpenQty;

                nud_qty.Minimum = dMinOpenQty;
                nud_qty.Maximum = dMaxOpenQty;
                nud_qty.Increment = m_SelContract.m_dbStepUnit;
                GlobalFunc.SetDecimalPlaces(nud_qty, m_SelContract.QtyDecimalPlaces());

                //默认全选数量
                nud_qty.Select();
                // Selecting the whole text lets the first keystroke replace the default quantity.
                nud_qty.Select(0, nud_qty.Text.Length);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores -1 (no item, as during rebinding) and a repeat of the index already
                // loaded.
                if (cb_contract.SelectedIndex >= 0 && cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    // Quotes are blocked while m_SelContract and the card are being swapped, so an
                    // update for the old contract cannot land halfway through.
                    m_bIsAcceptQuote = false;

                    KeyValuePair<Int64, String> contractsource = (KeyValuePair<Int64, String>)cb_contract.SelectedItem;

                    //选中商品
                    m_SelContract = GlobalInfo.g_oContractList.GetLock(contractsource.Key);
                    // Attaches the latest quote and order-book objects to the contract. The card
                    // and RefreashPrice read them from there.
                    m_SelContract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                    m_SelContract.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_SelContract.m_lId);

                    this.ccc_contractinfo.InitContractInfo(m_SelContract);

                    InitQty();
                    // Order matters: FormatControlDic zeroes the price, so RefreashPrice must
                    // follow it.
                    FormatControlDic();

                    RefreashPrice();
                    // Recorded only after the reload succeeds. If an exception occurs earlier, the
                    // index stays old and quotes stay blocked until another successful selection.
                    m_iContractSelIndex = cb_contract.SelectedIndex;

                    l_errnotice.Text = "";

                    m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 设置PANEL
        /// </summary>
        /// <param name="flag"></param>
        private void SetPanleEnable(bool flag)
        {
            // Locks the head and main panels, meaning contract, side, quantity and price, while an
            // order is pending. The bottom panel with its notice stays usable.
            p_main.Enabled = flag;
            p_head.Enabled = flag;
            p_main.Enabled = flag;
        }
        /// <summary>
        /// 下单
        /// </summary>
        private void SubmitOrder()
        {
            try
            {
                // The button and quotes are disabled before validation and confirmation, so an
                // Enter or click repeated meanwhile cannot send a second order.
                m_bIsAcceptQuote = false;
                b_submit.Enabled = false;

                Boolean bFlag = false;

                if (CompleteData_Open())
                {
                    OrderInfo pinfo = GetOrder_Open();
                    Dictionary<String, Object> dic = TransClassToDir(pinfo);

                    if (pinfo != null && dic != null)
                    {
                        Boolean flag = true;

                        // With pre-confirmation on, the user sees m_szDescriptInfo. Cancel leaves
                        // bFlag false and the UI is restored below.
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                        {
                            //客户确认
                            if (MessageBoxEx.Show(this, pinfo.m_szDescriptInfo, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                flag = false;
                            }
                        }

                        if (flag)
                        {
                            GarriRel.library.HSMessageStruct oMessage = new GarriRel.library.HSMessageStruct();
                            // The sign uses 12201, the same id MsgResponse handles as the order
                            // reply. Sender is this form's identity, so the reply is routed back
                            // here.
                            oMessage.Sign = String.Format(GlobalInfo.g_MsgFormat, 12201, 1, GlobalInfo.g_iMsgQuantity);
                            oMessage.Sender = m_szIdentity;
                            oMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                            oMessage.Content = dic;

                            m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);

                            bFlag = true;

                            this.l_errnotice.Text = "正在处理,请稍后...";
                        }
                    }
                    else
                    {
                        l_errnotice.Text = "委托异常!";
                    }
                }

                // Once the message is sent the countdown starts at 1 of m_CommitWaitTime and the
                // panels lock until a 12201 reply or the timeout.
                if (bFlag)
                {
                    this.ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                    pb_status.Maximum = m_CommitWaitTime;
                    pb_status.Value = 1;
                    timer.Start();
                    SetPanleEnable(false);
                }
                else
                {
                    // Validation failure, cancel, or a null order/dictionary restores input so the
                    // user can correct and resend.
                    b_submit.Enabled = true;
                    m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                l_errnotice.Text = "委托异常!";
                b_submit.Enabled = true;
                m_bIsAcceptQuote = true;
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Open数据检查
        /// </summary>
        /// <returns></returns>
        private Boolean CompleteData_Open()
        {
            Boolean pbool = false;

            try
            {
                // Checks run in order and stop at the first failure, which sets the notice and
                // focus. A quantity or price of zero or below fails.
                if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请指定商品类型!";
                    cb_contract.Focus();
                    pbool = false;
                }
                else if (GlobalFunc.TypedValue(nud_qty) <= 0)
                {
                    l_errnotice.Text = "请输入委托数量!";
                    nud_qty.Focus();
                    pbool = false;
                }
                else if (GlobalFunc.TypedValue(nud_price) <= 0)
                {
                    l_errnotice.Text = "请输入委托价格!";
                    nud_price.Focus();
                    pbool = false;
                }
                else
                {
                    pbool = true;
                }
            }
            catch (Exception ex)
            {
                pbool = false;
                Program.g_HSLog.Write(ex);
            }

            return pbool;
        }
        /// <summary>
        /// 获取OPEN信息
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_Open()
        {
            OrderInfo pinfo = null;

            try
            {
                OrderInfo pnew = new OrderInfo();
                pnew.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                pnew.m_lContractId = m_SelContract.m_lId;
                pnew.m_iServiceOrderType = 2;
                pnew.m_iOpenCloseFlag = 1;
                // Rounded to the shown decimal places, away from zero. With 2 places, 1.255
                // becomes 1.26 rather than banker's 1.26/1.25 ambiguity.
                pnew.m_dbQty = Decimal.Round(nud_qty.Value, this.nud_qty.DecimalPlaces, MidpointRounding.AwayFromZero);
                // Request time is the local clock shifted by g_dbServerTimeDelay seconds,
                // formatted to the second.
                pnew.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");
                pnew.m_iBuySellFlag = (Int32)m_enBuyOrSellType;
                pnew.m_dbOrderPrice = Decimal.Round(nud_price.Value, this.nud_price.DecimalPlaces, MidpointRounding.AwayFromZero);
                int lTraderType = 0;
                // TryParse leaves 0 when the selected key's text is not an integer.
                int.TryParse(cbb_traderType.SelectedValue.ToString(), out lTraderType);
                pnew.m_LimiteTraderType = lTraderType;

                // The direction label in the confirmation text falls back to the numeric flag when
                // dir_BSType lacks it.
                String pstraction = pnew.m_iBuySellFlag.ToString();
                if (GlobalInfo.dir_BSType.ContainsKey(pnew.m_iBuySellFlag))
                {
                    pstraction = GlobalInfo.dir_BSType[pnew.m_iBuySellFlag];
                }

                pnew.m_szDescriptInfo = String.Format("委托类型：委托订立\r\n商品名称：{0}\r\n买卖方向：{1}\r\n委托数量：{2}\r\n委托价格：{3}\r\n\r\n您确定委托？", cb_contract.Text, pstraction, pnew.m_dbQty, pnew.m_dbOrderPrice);

                pinfo = pnew;
            }
            catch (Exception ex)
            {
                pinfo = null;
                Program.g_HSLog.Write(ex);
            }

            return pinfo;
        }
        /// <summary>
        /// 转类型至字典
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Dictionary<String, Object> TransClassToDir(OrderInfo info)
        {
            Dictionary<String, Object> pdic = null;

            try
            {
                // Null input gives a null dictionary. Otherwise every order field is copied under
                // its MyKeys name as the message content.
                if (info != null)
                {
                    pdic = new Dictionary<string, object>();
                    pdic.Add(MyKeys.CommitOrder_did, info.m_lDId);
                    pdic.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
                    pdic.Add(MyKeys.CommitOrder_ordertype, info.m_iServiceOrderType);
                    pdic.Add(MyKeys.CommitOrder_opencloseflag, info.m_iOpenCloseFlag);
                    pdic.Add(MyKeys.CommitOrder_buysellflag, info.m_iBuySellFlag);
                    pdic.Add(MyKeys.CommitOrder_orderprice, info.m_dbOrderPrice);
                    pdic.Add(MyKeys.CommitOrder_orderqty, info.m_dbQty);
                    pdic.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);
                    pdic.Add(MyKeys.CommitOrder_lttype, info.m_LimiteTraderType);
                }
            }
            catch (Exception ex)
            {
                pdic = null;
                Program.g_HSLog.Write(ex);
            }

            return pdic;
        }

        public void SetLanguage()
        {
           
        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);	// 禁止擦除背景·双缓冲

            // DoubleBuffered is a protected Control property, so it is set through reflection with
            // NonPublic to buffer these containers' painting and reduce flicker.
            this.p_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_main, true, null);
            this.p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_head, true, null);
            this.p_bottom.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_bottom, true, null);
            this.tc_orderinfo.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.tc_orderinfo, true, null);
            this.p_orderinfo.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_orderinfo, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // The annex carries the parsed message. BeginInvoke queues MsgResponse on the UI
                // thread without blocking the receiver, and is skipped if the form has no window
                // handle.
                GarriRel.library.HSMessageStruct hs = e.Message.Annex as GarriRel.library.HSMessageStruct;

                GlobalInfo.Del_MessageResponse del_Recevie = new GlobalInfo.Del_MessageResponse(this.MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_Recevie, hs);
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
                #region 获取消息
                switch (msg.MsgId)
                {
                    // Quote updates are applied only when they are Notice7, quotes are accepted,
                    // and the id matches the selected contract. A copy is passed to the card.
                    case 1:            //报价
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Notice7 && m_bIsAcceptQuote)
                            {
                                Quote qu = msg.Content as Quote;
                                if (qu != null && m_SelContract != null && m_SelContract.m_lId == qu.id)
                                {
                                    ccc_contractinfo.UpdateQuotePrice(qu.Copy());
                                }
                            }
                        }
                        break;
                    // Order-book updates follow the same gating, matched on ctid instead of id.
                    case 2:             //报价	买卖盘
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Notice7 && m_bIsAcceptQuote)
                            {
                                QuotePV qu = msg.Content as QuotePV;
                                if (qu != null && m_SelContract != null && m_SelContract.m_lId == qu.ctid)
                                {
                                    ccc_contractinfo.UpdateQuotePVPrice(qu.Copy());
                                }
                            }
                        }
                        break;
                    // The order reply. The pending state is cleared first whether or not the order
                    // succeeded.
                    case 12201:     //"委托订立": 
                        {
                            #region "委托订立"

                            timer.Stop();
                            ntLoadingCircle.Active = false;
                            this.ntLoadingCircle.Visible = false;
                            this.pb_status.Visible = false;
                            this.l_errnotice.Visible = true;
                            b_submit.Enabled = true;
                            SetPanleEnable(true);

                            l_errnotice.Text = "";

                            // Response means success. Setting DialogResult to OK closes a modally
                            // shown form, after an optional notice when back-confirmation is on.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Response)
                            {
                                l_errnotice.Text = "委托成功!";

                                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm)
                                {
                                    MessageBoxEx.Show(this, "委托成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                                DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                // Any other type is treated as failure. The reason is shown only
                                // when the content is an ErrMsg, and the dialog stays open for
                                // another try.
                                ErrMsg pError = msg.Content as ErrMsg;

                                String szMsg = "委托失败!\r\n\r\n";

                                if (pError != null)
                                {
                                    szMsg += String.Format("原因：{0}", pError.FormatErrMessage);
                                    l_errnotice.Text = pError.FormatErrMessage;
                                }

                                MessageBoxEx.Show(this, szMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                b_submit.Select();
                            }

                            m_bIsAcceptQuote = true;

                            #endregion
                        }
                        break;
                    // A Notice7 for message 22 closes the form outright, even with an order
                    // pending.
                    case 22:           //委托风控设置
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Notice7)
                            {
                                this.Close();
                            }
                        }
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = cb_orderconfirm.Checked;

                String szUserInfoPath = String.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);

                UserSystemInfoXml.Instance().UpdateUserSystemInfo(szUserInfoPath, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_maxqty_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the maximum InitQty set. When that is 0, the quantity becomes 0 and
                // validation rejects it.
                this.nud_qty.Value = nud_qty.Maximum;
                nud_qty.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter moves to the price box with its text selected, giving a quantity, Enter,
                // price, Enter keyboard flow.
                if (e.KeyCode == Keys.Enter)
                {
                    this.nud_price.Focus();
                    this.nud_price.Select(0, this.nud_price.Text.Length);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_price_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter in the price box submits directly, through the same path as clicking
                    // the button.
                    this.b_submit.Select();
                    b_submit_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            SubmitOrder();
        }

        private void tc_orderinfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The single p_orderinfo panel is moved into whichever tab is selected, so one set
                // of inputs serves every tab. Only tp_sell means sell.
                tc_orderinfo.SelectedTab.Controls.Add(p_orderinfo);

                if (tc_orderinfo.SelectedTab == tp_sell)
                {
                    m_enBuyOrSellType = enBuyOrSellType.Sell;
                }
                else
                {
                    m_enBuyOrSellType = enBuyOrSellType.Buy;
                }

                // Recomputes the quantity range for the new side, because the caps differ between
                // buy and sell.
                ChangeBuySellFlag();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ChangeBuySellFlag()
        {
            try
            {
                if (m_enBuyOrSellType == enBuyOrSellType.Buy)
                {
                    b_submit.BackColor = Color.FromArgb(255, 128, 128);
                    // The button text here is fixed, unlike InitData, which takes it from
                    // dir_BSType.
                    b_submit.Text = "买入";
                }
                else
                {
                    b_submit.BackColor = Color.FromArgb(192, 255, 255);
                    b_submit.Text = "卖出";
                }

                InitQty();
                b_submit.Select();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            try
            {
                // Price clicks from the contract card fill the price box, and non-positive prices
                // are ignored.
                if (e.m_dbSumitPrice > 0)
                {
                    nud_price.Value = e.m_dbSumitPrice;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_showlastprcie_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the current quote from the global list rather than the snapshot attached
                // at selection. Without a selected contract this throws and is only logged.
                Quote qu = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                nud_price.Value = qu.n;
                nud_price.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
