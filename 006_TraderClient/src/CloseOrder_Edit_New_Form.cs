/*
 * Presents a dialog that closes one existing holding in one of two ways. The first submits at the
 * current bid or ask, with an allowed point spread and an optional reverse-open quantity. The
 * second attaches stop-loss and take-profit prices to the close. On load the form connects its own
 * message client, subscribes to quote, contract and tick topics, then binds the combo boxes and
 * calls InitData, whose selections cascade through the SelectedIndexChanged handlers into
 * InitTradeRival and finally set m_SelContract, which InitQty and every price method depend on.
 * Incoming messages are queued onto the UI thread and dispatched by MsgResponse; quotes are
 * applied only while m_bIsAcceptQuote is true, and that flag is cleared during reconfiguration and
 * while a sent order awaits its reply. Submitting validates the active panel, builds an OrderInfo,
 * flattens it to a dictionary, sends it and runs a one-second timer that reports a timeout after
 * m_CommitWaitTime ticks unless a commit reply arrives first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using GarriRel.library;

namespace TraderClient
{
    /// <summary>
    /// 平仓单
    /// </summary>
    public class CloseOrder_Edit_New_Form : Form, IFormSetting, IMessageDeal
    {
        #region 控件变量

        /// <summary>
        /// Private message client for this form. Load connects it and subscribes it to topics,
        /// FormClosing and a failed Load dispose it, and every order commit and tick history
        /// request this form makes goes out through its Notify method.
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        /// <summary>
        /// Defaults to SJ_Close. The caller sets EditOrderType before showing the form; InitData,
        /// FormatControlDic, RefreshAskBidPrice and b_ok_Click all branch on it, and choosing an
        /// entry in cb_ordertype overwrites it.
        /// </summary>
        private enEditOrderType m_enEditOrderType = enEditOrderType.SJ_Close;
        /// <summary>
        /// Filled in Load from the form's ToString plus its window handle, so each open instance
        /// has its own identity; it is used as the client Identity and as the Sender of every
        /// request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Last handled index of each combo box. A SelectedIndexChanged handler does its work only
        /// when the new index differs from the stored one, and the Init methods reset these to -1
        /// so the first selection after a rebind is always processed.
        /// </summary>
        private int m_iOrderTypeSelIndex = -1;
        private int m_iContractSelIndex = -1;
        private int m_iTradeRivalSelIndex = -1;
        private Font m_PriceFont = new Font("Cambria", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// Becomes the progress bar Maximum when an order is sent. With the designer's 1000 ms
        /// timer interval and Step 1, the bar starts at 1, reaches 120 after 119 ticks, and the
        /// 120th tick takes the timeout branch, so the wait lasts about two minutes.
        /// </summary>
        private int m_CommitWaitTime = 120;
        private Color m_cPriceBackColor_Buy = Color.Red;
        private Color m_cPriceBackColor_Sell = Color.Blue;

        #endregion 控件变量

        #region 业务变量

        public CloseOrder_Edit_New_Form()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overrides the designer's size limits and
            // collapses the chart panel when the tick chart is switched off; running it earlier
            // would have nothing to change.
            HideQuoteTick();
        }


        /// <summary>
        /// 限价平仓的持仓对象
        /// </summary>
        private HoldFloatInfo m_HoldOrder = null;

        /// <summary>
        /// 单据类型
        /// </summary>
        public enEditOrderType EditOrderType
        {
            // Setting this only stores the value; the panels switch when cb_ordertype changes.
            // InitData reads it to pick the title and to lock the quantity box for XJ_Close.
            set { m_enEditOrderType = value; }
            get { return m_enEditOrderType; }
        }

        /// <summary>
        /// 选择的交易品种
        /// </summary>
        private ContractInfo m_SelContract = null;

        /// <summary>
        /// 限价平仓的持仓对象
        /// </summary>
        public HoldFloatInfo HoldOrder
        {
            // Must be assigned before the form loads. InitData, InitQty, both profit handlers and
            // both order builders read its order id, contract, rival, side, quantity and prices
            // directly.
            set { m_HoldOrder = value; }
            get { return m_HoldOrder; }
        }

        #endregion 业务变量

        #region 窗口事件

        /// <summary>
        /// 窗口键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseOrder_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape. KeyPreview is on in the designer, so the form receives the
            // key whichever control has focus, and setting DialogResult closes the form when it
            // was shown modally.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseOrder_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Turns off quote handling first, so any quote still queued for MsgResponse through
            // BeginInvoke is ignored while the form closes.
            m_bIsAcceptQuote = false;

            if (m_oMessageClient != null)
            {
                // Releases the client that Load connected and subscribed.
                m_oMessageClient.Dispose();
            }

            if (GlobalInfo.g_bShowQuoteTick)
            {
                // The chart is only touched when it is enabled, as with every other qtc_tick call
                // in this form.
                qtc_tick.ClearData();
            }
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseOrder_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle makes the identity distinct per window instance even when several
                // close forms are open at once.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so it is in place for the first message
                // delivered to this identity.
                m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

                //报价
                string sign = string.Format(GlobalInfo.g_MsgFormat_Post, MsgSubject.Quote, MsgTopic.TopicRet);
                // Each topic string comes from g_MsgFormat_Post with a subject and TopicRet. Quote
                // messages refresh the price labels, contract publishes close this form, and tick
                // data redraws the chart.
                m_oMessageClient.Subscibe(sign);
                //商品增删改
                sign = string.Format(GlobalInfo.g_MsgFormat_Post, MsgSubject.Contract, MsgTopic.TopicRet);
                m_oMessageClient.Subscibe(sign);
                //Tick数据
                sign = string.Format(GlobalInfo.g_MsgFormat_Post, MsgSubject.RalativeTickData, MsgTopic.TopicRet);
                m_oMessageClient.Subscibe(sign);

                // Order matters here. The combo boxes must be bound before InitData selects values
                // in them, those selections are what set m_SelContract through the change
                // handlers, and InitQty does nothing while m_SelContract is still null, so it must
                // come last.
                SetLanguage();
                SetFormStyle();
                InitContract();
                InitOrderType();
                InitData();
                InitQty();
                this.b_ok.Focus();
            }
            catch (Exception ex)
            {
                // Any failure during setup disposes the client, logs the exception, shows a notice
                // and closes the form, rather than leaving it partly initialised.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("初始化下单窗口失败!");
                this.Close();
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_cancle_Click(object sender, EventArgs e)
        {
            // Closes without setting a DialogResult; b_cancle is hidden in the designer.
            this.Close();
        }

        /// <summary>
        /// 提交超时定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Fires once a second while an order is pending. Each tick advances the bar by its
            // Step of 1 until Value equals Maximum, which was set to m_CommitWaitTime when
            // sending.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                // Timeout path: stops waiting, hides the busy indicators, shows the retry notice
                // and re-enables input and quote handling. The commit reply branch in MsgResponse
                // restores the same state.
                timer.Stop();

                ntLoadingCircle.Active = false;
                ntLoadingCircle.Visible = false;
                pb_status.Visible = false;

                l_errnotice.Visible = true;
                l_errnotice.Text = "提交单据超时,请重试!";
                b_ok.Enabled = true;

                SetPanleEnable(true);
                m_bIsAcceptQuote = true;
            }
        }

        #endregion 窗口事件

        #region 初始化值

        /// <summary>
        /// 初始化单据类型
        /// </summary>
        private void InitOrderType()
        {
            try
            {
                // Reset so the first selection made after the rebind is not mistaken for the one
                // already handled.
                m_iOrderTypeSelIndex = -1;

                if (GlobalInfo.dir_OrderType_order != null && GlobalInfo.dir_OrderType_order.Count > 0)
                {
                    // The handler is detached while DataSource is replaced, so binding does not
                    // run cb_ordertype_SelectedIndexChanged. With SelectedIndex forced to -1,
                    // nothing is chosen until InitData sets SelectedValue to the EditOrderType
                    // number.
                    cb_ordertype.SelectedIndexChanged -= cb_ordertype_SelectedIndexChanged;
                    BindingSource bindingsource = new BindingSource();
                    bindingsource.DataSource = GlobalInfo.dir_OrderType_order;
                    cb_ordertype.DataSource = bindingsource;
                    // Bound items are the dictionary's KeyValuePair entries. Key is the order-type
                    // number compared against enEditOrderType in the handler, and Value is the
                    // text shown.
                    cb_ordertype.DisplayMember = "Value";
                    cb_ordertype.ValueMember = "Key";
                    if (cb_ordertype.Items.Count > 0)
                        cb_ordertype.SelectedIndex = -1;
                    cb_ordertype.SelectedIndexChanged += cb_ordertype_SelectedIndexChanged;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化合约
        /// </summary>
        private void InitContract()
        {
            try
            {
                m_iContractSelIndex = -1;

                // Builds an id-to-name map from the list returned by CopyLock. When two entries
                // share m_lId only the first name is kept, so the combo shows one line per
                // contract id even if the id has several trade rivals.
                Dictionary<long, string> dic_contract = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList contractlist = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo contract in contractlist)
                    {
                        if (!dic_contract.ContainsKey(contract.m_lId))
                            dic_contract.Add(contract.m_lId, contract.m_szName);
                    }
                }

                if (dic_contract != null && dic_contract.Count > 0)
                {
                    // Bound without firing the handler and left unselected. InitData later selects
                    // the holding's contract, and that selection triggers InitTradeRival.
                    cb_contract.SelectedIndexChanged -= cb_contract_SelectedIndexChanged;
                    BindingSource bindingsource = new BindingSource();
                    bindingsource.DataSource = dic_contract;
                    cb_contract.DataSource = bindingsource;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                        cb_contract.SelectedIndex = -1;
                    cb_contract.SelectedIndexChanged += cb_contract_SelectedIndexChanged;
                }
                else
                {
                    // With no contracts the combo is cleared, so no trade rival and no
                    // m_SelContract can be chosen afterwards.
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化交易对手方
        /// </summary>
        private void InitTradeRival()
        {
            try
            {
                m_iTradeRivalSelIndex = -1;

                Dictionary<long, string> dic_TradeRival = new Dictionary<long, string>();

                // An id of -1 means no contract is selected; the rival dictionary then stays empty
                // and the rival combo is cleared below.
                long contractid = -1;
                if (cb_contract.SelectedItem != null)
                    contractid = ((KeyValuePair<long, String>)cb_contract.SelectedItem).Key;

                if (contractid >= 0 && GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList contractarralist = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo contract in contractarralist)
                    {
                        // Collects the trade rival of every contract entry that carries the
                        // selected id, looked up through m_lTradeRivalFid. Entries whose rival is
                        // not found are skipped, and a rival reached twice is added once.
                        if (contractid == contract.m_lId && GlobalInfo.g_oTradeRivalList != null)
                        {
                            TradeRivalInfo trade = GlobalInfo.g_oTradeRivalList.GetLock(contract.m_lTradeRivalFid);
                            if (trade != null && !dic_TradeRival.ContainsKey(trade.m_lFid))
                            {
                                dic_TradeRival.Add(trade.m_lFid, trade.m_szMemberName);
                            }
                        }
                    }
                }

                if (dic_TradeRival != null && dic_TradeRival.Count > 0)
                {
                    // Remembers the rival key selected before the rebind, so the same rival stays
                    // selected when it is still offered for the new contract.
                    long OldSelectedIndex = -1;
                    if (cb_traderival.SelectedItem != null)
                    {
                        KeyValuePair<long, String> keyvalue = (KeyValuePair<long, String>)cb_traderival.SelectedItem;
                        OldSelectedIndex = keyvalue.Key;
                    }
                    // Rebinding with the handler detached and SelectedIndex at -1 means the
                    // handler fires only for the selection made below, either the remembered key
                    // or the first item.
                    cb_traderival.SelectedIndexChanged -= cb_traderival_SelectedIndexChanged;
                    BindingSource bindingsource = new BindingSource();
                    bindingsource.DataSource = dic_TradeRival;
                    cb_traderival.DataSource = bindingsource;
                    cb_traderival.DisplayMember = "Value";
                    cb_traderival.ValueMember = "Key";
                    if (cb_traderival.Items.Count > 0)
                        cb_traderival.SelectedIndex = -1;
                    cb_traderival.SelectedIndexChanged += cb_traderival_SelectedIndexChanged;

                    if (OldSelectedIndex >= 0)
                    {
                        for (int i = 0; i < cb_traderival.Items.Count; i++)
                        {
                            KeyValuePair<long, String> keyvalue = (KeyValuePair<long, String>)cb_traderival.Items[i];
                            if (keyvalue.Key == OldSelectedIndex)
                            {
                                // Setting SelectedValue raises SelectedIndexChanged, which loads
                                // m_SelContract for this contract and rival pair.
                                cb_traderival.SelectedValue = OldSelectedIndex;
                                break;
                            }
                        }
                    }
                    // Falls back to the first item, so selecting a contract that has any rival
                    // always ends with a rival selection and therefore with m_SelContract set.
                    if (cb_traderival.Items.Count > 0 && cb_traderival.SelectedIndex < 0)
                        cb_traderival.SelectedIndex = 0;
                }
                else
                {
                    cb_traderival.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数量列表
        /// </summary>
        /// <param name="min">最小数</param>
        /// <param name="max">最大数</param>
        /// <param name="step">步长</param>
        /// <returns></returns>
        private List<decimal> GetQtyList(decimal min, decimal max, decimal step)
        {
            // Lists every value from min up to and including max in increments of step; for
            // example (1, 3, 0.5) gives 1, 1.5, 2, 2.5 and 3, and a min above max gives an empty
            // list. The loop ends only for a positive step.
            List<decimal> lstData = new List<decimal>();

            for (decimal value = min; value <= max; value += step)
            {
                lstData.Add(value);
            }

            return lstData;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // Shows the stored pre-confirm setting. If this changes the check state,
                // cb_orderconfirm_CheckedChanged runs and writes the same value back to user.xml.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;

                // Both types set the same title. XJ_Close also locks the quantity box; the
                // cb_ordertype handler moves that box to its Maximum.
                if (EditOrderType == enEditOrderType.SJ_Close)
                {
                    this.Text = HSLanguage.GetString("key_closeorder_editform_text", "平仓单");
                }
                else if (EditOrderType == enEditOrderType.XJ_Close)
                {
                    this.Text = HSLanguage.GetString("key_closeorder_editform_text", "平仓单");
                    nud_qty.Enabled = false;

                }

                l_orderid.Text = string.Format("(单号:{0})", HoldOrder.m_lOrderId.ToString());
                // Selecting the order type first runs cb_ordertype_SelectedIndexChanged, which
                // shows the matching panel. m_SelContract is still null at this point, so the
                // formatting and price refresh inside that handler do nothing yet.
                cb_ordertype.SelectedValue = (int)EditOrderType;

                if (HoldOrder.m_lContractId >= 0)
                {
                    // Selecting the holding's contract runs InitTradeRival, which selects a rival
                    // and so sets m_SelContract and formats the active panel. The combo is then
                    // locked so the close always targets this holding's contract.
                    cb_contract.SelectedValue = HoldOrder.m_lContractId;
                }
                cb_contract.Enabled = false;

                if (HoldOrder.m_lTradeRivalFid >= 0)
                {
                    // Re-selects the holding's own rival if InitTradeRival picked a different one;
                    // that reloads m_SelContract for the exact pair. The rival combo is then
                    // locked as well.
                    cb_traderival.SelectedValue = HoldOrder.m_lTradeRivalFid;
                }
                cb_traderival.Enabled = false;

                // A holding with m_iBSType 1 is closed on the sell side, and one with 2 on the buy
                // side. The matching direction radios are checked in both panels, and only the
                // button and price label for the closing side stay visible, docked to fill their
                // panel.
                if (HoldOrder.m_iBSType == 1)//买
                {
                    // The radios have AutoCheck off and are hidden in the designer, so these
                    // assignments and the four direction button handlers are the only places the
                    // direction is set.
                    rb_sj_close_sell.Checked = true;
                    rb_xj_close_sell.Checked = true;

                    b_sj_Sell.Dock = DockStyle.Fill;
                    b_sj_Buy.Visible = false;
                    b_xj_Sell.Dock = DockStyle.Fill;
                    b_xj_Buy.Visible = false;

                    l_sj_close_sell.Dock = DockStyle.Fill;
                    l_sj_close_buy.Visible = false;
                    l_xj_close_sell.Dock = DockStyle.Fill;
                    l_xj_close_buy.Visible = false;

                }
                else if (HoldOrder.m_iBSType == 2)//卖
                {
                    rb_sj_close_buy.Checked = true;
                    rb_xj_close_buy.Checked = true;

                    b_sj_Buy.Dock = DockStyle.Fill;
                    b_sj_Sell.Visible = false;
                    b_xj_Buy.Dock = DockStyle.Fill;
                    b_xj_Sell.Visible = false;

                    l_sj_close_buy.Dock = DockStyle.Fill;
                    l_sj_close_sell.Visible = false;
                    l_xj_close_buy.Dock = DockStyle.Fill;
                    l_xj_close_sell.Visible = false;
                }

                // Re-applies the holding's stop-loss and take-profit after the contract selection
                // above, because FormatControlDic resets both boxes to 0 in XJ_Close. A stored
                // price of 0 or less leaves its box at 0.
                if ((EditOrderType == enEditOrderType.XJ_Close) && (HoldOrder != null))
                {
                    if (HoldOrder.m_dbSLPrice > 0)
                        nud_xj_close_zhisun.Value = HoldOrder.m_dbSLPrice;
                    if (HoldOrder.m_dbSPPrice > 0)
                        nud_xj_close_zhiying.Value = HoldOrder.m_dbSPPrice;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion 初始化值

        #region 下拉框选中值改变事件

        /// <summary>
        /// 格式化控件
        /// </summary>
        private void FormatControlDic()
        {
            if (m_SelContract != null)
            {
                // Builds the format string from the contract scale; for example m_iScale 2 gives
                // f2, so the price labels read 0.00 until a quote arrives.
                string fstr = string.Format("f{0}", m_SelContract.m_iScale);

                // Only the panel of the current order type is reset. Switching type in
                // cb_ordertype calls this method again, which formats the other panel.
                if (EditOrderType == enEditOrderType.SJ_Close)
                {
                    l_sj_close_buy.Text = (0).ToString(fstr);
                    l_sj_close_sell.Text = (0).ToString(fstr);

                    nud_xj_close_zhisun.Value = 0;
                    nud_xj_close_zhiying.Value = 0;

                    //允许的最大数据和交易品种中的部分成交点数取小
                    decimal maxvalue = nud_sj_close_pointqty.Maximum;
                    // The point spread is set to the smaller of the box Maximum (100000 in the
                    // designer) and the contract's m_dbMarketTradePoint; for example a trade point
                    // of 30 sets the box to 30.
                    if (m_SelContract.m_dbMarketTradePoint < maxvalue)
                        maxvalue = m_SelContract.m_dbMarketTradePoint;
                    nud_sj_close_pointqty.Value = maxvalue;
                }
                else if (EditOrderType == enEditOrderType.XJ_Close)
                {
                    l_xj_close_buy.Text = (0).ToString(fstr);
                    l_xj_close_sell.Text = (0).ToString(fstr);

                    // Increment and DecimalPlaces follow the contract, so the arrows move by the
                    // contract's factor. Unticking the checkboxes disables both price boxes
                    // through their CheckedChanged handlers when they were ticked.
                    nud_xj_close_zhisun.Value = 0;
                    nud_xj_close_zhisun.Increment = m_SelContract.GetFactor_Narrow();
                    nud_xj_close_zhisun.DecimalPlaces = m_SelContract.m_iScale;
                    nud_xj_close_zhiying.Value = 0;
                    nud_xj_close_zhiying.Increment = m_SelContract.GetFactor_Narrow();
                    nud_xj_close_zhiying.DecimalPlaces = m_SelContract.m_iScale;

                    l_xj_close_zhisun.Text = (0).ToString(fstr);
                    l_xj_close_zhiying.Text = (0).ToString(fstr);
                    cb_xj_close_zhisun.Checked = false;
                    cb_xj_close_zhiying.Checked = false;
                }
            }
        }

        /// <summary>
        /// 刷新买卖价
        /// </summary>
        /// <param name="qoute"></param>
        private void RefreshAskBidPrice(Quote qoute)
        {
            try
            {
                // Does nothing until a contract is selected.
                if (m_SelContract != null)
                {
                    bool isRefreshUI = false;
                    // A null argument means the latest quote for m_SelContract is read from
                    // g_oQuoteList; a non-null quote is applied only when its id is the selected
                    // contract's. Either way the quote is stored on m_SelContract, whose price
                    // getters then feed the labels.
                    if (qoute == null)//从参数列表里面取
                    {
                        Quote qt = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                        if (qt != null)
                        {
                            m_SelContract.QuoteInfo = qt;
                            isRefreshUI = true;
                        }
                    }
                    else if (qoute.id == m_SelContract.m_lId)//直接更新
                    {
                        m_SelContract.QuoteInfo = qoute;
                        isRefreshUI = true;
                    }

                    if (isRefreshUI)
                    {
                        if (EditOrderType == enEditOrderType.SJ_Close)
                        {
                            l_sj_close_buy.Text = m_SelContract.GetCurBuyPrice_sz();
                            l_sj_close_sell.Text = m_SelContract.GetCurSellPrice_sz();
                        }
                        else if (EditOrderType == enEditOrderType.XJ_Close)
                        {
                            l_xj_close_buy.Text = m_SelContract.GetCurBuyPrice_sz();
                            l_xj_close_sell.Text = m_SelContract.GetCurSellPrice_sz();

                            decimal tempcurmarketbuyprice = Convert.ToDecimal(l_xj_close_buy.Text);
                            decimal tempcurmarketsellprice = Convert.ToDecimal(l_xj_close_sell.Text);

                            // The null path comes from a selection change and resets both price
                            // boxes to 0 with the contract's increment and scale. A live quote
                            // from MsgResponse leaves the user's entries untouched.
                            if (qoute == null)//非直接调用才赋初始值
                            {
                                nud_xj_close_zhisun.Value = 0;
                                nud_xj_close_zhisun.Increment = m_SelContract.GetFactor_Narrow();
                                nud_xj_close_zhisun.DecimalPlaces = m_SelContract.m_iScale;
                                nud_xj_close_zhiying.Value = 0;
                                nud_xj_close_zhiying.Increment = m_SelContract.GetFactor_Narrow();
                                nud_xj_close_zhiying.DecimalPlaces = m_SelContract.m_iScale;
                            }


                            // Reference bounds come from the current price of the closing side.
                            // When buying, the stop-loss reference is AddSLPrice of the buy price
                            // and the take-profit reference is SubSPPrice of it. When selling,
                            // they are SubSLPrice and AddSPPrice of the sell price. These are the
                            // bounds CompleteData_XJOpen enforces.
                            if (rb_xj_close_buy.Checked)
                            {
                                decimal currentmarketvalue = 0;
                                decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out currentmarketvalue);

                                // A price that does not parse, or is not positive, leaves the
                                // previously shown references in place.
                                if (currentmarketvalue > 0)
                                {
                                    l_xj_close_zhisun.Text = m_SelContract.AddSLPrice(currentmarketvalue).ToString();
                                    l_xj_close_zhiying.Text = m_SelContract.SubSPPrice(currentmarketvalue).ToString();
                                }
                            }
                            else if (rb_xj_close_sell.Checked)
                            {
                                decimal currentmarketvalue = 0;
                                decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out currentmarketvalue);

                                if (currentmarketvalue > 0)
                                {
                                    l_xj_close_zhisun.Text = m_SelContract.SubSLPrice(currentmarketvalue).ToString();
                                    l_xj_close_zhiying.Text = m_SelContract.AddSPPrice(currentmarketvalue).ToString();
                                }
                            }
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
        /// 初始化数量
        /// </summary>
        private void InitQty()
        {
            try
            {
                if (m_SelContract != null)
                {
                    // The close quantity box spans the contract's m_dbMinQty up to the whole held
                    // quantity and starts at the whole quantity, the same for both sides.
                    decimal maxqty = HoldOrder.m_dbQty;

                    nud_qty.Minimum = 0;
                    nud_qty.Maximum = 0;
                    nud_qty.Increment = 0;

                    string remind = string.Empty;

                    if (HoldOrder.m_iBSType == 1)//买
                    {
                        nud_qty.Minimum = m_SelContract.m_dbMinQty;
                        nud_qty.Maximum = maxqty;
                        nud_qty.Increment = m_SelContract.m_dbStepUnit;
                        nud_qty.Value = maxqty;

                        if (maxqty <= 0)
                            remind = string.Format("(可填范围:{0}-{1})", 0, 0);
                        else
                            remind = string.Format("(可填范围:{0}-{1})", m_SelContract.m_dbMinQty, maxqty);

                        //允许的最大数据和交易品种中的反手数据取小
                        decimal maxvalue = m_SelContract.m_dbSellMaxQty - m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);
                        // Reverse-open limit for a holding with m_iBSType 1: m_dbSellMaxQty minus
                        // GetBidAskQty_Open(Sell), capped at m_dbMaxQty and floored at 0. For
                        // example 50 − 45 = 5 with a cap of 10 gives 5. With 52 already open the
                        // limit becomes 0 and the reverse-open checkbox is disabled.
                        if (maxvalue > m_SelContract.m_dbMaxQty)
                            maxvalue = m_SelContract.m_dbMaxQty;
                        if (maxvalue <= 0)
                            maxvalue = 0;

                        nud_fanshou_qty.Minimum = m_SelContract.m_dbMinQty;
                        nud_fanshou_qty.Maximum = maxvalue;
                        nud_fanshou_qty.Increment = m_SelContract.m_dbStepUnit;

                        // The checkbox is also disabled when the limit is positive but below the
                        // minimum order size; for example a limit of 0.5 against a minimum of 1.
                        if ((maxvalue < m_SelContract.m_dbMinQty) || (maxvalue <= 0))
                            cb_sj_backhand.Enabled = false;
                    }
                    else if (HoldOrder.m_iBSType == 2)//卖
                    {
                        nud_qty.Minimum = m_SelContract.m_dbMinQty;
                        nud_qty.Maximum = maxqty;
                        nud_qty.Increment = m_SelContract.m_dbStepUnit;
                        nud_qty.Value = maxqty;

                        if (maxqty <= 0)
                            remind = string.Format("(可填范围:{0}-{1})", 0, 0);
                        else
                            remind = string.Format("(可填范围:{0}-{1})", m_SelContract.m_dbMinQty, maxqty);

                        //允许的最大数据和交易品种中的反手数据取小
                        decimal maxvalue = m_SelContract.m_dbBuyMaxQty - m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);
                        // Same calculation for a holding with m_iBSType 2, using the buy-side
                        // m_dbBuyMaxQty and the open buy quantity.
                        if (maxvalue > m_SelContract.m_dbMaxQty)
                            maxvalue = m_SelContract.m_dbMaxQty;
                        if (maxvalue <= 0)
                            maxvalue = 0;

                        nud_fanshou_qty.Minimum = m_SelContract.m_dbMinQty;
                        nud_fanshou_qty.Maximum = maxvalue;
                        nud_fanshou_qty.Increment = m_SelContract.m_dbStepUnit;

                        if ((maxvalue < m_SelContract.m_dbMinQty) || (maxvalue <= 0))
                            cb_sj_backhand.Enabled = false;
                    }

                    // Both quantity boxes take the contract's quantity decimal places, whatever
                    // the side.
                    nud_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                    nud_fanshou_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 单据类型选择值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_ordertype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Acts only on a real selection that differs from the last handled one, so
                // rebinding or re-selecting the same type does nothing.
                if (cb_ordertype.SelectedIndex >= 0 && cb_ordertype.SelectedIndex != m_iOrderTypeSelIndex)
                {
                    gb_ordertype.Text = cb_ordertype.Text;

                    // Quote handling is paused while the panel is swapped and reformatted, and
                    // resumed after the reference prices are loaded.
                    m_bIsAcceptQuote = false;
                    KeyValuePair<int, string> keyvalue = (KeyValuePair<int, string>)cb_ordertype.SelectedItem;
                    if (keyvalue.Key == (int)enEditOrderType.SJ_Close)
                    {
                        EditOrderType = enEditOrderType.SJ_Close;
                        // The inactive panel sits outside the group box's visible area in the
                        // designer (the limit panel at x 356). Moving the chosen one to (3, 17)
                        // brings it into view.
                        this.panel_sj_close.Location = new System.Drawing.Point(3, 17);
                        panel_sj_close.Visible = true;
                        panel_xj_close.Visible = false;
                    }
                    else if (keyvalue.Key == (int)enEditOrderType.XJ_Close)
                    {
                        EditOrderType = enEditOrderType.XJ_Close;
                        this.panel_xj_close.Location = new System.Drawing.Point(3, 17);
                        panel_xj_close.Visible = true;
                        panel_sj_close.Visible = false;

                    }

                    if (EditOrderType == enEditOrderType.SJ_Close)
                    {
                        nud_qty.Enabled = true;
                    }
                    else if (EditOrderType == enEditOrderType.XJ_Close)
                    {
                        // The limit close uses the box's current Maximum and locks it; InitQty
                        // sets both Maximum and Value to the held quantity.
                        nud_qty.Enabled = false;
                        nud_qty.Value = nud_qty.Maximum;
                    }

                    FormatControlDic();
                    RefreshAskBidPrice(null);

                    m_bIsAcceptQuote = true;
                    m_iOrderTypeSelIndex = cb_ordertype.SelectedIndex;

                    // FormatControlDic and RefreshAskBidPrice(null) reset the price boxes to 0 in
                    // XJ_Close, so the holding's own prices are put back afterwards.
                    if ((EditOrderType == enEditOrderType.XJ_Close) && (HoldOrder != null))
                    {
                        if (HoldOrder.m_dbSLPrice > 0)
                            nud_xj_close_zhisun.Value = HoldOrder.m_dbSLPrice;
                        if (HoldOrder.m_dbSPPrice > 0)
                            nud_xj_close_zhiying.Value = HoldOrder.m_dbSPPrice;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 商品名称选择值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilding the rival list selects a rival, and that rival's handler sets
                // m_SelContract; quote handling is paused during the rebuild.
                if (cb_contract.SelectedIndex >= 0 && cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    m_bIsAcceptQuote = false;
                    InitTradeRival();
                    m_bIsAcceptQuote = true;
                    m_iContractSelIndex = cb_contract.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 交易对手方选择值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_traderival_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Needs both a contract and a new rival index. The two keys pick the exact
                // contract entry through GetLock with the contract id and rival id.
                if (cb_traderival.SelectedIndex >= 0 && cb_traderival.SelectedIndex != m_iTradeRivalSelIndex && cb_contract.SelectedIndex >= 0)
                {
                    m_bIsAcceptQuote = false;
                    KeyValuePair<long, string> keyvalue1 = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                    KeyValuePair<long, string> keyvalue2 = (KeyValuePair<long, string>)cb_traderival.SelectedItem;

                    m_SelContract = GlobalInfo.g_oContractList.GetLock(keyvalue1.Key, keyvalue2.Key);

                    // The isnew output of InitTickChart decides whether history is needed; when it
                    // is true, GetHisTickQuoteData requests 200 ticks for this contract.
                    if (GlobalInfo.g_bShowQuoteTick)
                    {
                        bool isnew = false;
                        qtc_tick.InitTickChart(m_SelContract.Copy(), out isnew);
                        if (isnew)
                            GetHisTickQuoteData(m_SelContract.m_lId);
                    }

                    // Formats the active panel for the new contract and loads its current quote
                    // before quote handling resumes.
                    FormatControlDic();
                    RefreshAskBidPrice(null);
                    m_bIsAcceptQuote = true;
                    m_iTradeRivalSelIndex = cb_traderival.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 市价平仓买入方向选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_sj_close_bid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A direction change in the current-price panel only re-centres both price labels.
                l_sj_close_buy.TextAlign = ContentAlignment.MiddleCenter;
                l_sj_close_sell.TextAlign = ContentAlignment.MiddleCenter;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 市价平仓卖出方向选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_sj_close_ask_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                l_sj_close_sell.TextAlign = ContentAlignment.MiddleCenter;
                l_sj_close_buy.TextAlign = ContentAlignment.MiddleCenter;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 限价平仓买入方向选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_xj_close_bid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                l_xj_close_buy.TextAlign = ContentAlignment.MiddleCenter;
                l_xj_close_sell.TextAlign = ContentAlignment.MiddleCenter;

                // When buying to close, the condition labels read >= for stop-loss and <= for
                // take-profit, the same directions CompleteData_XJOpen checks. The references are
                // recomputed from the current buy price.
                if (m_SelContract != null && rb_xj_close_buy.Checked)
                {
                    l_xj_close_condition_zhisun.Text = ">=";
                    l_xj_close_condition_zhiying.Text = "<=";

                    decimal currentmarketvalue = 0;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out currentmarketvalue);

                    if (currentmarketvalue > 0)
                    {
                        l_xj_close_zhisun.Text = m_SelContract.AddSLPrice(currentmarketvalue).ToString();
                        l_xj_close_zhiying.Text = m_SelContract.SubSPPrice(currentmarketvalue).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 限价平仓卖出方向选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_xj_close_ask_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                l_xj_close_sell.TextAlign = ContentAlignment.MiddleCenter;
                l_xj_close_buy.TextAlign = ContentAlignment.MiddleCenter;

                // When selling to close, the conditions flip to <= for stop-loss and >= for
                // take-profit, and the references come from the current sell price.
                if (m_SelContract != null && rb_xj_close_sell.Checked)
                {
                    l_xj_close_condition_zhisun.Text = "<=";
                    l_xj_close_condition_zhiying.Text = ">=";

                    decimal currentmarketvalue = 0;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out currentmarketvalue);

                    if (currentmarketvalue > 0)
                    {
                        l_xj_close_zhisun.Text = m_SelContract.SubSLPrice(currentmarketvalue).ToString();
                        l_xj_close_zhiying.Text = m_SelContract.AddSPPrice(currentmarketvalue).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 最大点差勾选改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_sj_close_point_CheckedChanged(object sender, EventArgs e)
        {
            // The point-spread box is editable only while its checkbox is ticked, and
            // GetOrder_SJClose sends the value only then.
            nud_sj_close_pointqty.Enabled = cb_sj_close_point.Checked;
        }

        /// <summary>
        /// 反手建仓勾选改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nud_sj_backhand_CheckedChanged(object sender, EventArgs e)
        {
            // The reverse-open quantity box follows its checkbox; CompleteData_SJClose requires a
            // positive quantity only while it is ticked.
            nud_fanshou_qty.Enabled = cb_sj_backhand.Checked;
        }

        /// <summary>
        /// 止损勾选改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_xj_close_zhisun_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box while it holds 0 fills in the reference bound: AddSLPrice of the buy
            // price when buying, SubSLPrice of the sell price when selling. A box already above 0
            // keeps its value, and unticking only disables it.
            nud_xj_close_zhisun.Enabled = cb_xj_close_zhisun.Checked;

            if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
            {
                if (rb_xj_close_buy.Checked)
                {
                    decimal curbuyprice = 0;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out curbuyprice);

                    if (curbuyprice > 0 && cb_xj_close_zhisun.Checked)
                        nud_xj_close_zhisun.Value = m_SelContract.AddSLPrice(curbuyprice);
                }
                else if (rb_xj_close_sell.Checked)
                {
                    decimal cursellprice = 0;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out cursellprice);

                    if (cursellprice > 0 && cb_xj_close_zhisun.Checked)
                        nud_xj_close_zhisun.Value = m_SelContract.SubSLPrice(cursellprice);
                }
            }
        }

        /// <summary>
        /// 止盈勾选改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_xj_close_zhiying_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the stop-loss checkbox, with take-profit bounds: SubSPPrice of the buy price
            // when buying, AddSPPrice of the sell price when selling.
            nud_xj_close_zhiying.Enabled = cb_xj_close_zhiying.Checked;

            if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
            {
                if (rb_xj_close_buy.Checked)
                {
                    decimal curbuyprice = 0;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out curbuyprice);

                    if (curbuyprice > 0 && cb_xj_close_zhiying.Checked)
                        nud_xj_close_zhiying.Value = m_SelContract.SubSPPrice(curbuyprice);
                }
                else if (rb_xj_close_sell.Checked)
                {
                    decimal cursellprice = 0;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out cursellprice);

                    if (cursellprice > 0 && cb_xj_close_zhiying.Checked)
                        nud_xj_close_zhiying.Value = m_SelContract.AddSPPrice(cursellprice);
                }
            }
        }

        /// <summary>
        /// 限价平仓的止损价改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nud_xj_close_zhisun_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_SelContract != null)
                {
                    // Rounds the box to its DecimalPlaces with midpoints away from zero; for
                    // example 10.125 at 2 places becomes 10.13. The nested ValueChanged this can
                    // raise sees an already rounded value.
                    nud_xj_close_zhisun.Value = Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);

                    decimal floatprofit = 0;
                    if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) > 0)
                    {
                        // Profit if the stop-loss is reached is (price × contract m_dbRnfactor −
                        // hold price × holding m_dbRnfactor) × m_iAgreeUnit × held quantity ×
                        // side, where side is −1 for a holding with m_iBSType 2. For example 10.5
                        // against 10, factors 1, unit 100 and quantity 2 on a type 1 holding gives
                        // 100.00.
                        int bstype = 1;
                        if (HoldOrder.m_iBSType == 2)
                            bstype = -1;

                        floatprofit = (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) * m_SelContract.m_dbRnfactor - HoldOrder.m_dbHoldPrice * HoldOrder.m_dbRnfactor) * m_SelContract.m_iAgreeUnit * HoldOrder.m_dbQty * bstype;
                    }
                    l_xj_close_slfloat.Text = floatprofit.ToString("n2");

                    // Positive results are shown red, negative green and zero black.
                    if (floatprofit > 0)
                        l_xj_close_slfloat.ForeColor = Color.Red;
                    else if (floatprofit < 0)
                        l_xj_close_slfloat.ForeColor = Color.Green;
                    else
                        l_xj_close_slfloat.ForeColor = Color.Black;

                    // Marks the rounded stop-loss on the tick chart when the chart is shown.
                    if (GlobalInfo.g_bShowQuoteTick)
                        qtc_tick.SetSLPrice(Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 限价平仓的止盈价改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nud_xj_close_zhiying_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_SelContract != null)
                {
                    // Same rounding and profit formula as the stop-loss box. For example a type 2
                    // holding at 10 with take-profit 9.5, factors 1, unit 100 and quantity 2 gives
                    // (9.5 − 10) × 100 × 2 × −1 = 100.00, shown red.
                    nud_xj_close_zhiying.Value = Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);

                    decimal floatprofit = 0;
                    if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) > 0)
                    {
                        //(平仓价 * 实际汇率-开仓均价*实际汇率)*每手单位*平仓数量*属性 
                        int bstype = 1;
                        if (HoldOrder.m_iBSType == 2)
                            bstype = -1;

                        floatprofit = (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) * m_SelContract.m_dbRnfactor - HoldOrder.m_dbHoldPrice * HoldOrder.m_dbRnfactor) * m_SelContract.m_iAgreeUnit * HoldOrder.m_dbQty * bstype;
                    }
                    l_xj_close_spfloat.Text = floatprofit.ToString("n2");

                    if (floatprofit > 0)
                        l_xj_close_spfloat.ForeColor = Color.Red;
                    else if (floatprofit < 0)
                        l_xj_close_spfloat.ForeColor = Color.Green;
                    else
                        l_xj_close_spfloat.ForeColor = Color.Black;

                    // Marks the rounded take-profit on the tick chart when the chart is shown.
                    if (GlobalInfo.g_bShowQuoteTick)
                        qtc_tick.SetSPPrice(Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置界面显示
        /// </summary>
        public void SetLanguage()
        {
            // Each text comes from HSLanguage.GetString with a resource key and a literal. The
            // title set here is set again by InitData.
            rb_sj_close_buy.Text = HSLanguage.GetString("key_closeorder_editform_rb_sj_close_buy", "买入");
            b_sj_Buy.Text = HSLanguage.GetString("key_order_editform_rb_pc", "买入");

            rb_xj_close_buy.Text = HSLanguage.GetString("key_closeorder_editform_rb_xj_close_buy", "买入");
            b_xj_Buy.Text = HSLanguage.GetString("key_order_editform_rb_pc", "买入");

            rb_sj_close_sell.Text = HSLanguage.GetString("key_closeorder_editform_rb_sj_close_sell", "卖出");
            b_sj_Sell.Text = HSLanguage.GetString("key_order_editform_rb_pc", "买入");
            b_xj_Sell.Text = HSLanguage.GetString("key_order_editform_rb_pc", "买入");

            rb_xj_close_sell.Text = HSLanguage.GetString("key_closeorder_editform_rb_xj_close_sell", "卖出");
            cb_sj_backhand.Text = HSLanguage.GetString("key_closeorder_editform_cb_sj_backhand", "允许反手建仓");

            this.Text = HSLanguage.GetString("key_closeorder_editform_text", "平仓单");
        }

        /// <summary>
        /// Gate for quote messages in MsgResponse. It is cleared while selections are rebuilt or an
        /// order awaits its reply, and starts false, so no quote is applied before the first
        /// selection handler turns it on.
        /// </summary>
        private bool m_bIsAcceptQuote = false;

        /// <summary>
        /// 设置窗口样式
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on double buffering for the form itself. For each panel and the split
            // container, it sets the non-public DoubleBuffered property through reflection, so
            // frequent price updates repaint without flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            panel_sj_close.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_sj_close, true, null);

            panel_xj_close.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_xj_close, true, null);

            panel_head.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_head, true, null);

            panel_qty.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_qty, true, null);

            panel_bottom.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_bottom, true, null);

            sc_main.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (sc_main, true, null);

            panel_sj_Info.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_sj_Info, true, null);

            panel_SellBuy.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_SellBuy, true, null);

            panel_xj_close_.GetType().GetProperty("DoubleBuffered",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue
    (panel_xj_close_, true, null);

            // The chart's buy-price display is switched on only when the chart is shown.
            if (GlobalInfo.g_bShowQuoteTick)
            {
                qtc_tick.SetBuyPriceShow(true);
            }

            // Sets a fixed dialog with the customer icon and no maximise or minimise buttons.
            this.Icon = GlobalInfo.CustomerMainIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        /// <summary>
        /// 隐藏Tick图表
        /// </summary>
        private void HideQuoteTick()
        {
            // With the tick chart switched off, its split panel is collapsed and the form is
            // pinned to 355 × 450, replacing the designer's 685-wide limits.
            if (!GlobalInfo.g_bShowQuoteTick)
            {
                sc_main.Panel1Collapsed = true;
                this.MinimumSize = new System.Drawing.Size(355, 450);
                this.MaximumSize = new System.Drawing.Size(355, 450);
                this.Size = new Size(355, 450);
            }
        }
        #endregion 下拉框选中值改变事件

        #region 消息处理

        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // The message body travels in Annex as an HSMessageStruct. MsgResponse is queued
                // on the form's UI thread through BeginInvoke, and skipped when no window handle
                // exists, because BeginInvoke needs one.
                GarriRel.library.HSMessageStruct MsgInfo = e.Message.Annex as GarriRel.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse invoke = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(invoke, MsgInfo);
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
                // Dispatches on the message subject; every branch runs on the UI thread and any
                // exception is logged.
                switch (msg.MsgId)
                {
                    case MsgSubject.Quote://当前价格
                        {
                            // Only PUBLISH quotes are used, and only while m_bIsAcceptQuote is
                            // set. Each list entry for the selected contract is copied, and the
                            // copy goes to RefreshAskBidPrice and the tick chart.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.PUBLISH && m_bIsAcceptQuote)
                            {
                                List<Quote> listQt = msg.Content as List<Quote>;
                                if (listQt != null && listQt.Count > 0)
                                {
                                    foreach (var q in listQt)
                                    {
                                        if (q != null && m_SelContract != null && m_SelContract.m_lId == q.id)
                                        {
                                            Quote quote = q.Copy();
                                            RefreshAskBidPrice(quote);
                                            if (GlobalInfo.g_bShowQuoteTick)
                                                qtc_tick.UpdateQuote(quote);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case MsgSubject.OrderCommitOK_Ret://提交单据返回
                        {
                            // Commit reply. Whether it reports success or failure, the wait ends
                            // here the same way as in the timeout branch of timer_Tick.
                            timer.Stop();

                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;

                            l_errnotice.Visible = true;

                            b_ok.Enabled = true;
                            SetPanleEnable(true);

                            // A RESPONSE type counts as success. Both order panels are hidden, the
                            // result panel is moved into view, and it shows the success text
                            // followed by the order description that b_ok_Click stored in
                            // l_result_msg.Tag; b_comfirm then closes the form with OK.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.RESPONSE)
                            {
                                l_errnotice.Text = "单据提交成功!";
                                panel_sj_close_result.Location = new System.Drawing.Point(3, 17);

                                panel_sj_close.Visible = false;
                                panel_xj_close.Visible = false;
                                
                                 l_result_msg.Text = "单据提交成功!\r\n" + l_result_msg.Tag;
                            }
                            else
                            {
                                // Any other type shows the ErrMsg text when the content is one,
                                // otherwise a generic failure notice.
                                ErrMsg errmsg = msg.Content as ErrMsg;
                                if (errmsg != null)
                                {
                                    l_errnotice.Text = errmsg.FormatErrMessage;
                                }
                                else
                                {
                                    l_errnotice.Text = "单据提交失败,未知异常!";
                                }
                            }

                            m_bIsAcceptQuote = true;
                        }
                        break;
                    case MsgSubject.Contract://商品
                        {
                            // Any published contract change closes the form.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.PUBLISH)
                            {
                                Close();
                            }
                        }
                        break;
                    case MsgSubject.RalativeTickData:
                        {
                            // Tick pushes call UpdateTickChart when the chart is shown.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.PUBLISH && GlobalInfo.g_bShowQuoteTick)
                            {
                                qtc_tick.UpdateTickChart();
                            }
                        }
                        break;
                    case MsgSubject.GetHisTickQuoteData:
                        {

                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void GetHisTickQuoteData(long cid)
        {
            try
            {
                // Builds a request to the service named by Program.g_BizComm.ServiceIdentity. The
                // subject is the compressed variant when g_bIsKquoteProtocolCompress is set, and
                // the content asks for 200 ticks of contract cid.
                HSMessageStruct subscibestruct = new HSMessageStruct();
                subscibestruct.Sign = string.Format(GlobalInfo.g_MsgFormat, GlobalInfo.g_bIsKquoteProtocolCompress ? MsgSubject.GetHisTickQuoteData_Compress : MsgSubject.GetHisTickQuoteData, MsgTopic.TopicReq, GlobalInfo.g_iMsgQuantity);
                subscibestruct.Sender = m_szIdentity;
                subscibestruct.Receiver = Program.g_BizComm.ServiceIdentity;  //设置消息体 目的地址 对应服务端名字
                Dictionary<string, object> content_dic = new Dictionary<string, object>();
                content_dic.Add(MyKeys.TickChart_symbolid, cid);
                content_dic.Add(MyKeys.TickChart_count, 200);
                subscibestruct.Content = content_dic;
                m_oMessageClient.Notify(subscibestruct.Receiver, subscibestruct.oMessageDocument);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 转换成发送的Msg格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Dictionary<string, Object> TransClassToDir(OrderInfo info)
        {
            // Flattens an OrderInfo into the key-value content of the commit message. A null
            // order, or any exception while filling, returns null, which b_ok_Click reports as a
            // data extraction error.
            Dictionary<string, Object> dic = null;
            try
            {
                if (info != null)
                {
                    dic = new Dictionary<string, Object>();
                    dic.Add(MyKeys.CommitOrder_fid, info.m_lDId);// 交易员ID
                    dic.Add(MyKeys.CommitOrder_traderivalfid, info.m_lTrdeRivalFid);// 交易对手
                    dic.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);// 交易品种ID
                    dic.Add(MyKeys.CommitOrder_holdorderid, info.m_lHoldOrderId);// 持仓单号
                    dic.Add(MyKeys.CommitOrder_ordertype, info.m_iServiceOrderType);// 订单类型
                    dic.Add(MyKeys.CommitOrder_opencloseflag, info.m_iOpenCloseFlag); // 开平仓标志
                    dic.Add(MyKeys.CommitOrder_buysellflag, info.m_iBuySellFlag);// 买卖标志
                    dic.Add(MyKeys.CommitOrder_marketprice, info.m_dbMarketPrice); // 市价
                    dic.Add(MyKeys.CommitOrder_orderprice, info.m_dbOrderPrice); // 委托价
                    dic.Add(MyKeys.CommitOrder_slprice, info.m_dbSLPrice);// 止损
                    dic.Add(MyKeys.CommitOrder_tpprice, info.m_dbSPPrice);// 止盈价
                    dic.Add(MyKeys.CommitOrder_qty, info.m_dbQty);// 数量
                    dic.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);// 请求时间
                    dic.Add(MyKeys.CommitOrder_point, info.m_iPointQty);// 点差
                    dic.Add(MyKeys.CommitOrder_backhandqty, info.m_dbBackHandQty);// 反手下单数量
                }
            }
            catch (Exception ex)
            {
                dic = null;
                Program.g_HSLog.Write(ex);
            }
            return dic;
        }

        #endregion 消息处理

        #region 提交单据

        /// <summary>
        /// 提交单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Quotes are paused and the submit button disabled before anything else, so the
                // stored prices stay fixed across validation, the confirmation dialog and sending.
                m_bIsAcceptQuote = false;
                b_ok.Enabled = false;

                bool isSendMsg = false;
                if (EditOrderType == enEditOrderType.SJ_Close)
                {
                    // Current-price close path: validate, build, flatten, optionally confirm, then
                    // send.
                    if (CompleteData_SJClose())
                    {
                        OrderInfo orderInfo = GetOrder_SJClose();
                        var dic = TransClassToDir(orderInfo);
                        if (orderInfo != null && dic != null)
                        {
                            bool isPost = true;
                            // With pre-confirmation on, the description is shown in a dialog and
                            // Cancel stops the send. The description is stored in the result
                            // label's Tag either way.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm && GarriRel.tool.HSMessageBox.Instance().ShowDialog(180, orderInfo.m_szDescriptInfo, "单据确认") == System.Windows.Forms.DialogResult.Cancel)
                            {
                                isPost = false;
                            }
                            if (isPost)
                            {
                                HSMessageStruct subscibestruct = new HSMessageStruct();
                                // Sent with subject OrderCommitOK and TopicSet; the reply arrives
                                // in MsgResponse as OrderCommitOK_Ret.
                                subscibestruct.Sign = string.Format(GlobalInfo.g_MsgFormat, MsgSubject.OrderCommitOK, MsgTopic.TopicSet, GlobalInfo.g_iMsgQuantity);
                                subscibestruct.Sender = m_szIdentity;
                                subscibestruct.Receiver = Program.g_BizComm.ServiceIdentity;
                                subscibestruct.Content = dic;
                                m_oMessageClient.Notify(subscibestruct.Receiver, subscibestruct.oMessageDocument);

                                isSendMsg = true;
                            }
                            l_result_msg.Tag = orderInfo.m_szDescriptInfo;
                        }
                        else
                            l_errnotice.Text = "提取界面数据异常!";
                    }
                }
                else if (EditOrderType == enEditOrderType.XJ_Close)
                {
                    // Close with stop-loss and take-profit: same steps, using CompleteData_XJOpen
                    // and GetOrder_XJClose.
                    if (CompleteData_XJOpen())
                    {
                        OrderInfo orderInfo = GetOrder_XJClose();
                        var dic = TransClassToDir(orderInfo);
                        if (orderInfo != null && dic != null)
                        {
                            bool isPost = true;
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm && GarriRel.tool.HSMessageBox.Instance().ShowDialog(180, orderInfo.m_szDescriptInfo, "单据确认") == System.Windows.Forms.DialogResult.Cancel)
                            {
                                isPost = false;
                            }
                            if (isPost)
                            {
                                HSMessageStruct subscibestruct = new HSMessageStruct();
                                subscibestruct.Sign = string.Format(GlobalInfo.g_MsgFormat, MsgSubject.OrderCommitOK, MsgTopic.TopicSet, GlobalInfo.g_iMsgQuantity);
                                subscibestruct.Sender = m_szIdentity;
                                subscibestruct.Receiver = Program.g_BizComm.ServiceIdentity;
                                subscibestruct.Content = dic;
                                m_oMessageClient.Notify(subscibestruct.Receiver, subscibestruct.oMessageDocument);

                                isSendMsg = true;
                            }
                            l_result_msg.Tag = orderInfo.m_szDescriptInfo;
                        }
                        else
                            l_errnotice.Text = "提取界面数据异常!";
                    }
                }

                // After sending, input is locked and the busy indicators and one-second timer
                // start. The bar runs from 1 toward m_CommitWaitTime until a reply or the timeout
                // ends the wait.
                if (isSendMsg)
                {
                    l_errnotice.Text = string.Empty;
                    l_errnotice.Visible = false;

                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                    pb_status.Maximum = m_CommitWaitTime;
                    pb_status.Value = 1;
                    SetPanleEnable(false);
                    timer.Start();
                }
                else
                {
                    // Nothing was sent (validation failed, data error or user cancelled), so input
                    // and quotes are restored at once, and l_errnotice keeps whatever message was
                    // set.
                    b_ok.Enabled = true;
                    m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                l_errnotice.Text = "未知错误!";
                b_ok.Enabled = true;
                m_bIsAcceptQuote = true;
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 摸验证
        /// </summary>
        /// <returns></returns>
        private bool CompleteData_SJClose()
        {
            // Checks run in order and stop at the first problem, which is written to l_errnotice
            // with focus moved to the related control. The checks are: order type, contract, a
            // direction, a positive close quantity, and a positive reverse-open quantity when that
            // box is ticked.
            bool isComplete = false;

            try
            {
                if (cb_ordertype.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择单据类型!";
                    this.cb_ordertype.Focus();
                    isComplete = false;
                }
                else if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择商品类型!";
                    this.cb_contract.Focus();
                    isComplete = false;
                }
                else if (!rb_sj_close_buy.Checked && !rb_sj_close_sell.Checked)
                {
                    l_errnotice.Text = HSLanguage.GetString("key_closeorder_editform_errnotice2", "请选择平仓方向!");
                    this.nud_qty.Focus();
                    isComplete = false;
                }
                else
                {
                    decimal closeqty = 0;
                    // The quantity is read back from FormatQty text, so a value that formats to 0
                    // or does not parse counts as 0 and fails.
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out closeqty);

                    if (closeqty <= 0)
                    {
                        l_errnotice.Text = HSLanguage.GetString("key_closeorder_editform_errnotice3", "请选择平仓数量!");
                        this.nud_qty.Focus();
                        isComplete = false;
                    }
                    else
                    {
                        if (cb_sj_backhand.Checked)
                        {
                            decimal openqty = 0;
                            decimal.TryParse(m_SelContract.FormatQty(nud_fanshou_qty.Value), out openqty);

                            if (openqty <= 0)
                            {
                                l_errnotice.Text = HSLanguage.GetString("key_closeorder_editform_errnotice1", "请选择反手建仓数量!");
                                this.nud_fanshou_qty.Focus();
                                isComplete = false;
                            }
                            else
                                isComplete = true;
                        }
                        else
                            isComplete = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isComplete = false;
                Program.g_HSLog.Write(ex);
            }

            return isComplete;
        }

        /// <summary>
        /// 返回获取实体对象
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_SJClose()
        {
            // Fills an OrderInfo for the current-price close: ids from the holding, selected
            // contract and login, service type 1, open/close flag 2, and the quantity parsed from
            // FormatQty.
            OrderInfo orderdata = null;
            try
            {
                OrderInfo orderinfo = new OrderInfo();
                orderinfo.m_lHoldOrderId = HoldOrder.m_lOrderId;
                orderinfo.m_lContractId = m_SelContract.m_lId;
                orderinfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                orderinfo.m_lTrdeRivalFid = m_SelContract.m_lTradeRivalFid;
                orderinfo.m_iServiceOrderType = 1;
                orderinfo.m_iOpenCloseFlag = 2;
                decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out orderinfo.m_dbQty);
                // The request time is local time shifted by g_dbServerTimeDelay seconds and
                // formatted yyyy-MM-dd HH:mm:ss.
                orderinfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");
                orderinfo.m_szDescriptInfo = string.Format("单据类型：{0}\r\n商品：{1}\r\n数量：{2}\r\n", cb_ordertype.Text, cb_contract.Text, m_SelContract.FormatQty(nud_qty.Value));

                if (rb_sj_close_buy.Checked)
                {
                    orderinfo.m_iBuySellFlag = 1;//买
                    // The order price equals the current price of the closing side: the buy price
                    // when buying, the sell price when selling. The description gets the direction
                    // and price lines.
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out orderinfo.m_dbMarketPrice);
                    orderinfo.m_szDescriptInfo += HSLanguage.GetString("key_closeorder_editform_desc_buy", "方向：买入") + "\r\n";
                }
                else if (rb_sj_close_sell.Checked)
                {
                    orderinfo.m_iBuySellFlag = 2;//卖
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out orderinfo.m_dbMarketPrice);
                    orderinfo.m_szDescriptInfo += HSLanguage.GetString("key_closeorder_editform_desc_sell", "方向：卖出") + "\r\n";
                }

                orderinfo.m_dbOrderPrice = orderinfo.m_dbMarketPrice;
                orderinfo.m_szDescriptInfo += string.Format("价格：{0}\r\n", orderinfo.m_dbOrderPrice);

                if (cb_sj_close_point.Checked)
                {
                    // The point spread is sent only when its checkbox is ticked. Convert.ToInt32
                    // rounds the decimal to the nearest integer, with halves to even.
                    orderinfo.m_iPointQty = Convert.ToInt32(nud_sj_close_pointqty.Value);
                }

                if (cb_sj_backhand.Checked)
                {
                    // The reverse-open quantity is sent only when its checkbox is ticked, parsed
                    // from FormatQty text like the close quantity.
                    decimal.TryParse(m_SelContract.FormatQty(nud_fanshou_qty.Value), out orderinfo.m_dbBackHandQty);
                }

                orderdata = orderinfo;
            }
            catch (Exception ex)
            {
                orderdata = null;
                Program.g_HSLog.Write(ex);
            }
            return orderdata;
        }

        /// <summary>
        /// 摸验证
        /// </summary>
        /// <returns></returns>
        private bool CompleteData_XJOpen()
        {
            // Starts with the same checks as CompleteData_SJClose. Then at least one of stop-loss
            // and take-profit must be ticked, and each ticked price must be positive and on the
            // correct side of the reference bound from the current price.
            bool isComplete = false;

            try
            {
                if (cb_ordertype.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择单据类型!";
                    this.cb_ordertype.Focus();
                    isComplete = false;
                }
                else if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择商品类型!";
                    this.cb_contract.Focus();
                    isComplete = false;
                }
                else if (!rb_xj_close_buy.Checked && !rb_xj_close_sell.Checked)
                {
                    l_errnotice.Text = HSLanguage.GetString("key_closeorder_editform_errnotice2", "请选择平仓方向!");
                    this.rb_xj_close_sell.Focus();
                    isComplete = false;
                }
                else
                {
                    decimal closeqty = 0;
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out closeqty);

                    if (closeqty <= 0)
                    {
                        l_errnotice.Text = HSLanguage.GetString("key_closeorder_editform_errnotice3", "请选择平仓数量!");
                        this.nud_qty.Focus();
                        isComplete = false;
                    }
                    else if (!cb_xj_close_zhisun.Checked && !cb_xj_close_zhiying.Checked)
                    {
                        l_errnotice.Text = "请选择止损止盈价!";
                        this.cb_xj_close_zhisun.Focus();
                        isComplete = false;
                    }
                    else
                    {
                        bool isValid = true;

                        if (rb_xj_close_buy.Checked)
                        {
                            decimal curbuyprice = 0;
                            decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out curbuyprice);

                            // Buying to close: stop-loss must be at least AddSLPrice of the buy
                            // price and take-profit at most SubSPPrice of it. A box rounding to 0
                            // or less is reset to 0 and reported as not set.
                            if (cb_xj_close_zhisun.Checked)
                            {
                                if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                {
                                    nud_xj_close_zhisun.Value = 0;
                                    l_errnotice.Text = "请设置止损价!";
                                    this.nud_xj_close_zhisun.Focus();
                                    isValid = false;
                                }
                                else if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) < m_SelContract.AddSLPrice(curbuyprice))
                                {
                                    l_errnotice.Text = string.Format("止损价必须大于等于 {0} !", m_SelContract.AddSLPrice(curbuyprice));
                                    this.nud_xj_close_zhisun.Focus();
                                    isValid = false;
                                }
                            }

                            // Take-profit is checked only if the stop-loss passed, so one message
                            // is shown at a time.
                            if (isValid && cb_xj_close_zhiying.Checked)
                            {
                                if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                {
                                    nud_xj_close_zhiying.Value = 0;
                                    l_errnotice.Text = "请设置止盈价!";
                                    this.nud_xj_close_zhiying.Focus();
                                    isValid = false;
                                }
                                else if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) > m_SelContract.SubSPPrice(curbuyprice))
                                {
                                    l_errnotice.Text = string.Format("止盈价必须小于等于 {0}!", m_SelContract.SubSPPrice(curbuyprice));
                                    this.nud_xj_close_zhiying.Focus();
                                    isValid = false;
                                }
                            }

                        }
                        else if (this.rb_xj_close_sell.Checked)
                        {
                            decimal cursellprice = 0;
                            decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out cursellprice);

                            // Selling to close reverses the bounds: stop-loss at most SubSLPrice
                            // of the sell price, take-profit at least AddSPPrice of it.
                            if (cb_xj_close_zhisun.Checked)
                            {
                                if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                {
                                    nud_xj_close_zhisun.Value = 0;
                                    l_errnotice.Text = "请设置止损价!";
                                    this.nud_xj_close_zhisun.Focus();
                                    isValid = false;
                                }
                                else if (Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) > m_SelContract.SubSLPrice(cursellprice))
                                {
                                    l_errnotice.Text = string.Format("止损价必须小于等于 {0}!", m_SelContract.SubSLPrice(cursellprice));
                                    this.nud_xj_close_zhisun.Focus();
                                    isValid = false;
                                }
                            }

                            if (isValid && cb_xj_close_zhiying.Checked)
                            {
                                if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                {
                                    nud_xj_close_zhiying.Value = 0;
                                    l_errnotice.Text = "请设置止盈价!";
                                    this.nud_xj_close_zhiying.Focus();
                                    isValid = false;
                                }
                                else if (Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) < m_SelContract.AddSPPrice(cursellprice))
                                {
                                    l_errnotice.Text = string.Format("止盈价必须大于等于 {0}!", m_SelContract.AddSPPrice(cursellprice));
                                    this.nud_xj_close_zhiying.Focus();
                                    isValid = false;
                                }
                            }
                        }
                        isComplete = isValid;
                    }
                }
            }
            catch (Exception ex)
            {
                isComplete = false;
                Program.g_HSLog.Write(ex);
            }

            return isComplete;
        }

        /// <summary>
        /// 返回获取实体对象
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_XJClose()
        {
            // Builds the stop-loss/take-profit close like GetOrder_SJClose, but with service type
            // 2 and no point spread or reverse-open quantity. The rounded stop-loss and
            // take-profit are added only for ticked boxes, each appended to the description.
            OrderInfo orderdata = null;
            try
            {
                OrderInfo orderinfo = new OrderInfo();
                orderinfo.m_lHoldOrderId = HoldOrder.m_lOrderId;
                orderinfo.m_lContractId = m_SelContract.m_lId;
                orderinfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                orderinfo.m_lTrdeRivalFid = m_SelContract.m_lTradeRivalFid;

                decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out orderinfo.m_dbQty);
                orderinfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");
                orderinfo.m_szDescriptInfo = string.Format("单据类型：{0}\r\n商品：{1}\r\n数量：{2}\r\n", cb_ordertype.Text, cb_contract.Text, m_SelContract.FormatQty(nud_qty.Value));

                if (rb_xj_close_buy.Checked)
                {
                    orderinfo.m_iBuySellFlag = 1;//买
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out orderinfo.m_dbMarketPrice);
                    orderinfo.m_szDescriptInfo += HSLanguage.GetString("key_closeorder_editform_desc_buy", "方向：买入") + "\r\n";
                }
                else if (rb_xj_close_sell.Checked)
                {
                    orderinfo.m_iBuySellFlag = 2;//卖
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out orderinfo.m_dbMarketPrice);
                    orderinfo.m_szDescriptInfo += HSLanguage.GetString("key_closeorder_editform_desc_sell", "方向：卖出") + "\r\n";
                }

                orderinfo.m_dbOrderPrice = orderinfo.m_dbMarketPrice;
                orderinfo.m_szDescriptInfo += string.Format("价格：{0}\r\n", orderinfo.m_dbOrderPrice);

                orderinfo.m_iServiceOrderType = 2;
                orderinfo.m_iOpenCloseFlag = 2;
                if (cb_xj_close_zhisun.Checked)
                {
                    orderinfo.m_dbSLPrice = Decimal.Round(nud_xj_close_zhisun.Value, nud_xj_close_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);
                    orderinfo.m_szDescriptInfo += string.Format("止损价：{0}\r\n", orderinfo.m_dbSLPrice);
                }
                if (cb_xj_close_zhiying.Checked)
                {
                    orderinfo.m_dbSPPrice = Decimal.Round(nud_xj_close_zhiying.Value, nud_xj_close_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);
                    orderinfo.m_szDescriptInfo += string.Format("止盈价：{0}", orderinfo.m_dbSPPrice);
                }
                orderdata = orderinfo;
            }
            catch (Exception ex)
            {
                orderdata = null;
                Program.g_HSLog.Write(ex);
            }
            return orderdata;
        }

        /// <summary>
        /// 设置面板可用性
        /// </summary>
        /// <param name="flag"></param>
        /// 
        private void SetPanleEnable(bool flag)
        {
            // Locks or unlocks the header, quantity and both order panels together; the bottom bar
            // stays usable.
            panel_sj_close.Enabled = flag;
            panel_head.Enabled = flag;
            panel_qty.Enabled = flag;
            panel_xj_close.Enabled = flag;
        }
        #endregion 提交单据

        /// <summary>
        /// 单据确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the pre-confirm choice in the shared account settings and writes them to
                // user.xml under userconfig, in a folder named from the current service's name and
                // id inside the domain path.
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = cb_orderconfirm.Checked;
                string domainpath = string.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath,
                    GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(domainpath, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void nud_fanshou_qty_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void b_sj_Sell_Click(object sender, EventArgs e)
        {
            // The four direction buttons are the visible submit controls, since b_ok is hidden in
            // the designer. Each sets its direction radio and then runs the same submit handler.
            rb_sj_close_sell.Checked = true;
            b_ok_Click(sender, e);
        }

        private void b_sj_Buy_Click(object sender, EventArgs e)
        {
            rb_sj_close_buy.Checked = true;
            b_ok_Click(sender, e);
        }

        private void b_xj_Sell_Click(object sender, EventArgs e)
        {
            rb_xj_close_sell.Checked = true;
            b_ok_Click(sender, e);
        }

        private void b_xj_Buy_Click(object sender, EventArgs e)
        {
            rb_xj_close_buy.Checked = true;
            b_ok_Click(sender, e);
        }

        private void b_comfirm_Click(object sender, EventArgs e)
        {
             // Closes the form with OK from the success panel.
             this.DialogResult = DialogResult.OK;
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer container; the timer is created with it, so disposing it disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components; the message client is disposed separately in
        /// FormClosing.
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
        /// Designer layout: the tick chart fills the fixed left panel of sc_main, and the header,
        /// quantity row, order group and bottom bar sit on the right. The limit panel and result
        /// panel start outside the group's visible area, and the radios, b_ok and b_cancle are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_head = new System.Windows.Forms.Panel();
            this.cb_traderival = new System.Windows.Forms.ComboBox();
            this.l_traderival = new System.Windows.Forms.Label();
            this.cb_ordertype = new System.Windows.Forms.ComboBox();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_type = new System.Windows.Forms.Label();
            this.l_contract = new System.Windows.Forms.Label();
            this.l_qty = new System.Windows.Forms.Label();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.cb_orderconfirm = new System.Windows.Forms.CheckBox();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.b_ok = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel_sj_close = new System.Windows.Forms.Panel();
            this.panel_sj_Info = new System.Windows.Forms.Panel();
            this.l_sj_close_sell = new System.Windows.Forms.Label();
            this.l_sj_close_buy = new System.Windows.Forms.Label();
            this.panel_SellBuy = new System.Windows.Forms.Panel();
            this.b_sj_Sell = new System.Windows.Forms.Button();
            this.b_sj_Buy = new System.Windows.Forms.Button();
            this.nud_fanshou_qty = new System.Windows.Forms.NumericUpDown();
            this.cb_sj_backhand = new System.Windows.Forms.CheckBox();
            this.rb_sj_close_sell = new System.Windows.Forms.RadioButton();
            this.rb_sj_close_buy = new System.Windows.Forms.RadioButton();
            this.nud_sj_close_pointqty = new System.Windows.Forms.NumericUpDown();
            this.cb_sj_close_point = new System.Windows.Forms.CheckBox();
            this.panel_qty = new System.Windows.Forms.Panel();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.l_orderid = new System.Windows.Forms.Label();
            this.panel_xj_close = new System.Windows.Forms.Panel();
            this.panel_xj_Info = new System.Windows.Forms.Panel();
            this.l_xj_close_sell = new System.Windows.Forms.Label();
            this.l_xj_close_buy = new System.Windows.Forms.Label();
            this.panel_xj_close_ = new System.Windows.Forms.Panel();
            this.b_xj_Sell = new System.Windows.Forms.Button();
            this.b_xj_Buy = new System.Windows.Forms.Button();
            this.l_xj_close_spfloat = new System.Windows.Forms.Label();
            this.l_xj_close_slfloat = new System.Windows.Forms.Label();
            this.cb_xj_close_zhiying = new System.Windows.Forms.CheckBox();
            this.cb_xj_close_zhisun = new System.Windows.Forms.CheckBox();
            this.l_xj_close_zhiying = new System.Windows.Forms.Label();
            this.l_xj_close_zhisun = new System.Windows.Forms.Label();
            this.l_xj_close_condition_zhiying = new System.Windows.Forms.Label();
            this.l_xj_close_condition_zhisun = new System.Windows.Forms.Label();
            this.nud_xj_close_zhiying = new System.Windows.Forms.NumericUpDown();
            this.nud_xj_close_zhisun = new System.Windows.Forms.NumericUpDown();
            this.rb_xj_close_sell = new System.Windows.Forms.RadioButton();
            this.rb_xj_close_buy = new System.Windows.Forms.RadioButton();
            this.sc_main = new System.Windows.Forms.SplitContainer();
            this.qtc_tick = new QuoteTickControl();
            this.gb_ordertype = new System.Windows.Forms.GroupBox();
            this.panel_sj_close_result = new System.Windows.Forms.Panel();
            this.b_comfirm = new System.Windows.Forms.Button();
            this.l_result_msg = new System.Windows.Forms.Label();
            this.panel_head.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.panel_sj_close.SuspendLayout();
            this.panel_sj_Info.SuspendLayout();
            this.panel_SellBuy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_fanshou_qty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_close_pointqty)).BeginInit();
            this.panel_qty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            this.panel_xj_close.SuspendLayout();
            this.panel_xj_Info.SuspendLayout();
            this.panel_xj_close_.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_close_zhiying)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_close_zhisun)).BeginInit();
            this.sc_main.Panel1.SuspendLayout();
            this.sc_main.Panel2.SuspendLayout();
            this.sc_main.SuspendLayout();
            this.gb_ordertype.SuspendLayout();
            this.panel_sj_close_result.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_head
            // 
            this.panel_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_head.Controls.Add(this.cb_traderival);
            this.panel_head.Controls.Add(this.l_traderival);
            this.panel_head.Controls.Add(this.cb_ordertype);
            this.panel_head.Controls.Add(this.cb_contract);
            this.panel_head.Controls.Add(this.l_type);
            this.panel_head.Controls.Add(this.l_contract);
            this.panel_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_head.Location = new System.Drawing.Point(5, 5);
            this.panel_head.Name = "panel_head";
            this.panel_head.Size = new System.Drawing.Size(328, 93);
            this.panel_head.TabIndex = 0;
            // 
            // cb_traderival
            // 
            this.cb_traderival.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_traderival.Location = new System.Drawing.Point(65, 34);
            this.cb_traderival.Name = "cb_traderival";
            this.cb_traderival.Size = new System.Drawing.Size(256, 20);
            this.cb_traderival.TabIndex = 3;
            this.cb_traderival.Visible = false;
            this.cb_traderival.SelectedIndexChanged += new System.EventHandler(this.cb_traderival_SelectedIndexChanged);
            // 
            // l_traderival
            // 
            this.l_traderival.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_traderival.ForeColor = System.Drawing.Color.Black;
            this.l_traderival.Location = new System.Drawing.Point(5, 33);
            this.l_traderival.Name = "l_traderival";
            this.l_traderival.Size = new System.Drawing.Size(58, 23);
            this.l_traderival.TabIndex = 7;
            this.l_traderival.Text = "接单会员";
            this.l_traderival.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_traderival.Visible = false;
            // 
            // cb_ordertype
            // 
            this.cb_ordertype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ordertype.ItemHeight = 12;
            this.cb_ordertype.Location = new System.Drawing.Point(66, 12);
            this.cb_ordertype.Name = "cb_ordertype";
            this.cb_ordertype.Size = new System.Drawing.Size(256, 20);
            this.cb_ordertype.TabIndex = 1;
            this.cb_ordertype.SelectedIndexChanged += new System.EventHandler(this.cb_ordertype_SelectedIndexChanged);
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.Location = new System.Drawing.Point(65, 55);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(134, 20);
            this.cb_contract.TabIndex = 2;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_type
            // 
            this.l_type.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_type.ForeColor = System.Drawing.Color.Black;
            this.l_type.Location = new System.Drawing.Point(5, 10);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(58, 23);
            this.l_type.TabIndex = 0;
            this.l_type.Text = "单据类型";
            this.l_type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_contract
            // 
            this.l_contract.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contract.ForeColor = System.Drawing.Color.Black;
            this.l_contract.Location = new System.Drawing.Point(5, 54);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(58, 23);
            this.l_contract.TabIndex = 1;
            this.l_contract.Text = "商品名称";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(35, 6);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(29, 12);
            this.l_qty.TabIndex = 5;
            this.l_qty.Text = "数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.ntLoadingCircle.StylePreset = default(GarriRel.tool.HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_bottom.Controls.Add(this.cb_orderconfirm);
            this.panel_bottom.Controls.Add(this.l_errnotice);
            this.panel_bottom.Controls.Add(this.b_cancle);
            this.panel_bottom.Controls.Add(this.pb_status);
            this.panel_bottom.Controls.Add(this.ntLoadingCircle);
            this.panel_bottom.Controls.Add(this.b_ok);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(5, 376);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(328, 35);
            this.panel_bottom.TabIndex = 3;
            // 
            // cb_orderconfirm
            // 
            this.cb_orderconfirm.AutoSize = true;
            this.cb_orderconfirm.Location = new System.Drawing.Point(14, 11);
            this.cb_orderconfirm.Name = "cb_orderconfirm";
            this.cb_orderconfirm.Size = new System.Drawing.Size(72, 16);
            this.cb_orderconfirm.TabIndex = 19;
            this.cb_orderconfirm.Text = "单据确认";
            this.cb_orderconfirm.UseVisualStyleBackColor = true;
            this.cb_orderconfirm.CheckedChanged += new System.EventHandler(this.cb_orderconfirm_CheckedChanged);
            // 
            // l_errnotice
            // 
            this.l_errnotice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_errnotice.Location = new System.Drawing.Point(84, 10);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(241, 21);
            this.l_errnotice.TabIndex = 7;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // b_cancle
            // 
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Location = new System.Drawing.Point(282, 3);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(45, 26);
            this.b_cancle.TabIndex = 18;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.Visible = false;
            this.b_cancle.Click += new System.EventHandler(this.b_cancle_Click);
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(205, 10);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(10, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 6;
            this.pb_status.Visible = false;
            // 
            // b_ok
            // 
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Location = new System.Drawing.Point(229, 6);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(45, 23);
            this.b_ok.TabIndex = 17;
            this.b_ok.Text = "提交";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Visible = false;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel_sj_close
            // 
            this.panel_sj_close.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_sj_close.Controls.Add(this.panel_sj_Info);
            this.panel_sj_close.Controls.Add(this.panel_SellBuy);
            this.panel_sj_close.Controls.Add(this.nud_fanshou_qty);
            this.panel_sj_close.Controls.Add(this.cb_sj_backhand);
            this.panel_sj_close.Controls.Add(this.rb_sj_close_sell);
            this.panel_sj_close.Controls.Add(this.rb_sj_close_buy);
            this.panel_sj_close.Controls.Add(this.nud_sj_close_pointqty);
            this.panel_sj_close.Controls.Add(this.cb_sj_close_point);
            this.panel_sj_close.Location = new System.Drawing.Point(3, 13);
            this.panel_sj_close.Name = "panel_sj_close";
            this.panel_sj_close.Size = new System.Drawing.Size(321, 220);
            this.panel_sj_close.TabIndex = 4;
            // 
            // panel_sj_Info
            // 
            this.panel_sj_Info.Controls.Add(this.l_sj_close_sell);
            this.panel_sj_Info.Controls.Add(this.l_sj_close_buy);
            this.panel_sj_Info.Location = new System.Drawing.Point(11, 20);
            this.panel_sj_Info.Name = "panel_sj_Info";
            this.panel_sj_Info.Size = new System.Drawing.Size(303, 51);
            this.panel_sj_Info.TabIndex = 22;
            // 
            // l_sj_close_sell
            // 
            this.l_sj_close_sell.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_close_sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_sj_close_sell.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_close_sell.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_close_sell.Location = new System.Drawing.Point(0, 0);
            this.l_sj_close_sell.Name = "l_sj_close_sell";
            this.l_sj_close_sell.Size = new System.Drawing.Size(155, 51);
            this.l_sj_close_sell.TabIndex = 11;
            this.l_sj_close_sell.Text = "0.00";
            this.l_sj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_sj_close_buy
            // 
            this.l_sj_close_buy.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_close_buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.l_sj_close_buy.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_close_buy.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_close_buy.Location = new System.Drawing.Point(148, 0);
            this.l_sj_close_buy.Name = "l_sj_close_buy";
            this.l_sj_close_buy.Size = new System.Drawing.Size(155, 51);
            this.l_sj_close_buy.TabIndex = 10;
            this.l_sj_close_buy.Text = "0.00";
            this.l_sj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_SellBuy
            // 
            this.panel_SellBuy.Controls.Add(this.b_sj_Sell);
            this.panel_SellBuy.Controls.Add(this.b_sj_Buy);
            this.panel_SellBuy.Location = new System.Drawing.Point(6, 77);
            this.panel_SellBuy.Name = "panel_SellBuy";
            this.panel_SellBuy.Size = new System.Drawing.Size(308, 35);
            this.panel_SellBuy.TabIndex = 21;
            // 
            // b_sj_Sell
            // 
            this.b_sj_Sell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.b_sj_Sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_sj_Sell.Location = new System.Drawing.Point(0, 0);
            this.b_sj_Sell.Name = "b_sj_Sell";
            this.b_sj_Sell.Size = new System.Drawing.Size(150, 35);
            this.b_sj_Sell.TabIndex = 20;
            this.b_sj_Sell.Text = "卖";
            this.b_sj_Sell.UseVisualStyleBackColor = false;
            this.b_sj_Sell.Click += new System.EventHandler(this.b_sj_Sell_Click);
            // 
            // b_sj_Buy
            // 
            this.b_sj_Buy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.b_sj_Buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.b_sj_Buy.Location = new System.Drawing.Point(158, 0);
            this.b_sj_Buy.Name = "b_sj_Buy";
            this.b_sj_Buy.Size = new System.Drawing.Size(150, 35);
            this.b_sj_Buy.TabIndex = 19;
            this.b_sj_Buy.Text = "买";
            this.b_sj_Buy.UseVisualStyleBackColor = false;
            this.b_sj_Buy.Click += new System.EventHandler(this.b_sj_Buy_Click);
            // 
            // nud_fanshou_qty
            // 
            this.nud_fanshou_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_fanshou_qty.Enabled = false;
            this.nud_fanshou_qty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_fanshou_qty.Location = new System.Drawing.Point(190, 173);
            this.nud_fanshou_qty.Name = "nud_fanshou_qty";
            this.nud_fanshou_qty.Size = new System.Drawing.Size(126, 26);
            this.nud_fanshou_qty.TabIndex = 10;
            this.nud_fanshou_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_fanshou_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_fanshou_qty_KeyUp);
            // 
            // cb_sj_backhand
            // 
            this.cb_sj_backhand.AutoSize = true;
            this.cb_sj_backhand.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cb_sj_backhand.Location = new System.Drawing.Point(28, 176);
            this.cb_sj_backhand.Name = "cb_sj_backhand";
            this.cb_sj_backhand.Size = new System.Drawing.Size(96, 16);
            this.cb_sj_backhand.TabIndex = 9;
            this.cb_sj_backhand.Text = "允许反手建仓";
            this.cb_sj_backhand.UseVisualStyleBackColor = true;
            this.cb_sj_backhand.CheckedChanged += new System.EventHandler(this.nud_sj_backhand_CheckedChanged);
            // 
            // rb_sj_close_sell
            // 
            this.rb_sj_close_sell.AutoCheck = false;
            this.rb_sj_close_sell.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_close_sell.Location = new System.Drawing.Point(33, 191);
            this.rb_sj_close_sell.Name = "rb_sj_close_sell";
            this.rb_sj_close_sell.Size = new System.Drawing.Size(64, 23);
            this.rb_sj_close_sell.TabIndex = 5;
            this.rb_sj_close_sell.TabStop = true;
            this.rb_sj_close_sell.Text = "卖出";
            this.rb_sj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_close_sell.UseVisualStyleBackColor = true;
            this.rb_sj_close_sell.Visible = false;
            this.rb_sj_close_sell.CheckedChanged += new System.EventHandler(this.rb_sj_close_ask_CheckedChanged);
            // 
            // rb_sj_close_buy
            // 
            this.rb_sj_close_buy.AutoCheck = false;
            this.rb_sj_close_buy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_close_buy.Location = new System.Drawing.Point(146, 189);
            this.rb_sj_close_buy.Name = "rb_sj_close_buy";
            this.rb_sj_close_buy.Size = new System.Drawing.Size(64, 23);
            this.rb_sj_close_buy.TabIndex = 6;
            this.rb_sj_close_buy.TabStop = true;
            this.rb_sj_close_buy.Text = "买入";
            this.rb_sj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_close_buy.UseVisualStyleBackColor = true;
            this.rb_sj_close_buy.Visible = false;
            this.rb_sj_close_buy.CheckedChanged += new System.EventHandler(this.rb_sj_close_bid_CheckedChanged);
            // 
            // nud_sj_close_pointqty
            // 
            this.nud_sj_close_pointqty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_sj_close_pointqty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_sj_close_pointqty.Location = new System.Drawing.Point(227, 130);
            this.nud_sj_close_pointqty.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_sj_close_pointqty.Name = "nud_sj_close_pointqty";
            this.nud_sj_close_pointqty.Size = new System.Drawing.Size(89, 30);
            this.nud_sj_close_pointqty.TabIndex = 8;
            this.nud_sj_close_pointqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_sj_close_pointqty.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // cb_sj_close_point
            // 
            this.cb_sj_close_point.AutoSize = true;
            this.cb_sj_close_point.Checked = true;
            this.cb_sj_close_point.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sj_close_point.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cb_sj_close_point.Location = new System.Drawing.Point(28, 138);
            this.cb_sj_close_point.Name = "cb_sj_close_point";
            this.cb_sj_close_point.Size = new System.Drawing.Size(192, 16);
            this.cb_sj_close_point.TabIndex = 7;
            this.cb_sj_close_point.Text = "允许成交价和委托价的最大点差";
            this.cb_sj_close_point.UseVisualStyleBackColor = true;
            this.cb_sj_close_point.CheckedChanged += new System.EventHandler(this.cb_sj_close_point_CheckedChanged);
            // 
            // panel_qty
            // 
            this.panel_qty.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_qty.Controls.Add(this.nud_qty);
            this.panel_qty.Controls.Add(this.l_orderid);
            this.panel_qty.Controls.Add(this.l_qty);
            this.panel_qty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_qty.Location = new System.Drawing.Point(5, 98);
            this.panel_qty.Name = "panel_qty";
            this.panel_qty.Size = new System.Drawing.Size(328, 37);
            this.panel_qty.TabIndex = 5;
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Location = new System.Drawing.Point(65, 2);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(78, 21);
            this.nud_qty.TabIndex = 4;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_qty_KeyUp);
            // 
            // l_orderid
            // 
            this.l_orderid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_orderid.ForeColor = System.Drawing.Color.Black;
            this.l_orderid.Location = new System.Drawing.Point(143, 3);
            this.l_orderid.Name = "l_orderid";
            this.l_orderid.Size = new System.Drawing.Size(0, 18);
            this.l_orderid.TabIndex = 9;
            this.l_orderid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_xj_close
            // 
            this.panel_xj_close.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_xj_close.Controls.Add(this.panel_xj_Info);
            this.panel_xj_close.Controls.Add(this.panel_xj_close_);
            this.panel_xj_close.Controls.Add(this.l_xj_close_spfloat);
            this.panel_xj_close.Controls.Add(this.l_xj_close_slfloat);
            this.panel_xj_close.Controls.Add(this.cb_xj_close_zhiying);
            this.panel_xj_close.Controls.Add(this.cb_xj_close_zhisun);
            this.panel_xj_close.Controls.Add(this.l_xj_close_zhiying);
            this.panel_xj_close.Controls.Add(this.l_xj_close_zhisun);
            this.panel_xj_close.Controls.Add(this.l_xj_close_condition_zhiying);
            this.panel_xj_close.Controls.Add(this.l_xj_close_condition_zhisun);
            this.panel_xj_close.Controls.Add(this.nud_xj_close_zhiying);
            this.panel_xj_close.Controls.Add(this.nud_xj_close_zhisun);
            this.panel_xj_close.Controls.Add(this.rb_xj_close_sell);
            this.panel_xj_close.Controls.Add(this.rb_xj_close_buy);
            this.panel_xj_close.Location = new System.Drawing.Point(356, 17);
            this.panel_xj_close.Name = "panel_xj_close";
            this.panel_xj_close.Size = new System.Drawing.Size(321, 220);
            this.panel_xj_close.TabIndex = 6;
            this.panel_xj_close.Visible = false;
            // 
            // panel_xj_Info
            // 
            this.panel_xj_Info.Controls.Add(this.l_xj_close_sell);
            this.panel_xj_Info.Controls.Add(this.l_xj_close_buy);
            this.panel_xj_Info.Location = new System.Drawing.Point(11, 5);
            this.panel_xj_Info.Name = "panel_xj_Info";
            this.panel_xj_Info.Size = new System.Drawing.Size(308, 51);
            this.panel_xj_Info.TabIndex = 12;
            // 
            // l_xj_close_sell
            // 
            this.l_xj_close_sell.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_close_sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_xj_close_sell.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_sell.ForeColor = System.Drawing.Color.Maroon;
            this.l_xj_close_sell.Location = new System.Drawing.Point(0, 0);
            this.l_xj_close_sell.Name = "l_xj_close_sell";
            this.l_xj_close_sell.Size = new System.Drawing.Size(150, 51);
            this.l_xj_close_sell.TabIndex = 11;
            this.l_xj_close_sell.Text = "0.00";
            this.l_xj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_close_buy
            // 
            this.l_xj_close_buy.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_close_buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.l_xj_close_buy.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_buy.ForeColor = System.Drawing.Color.Maroon;
            this.l_xj_close_buy.Location = new System.Drawing.Point(158, 0);
            this.l_xj_close_buy.Name = "l_xj_close_buy";
            this.l_xj_close_buy.Size = new System.Drawing.Size(150, 51);
            this.l_xj_close_buy.TabIndex = 10;
            this.l_xj_close_buy.Text = "0.00";
            this.l_xj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_xj_close_
            // 
            this.panel_xj_close_.Controls.Add(this.b_xj_Sell);
            this.panel_xj_close_.Controls.Add(this.b_xj_Buy);
            this.panel_xj_close_.Location = new System.Drawing.Point(8, 59);
            this.panel_xj_close_.Name = "panel_xj_close_";
            this.panel_xj_close_.Size = new System.Drawing.Size(308, 35);
            this.panel_xj_close_.TabIndex = 31;
            // 
            // b_xj_Sell
            // 
            this.b_xj_Sell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.b_xj_Sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_xj_Sell.Location = new System.Drawing.Point(0, 0);
            this.b_xj_Sell.Name = "b_xj_Sell";
            this.b_xj_Sell.Size = new System.Drawing.Size(150, 35);
            this.b_xj_Sell.TabIndex = 20;
            this.b_xj_Sell.Text = "卖";
            this.b_xj_Sell.UseVisualStyleBackColor = false;
            this.b_xj_Sell.Click += new System.EventHandler(this.b_xj_Sell_Click);
            // 
            // b_xj_Buy
            // 
            this.b_xj_Buy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.b_xj_Buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.b_xj_Buy.Location = new System.Drawing.Point(158, 0);
            this.b_xj_Buy.Name = "b_xj_Buy";
            this.b_xj_Buy.Size = new System.Drawing.Size(150, 35);
            this.b_xj_Buy.TabIndex = 19;
            this.b_xj_Buy.Text = "买";
            this.b_xj_Buy.UseVisualStyleBackColor = false;
            this.b_xj_Buy.Click += new System.EventHandler(this.b_xj_Buy_Click);
            // 
            // l_xj_close_spfloat
            // 
            this.l_xj_close_spfloat.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_close_spfloat.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_spfloat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.l_xj_close_spfloat.Location = new System.Drawing.Point(61, 193);
            this.l_xj_close_spfloat.Name = "l_xj_close_spfloat";
            this.l_xj_close_spfloat.Size = new System.Drawing.Size(253, 23);
            this.l_xj_close_spfloat.TabIndex = 30;
            this.l_xj_close_spfloat.Text = "0.00";
            this.l_xj_close_spfloat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_close_slfloat
            // 
            this.l_xj_close_slfloat.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_close_slfloat.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_slfloat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.l_xj_close_slfloat.Location = new System.Drawing.Point(64, 133);
            this.l_xj_close_slfloat.Name = "l_xj_close_slfloat";
            this.l_xj_close_slfloat.Size = new System.Drawing.Size(253, 23);
            this.l_xj_close_slfloat.TabIndex = 29;
            this.l_xj_close_slfloat.Text = "0.00";
            this.l_xj_close_slfloat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_xj_close_zhiying
            // 
            this.cb_xj_close_zhiying.AutoSize = true;
            this.cb_xj_close_zhiying.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_xj_close_zhiying.ForeColor = System.Drawing.Color.Red;
            this.cb_xj_close_zhiying.Location = new System.Drawing.Point(13, 168);
            this.cb_xj_close_zhiying.Name = "cb_xj_close_zhiying";
            this.cb_xj_close_zhiying.Size = new System.Drawing.Size(50, 16);
            this.cb_xj_close_zhiying.TabIndex = 15;
            this.cb_xj_close_zhiying.Text = "止盈";
            this.cb_xj_close_zhiying.UseVisualStyleBackColor = true;
            this.cb_xj_close_zhiying.CheckedChanged += new System.EventHandler(this.cb_xj_close_zhiying_CheckedChanged);
            // 
            // cb_xj_close_zhisun
            // 
            this.cb_xj_close_zhisun.AutoSize = true;
            this.cb_xj_close_zhisun.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_xj_close_zhisun.ForeColor = System.Drawing.Color.Green;
            this.cb_xj_close_zhisun.Location = new System.Drawing.Point(13, 109);
            this.cb_xj_close_zhisun.Name = "cb_xj_close_zhisun";
            this.cb_xj_close_zhisun.Size = new System.Drawing.Size(50, 16);
            this.cb_xj_close_zhisun.TabIndex = 13;
            this.cb_xj_close_zhisun.Text = "止损";
            this.cb_xj_close_zhisun.UseVisualStyleBackColor = true;
            this.cb_xj_close_zhisun.CheckedChanged += new System.EventHandler(this.cb_xj_close_zhisun_CheckedChanged);
            // 
            // l_xj_close_zhiying
            // 
            this.l_xj_close_zhiying.BackColor = System.Drawing.Color.LightCoral;
            this.l_xj_close_zhiying.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_zhiying.ForeColor = System.Drawing.Color.Black;
            this.l_xj_close_zhiying.Location = new System.Drawing.Point(206, 164);
            this.l_xj_close_zhiying.Name = "l_xj_close_zhiying";
            this.l_xj_close_zhiying.Size = new System.Drawing.Size(111, 23);
            this.l_xj_close_zhiying.TabIndex = 23;
            this.l_xj_close_zhiying.Text = "0.00";
            this.l_xj_close_zhiying.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_close_zhisun
            // 
            this.l_xj_close_zhisun.BackColor = System.Drawing.Color.LightCoral;
            this.l_xj_close_zhisun.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_close_zhisun.ForeColor = System.Drawing.Color.Black;
            this.l_xj_close_zhisun.Location = new System.Drawing.Point(206, 106);
            this.l_xj_close_zhisun.Name = "l_xj_close_zhisun";
            this.l_xj_close_zhisun.Size = new System.Drawing.Size(111, 23);
            this.l_xj_close_zhisun.TabIndex = 22;
            this.l_xj_close_zhisun.Text = "0.00";
            this.l_xj_close_zhisun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_close_condition_zhiying
            // 
            this.l_xj_close_condition_zhiying.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_xj_close_condition_zhiying.Location = new System.Drawing.Point(175, 165);
            this.l_xj_close_condition_zhiying.Name = "l_xj_close_condition_zhiying";
            this.l_xj_close_condition_zhiying.Size = new System.Drawing.Size(30, 23);
            this.l_xj_close_condition_zhiying.TabIndex = 21;
            this.l_xj_close_condition_zhiying.Text = "<=";
            this.l_xj_close_condition_zhiying.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_xj_close_condition_zhisun
            // 
            this.l_xj_close_condition_zhisun.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_xj_close_condition_zhisun.Location = new System.Drawing.Point(175, 105);
            this.l_xj_close_condition_zhisun.Name = "l_xj_close_condition_zhisun";
            this.l_xj_close_condition_zhisun.Size = new System.Drawing.Size(30, 23);
            this.l_xj_close_condition_zhisun.TabIndex = 20;
            this.l_xj_close_condition_zhisun.Text = ">=";
            this.l_xj_close_condition_zhisun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_xj_close_zhiying
            // 
            this.nud_xj_close_zhiying.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_xj_close_zhiying.Enabled = false;
            this.nud_xj_close_zhiying.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_xj_close_zhiying.Location = new System.Drawing.Point(64, 162);
            this.nud_xj_close_zhiying.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.nud_xj_close_zhiying.Name = "nud_xj_close_zhiying";
            this.nud_xj_close_zhiying.Size = new System.Drawing.Size(111, 27);
            this.nud_xj_close_zhiying.TabIndex = 16;
            this.nud_xj_close_zhiying.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_xj_close_zhiying.ValueChanged += new System.EventHandler(this.nud_xj_close_zhiying_ValueChanged);
            // 
            // nud_xj_close_zhisun
            // 
            this.nud_xj_close_zhisun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_xj_close_zhisun.Enabled = false;
            this.nud_xj_close_zhisun.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_xj_close_zhisun.Location = new System.Drawing.Point(64, 104);
            this.nud_xj_close_zhisun.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.nud_xj_close_zhisun.Name = "nud_xj_close_zhisun";
            this.nud_xj_close_zhisun.Size = new System.Drawing.Size(111, 27);
            this.nud_xj_close_zhisun.TabIndex = 14;
            this.nud_xj_close_zhisun.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_xj_close_zhisun.ValueChanged += new System.EventHandler(this.nud_xj_close_zhisun_ValueChanged);
            // 
            // rb_xj_close_sell
            // 
            this.rb_xj_close_sell.AutoCheck = false;
            this.rb_xj_close_sell.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_xj_close_sell.Location = new System.Drawing.Point(15, 194);
            this.rb_xj_close_sell.Name = "rb_xj_close_sell";
            this.rb_xj_close_sell.Size = new System.Drawing.Size(64, 23);
            this.rb_xj_close_sell.TabIndex = 11;
            this.rb_xj_close_sell.TabStop = true;
            this.rb_xj_close_sell.Text = "卖出";
            this.rb_xj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_xj_close_sell.UseVisualStyleBackColor = true;
            this.rb_xj_close_sell.Visible = false;
            this.rb_xj_close_sell.CheckedChanged += new System.EventHandler(this.rb_xj_close_ask_CheckedChanged);
            // 
            // rb_xj_close_buy
            // 
            this.rb_xj_close_buy.AutoCheck = false;
            this.rb_xj_close_buy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_xj_close_buy.Location = new System.Drawing.Point(13, 139);
            this.rb_xj_close_buy.Name = "rb_xj_close_buy";
            this.rb_xj_close_buy.Size = new System.Drawing.Size(64, 23);
            this.rb_xj_close_buy.TabIndex = 12;
            this.rb_xj_close_buy.TabStop = true;
            this.rb_xj_close_buy.Text = "买入";
            this.rb_xj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_xj_close_buy.UseVisualStyleBackColor = true;
            this.rb_xj_close_buy.Visible = false;
            this.rb_xj_close_buy.CheckedChanged += new System.EventHandler(this.rb_xj_close_bid_CheckedChanged);
            // 
            // sc_main
            // 
            this.sc_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_main.IsSplitterFixed = true;
            this.sc_main.Location = new System.Drawing.Point(0, 0);
            this.sc_main.Name = "sc_main";
            // 
            // sc_main.Panel1
            // 
            this.sc_main.Panel1.Controls.Add(this.qtc_tick);
            this.sc_main.Panel1.Padding = new System.Windows.Forms.Padding(5, 5, 2, 5);
            this.sc_main.Panel1MinSize = 330;
            // 
            // sc_main.Panel2
            // 
            this.sc_main.Panel2.Controls.Add(this.gb_ordertype);
            this.sc_main.Panel2.Controls.Add(this.panel_bottom);
            this.sc_main.Panel2.Controls.Add(this.panel_qty);
            this.sc_main.Panel2.Controls.Add(this.panel_head);
            this.sc_main.Panel2.Padding = new System.Windows.Forms.Padding(5, 5, 5, 1);
            this.sc_main.Size = new System.Drawing.Size(669, 412);
            this.sc_main.SplitterDistance = 330;
            this.sc_main.SplitterWidth = 1;
            this.sc_main.TabIndex = 7;
            // 
            // qtc_tick
            // 
            this.qtc_tick.BackColor = System.Drawing.Color.White;
            this.qtc_tick.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.qtc_tick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qtc_tick.Location = new System.Drawing.Point(5, 5);
            this.qtc_tick.Name = "qtc_tick";
            this.qtc_tick.Padding = new System.Windows.Forms.Padding(10);
            this.qtc_tick.Size = new System.Drawing.Size(323, 402);
            this.qtc_tick.TabIndex = 1;
            // 
            // gb_ordertype
            // 
            this.gb_ordertype.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gb_ordertype.Controls.Add(this.panel_sj_close_result);
            this.gb_ordertype.Controls.Add(this.panel_xj_close);
            this.gb_ordertype.Controls.Add(this.panel_sj_close);
            this.gb_ordertype.Location = new System.Drawing.Point(5, 135);
            this.gb_ordertype.Name = "gb_ordertype";
            this.gb_ordertype.Size = new System.Drawing.Size(328, 249);
            this.gb_ordertype.TabIndex = 8;
            this.gb_ordertype.TabStop = false;
            // 
            // panel_sj_close_result
            // 
            this.panel_sj_close_result.Controls.Add(this.b_comfirm);
            this.panel_sj_close_result.Controls.Add(this.l_result_msg);
            this.panel_sj_close_result.Location = new System.Drawing.Point(714, 19);
            this.panel_sj_close_result.Name = "panel_sj_close_result";
            this.panel_sj_close_result.Size = new System.Drawing.Size(321, 220);
            this.panel_sj_close_result.TabIndex = 7;
            // 
            // b_comfirm
            // 
            this.b_comfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.b_comfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_comfirm.Location = new System.Drawing.Point(13, 160);
            this.b_comfirm.Name = "b_comfirm";
            this.b_comfirm.Size = new System.Drawing.Size(294, 35);
            this.b_comfirm.TabIndex = 20;
            this.b_comfirm.Text = "确定";
            this.b_comfirm.UseVisualStyleBackColor = false;
            this.b_comfirm.Click += new System.EventHandler(this.b_comfirm_Click);
            // 
            // l_result_msg
            // 
            this.l_result_msg.BackColor = System.Drawing.Color.Transparent;
            this.l_result_msg.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_result_msg.ForeColor = System.Drawing.Color.Red;
            this.l_result_msg.Location = new System.Drawing.Point(22, 9);
            this.l_result_msg.Name = "l_result_msg";
            this.l_result_msg.Size = new System.Drawing.Size(289, 145);
            this.l_result_msg.TabIndex = 12;
            this.l_result_msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CloseOrder_Edit_New_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(669, 412);
            this.Controls.Add(this.sc_main);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(685, 450);
            this.MinimumSize = new System.Drawing.Size(685, 445);
            this.Name = "CloseOrder_Edit_New_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "平仓单";
            this.Load += new System.EventHandler(this.CloseOrder_EditForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CloseOrder_EditForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloseOrder_EditForm_FormClosing);
            this.panel_head.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.panel_sj_close.ResumeLayout(false);
            this.panel_sj_close.PerformLayout();
            this.panel_sj_Info.ResumeLayout(false);
            this.panel_SellBuy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_fanshou_qty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_close_pointqty)).EndInit();
            this.panel_qty.ResumeLayout(false);
            this.panel_qty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            this.panel_xj_close.ResumeLayout(false);
            this.panel_xj_close.PerformLayout();
            this.panel_xj_Info.ResumeLayout(false);
            this.panel_xj_close_.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_close_zhiying)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_close_zhisun)).EndInit();
            this.sc_main.Panel1.ResumeLayout(false);
            this.sc_main.Panel2.ResumeLayout(false);
            this.sc_main.ResumeLayout(false);
            this.gb_ordertype.ResumeLayout(false);
            this.panel_sj_close_result.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_head;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cb_contract;
        private System.Windows.Forms.Label l_qty;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.Button b_cancle;
        /// <summary>
        /// Hidden in the designer; its Click handler is reached through the four direction buttons.
        /// </summary>
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.ComboBox cb_ordertype;
        /// <summary>
        /// One-second interval; it runs only between a send and its reply or timeout.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panel_sj_close;
        private System.Windows.Forms.CheckBox cb_sj_backhand;
        private System.Windows.Forms.RadioButton rb_sj_close_sell;
        private System.Windows.Forms.RadioButton rb_sj_close_buy;
        private System.Windows.Forms.Label l_sj_close_sell;
        private System.Windows.Forms.Label l_sj_close_buy;
        /// <summary>
        /// Designer range is 0 to 100000 with a starting value of 50. FormatControlDic replaces the
        /// value with the smaller of that Maximum and the contract's trade points.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nud_sj_close_pointqty;
        private System.Windows.Forms.CheckBox cb_sj_close_point;
        private System.Windows.Forms.Panel panel_qty;
        private System.Windows.Forms.Label l_orderid;
        private System.Windows.Forms.Panel panel_xj_close;
        private System.Windows.Forms.RadioButton rb_xj_close_sell;
        private System.Windows.Forms.RadioButton rb_xj_close_buy;
        private System.Windows.Forms.Label l_xj_close_sell;
        private System.Windows.Forms.Label l_xj_close_buy;
        private System.Windows.Forms.Label l_xj_close_condition_zhiying;
        private System.Windows.Forms.Label l_xj_close_condition_zhisun;
        private System.Windows.Forms.NumericUpDown nud_xj_close_zhiying;
        private System.Windows.Forms.NumericUpDown nud_xj_close_zhisun;
        private System.Windows.Forms.CheckBox cb_xj_close_zhiying;
        private System.Windows.Forms.CheckBox cb_xj_close_zhisun;
        private System.Windows.Forms.Label l_xj_close_zhiying;
        private System.Windows.Forms.Label l_xj_close_zhisun;
        private System.Windows.Forms.Label l_xj_close_slfloat;
        private System.Windows.Forms.Label l_xj_close_spfloat;
        private System.Windows.Forms.NumericUpDown nud_qty;
        private System.Windows.Forms.NumericUpDown nud_fanshou_qty;
        private System.Windows.Forms.ComboBox cb_traderival;
        private System.Windows.Forms.Label l_traderival;
        private System.Windows.Forms.SplitContainer sc_main;
        private System.Windows.Forms.GroupBox gb_ordertype;
        private QuoteTickControl qtc_tick;
        private System.Windows.Forms.Button b_sj_Sell;
        private System.Windows.Forms.Button b_sj_Buy;
        private System.Windows.Forms.Label l_errnotice;
        private System.Windows.Forms.ProgressBar pb_status;
        private System.Windows.Forms.Panel panel_SellBuy;
        private System.Windows.Forms.Panel panel_xj_close_;
        private System.Windows.Forms.Button b_xj_Sell;
        private System.Windows.Forms.Button b_xj_Buy;
        private System.Windows.Forms.Panel panel_sj_Info;
        private System.Windows.Forms.Panel panel_xj_Info;
        /// <summary>
        /// Starts at x 714, out of view; the success reply moves it to (3, 17).
        /// </summary>
        private System.Windows.Forms.Panel panel_sj_close_result;
        private System.Windows.Forms.Label l_result_msg;
        private System.Windows.Forms.Button b_comfirm;
        private System.Windows.Forms.CheckBox cb_orderconfirm;

        #endregion 窗体设计器生成的代码

    }
}
