/*
 * Shows a dialog that builds one close-out market order for a single contract and sends it to the
 * business service, then waits for the answer. The caller fills m_oOrderSubmitInfo before the form
 * loads, because Load reads it to preselect the contract, lock it to a hold order and seed the
 * price. On load the form connects an HSMessageClient and subscribes to quote, quote-depth and
 * system-status publications. It then binds the contract list and applies the passed order info.
 * Choosing a contract pulls its quotes from the global lists, sets quantity limits and picks a
 * default price. Submitting validates the input, flattens an OrderInfo into a key/value dictionary
 * and notifies the service, then locks the panels until a closeorder message arrives or the
 * one-second timer runs out; m_bIsAcceptQuote keeps live quotes off the card during contract
 * switches and pending submissions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

using GarriRel;
using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// Implements IFormSetting through SetLanguage and SetFormStyle, and IMessageDeal through
    /// Message_MessageReceived and MsgResponse, and is meant to be shown modally: several paths end
    /// it by setting DialogResult.
    /// </summary>
    public class CloseOrder_EditForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 中转客户端
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 从持货单页代入委托信息
        /// </summary>        
        public OrderSubmitInfo m_oOrderSubmitInfo = new OrderSubmitInfo();
        
        /// <summary>
        /// 记录上一个商品的选项Index
        /// </summary>
        private int m_iContractSelIndex = -1;

        //客户端身份标示
        private string m_szIdentity = String.Empty;

        /// <summary>
        /// 是否接收行情
        /// </summary>
        private volatile bool m_bIsAcceptQuote = false;

        /// <summary>
        /// The contract picked in cb_contract, with its QuoteInfo and QuotePVInfo attached; it
        /// stays null until the first selection succeeds, and the quote handlers check for that
        /// before using it.
        /// </summary>
        private ContractInfo m_SelContract = null;

        /// <summary>
        /// Becomes pb_status.Maximum when an order is sent; the timer ticks every 1000 ms, the
        /// value starts at 1 and steps by 1, so the timeout fires on about the 120th tick, roughly
        /// two minutes.
        /// </summary>
        private int m_CommitWaitTime = 120;   

        public CloseOrder_EditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is on, so this handler also sees keys typed into child controls.
        /// </summary>
        private void CloseOrder_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ESC Event
            if (e.KeyChar == 27)
            {
                // Character 27 is Escape; setting DialogResult on a modal form closes it with
                // Cancel.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }

            // The position is saved on every key press, not on moves, and Load uses it to place
            // the next order form.
            GlobalInfo.g_pOrderFormLoaction = this.Location;
        }

        /// <summary>
        /// Stopping the timer first keeps a pending timeout tick from touching controls after
        /// closing, and disposing the client ends its subscriptions.
        /// </summary>
        private void CloseOrder_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Stop();

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();                
            }
        }

        private void CloseOrder_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // m_szIdentity starts empty, so the identity is "_" plus the window handle, unique
                // among open windows; reading Handle also creates it, which BeginInvoke in
                // Message_MessageReceived later depends on.
                m_szIdentity = m_szIdentity + "_" + this.Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before connecting and subscribing, so any publication
                // that reaches the client after that point is delivered.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
               
                //组织委托系统监听
                string sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)GlobalInfo.enMsgType.quote, (int)enHSMessageType.PUBLISH);
                // Quote publications feed the last-price part of the contract card through
                // MsgResponse.
                m_oMessageClient.Subscibe(sign);
               
                //组织委托系统监听
                sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)GlobalInfo.enMsgType.systemstatus, (int)enHSMessageType.PUBLISH);
                // Any system-status publication closes this form, as MsgResponse shows.
                m_oMessageClient.Subscibe(sign);

                sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)GlobalInfo.enMsgType.quotePV, (int)enHSMessageType.PUBLISH);
                // Quote-depth publications feed the depth part of the card.
                m_oMessageClient.Subscibe(sign);   
    
                
                SetFormStyle();
                SetLanguage();

                // Overrides the 10 and 11 point sizes set by the designer with smaller fonts.
                ccc_contractinfo.ColorTable.CommonFontSize = 9f;
                ccc_contractinfo.ColorTable.Title_FontSize = 10f;

                // InitContract must run before InitData: it binds the list and reattaches
                // SelectedIndexChanged, so the SelectedValue set in InitData triggers the full
                // contract load.
                InitContract();
                InitData();

                // InitQty moves focus to the quantity box during that load; this puts it back on
                // the submit button.
                b_submit.Focus();

                // Point.Empty means no position was saved yet, so the designer's CenterParent
                // placement stays in effect.
                if (GlobalInfo.g_pOrderFormLoaction != Point.Empty)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = GlobalInfo.g_pOrderFormLoaction;
                }
            }
            catch (Exception ex)
            {
                // On any setup failure the client is disposed, the error logged and shown, and the
                // form closed, so a half-initialized dialog is never left open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
                MessageBoxEx.Show(this, "初始化窗口失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void b_cancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each tick advances the progress value by one step; once it reaches Maximum the wait
        /// counts as timed out and the input state is restored. Nothing cancels the request, so a
        /// closeorder message arriving later is still handled by MsgResponse while the form is
        /// open.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                this.timer.Stop();
                ntLoadingCircle.Active = false;
                ntLoadingCircle.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "委托超时,请重试!";

                b_submit.Enabled = true;

                SetPanleEnable(true);
                m_bIsAcceptQuote = true;
            }
        }


        /// <summary>
        /// Builds an id-to-name dictionary from a locked copy of the global contract list and binds
        /// it to cb_contract through a BindingSource, showing the name (Value) and returning the id
        /// (Key).
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Reset so that any later selection, including index 0, counts as a change in
                // cb_contract_SelectedIndexChanged.
                m_iContractSelIndex = -1;

                Dictionary<long, string> tmp_dir = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList tmp_oContractList = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo oContract in tmp_oContractList)
                    {
                        // Only contracts with m_iRights_Show equal to 1 are listed; a repeated id
                        // keeps its first name.
                        if (!tmp_dir.ContainsKey(oContract.m_lId) && (oContract.m_cCParameterRights.m_iRights_Show == 1))
                        {
                            tmp_dir.Add(oContract.m_lId, oContract.m_szName);
                        }
                    }
                }

                if (tmp_dir != null && tmp_dir.Count > 0)
                {
                    // Assigning a DataSource makes the combo select its first item, which would
                    // load that contract; the handler is detached until binding is done.
                    cb_contract.SelectedIndexChanged -= cb_contract_SelectedIndexChanged;

                    BindingSource tmp_orderbind = new BindingSource();
                    tmp_orderbind.DataSource = tmp_dir;
                    cb_contract.DataSource = tmp_orderbind;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";                   
                    if (cb_contract.Items.Count > 0)
                    {
                        // Clears that automatic selection, leaving the choice to InitData or the
                        // user.
                        cb_contract.SelectedIndex = -1;
                    }
                    cb_contract.SelectedIndexChanged += cb_contract_SelectedIndexChanged;
                }
                else
                {
                    // With no visible contracts the combo is emptied and its index stays -1, so
                    // CompleteData_Close rejects any submit.
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Copies the caller's OrderSubmitInfo into the controls, after InitContract has bound the
        /// list.
        /// </summary>
        private void InitData()
        {
            try
            {
                // Setting Checked may fire cb_orderconfirm_CheckedChanged, which writes the same
                // value back to the user file.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;

                if (m_oOrderSubmitInfo.m_lContractId >= 0)
                {
                    // Assigning SelectedValue selects the matching id and fires
                    // cb_contract_SelectedIndexChanged, which sets quantity limits and a default
                    // price before the steps below run.
                    cb_contract.SelectedValue = m_oOrderSubmitInfo.m_lContractId;
                }

                string holdid = String.Empty;
                if (!String.IsNullOrEmpty(m_oOrderSubmitInfo.m_strHoldOrderNumber))
                {
                    // A hold order fixes the contract, so the combo is disabled and the hold
                    // number shown.
                    cb_contract.Enabled = false;
                    holdid = String.Format("持货单号:{0}", m_oOrderSubmitInfo.m_strHoldOrderNumber.ToString());
                }
                l_holdorderid.Text = holdid;

                // Overwrites the price RefreshPrice chose when a submit price was passed. For Buy,
                // m_opeStalls above 0 picks m_dbSumitReversePrice, otherwise m_dbSumitPrice; Sell
                // swaps the choice. Example: Sell with m_opeStalls 0 and reverse price 3512 shows
                // 3512. A value outside nud_price's range throws, and the catch logs it, skipping
                // the button text below.
                if (m_oOrderSubmitInfo.m_dbSumitPrice > 0)
                {
                    if (m_oOrderSubmitInfo.m_iBuyOrSellType == (int)enBuyOrSellType.Buy)
                    {
                        if (m_oOrderSubmitInfo.m_opeStalls > 0)
                        {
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

                // An unknown buy/sell code leaves the designer texts on the button and tab.
                if (GlobalInfo.dir_BSType.ContainsKey(m_oOrderSubmitInfo.m_iBuyOrSellType))
                {
                    b_submit.Text = string.Format("调期  {0}", GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType]);
                    tp_sell.Text = GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType];
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sets price precision from m_iScale and the arrow step from GetFactor_Narrow, opens the
        /// range to 0 through decimal.MaxValue and resets the value to 0; RefreshPrice runs right
        /// after and replaces that 0.
        /// </summary>
        private void FormatControlDic()
        {
            if (m_SelContract != null)
            {
                GlobalFunc.SetDecimalPlaces(nud_price, m_SelContract.m_iScale);
                nud_price.Increment = m_SelContract.GetFactor_Narrow();
                nud_price.Maximum = decimal.MaxValue;
                nud_price.Minimum = 0;
                nud_price.Value = 0;
            }
        }

        /// <summary>
        /// Starts from QuoteInfo.n, then for Sell takes the first entry of QuotePVInfo.s and for
        /// Buy the first entry of QuotePVInfo.b when those lists are non-empty; any other code
        /// keeps n. A missing quote object throws and is only logged.
        /// </summary>
        private void RefreshPrice()
        {
            try
            {
                nud_price.Value = m_SelContract.QuoteInfo.n;

                if (m_oOrderSubmitInfo.m_iBuyOrSellType == (int)enBuyOrSellType.Sell)
                {
                    if (m_SelContract.QuotePVInfo.s.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.s[0].p;
                    }                   
                }
                else if (m_oOrderSubmitInfo.m_iBuyOrSellType == (int)enBuyOrSellType.Buy)
                {
                    if (m_SelContract.QuotePVInfo.b.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.b[0].p;
                    }
                }                                    
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Sets the quantity box's range, step, starting value and precision for the selected
        /// contract, plus the hint label, then focuses the box with its text selected.
        /// </summary>
        private void InitQty()
        {
            try
            {
                if (m_SelContract != null)
                {
                    if (!String.IsNullOrEmpty(m_oOrderSubmitInfo.m_strHoldOrderNumber))
                    {
                        decimal sitmqty = m_oOrderSubmitInfo.m_dbSumitQty;
                        // Zeroing the limits first keeps the previous contract's range from
                        // interfering while the new limits are assigned.
                        nud_qty.Minimum = 0;
                        nud_qty.Maximum = 0;
                        nud_qty.Increment = 0;

                        string tips = String.Format("数量提示 : [{0} - {1}]", 0, 0);
                        // With a held quantity of 0 the hint stays [0 - 0].
                        if (sitmqty > 0)
                        {
                            tips = String.Format("数量提示 : [{0} - {1}]", m_SelContract.m_cCParameterQty.m_dbMinQty, sitmqty);
                        }

                        // Hold-order range: example MinQty 1, MaxQty 50, held 30 gives 1 to 30
                        // with value 30. If the held amount is above MaxQty, Value lands above
                        // Maximum and throws; the catch logs it and the remaining steps, including
                        // the hint, are skipped.
                        nud_qty.Minimum = Math.Min(m_SelContract.m_cCParameterQty.m_dbMinQty, sitmqty);
                        nud_qty.Maximum = Math.Min(sitmqty, m_SelContract.m_cCParameterQty.m_dbMaxQty);
                        nud_qty.Increment = m_SelContract.m_dbStepUnit;
                        nud_qty.Value = sitmqty;
                        GlobalFunc.SetDecimalPlaces(nud_qty, m_SelContract.QtyDecimalPlaces());

                        l_qty_desc.Text = tips;
                    }
                    else
                    {
                        nud_qty.Minimum = 0;
                        nud_qty.Maximum = 0;
                        nud_qty.Increment = 0;

                        string tips = String.Format("数量提示 : [{0} - {1}]", 0, 0);

                        // Other path. The maximum is min(MaxQty, GetBidAskQty_Close for the
                        // other side) and the value starts at that maximum. Example: MaxQty 100,
                        // closable 40 gives range MinQty–40 with value 40. A buy/sell code other
                        // than Buy or Sell leaves everything at 0.
                        decimal outqty = 0;
                        decimal maxqty = 0;
                        decimal inqty = 0;
                        if (m_oOrderSubmitInfo.m_iBuyOrSellType == (int)enBuyOrSellType.Buy)
                        {
                            // A Buy close takes its ceiling from the Sell side of
                            // GetBidAskQty_Close, and a Sell close from the Buy side.
                            decimal srcqty = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Sell);

                            maxqty = Math.Min(m_SelContract.m_cCParameterQty.m_dbMaxQty, srcqty);
                            outqty = m_SelContract.m_cCParameterQty.m_dbMinQty;
                            inqty = m_SelContract.m_dbStepUnit;

                            // The hint shows a range only when the ceiling is positive; otherwise
                            // it keeps [0 - 0].
                            if (maxqty > 0)
                            {
                                tips = String.Format("数量提示 : [{0} - {1}]", m_SelContract.m_cCParameterQty.m_dbMinQty, maxqty);
                            }
                        }
                        else if (m_oOrderSubmitInfo.m_iBuyOrSellType == (int)enBuyOrSellType.Sell)
                        {
                            decimal srcqty = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Buy);

                            maxqty = Math.Min(m_SelContract.m_cCParameterQty.m_dbMaxQty, srcqty);
                            outqty = m_SelContract.m_cCParameterQty.m_dbMinQty;
                            inqty = m_SelContract.m_dbStepUnit;

                            if (maxqty > 0)
                            {
                                tips = String.Format("数量提示 : [{0} - {1}]", m_SelContract.m_cCParameterQty.m_dbMinQty, maxqty);
                            }
                        }

                        l_qty_desc.Text = tips;
                        nud_qty.Minimum = outqty;
                        nud_qty.Maximum = maxqty;
                        nud_qty.Increment = inqty;
                        nud_qty.Value = maxqty;
                        GlobalFunc.SetDecimalPlaces(nud_qty, m_SelContract.QtyDecimalPlaces());
                    }
                }

                // Focuses the quantity box and selects its whole text so that typing replaces the
                // value.
                nud_qty.Select();
                nud_qty.Select(0, nud_qty.Text.Length);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Ignores the cleared index -1 and re-selection of the current index. Quotes stay blocked
        /// while the contract, its quote objects, the card, quantity limits, price format and price
        /// are rebuilt in that order. The index is recorded and quotes reopened only on success, so
        /// after an exception choosing the same item runs the load again.
        /// </summary>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if ((cb_contract.SelectedIndex >= 0) && (cb_contract.SelectedIndex != m_iContractSelIndex))
                {
                    m_bIsAcceptQuote = false;

                    KeyValuePair<long, string> kvp = (KeyValuePair<long, string>)(cb_contract.SelectedItem);
                    m_SelContract = GlobalInfo.g_oContractList.GetLock(kvp.Key);

                    // The global quote and depth objects are attached to the contract here; the
                    // card and RefreshPrice read them from there.
                    m_SelContract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                    m_SelContract.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_SelContract.m_lId);
                    ccc_contractinfo.InitContractInfo(m_SelContract);

                    InitQty();
                    FormatControlDic();
                    RefreshPrice();

                    m_iContractSelIndex = cb_contract.SelectedIndex;
                    l_errnotice.Text = "";

                    m_bIsAcceptQuote = true;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Enables or disables all three panels together; disabled while an order is pending so the
        /// inputs cannot change before the answer.
        /// </summary>
        private void SetPanleEnable(bool flag)
        {
            p_main.Enabled = flag;
            p_head.Enabled = flag;            
            p_bottom.Enabled = flag;
        }

        /// <summary>
        /// Submit flow: quotes are blocked and the button disabled first so a second click cannot
        /// send twice. Only a sent order sets process, which starts the wait state; every other
        /// path, including exceptions, restores the button and quote updates.
        /// </summary>
        private void SubmitOrder()
        {
            try
            {
                m_bIsAcceptQuote = false;
                b_submit.Enabled = false;

                bool process = false;

                if (CompleteData_Close())
                {
                    OrderInfo orderinfo = GetOrder_Close();
                    Dictionary<string, object> tmp_oDir = TransClassToDir(orderinfo);

                    if ((orderinfo != null) && (tmp_oDir != null))
                    {
                        bool ExecOrder = true;
                        // With pre-confirm on, the order description is shown and Cancel stops the
                        // send without an error text.
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                        {
                            if (MessageBoxEx.Show(this, orderinfo.m_szDescriptInfo, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                ExecOrder = false;
                            }
                        }

                        if (ExecOrder)
                        {
                            HSMessageStruct msg = new HSMessageStruct();
                            // The sign names the closeorder message type, and the receiver is the
                            // business service identity, so the reply is expected back as a
                            // closeorder message.
                            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)GlobalInfo.enMsgType.closeorder, 1, GlobalInfo.g_iMsgQuantity);
                            msg.Sender = m_szIdentity;
                            msg.Receiver = Program.g_BizComm.ServiceIdentity;
                            msg.Content = tmp_oDir;
                            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                            process = true;
                            l_errnotice.Text = "正在处理,请稍后...";
                        }
                    }
                    else
                    {
                        l_errnotice.Text = "委托异常!";
                    }
                }

                if (process)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;

                    // The progress value serves as the elapsed-second counter that timer_Tick
                    // compares with m_CommitWaitTime.
                    pb_status.Maximum = m_CommitWaitTime;
                    pb_status.Value = 1;

                    timer.Start();

                    SetPanleEnable(false);
                }
                else
                {
                    b_submit.Enabled = true;
                    m_bIsAcceptQuote = true;
                }
            }
            catch (System.Exception ex)
            {
                l_errnotice.Text = "委托异常!";

                b_submit.Enabled = true;
                m_bIsAcceptQuote = true;

                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Checks in order that a contract is selected, the quantity is positive and the price is
        /// positive, reading both through GlobalFunc.TypedValue; the first failure sets the notice,
        /// focuses that control and returns false.
        /// </summary>
        private bool CompleteData_Close()
        {
            bool flag = false;

            try
            {
                if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请指定商品类型!";
                    cb_contract.Focus();
                    flag = false;
                }
                else if (GlobalFunc.TypedValue(nud_qty) <= 0)
                {
                    l_errnotice.Text = "请输入委托数量!";
                    nud_qty.Focus();
                    flag = false;
                }
                else if (GlobalFunc.TypedValue(nud_price) <= 0)
                {
                    l_errnotice.Text = "请输入委托价格!";
                    nud_price.Focus();
                    flag = false;
                }
                else
                    flag = true;
            }
            catch (System.Exception ex)
            {
                flag = false;
                Program.g_HSLog.Write(ex);
            }

            return flag;
        }

        /// <summary>
        /// Builds the OrderInfo for the selected contract as a market order with the close-out flag
        /// and the caller's buy/sell code; any exception, such as no selected contract, yields
        /// null.
        /// </summary>
        private OrderInfo GetOrder_Close()
        {
            OrderInfo returnInfo = null;

            try
            {
                returnInfo = new OrderInfo();
                returnInfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                returnInfo.m_lContractId = m_SelContract.m_lId;
                returnInfo.m_iServiceOrderType = (int)enDealOrderType.MarketOrder;
                returnInfo.m_iOpenCloseFlag = (int)enDealOpenCloseFlagType.CloseOut;
                // Quantity and price are rounded to the controls' shown decimals, midpoints away
                // from zero: with 2 places, 12.345 becomes 12.35.
                returnInfo.m_dbQty = Decimal.Round(nud_qty.Value, nud_qty.DecimalPlaces, MidpointRounding.AwayFromZero);
                returnInfo.m_iBuySellFlag = m_oOrderSubmitInfo.m_iBuyOrSellType;
                returnInfo.m_dbOrderPrice = Decimal.Round(nud_price.Value, nud_price.DecimalPlaces, MidpointRounding.AwayFromZero);
                // Request time is local time shifted by g_dbServerTimeDelay seconds: a delay of -3
                // at 10:00:05 gives 10:00:02 on that date.
                returnInfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");

                if (m_oOrderSubmitInfo != null)
                {
                    returnInfo.m_strHoldOrderId = m_oOrderSubmitInfo.m_strHoldOrderNumber;
                }

                // Falls back to the numeric code when dir_BSType has no name for it.
                string tmp_bs = returnInfo.m_iBuySellFlag.ToString();
                if (GlobalInfo.dir_BSType.ContainsKey(returnInfo.m_iBuySellFlag))
                {
                    tmp_bs = GlobalInfo.dir_BSType[returnInfo.m_iBuySellFlag];
                }

                returnInfo.m_szDescriptInfo = String.Format("委托类型：委托调期\r\n商品名称：{0}\r\n买卖方向：{1}\r\n委托数量：{2}\r\n委托价格：{3}\r\n\r\n您确定委托？", cb_contract.Text, tmp_bs, returnInfo.m_dbQty, returnInfo.m_dbOrderPrice);
            }
            catch (Exception ex)
            {
                returnInfo = null;
                Program.g_HSLog.Write(ex);
            }

            return returnInfo;
        }

        /// <summary>
        /// Flattens the order into the dictionary sent as message content, one MyKeys entry per
        /// field; the hold order id is added even when it is null or empty. Returns null for null
        /// input or on an exception, which SubmitOrder treats as a failed order.
        /// </summary>
        private Dictionary<string, object> TransClassToDir(OrderInfo info)
        {
            Dictionary<string, object> dir = null;

            try
            {
                if (info != null)
                {
                    dir = new Dictionary<string, object>();

                    dir.Add(MyKeys.CommitOrder_did, info.m_lDId);
                    dir.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
                    dir.Add(MyKeys.CommitOrder_ordernumber, info.m_strHoldOrderId);
                    dir.Add(MyKeys.CommitOrder_ordertype, info.m_iServiceOrderType);
                    dir.Add(MyKeys.CommitOrder_opencloseflag, info.m_iOpenCloseFlag);
                    dir.Add(MyKeys.CommitOrder_buysellflag, info.m_iBuySellFlag);
                    dir.Add(MyKeys.CommitOrder_orderprice, info.m_dbOrderPrice);
                    dir.Add(MyKeys.CommitOrder_orderqty, info.m_dbQty);
                    dir.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);
                }
            }
            catch (Exception ex)
            {
                dir = null;
                Program.g_HSLog.Write(ex);
            }

            return dir;
        }

        #region Implementation of IFormSetting

        public void SetLanguage()
        {
        }

        /// <summary>
        /// Control.DoubleBuffered is protected, so reflection is used to turn it on for the panels
        /// and tab control to reduce flicker during quote repaints.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);            
            p_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_head, true, null);
            p_bottom.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_bottom, true, null);
            tc_orderinfo.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tc_orderinfo, true, null);
            p_orderinfo.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_orderinfo, true, null);

            if (GlobalInfo.CustomerMainIcon != null)
            {
                this.Icon = GlobalInfo.CustomerMainIcon;
            }
        }

        #endregion


        #region IMessageDeal 成员

        /// <summary>
        /// BeginInvoke queues MsgResponse on the thread that owns the form's handle, so controls
        /// are touched only there; a message that arrives before the handle exists is dropped. An
        /// Annex that is not an HSMessageStruct becomes null and fails inside MsgResponse, where it
        /// is logged.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse tmp_oDel_MessageResponse = MsgResponse;

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(tmp_oDel_MessageResponse, msg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Dispatches by MsgId. Quote and depth publications update the card only while quotes are
        /// accepted and only for the selected contract's id; closeorder ends the wait; a
        /// system-status publication closes the form.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)GlobalInfo.enMsgType.quote:
                        {
                            if ((msg.MsgType == enHSMessageType.PUBLISH) && (m_bIsAcceptQuote))
                            {
                                Quote tmp_oQuote = msg.Content as Quote;
                                if ((tmp_oQuote != null) && (m_SelContract != null))
                                {
                                    if (m_SelContract.m_lId == tmp_oQuote.id)
                                    {
                                        // The card receives the result of Copy rather than the
                                        // incoming object.
                                        ccc_contractinfo.UpdateQuotePrice(tmp_oQuote.Copy());
                                    }
                                }
                            }
                        }
                        break;

                    case (int)GlobalInfo.enMsgType.quotePV:
                        {
                            if ((msg.MsgType == enHSMessageType.PUBLISH) && (m_bIsAcceptQuote))
                            {
                                QuotePV tmp_oQuotePV = msg.Content as QuotePV;
                                if ((tmp_oQuotePV != null) && (m_SelContract != null))
                                {
                                    if (m_SelContract.m_lId == tmp_oQuotePV.ctid)
                                    {
                                        ccc_contractinfo.UpdateQuotePVPrice(tmp_oQuotePV.Copy());
                                    }
                                }
                            }
                        }
                        break;


                    case (int)GlobalInfo.enMsgType.closeorder:
                        {
                            // The wait state is undone for any closeorder message, even after a
                            // timeout has already restored it.
                            timer.Stop();
                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_submit.Enabled = true;

                            SetPanleEnable(true);
                            l_errnotice.Text = "";

                            // Only REPLY counts as success; every other message type is treated as
                            // a failure, with the reason shown when the content is an ErrMsg.
                            if (msg.MsgType == enHSMessageType.REPLY )
                            {
                                l_errnotice.Text = "委托成功!";

                                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm)
                                {
                                    MessageBoxEx.Show(this, "委托成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                                // Setting DialogResult closes the modal dialog with OK, so the
                                // caller can detect a successful order.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                ErrMsg errmsg = msg.Content as ErrMsg;

                                string str = "委托失败!\r\n\r\n";
                                if (errmsg != null)
                                {
                                    str += String.Format("原因：{0}", errmsg.FormatErrMessage);
                                    l_errnotice.Text = errmsg.FormatErrMessage;
                                }
                                MessageBoxEx.Show(this, str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // On failure the form stays open and focus returns to the submit
                                // button for a retry.
                                b_submit.Select();
                            }
                            
                            m_bIsAcceptQuote = true;
                        }
                        break;

                     case (int)GlobalInfo.enMsgType.systemstatus:
                        {
                            if (msg.MsgType == enHSMessageType.PUBLISH)
                            {
                                // The content is not examined; any system-status publication
                                // closes the dialog.
                                this.Close();
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Stores the pre-confirm choice in the shared account settings and saves them to user.xml
        /// in a folder named from the selected service's name and id, so the choice persists beyond
        /// this form.
        /// </summary>
        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = cb_orderconfirm.Checked;

                string srcfile = String.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(srcfile, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        /// <summary>
        /// Jumps to the Maximum that InitQty computed for the current contract.
        /// </summary>
        private void b_maxqty_Click(object sender, EventArgs e)
        {
            try
            {
                nud_qty.Value = nud_qty.Maximum;
                nud_qty.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Enter in the quantity box moves to the price box with its text selected, so quantity
        /// then price can be typed in sequence.
        /// </summary>
        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    nud_price.Focus();
                    nud_price.Select(0, nud_price.Text.Length);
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
                if (e.KeyCode == Keys.Return)
                {
                    this.b_submit.Select();
                    // Enter in the price box submits directly through the click handler,
                    // completing the keyboard path.
                    this.b_submit_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            this.SubmitOrder();
        }

        /// <summary>
        /// Reads the latest quote from the global list rather than the one attached at selection;
        /// with no contract selected the resulting exception is only logged.
        /// </summary>
        private void b_lastprice_Click(object sender, EventArgs e)
        {
            try
            {
                Quote tmp_oQuote = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                nud_price.Value = tmp_oQuote.n;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Only a positive price from the card is used; quantity and direction in the event are
        /// ignored.
        /// </summary>
        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            try
            {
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

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container holds the timer, so it is disposed here with the form.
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
        /// Creates and lays out the controls and wires the event handlers used above: KeyPreview
        /// routes key presses to the form, the timer is set to 1000 ms, and nud_price starts with a
        /// maximum of 100000 until FormatControlDic widens it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartContractCardColorTable chartContractCardColorTable1 = new ChartContractCardColorTable();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_holdorderid = new System.Windows.Forms.Label();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_contract = new System.Windows.Forms.Label();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.cb_orderconfirm = new System.Windows.Forms.CheckBox();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_orderinfo = new System.Windows.Forms.Panel();
            this.b_submit = new System.Windows.Forms.Button();
            this.l_qty_desc = new System.Windows.Forms.Label();
            this.b_lastprice = new System.Windows.Forms.Button();
            this.b_maxqty = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.l_qty = new System.Windows.Forms.Label();
            this.nud_price = new System.Windows.Forms.NumericUpDown();
            this.p_main = new System.Windows.Forms.Panel();
            this.tc_orderinfo = new System.Windows.Forms.TabControl();
            this.tp_sell = new System.Windows.Forms.TabPage();
            this.ccc_contractinfo = new ChartContractCard();
            this.p_head.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.p_orderinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).BeginInit();
            this.p_main.SuspendLayout();
            this.tc_orderinfo.SuspendLayout();
            this.tp_sell.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_holdorderid);
            this.p_head.Controls.Add(this.cb_contract);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(484, 40);
            this.p_head.TabIndex = 0;
            // 
            // l_holdorderid
            // 
            this.l_holdorderid.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_holdorderid.Location = new System.Drawing.Point(238, 9);
            this.l_holdorderid.Name = "l_holdorderid";
            this.l_holdorderid.Size = new System.Drawing.Size(239, 21);
            this.l_holdorderid.TabIndex = 40;
            this.l_holdorderid.Text = "持货单号：";
            this.l_holdorderid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.Location = new System.Drawing.Point(66, 9);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(149, 20);
            this.cb_contract.TabIndex = 2;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_contract
            // 
            this.l_contract.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contract.ForeColor = System.Drawing.Color.Black;
            this.l_contract.Location = new System.Drawing.Point(5, 8);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(58, 22);
            this.l_contract.TabIndex = 1;
            this.l_contract.Text = "商品名称";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(88, 5);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(48, 22);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = default(GarriRel.tool.HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // p_bottom
            // 
            this.p_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_bottom.Controls.Add(this.cb_orderconfirm);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.ntLoadingCircle);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 380);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(484, 32);
            this.p_bottom.TabIndex = 3;
            // 
            // cb_orderconfirm
            // 
            this.cb_orderconfirm.AutoSize = true;
            this.cb_orderconfirm.Location = new System.Drawing.Point(7, 9);
            this.cb_orderconfirm.Name = "cb_orderconfirm";
            this.cb_orderconfirm.Size = new System.Drawing.Size(84, 16);
            this.cb_orderconfirm.TabIndex = 24;
            this.cb_orderconfirm.Text = "下单前确认";
            this.cb_orderconfirm.UseVisualStyleBackColor = true;
            this.cb_orderconfirm.CheckedChanged += new System.EventHandler(this.cb_orderconfirm_CheckedChanged);
            // 
            // l_errnotice
            // 
            this.l_errnotice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(142, 5);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(330, 20);
            this.l_errnotice.TabIndex = 7;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(204, 11);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 6;
            this.pb_status.Visible = false;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // p_orderinfo
            // 
            this.p_orderinfo.BackColor = System.Drawing.SystemColors.Control;
            this.p_orderinfo.Controls.Add(this.b_submit);
            this.p_orderinfo.Controls.Add(this.l_qty_desc);
            this.p_orderinfo.Controls.Add(this.b_lastprice);
            this.p_orderinfo.Controls.Add(this.b_maxqty);
            this.p_orderinfo.Controls.Add(this.label1);
            this.p_orderinfo.Controls.Add(this.nud_qty);
            this.p_orderinfo.Controls.Add(this.l_qty);
            this.p_orderinfo.Controls.Add(this.nud_price);
            this.p_orderinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_orderinfo.Location = new System.Drawing.Point(3, 3);
            this.p_orderinfo.Name = "p_orderinfo";
            this.p_orderinfo.Size = new System.Drawing.Size(308, 308);
            this.p_orderinfo.TabIndex = 1;
            // 
            // b_submit
            // 
            this.b_submit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.b_submit.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.b_submit.Location = new System.Drawing.Point(22, 245);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(266, 35);
            this.b_submit.TabIndex = 20;
            this.b_submit.Text = "调期";
            this.b_submit.UseVisualStyleBackColor = false;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // l_qty_desc
            // 
            this.l_qty_desc.Location = new System.Drawing.Point(20, 26);
            this.l_qty_desc.Name = "l_qty_desc";
            this.l_qty_desc.Size = new System.Drawing.Size(268, 21);
            this.l_qty_desc.TabIndex = 39;
            this.l_qty_desc.Text = "数量提示";
            this.l_qty_desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // b_lastprice
            // 
            this.b_lastprice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_lastprice.Location = new System.Drawing.Point(223, 151);
            this.b_lastprice.Name = "b_lastprice";
            this.b_lastprice.Size = new System.Drawing.Size(65, 24);
            this.b_lastprice.TabIndex = 37;
            this.b_lastprice.Text = "&N最新价";
            this.b_lastprice.UseVisualStyleBackColor = true;
            this.b_lastprice.Click += new System.EventHandler(this.b_lastprice_Click);
            // 
            // b_maxqty
            // 
            this.b_maxqty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_maxqty.Location = new System.Drawing.Point(223, 73);
            this.b_maxqty.Name = "b_maxqty";
            this.b_maxqty.Size = new System.Drawing.Size(65, 24);
            this.b_maxqty.TabIndex = 35;
            this.b_maxqty.Text = "&M最大量";
            this.b_maxqty.UseVisualStyleBackColor = true;
            this.b_maxqty.Click += new System.EventHandler(this.b_maxqty_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(20, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "调期价格";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.UseMnemonic = false;
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_qty.Location = new System.Drawing.Point(79, 70);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(138, 30);
            this.nud_qty.TabIndex = 4;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_qty_KeyUp);
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(20, 79);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(53, 12);
            this.l_qty.TabIndex = 5;
            this.l_qty.Text = "调期数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_qty.UseMnemonic = false;
            // 
            // nud_price
            // 
            this.nud_price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_price.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_price.Location = new System.Drawing.Point(79, 148);
            this.nud_price.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_price.Name = "nud_price";
            this.nud_price.Size = new System.Drawing.Size(138, 30);
            this.nud_price.TabIndex = 9;
            this.nud_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_price.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_price_KeyUp);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.tc_orderinfo);
            this.p_main.Controls.Add(this.ccc_contractinfo);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(484, 340);
            this.p_main.TabIndex = 8;
            // 
            // tc_orderinfo
            // 
            this.tc_orderinfo.Controls.Add(this.tp_sell);
            this.tc_orderinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_orderinfo.Location = new System.Drawing.Point(162, 0);
            this.tc_orderinfo.Name = "tc_orderinfo";
            this.tc_orderinfo.SelectedIndex = 0;
            this.tc_orderinfo.Size = new System.Drawing.Size(322, 340);
            this.tc_orderinfo.TabIndex = 1;
            // 
            // tp_sell
            // 
            this.tp_sell.Controls.Add(this.p_orderinfo);
            this.tp_sell.Location = new System.Drawing.Point(4, 22);
            this.tp_sell.Name = "tp_sell";
            this.tp_sell.Padding = new System.Windows.Forms.Padding(3);
            this.tp_sell.Size = new System.Drawing.Size(314, 314);
            this.tp_sell.TabIndex = 0;
            this.tp_sell.Text = "卖出";
            this.tp_sell.UseVisualStyleBackColor = true;
            // 
            // ccc_contractinfo
            // 
            this.ccc_contractinfo.BackColor = System.Drawing.Color.Black;
            chartContractCardColorTable1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            chartContractCardColorTable1.BorderWidth = 1F;
            chartContractCardColorTable1.CommonColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            chartContractCardColorTable1.CommonFontSize = 10F;
            chartContractCardColorTable1.DownColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(0)))));
            chartContractCardColorTable1.QquantityColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(138)))));
            chartContractCardColorTable1.RowHeight = 22;
            chartContractCardColorTable1.Title_FontSize = 11F;
            chartContractCardColorTable1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(136)))));
            chartContractCardColorTable1.UpColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ccc_contractinfo.ColorTable = chartContractCardColorTable1;
            this.ccc_contractinfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ccc_contractinfo.IsShowContractName = true;
            this.ccc_contractinfo.IsShowContractPrice = false;
            this.ccc_contractinfo.IsShowOrderPrice = true;
            this.ccc_contractinfo.IsShowPriceDetatil = false;
            this.ccc_contractinfo.IsShowRightMenu = false;
            this.ccc_contractinfo.Location = new System.Drawing.Point(0, 0);
            this.ccc_contractinfo.Margin = new System.Windows.Forms.Padding(0);
            this.ccc_contractinfo.Name = "ccc_contractinfo";
            this.ccc_contractinfo.Size = new System.Drawing.Size(162, 340);
            this.ccc_contractinfo.TabIndex = 0;
            this.ccc_contractinfo.SubmitOrderEvent += new ChartContractCard.Del_SubmitOrder(this.ccc_contractinfo_SubmitOrderEvent);
            // 
            // CloseOrder_EditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 412);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.Controls.Add(this.p_bottom);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseOrder_EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "调期单";
            this.Load += new System.EventHandler(this.CloseOrder_EditForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CloseOrder_EditForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloseOrder_EditForm_FormClosing);
            this.p_head.ResumeLayout(false);
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.p_orderinfo.ResumeLayout(false);
            this.p_orderinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).EndInit();
            this.p_main.ResumeLayout(false);
            this.tc_orderinfo.ResumeLayout(false);
            this.tp_sell.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cb_contract;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.ProgressBar pb_status;
        /// <summary>
        /// Drives the submit timeout through timer_Tick; started in SubmitOrder and stopped on
        /// reply, timeout or closing.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_errnotice;
        /// <summary>
        /// Mirrors the pre-confirm setting; InitData sets it and its change handler saves it.
        /// </summary>
        private System.Windows.Forms.CheckBox cb_orderconfirm;
        private System.Windows.Forms.Panel p_orderinfo;
        private System.Windows.Forms.Label l_qty_desc;
        private System.Windows.Forms.Button b_lastprice;
        private System.Windows.Forms.Button b_maxqty;
        private System.Windows.Forms.Button b_submit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nud_qty;
        private System.Windows.Forms.Label l_qty;
        private System.Windows.Forms.NumericUpDown nud_price;
        private ChartContractCard ccc_contractinfo;
        private System.Windows.Forms.Label l_holdorderid;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.TabControl tc_orderinfo;
        /// <summary>
        /// Its title is replaced in InitData with the buy/sell name from dir_BSType.
        /// </summary>
        private System.Windows.Forms.TabPage tp_sell;
    }
}
