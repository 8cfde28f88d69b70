/*
 * Drives an order window that builds market open, market close and limit open orders for one
 * contract, checks them, sends them over a message client and waits for the reply. Load connects
 * the client, subscribes to three pushed message signs and fills the order-type and contract
 * lists. Picking a contract rebuilds the counterparty list, and picking a counterparty resolves
 * m_SelContract; RefreshQty, FormatControlDic and RefreshAskBidPrice then use it to size and price
 * the panel of the active EditOrderType. Incoming messages are queued onto the UI thread into
 * MsgResponse, which applies quote pushes only while m_bIsAcceptQuote is true, so each rebuild
 * clears that flag first and sets it again at the end. Submission runs CompleteData_*, GetOrder_*
 * and TransClassToDir in turn, then a one-second timer counts toward m_CommitWaitTime until the
 * reply in MsgResponse or the timeout re-enables the panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using GarriRel.message;
using GarriRel.tool;
using GarriRel.library;

namespace TraderClient
{
    public partial class Order_Edit_New_Form : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 消息通讯
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 商品的id
        /// </summary>
        long m_lSelContractId = -1;
        /// <summary>
        /// 部门交易商的id
        /// </summary>
        long m_lTradeRivalFid = -1;
        /// <summary>
        /// Buy or sell
        /// </summary>
        enBuyOrSellType m_SelBSType = enBuyOrSellType.Buy;

        /// <summary>
        /// 下单类型的选择索引
        /// </summary>
        int m_iOrderTypeSelIndex = -1;
        /// <summary>
        /// 商品选择的索引
        /// </summary>
        int m_iContractSelIndex = -1;
        /// <summary>
        /// 选接市会员的选择索引
        /// </summary>
        int m_iTradeRivalSelIndex = -1;

        /// <summary>
        /// 标识
        /// </summary>
        string m_szIdentity = string.Empty;
        /// 字体
        private Font m_PriceFont = new Font("Cambria", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// 延时等待
        /// </summary>
        private int m_CommitWaitTime = 120;
        /// <summary>
        /// 选择的单据类型
        /// </summary>
        private enEditOrderType m_enEditOrderType;
        /// 外部指定的单据类型
        private enEditOrderType m_SelEditOrderType;
        /// <summary>
        /// 买价价格显示的背景颜色
        /// </summary>
        private Color m_cPriceBackColor_Buy = Color.Red;
        /// <summary>
        /// 卖价价格显示的背景颜色
        /// </summary>
        private Color m_cPriceBackColor_Sell = Color.Blue;
        /// <summary>
        /// 是否接收行情
        /// </summary>
        private bool m_bIsAcceptQuote;
        /// <summary>
        /// 记录当前选中的商品
        /// </summary>
        private ContractInfo m_SelContract;
        /// <summary>
        /// 某个限价
        /// </summary>
        private decimal m_dbLimitPrice = -1;

        /// <summary>
        /// Set by the market Buy/Sell button handlers after they check a direction radio and before
        /// they submit. The next rb_sj_open_* CheckedChanged clears it and reruns InitMaxQty.
        /// Because the flag is raised after the radio has already changed, the refresh it asks for
        /// happens on the following direction change. A direction switch raises CheckedChanged on
        /// both radios, and only the first of the two does the work, since it clears the flag.
        /// </summary>
        private bool m_ButtonFlag = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Order_Edit_New_Form()
        {
            // Every control must exist before HideQuoteTick touches sc_main and the form size, so
            // this call has to come first.
            InitializeComponent();
            // When the tick chart option is off, the left panel collapses and the form narrows to
            // 360 pixels; otherwise the designer's fixed 690 by 450 size stays.
            HideQuoteTick();
        }

        /// <summary>
        /// Receives keys typed in any child control as well, because the designer sets KeyPreview
        /// on the form.
        /// </summary>
        private void Order_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; setting DialogResult to Cancel ends the form when it was
            // opened with ShowDialog.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 页面关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Order_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared first so that any MsgResponse call already queued by BeginInvoke ignores
            // quote pushes while the form is closing.
            m_bIsAcceptQuote = false;

            if (m_oMessageClient != null)
            {
                // The client was connected in Load; Load's catch also disposes it and then calls
                // Close, so on a failed setup this is the second Dispose of the same object.
                m_oMessageClient.Dispose();
            }

            // qtc_tick only receives data when the tick chart option is on, the same guard used by
            // the selection and message handlers.
            if (GlobalInfo.g_bShowQuoteTick)
            {
                qtc_tick.ClearData();
            }
        }

        /// <summary>
        /// The order of steps matters: the identity is set before Connect, the subscriptions are
        /// made before any push is expected, and both lists are bound before InitData selects
        /// values in them, which is what starts the selection chain that resolves m_SelContract.
        /// </summary>
        private void Order_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed and makes the identity
                // distinct per window; m_szIdentity starts empty, so a handle of 1234 gives
                // "_1234". The same identity is the Sender of every request this form sends.
                m_szIdentity += "_" + Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                // Message_MessageReceived does no UI work itself; it queues MsgResponse onto the
                // UI thread with BeginInvoke.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                string szSign = string.Empty;

                // The first argument of each sign matches a MsgId case in MsgResponse: 1 for quote
                // data, 22 for the push that closes the form, and 25 for the tick chart refresh.
                // The second argument is passed through unchanged for all three.
                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                m_oMessageClient.Subscibe(new object[] { szSign });

                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
                m_oMessageClient.Subscibe(new object[] { szSign });

                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 25, 7);
                m_oMessageClient.Subscibe(new object[] { szSign });

                // SetFormStyle and SetLanguage only set appearance and text, so they can run
                // before any list is filled.
                SetFormStyle();
                SetLanguage();
                // InitContract and InitOrderType bind their combo boxes with the selection forced
                // to -1 while the handlers are detached, so no selection logic runs until InitData
                // picks values.
                InitContract();
                InitOrderType();
                InitData();

                // Focus goes to the submit button, which the designer creates hidden; the Sell/Buy
                // buttons on each panel submit through b_ok_Click.
                b_ok.Focus();
            }
            catch (Exception ex)
            {
                // Any failure during setup disposes the client, logs, reports and closes, so a
                // half-connected form does not stay open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
                HSMessageBox.Instance().ShowDialog("初始化下单窗口失败!");
                this.Close();
            }
        }

        private void b_cancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// pb_status counts seconds: b_ok_Click sets Value to 1 and Maximum to m_CommitWaitTime,
        /// and each one-second tick adds Step 1. With the default of 120, ticks 1 to 119 raise
        /// Value to 120 and the 120th tick takes the else branch, so the timeout fires about two
        /// minutes after sending unless MsgResponse handles the reply first and stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                // Undoes what b_ok_Click did on a successful send: stops the spinner, shows the
                // notice line, re-enables the submit button and panels, and resumes quote updates.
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

        private void InitOrderType()
        {
            try
            {
                // The global dictionary only gates the work; the entries come from
                // SelEditOrderType, with key 1 alone for SJ_Close and keys 0 and 2 for every other
                // type. These keys are what cb_ordertype_SelectedIndexChanged switches on and what
                // InitData selects by casting the enum, so the three places must stay in step.
                if (GlobalInfo.dir_OrderType_unorder != null && 
                        GlobalInfo.dir_OrderType_unorder.Count > 0)
                {
                    m_iOrderTypeSelIndex = -1;
                    // Detaching before rebinding keeps the DataSource change from running the
                    // order-type logic against a half-built list; the handler is reattached after
                    // the selection is cleared.
                    cb_ordertype.SelectedIndexChanged -= new EventHandler(cb_ordertype_SelectedIndexChanged);
                    Dictionary<int, string> tmpDir = new Dictionary<int, string>();
                    if (SelEditOrderType == enEditOrderType.SJ_Close) 
                    {
                        tmpDir.Add(1, HSLanguage.GetString("key_constant_ordertype_sjclose", "市价平仓"));
                    }
                    else 
                    {
                        tmpDir.Add(0, HSLanguage.GetString("key_constant_ordertype_sjopen", "市价建仓"));
                        tmpDir.Add(2, HSLanguage.GetString("key_constant_ordertype_xjopen", "指价建仓"));
                    }

                    BindingSource oBS = new BindingSource();
                    // Binding a Dictionary through a BindingSource makes each item a
                    // KeyValuePair<int, string>, which is why the handler casts SelectedItem to
                    // that type.
                    oBS.DataSource = tmpDir;
                    cb_ordertype.DataSource = oBS;
                    cb_ordertype.DisplayMember = "Value";
                    cb_ordertype.ValueMember = "Key";
                    if (cb_ordertype.Items.Count > 0)
                    {
                        // Binding normally selects the first item; forcing -1 leaves the choice to
                        // InitData, so the handler runs for the intended type rather than for
                        // whichever entry is first.
                        cb_ordertype.SelectedIndex = -1;
                    }
                    cb_ordertype.SelectedIndexChanged += new EventHandler(cb_ordertype_SelectedIndexChanged);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitContract()
        {
            try
            {
                // Builds id-to-name pairs from the result of CopyLock on the global contract list.
                // Several entries can share one id and differ only by counterparty, which
                // InitTradeRival and the two-key GetLock call in the counterparty handler rely on,
                // so only the first name seen for each id is kept.
                m_iContractSelIndex = -1;
                Dictionary<long, string> tmpDir = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList array = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo target in array)
                    {
                        // The ContainsKey test keeps Add from throwing on a repeated id; entries
                        // with ids 5, 5 and 7 give two items in the box.
                        if (!tmpDir.ContainsKey(target.m_lId))
                        {
                            tmpDir.Add(target.m_lId, target.m_szName);
                        }
                    }
                }
                // tmpDir is always created above, so the Count test alone decides. An empty list
                // leaves the box unbound, so cb_contract.SelectedIndex stays -1 and the
                // CompleteData_* checks report that no contract is chosen.
                if (tmpDir != null && tmpDir.Count > 0)
                {
                    cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);
                    BindingSource oBS = new BindingSource();
                    oBS.DataSource = tmpDir;
                    cb_contract.DataSource = oBS;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                    {
                        cb_contract.SelectedIndex = -1;
                    }
                    cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
                }
                else
                {
                    this.cb_contract.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitTradeRival()
        {
            try
            {
                // Resetting the remembered index makes the counterparty handler treat the next
                // selection as new even when it lands on the same position as before, so a
                // contract change re-resolves m_SelContract.
                m_iTradeRivalSelIndex = -1;
                Dictionary<long, string> tmpDir = new Dictionary<long, string>();
                // -1 stands for no selected contract; the scan below only runs for ids of 0 or
                // more.
                long contractId = -1;
                if (cb_contract.SelectedItem != null) 
                {
                    KeyValuePair<long, string> item_contract = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                    contractId = item_contract.Key;
                }
                 if (contractId >= 0 && GlobalInfo.g_oContractList != null)
                 {
                     ContractArrayList contractArray = GlobalInfo.g_oContractList.CopyLock();
                     foreach (ContractInfo target in contractArray)
                     {
                         // Every contract entry with the selected id contributes its counterparty,
                         // so one contract offered by several counterparties lists each of them
                         // once.
                         if (contractId == target.m_lId && GlobalInfo.g_oTradeRivalList != null)
                         {
                             TradeRivalInfo tradeRival = GlobalInfo.g_oTradeRivalList.GetLock(target.m_lTradeRivalFid);
                             // A counterparty id not found in the global list is skipped, and
                             // ContainsKey drops a counterparty already listed through another
                             // entry.
                             if (tradeRival != null && !tmpDir.ContainsKey(tradeRival.m_lFid))
                             {
                                 tmpDir.Add(tradeRival.m_lFid, tradeRival.m_szMemberName);
                             }
                         }
                     }
                 }
                if (tmpDir != null && tmpDir.Count > 0)
                {
                    // The previous key is read before rebinding because the new DataSource
                    // replaces both the items and the selection.
                    long oldKey = -1;
                    if (cb_traderival.SelectedItem != null)
                    {
                        KeyValuePair<long, string> item = (KeyValuePair<long, string>)cb_traderival.SelectedItem;
                        oldKey = item.Key;
                    }
                    cb_traderival.SelectedIndexChanged -= new EventHandler(cb_traderival_SelectedIndexChanged);
                    BindingSource oBS = new BindingSource();
                    oBS.DataSource = tmpDir;
                    cb_traderival.DataSource = oBS;
                    cb_traderival.DisplayMember = "Value";
                    cb_traderival.ValueMember = "Key";
                    if (cb_traderival.Items.Count > 0)
                    {
                        cb_traderival.SelectedIndex = -1;
                    }
                    cb_traderival.SelectedIndexChanged += new EventHandler(cb_traderival_SelectedIndexChanged);
                    // The loop confirms the previous key is in the new list before SelectedValue
                    // is assigned; if it is absent, the fallback below picks index 0. A previous
                    // counterparty 12 with a new list of 12 and 15 stays on 12, while a new list
                    // of only 15 selects 15.
                    if (oldKey >= 0)
                    {
                        for (int i = 0; i < cb_traderival.Items.Count; i++)
                        {
                            KeyValuePair<long, string> tmp = (KeyValuePair<long, string>)cb_traderival.Items[i];
                            if (tmp.Key == oldKey)
                            {
                                this.cb_traderival.SelectedValue = oldKey;
                                break;
                            }
                        }
                    }
                    // Both selections here are made with the handler attached, so whichever one
                    // changes the index runs cb_traderival_SelectedIndexChanged.
                    if (this.cb_traderival.Items.Count > 0 && this.cb_traderival.SelectedIndex < 0) 
                    {
                        this.cb_traderival.SelectedIndex = 0;
                    }
                }
                else
                {
                    // With no counterparties the box is unbound and the counterparty handler does
                    // not run, so m_SelContract keeps the contract resolved for the previous
                    // selection.
                    this.cb_traderival.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private List<decimal> GetQtyList(decimal min, decimal max, decimal step)
        {
            List<decimal> qtyList = new List<decimal>();
            // Enumerates min, min + step and so on up to max inclusive; min 1, max 2 and step 0.5
            // give 1, 1.5 and 2. The step must be positive for the loop to end, and Contains keeps
            // each value once.
            for (decimal i = min; i <= max; i += step)
            {
                if (!qtyList.Contains(i))
                {
                    qtyList.Add(i);
                }
            }
            return qtyList;
        }

        /// <summary>
        /// 初始化一些页面数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // The checkbox mirrors the saved preference; assigning Checked raises
                // cb_orderconfirm_CheckedChanged only when the value changes, and that handler
                // writes the value back to user.xml.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;

                // The title depends only on the requested type; XJ_Open uses the same text key and
                // fallback as SJ_Open.
                if (this.SelEditOrderType == enEditOrderType.SJ_Open)
                {
                    this.Text = HSLanguage.GetString("key_order_editform_text1", "建仓单");
                }
                else if (this.SelEditOrderType == enEditOrderType.SJ_Close)
                {
                    this.Text = HSLanguage.GetString("key_order_editform_text2", "平仓单");
                }
                else if (this.SelEditOrderType == enEditOrderType.XJ_Open)
                {
                    this.Text = HSLanguage.GetString("key_order_editform_text1", "建仓单");
                }
                // For closing, the direction is inverted: a Buy request checks the close panel's
                // sell radio and Sell checks its buy radio, the same pairing InitClose applies
                // when SelBSType is set.
                if (this.SelBSType == enBuyOrSellType.Buy)
                {
                    if (this.SelEditOrderType == enEditOrderType.SJ_Open)
                    {
                        this.rb_sj_open_buy.Checked = true;
                    }
                    else if (this.SelEditOrderType == enEditOrderType.SJ_Close)
                    {
                        this.rb_sj_close_sell.Checked = true;
                    }
                    else if (this.SelEditOrderType == enEditOrderType.XJ_Open)
                    {
                        this.rb_xj_open_buy.Checked = true;
                    }
                }
                else if (this.SelBSType == enBuyOrSellType.Sell)
                {
                    if (this.SelEditOrderType == enEditOrderType.SJ_Open)
                    {
                        this.rb_sj_open_sell.Checked = true;
                    }
                    else if (this.SelEditOrderType == enEditOrderType.SJ_Close)
                    {
                        this.rb_sj_close_buy.Checked = true;
                    }
                    else if (this.SelEditOrderType == enEditOrderType.XJ_Open)
                    {
                        this.rb_xj_open_sell.Checked = true;
                    }
                }

                // Selecting the order type runs cb_ordertype_SelectedIndexChanged while
                // m_SelContract can still be null, so that pass only switches panels and picks
                // directions. Quantities and prices fill in once the contract and counterparty
                // selections below resolve m_SelContract and repeat RefreshQty, FormatControlDic
                // and RefreshAskBidPrice.
                this.cb_ordertype.SelectedValue = (int)this.SelEditOrderType;

                // A preset contract id is selected by value; without one the first contract is
                // taken. Either selection runs InitTradeRival through the contract handler, which
                // already picks a counterparty.
                if (m_lSelContractId >= 0)
                {
                    this.cb_contract.SelectedValue = m_lSelContractId;
                }
                else if (this.cb_contract.Items.Count > 0 && this.cb_contract.SelectedIndex < 0)
                {
                    this.cb_contract.SelectedIndex = 0;
                }
                // A preset TradeRivalFid then overrides the counterparty InitTradeRival chose; the
                // handler only rebuilds when the index actually moves.
                if (this.TradeRivalFid >= 0)
                {
                    this.cb_traderival.SelectedValue = this.TradeRivalFid;
                }
                else if (this.cb_traderival.Items.Count > 0 && this.cb_traderival.SelectedIndex < 0)
                {
                    this.cb_traderival.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 用合约信息格式化下单控件
        /// </summary>
        private void FormatControlDic()
        {
            // Resets the display of the active EditOrderType's panel to zero prices and fills its
            // contract-based limits; the other panels keep whatever they showed before.
            if (m_SelContract != null)
            {
                // A format string such as "f2" for m_iScale 2, so zero prints as 0.00.
                string format = string.Format("f{0}", m_SelContract.m_iScale);

                //建仓
                if (EditOrderType == enEditOrderType.SJ_Open)
                {
                    this.l_sj_open_buy.Text = 0.ToString(format);
                    this.l_sj_open_sell.Text = 0.ToString(format);

                    // The point box gets the smaller of its own Maximum of 100000 and the
                    // contract's m_dbMarketTradePoint; a contract value of 30 gives 30.
                    decimal maxvalue = this.nud_sj_open_pointqty.Maximum;
                    if (m_SelContract.m_dbMarketTradePoint < maxvalue)
                    {
                        maxvalue = m_SelContract.m_dbMarketTradePoint;
                    }
                    this.nud_sj_open_pointqty.Value = maxvalue;

                    // The Tag holds the smallest distance the zhisun box accepts: buy points plus
                    // sell points, each scaled by GetFactor_Amplificate, plus m_dbSLPoint. With
                    // buy 2, sell 3, a factor of 10 and SL 5 this is 20 + 30 + 5 = 55.
                    // CompleteData_SJOpen and UpdateZhiSunZhiYing_sj_open compare the box against
                    // it.
                    this.nud_sj_open_zhisun.Tag = m_SelContract.m_dbBuyPoint * (decimal)m_SelContract.GetFactor_Amplificate() + m_SelContract.m_dbSellPoint * (decimal)m_SelContract.GetFactor_Amplificate() + m_SelContract.m_dbSLPoint;
                    // The zhiying minimum subtracts m_dbSPPoint instead and takes the absolute
                    // value: with the same 20 + 30 and SP 5 it is |50 - 5| = 45, and with SP 80 it
                    // is |50 - 80| = 30.
                    this.nud_sj_open_zhiying.Tag = Math.Abs(m_SelContract.m_dbBuyPoint * (decimal)m_SelContract.GetFactor_Amplificate() +  m_SelContract.m_dbSellPoint * (decimal)m_SelContract.GetFactor_Amplificate() - m_SelContract.m_dbSPPoint);

                    // Each box starts at its minimum; the assignments raise ValueChanged, which
                    // reaches UpdateZhiSunZhiYing_sj_open for the colour check.
                    this.nud_sj_open_zhisun.Value = (decimal)this.nud_sj_open_zhisun.Tag;
                    this.nud_sj_open_zhiying.Value = (decimal)this.nud_sj_open_zhiying.Tag;

                    // The condition labels show the same minimums rounded to the box's
                    // DecimalPlaces. The designer leaves these at 0, so a minimum of 55.5 reads 56
                    // with AwayFromZero.
                    this.l_sj_open_zhisun_condition.Text = string.Format("距离建仓价位 >= {0}", decimal.Round((decimal)this.nud_sj_open_zhisun.Tag, this.nud_sj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero));
                    this.l_sj_open_zhiying_condition.Text = string.Format("距离建仓价位 >= {0}", decimal.Round((decimal)this.nud_sj_open_zhiying.Tag, this.nud_sj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero));
                }
                //平仓
                else if (EditOrderType == enEditOrderType.SJ_Close)
                {
                    this.l_sj_close_buy.Text = 0.ToString(format);
                    this.l_sj_close_sell.Text = 0.ToString(format);

                    // Same cap as the open panel: the smaller of 100000 and m_dbMarketTradePoint.
                    decimal maxvalue = this.nud_sj_close_pointqty.Maximum;
                    if (m_SelContract.m_dbMarketTradePoint < maxvalue)
                    {
                        maxvalue = m_SelContract.m_dbMarketTradePoint;
                    }
                    this.nud_sj_close_pointqty.Value = maxvalue;
                }
                //指价建仓
                else if (EditOrderType == enEditOrderType.XJ_Open)
                {
                    // The limit-price box restarts at zero, and m_dbLimitPrice is reset with it.
                    // Increment comes from GetFactor_Narrow and DecimalPlaces from m_iScale, so
                    // the arrows move by the contract's price step at its precision.
                    this.nud_xj_open_limitprice.Value = 0;
                    m_dbLimitPrice = -1;
                    this.nud_xj_open_limitprice.Increment = m_SelContract.GetFactor_Narrow();
                    this.nud_xj_open_limitprice.DecimalPlaces = m_SelContract.m_iScale;

                    // Both stop boxes restart at zero; GetOrder_XJOpen reads them only when the
                    // matching checkbox is checked.
                    this.nud_xj_open_zhisun.Value = 0;
                    this.nud_xj_open_zhisun.Increment = m_SelContract.GetFactor_Narrow();
                    this.nud_xj_open_zhisun.DecimalPlaces = m_SelContract.m_iScale;
                    this.nud_xj_open_zhiying.Value = 0;
                    this.nud_xj_open_zhiying.Increment = m_SelContract.GetFactor_Narrow();
                    this.nud_xj_open_zhiying.DecimalPlaces = m_SelContract.m_iScale;

                    this.l_xj_open_zhisun.Text = 0.ToString(format);
                    this.l_xj_open_zhiying.Text = 0.ToString(format);

                    this.l_xj_open_buy.Text = 0.ToString(format);
                    this.l_xj_open_sell.Text = 0.ToString(format);

                    // The band text is rebuilt by RefreshAskBidPrice once a quote is available.
                    this.l_limitprice_notice.Text = "";
                }
            }
        }

        private void RefreshAskBidPrice(Quote qoute)
        {
            try
            {
                // A null argument asks for a full refresh from the cached global quote; a non-null
                // quote is a push and is applied only when its id matches the selected contract.
                // In both cases the quote is stored on m_SelContract, whose GetCur*Price_sz
                // methods then read it.
                if (m_SelContract != null)
                {
                    bool refeshPrice = false;
                    if (qoute == null)
                    {
                        // When no cached quote exists yet, nothing is refreshed and the labels
                        // keep the zeros FormatControlDic wrote.
                        Quote oQuote = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                        if (oQuote != null)
                        {
                            m_SelContract.QuoteInfo = oQuote;
                            refeshPrice = true;
                        }
                    }
                    else if (qoute.id == m_SelContract.m_lId)
                    {
                        m_SelContract.QuoteInfo = qoute;
                        refeshPrice = true;
                    }

                    if (refeshPrice)
                    {
                        if (EditOrderType == enEditOrderType.SJ_Open)
                        {
                            this.l_sj_open_buy.Text = m_SelContract.GetCurBuyPrice_sz();
                            this.l_sj_open_sell.Text = m_SelContract.GetCurSellPrice_sz();
                            // The margin and reference stop labels depend on the current price, so
                            // they are recomputed on every accepted quote.
                            l_sj_open_margin.Text = CalcMarginValue_sj_open();

                            UpdateZhiSunZhiYing_sj_open(null);
                        }
                        else if (EditOrderType == enEditOrderType.SJ_Close)
                        {
                            this.l_sj_close_buy.Text = m_SelContract.GetCurBuyPrice_sz();
                            this.l_sj_close_sell.Text = m_SelContract.GetCurSellPrice_sz();
                        }
                        else if (EditOrderType == enEditOrderType.XJ_Open)
                        {
                            string format = string.Format("f{0}", m_SelContract.m_iScale);

                            // Only the full-refresh path resets the limit inputs and disables the
                            // two stop checkboxes; pushes leave the user's limit price alone and
                            // only move the band below.
                            if (qoute == null)
                            {
                                this.nud_xj_open_limitprice.Value = 0;
                                m_dbLimitPrice = -1;
                                this.nud_xj_open_limitprice.Increment = m_SelContract.GetFactor_Narrow();
                                this.nud_xj_open_limitprice.DecimalPlaces = m_SelContract.m_iScale;

                                this.nud_xj_open_zhisun.Value = 0;
                                this.nud_xj_open_zhisun.Increment = m_SelContract.GetFactor_Narrow();
                                this.nud_xj_open_zhisun.DecimalPlaces = m_SelContract.m_iScale;
                                this.nud_xj_open_zhiying.Value = 0;
                                this.nud_xj_open_zhiying.Increment = m_SelContract.GetFactor_Narrow();
                                this.nud_xj_open_zhiying.DecimalPlaces = m_SelContract.m_iScale;
                          
                                this.l_xj_open_zhisun.Text = 0.ToString(format);
                                this.l_xj_open_zhiying.Text = 0.ToString(format);

                                this.l_xj_open_buy.Text = 0.ToString(format);
                                this.l_xj_open_sell.Text = 0.ToString(format);
                                
                                this.l_limitprice_notice.Text = "";

                                // The stop checkboxes stay disabled until
                                // nud_xj_open_limitprice_MouseDown enables them.
                                this.cb_xj_open_zhisun.Checked = false;
                                this.cb_xj_open_zhisun.Enabled = false;
                                this.cb_xj_open_zhiying.Checked = false;
                                this.cb_xj_open_zhiying.Enabled = false;
                            }

                            // The band is built from the formatted price strings;
                            // Convert.ToDecimal throws on text it cannot parse, and the catch logs
                            // it, leaving the previous band in place.
                            decimal buyPrice = Convert.ToDecimal(m_SelContract.GetCurBuyPrice_sz());
                            decimal sellPrice = Convert.ToDecimal(m_SelContract.GetCurSellPrice_sz());
                            // l_xj_open_buy receives AddLimitPrice of the buy price and
                            // l_xj_open_sell receives SubLimitPrice of the sell price, both in the
                            // contract's format. CompleteData_XJOpen and the limit-price MouseDown
                            // handler parse these two labels back, so they hold the band ends
                            // rather than the raw quotes.
                            string limit_buy_high_tmp = m_SelContract.AddLimitPrice(buyPrice).ToString(format);
                            string limit_sell_low_tmp = m_SelContract.SubLimitPrice(sellPrice).ToString(format);

                            l_xj_open_buy.Text = limit_buy_high_tmp;
                            l_xj_open_sell.Text = limit_sell_low_tmp;

                            l_limitprice_notice.Text = string.Format(HSLanguage.GetString("key_order_editform_errnotice6", "指价在({0}-{1})区间之外"), limit_sell_low_tmp, limit_buy_high_tmp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitMaxQty(out decimal maxSell, out decimal maxBuy, out decimal minSell, out decimal minBuy)
        {
            maxSell = 0;
            maxBuy = 0;
            minSell = 0;
            minBuy = 0;
            // Computes reference ranges for both directions at once: the remaining room is the
            // side's maximum quantity minus the amount already open from GetBidAskQty_Open, capped
            // at m_dbMaxQty. With m_dbBuyMaxQty 100, 30 open and m_dbMaxQty 50, the buy maximum is
            // min(70, 50) = 50. A room or minimum of zero or less turns both ends of that side
            // into 0.
            decimal oldBidAskQty_buy = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);
            decimal maxQty = m_SelContract.m_dbBuyMaxQty - oldBidAskQty_buy;
            if (maxQty > m_SelContract.m_dbMaxQty)
            {
                maxQty = m_SelContract.m_dbMaxQty;
            }
            decimal minQty = m_SelContract.m_dbMinQty;
            decimal stepUnit_p = m_SelContract.m_dbStepUnit;
            if (maxQty <= 0 || minQty <= 0)
            {
                maxQty = 0;
                minQty = 0;
            }
            maxBuy = maxQty;
            minBuy = minQty;
            decimal oldBidAskQty_sell = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);
            maxQty = m_SelContract.m_dbSellMaxQty - oldBidAskQty_sell;
            if (maxQty > m_SelContract.m_dbMaxQty)
            {
                maxQty = m_SelContract.m_dbMaxQty;
            }
            minQty = m_SelContract.m_dbMinQty;
            if (maxQty <= 0 || minQty <= 0)
            {
                maxQty = 0;
                minQty = 0;
            }
            maxSell = maxQty;
            minSell = minQty;
            // The label lists the sell range before the buy range.
            l_buy_sell_Msg.Text = string.Format("参考(卖：{0}-{1} 买：{2}-{3})", minSell, maxSell, minBuy, maxBuy);
            // These Tags feed b_max_buy_Click and b_max_sell_Click, which cast them to decimal, so
            // this method must have run before either button is clicked.
            b_max_buy.Tag = maxBuy;
            b_max_sell.Tag = maxSell;
            // The combined range spans both directions, so buy 1-50 and sell 1-20 give 1-50.
            // RefreshQty resets nud_qty right after calling this, so there only the label and Tags
            // remain, while the open-direction handlers that call it alone keep this wider range.
            nud_qty.Minimum = Math.Min(minSell, minBuy);
            nud_qty.Maximum = Math.Max(maxBuy, maxSell);
            nud_qty.Increment = stepUnit_p;
        }

        /// <summary>
        /// 刷新数量
        /// </summary>
        /// <param name="type">单据类型</param>
        private void RefreshQty(enEditOrderType type)
        {
            try
            {
                if (m_SelContract != null)
                {
                    decimal maxSell, maxBuy, minSell, minBuy;
                    // InitMaxQty refreshes the reference label and max-button Tags; the
                    // per-direction range below then replaces its nud_qty settings.
                    InitMaxQty(out maxSell, out maxBuy, out minSell, out minBuy);
                    l_qtydescript.Text = "";
                    // Minimum, Maximum and Increment go to 0 first, clearing the previous
                    // contract's range; NumericUpDown keeps Value inside Minimum and Maximum, so
                    // Value drops to 0 here.
                    nud_qty.Minimum = 0;
                    nud_qty.Maximum = 0;
                    nud_qty.Increment = 0;
                    decimal dbMinQty = 0;
                    decimal dbMaxQty = 0;
                    decimal dbUnit = 0;
                    if (type == enEditOrderType.SJ_Open)
                    {
                        if (rb_sj_open_sell.Checked || rb_sj_open_buy.Checked)
                        {
                            string tipsinfo = string.Empty;
                            if (rb_sj_open_buy.Checked)
                            {
                                // Open room on the buy side: m_dbBuyMaxQty less the quantity
                                // already open, capped at m_dbMaxQty. With 100, 30 and 50 the cap
                                // gives 50.
                                decimal oldBidAskQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);

                                decimal dbavaQty = m_SelContract.m_dbBuyMaxQty - oldBidAskQty;
                                if (dbavaQty > m_SelContract.m_dbMaxQty)
                                {
                                    dbavaQty = m_SelContract.m_dbMaxQty;
                                }
                                // dbMaxQty is taken before the zero check below, which zeroes only
                                // the values shown in the tip text.
                                dbMaxQty = dbavaQty;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbavaQty <= 0 || dbMinQty <= 0)
                                {
                                    dbavaQty = 0;
                                    dbMinQty = 0;
                                }
                                tipsinfo = string.Format("(可填范围:{0}-{1})", dbMinQty, dbavaQty);
                            }
                            else if (rb_sj_open_sell.Checked)
                            {
                                decimal oldBidAskQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);

                                decimal dbavaQty = m_SelContract.m_dbSellMaxQty - oldBidAskQty;
                                if (dbavaQty > m_SelContract.m_dbMaxQty)
                                {
                                    dbavaQty = m_SelContract.m_dbMaxQty;
                                }
                                dbMaxQty = dbavaQty;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbavaQty <= 0 || dbMinQty <= 0)
                                {
                                    dbavaQty = 0;
                                    dbMinQty = 0;
                                }
                                tipsinfo = string.Format("(可填范围:{0}-{1})", dbMinQty, dbavaQty);
                            }

                            this.l_qtydescript.Text = tipsinfo;
                        }

                        this.nud_qty.Minimum = dbMinQty;
                        this.nud_qty.Maximum = dbMaxQty;
                        this.nud_qty.Increment = dbUnit;

                        // The global default quantity is clamped into the range: a default of 5
                        // with a range of 1-3 gives 3, and with a range of 10-20 gives 10.
                        decimal dbValue = GlobalInfo.g_dbDefaultOpenOrderQty;
                        if (dbValue < dbMinQty)
                        {
                            dbValue = dbMinQty;
                        }
                        if (dbValue > dbMaxQty)
                        {
                            dbValue = dbMaxQty;
                        }
                        this.nud_qty.Value = dbValue;

                        // Passing null skips the colour checks and only rebuilds the reference
                        // stop prices for the new direction.
                        this.UpdateZhiSunZhiYing_sj_open(null);
                    }
                    else if (type == enEditOrderType.SJ_Close)
                    {
                        if (rb_sj_close_sell.Checked || rb_sj_close_buy.Checked)
                        {
                            string tipsinfo = string.Empty;
                            if (rb_sj_close_buy.Checked)
                            {
                                // Closing works on the opposite holding: the buy radio takes its
                                // maximum from GetBidAskQty_Close(Sell), and the sell radio takes
                                // it from GetBidAskQty_Close(Buy).
                                decimal buyValue = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Buy);
                                decimal sellValue = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Sell);
                                dbMaxQty = sellValue;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbMaxQty <= 0)
                                {
                                    tipsinfo = string.Format("(可填范围:{0}-{1})", 0, 0);
                                }
                                else
                                {
                                    tipsinfo = string.Format("(可填范围:{0}-{1})", m_SelContract.m_dbMinQty, dbMaxQty);
                                }
                                // Zeroing nup_fanshou_qty first clears the previous range before
                                // the new Minimum and Maximum are applied.
                                nup_fanshou_qty.Minimum = 0;
                                nup_fanshou_qty.Maximum = 0;
                                nup_fanshou_qty.Increment = 0;

                                // Room for the reverse open: m_dbBuyMaxQty minus
                                // GetBidAskQty_Close(Buy), capped at m_dbMaxQty and floored at 0.
                                // With 100, 40 and a cap of 50 it is 50; with 100 and 120 it is 0.
                                decimal sellavQty = m_SelContract.m_dbBuyMaxQty - buyValue;
                                if (sellavQty > m_SelContract.m_dbMaxQty)
                                {
                                    sellavQty = m_SelContract.m_dbMaxQty;
                                }
                                if (sellavQty <= 0)
                                {
                                    sellavQty = 0;
                                }
                                nup_fanshou_qty.Minimum = m_SelContract.m_dbMinQty;
                                nup_fanshou_qty.Maximum = sellavQty;
                                nup_fanshou_qty.Increment = m_SelContract.m_dbStepUnit;

                                // The reverse-open checkbox is allowed only when that room reaches
                                // m_dbMinQty; otherwise it is unchecked, and through
                                // nud_sj_backhand_CheckedChanged that also disables
                                // nup_fanshou_qty.
                                if (sellavQty < m_SelContract.m_dbMinQty || sellavQty <= 0)
                                {
                                    nud_sj_backhand.Enabled = false;
                                    nud_sj_backhand.Checked = false;
                                }
                                else
                                {
                                    nud_sj_backhand.Enabled = true;
                                }
                            }
                            else if (rb_sj_close_sell.Checked)
                            {
                                decimal buyValue = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Buy);
                                decimal sellValue = m_SelContract.GetBidAskQty_Close(enBuyOrSellType.Sell);

                                dbMaxQty = buyValue;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbMaxQty <= 0)
                                {
                                    tipsinfo = string.Format("(可填范围:{0}-{1})", 0, 0);
                                }
                                else
                                {
                                    tipsinfo = string.Format("(可填范围:{0}-{1})", m_SelContract.m_dbMinQty, dbMaxQty);
                                }

                                nup_fanshou_qty.Minimum = 0;
                                nup_fanshou_qty.Maximum = 0;
                                nup_fanshou_qty.Increment = 0;

                                // Mirror of the buy case on the sell side: m_dbSellMaxQty minus
                                // GetBidAskQty_Close(Sell), with the same cap, floor and checkbox
                                // rule.
                                decimal buyavQty = m_SelContract.m_dbSellMaxQty - sellValue;
                                if (buyavQty > m_SelContract.m_dbMaxQty)
                                {
                                    buyavQty = m_SelContract.m_dbMaxQty;
                                }
                                if (buyavQty <= 0)
                                {
                                    buyavQty = 0;
                                }
                                nup_fanshou_qty.Minimum = m_SelContract.m_dbMinQty;
                                nup_fanshou_qty.Maximum = buyavQty;
                                nup_fanshou_qty.Increment = m_SelContract.m_dbStepUnit;

                                if (buyavQty < m_SelContract.m_dbMinQty || buyavQty <= 0)
                                {
                                    nud_sj_backhand.Enabled = false;
                                    nud_sj_backhand.Checked = false;
                                }
                                else
                                {
                                    nud_sj_backhand.Enabled = true;
                                }
                            }

                            this.l_qtydescript.Text = tipsinfo;
                        }

                        this.nud_qty.Minimum = dbMinQty;
                        this.nud_qty.Maximum = dbMaxQty;
                        this.nud_qty.Increment = dbUnit;
                        // A close defaults to the whole closable amount instead of the global
                        // default quantity used by the open types.
                        this.nud_qty.Value = dbMaxQty;
                    }
                    else if (type == enEditOrderType.XJ_Open)
                    {
                        if (rb_xj_open_sell.Checked || rb_xj_open_buy.Checked)
                        {
                            string tipsinfo = string.Empty;
                            if (rb_xj_open_buy.Checked)
                            {
                                decimal oldBidAskQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);

                                decimal dbavaQty = m_SelContract.m_dbBuyMaxQty - oldBidAskQty;
                                if (dbavaQty > m_SelContract.m_dbMaxQty)
                                {
                                    dbavaQty = m_SelContract.m_dbMaxQty;
                                }
                                dbMaxQty = dbavaQty;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbavaQty <= 0 || dbMinQty <= 0)
                                {
                                    dbavaQty = 0;
                                    dbMinQty = 0;
                                }
                                tipsinfo = string.Format("(可填范围:{0}-{1})", dbMinQty, dbavaQty);
                            }
                            else if (rb_xj_open_sell.Checked)
                            {
                                decimal oldBidAskQty = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);

                                decimal dbavaQty = m_SelContract.m_dbSellMaxQty - oldBidAskQty;
                                if (dbavaQty > m_SelContract.m_dbMaxQty)
                                {
                                    dbavaQty = m_SelContract.m_dbMaxQty;
                                }
                                dbMaxQty = dbavaQty;
                                dbMinQty = m_SelContract.m_dbMinQty;
                                dbUnit = m_SelContract.m_dbStepUnit;
                                if (dbavaQty <= 0 || dbMinQty <= 0)
                                {
                                    dbavaQty = 0;
                                    dbMinQty = 0;
                                }
                                tipsinfo = string.Format("(可填范围:{0}-{1})", dbMinQty, dbavaQty);
                            }

                            this.l_qtydescript.Text = tipsinfo;

                            // For a buy the zhisun limit lies below and zhiying above, hence <=
                            // and >=; a sell flips both signs.
                            if (rb_xj_open_buy.Checked)
                            {
                                this.l_xj_open_condition_zhisun.Text = "<=";
                                this.l_xj_open_condition_zhiying.Text = ">=";

                                // Reference stops are computed only once a positive limit price is
                                // entered. The limit price is first turned into the opposite-side
                                // price by GetSellPriceByBuyPrice, whose string result is parsed;
                                // a failed parse leaves 0 as the base.
                                decimal limitPrice = decimal.Round(nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                                if (limitPrice > 0)
                                {
                                    decimal dbPrice = 0;
                                    decimal.TryParse(m_SelContract.GetSellPriceByBuyPrice(limitPrice), out dbPrice);
                                    this.l_xj_open_zhisun.Text = m_SelContract.SubSLPrice(dbPrice).ToString();
                                    this.l_xj_open_zhiying.Text = m_SelContract.AddSPPrice(dbPrice).ToString();
                                }
                            }
                            else if (rb_xj_open_sell.Checked)
                            {
                                this.l_xj_open_condition_zhisun.Text = ">=";
                                this.l_xj_open_condition_zhiying.Text = "<=";

                                decimal limitPrice = decimal.Round(nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                                if (limitPrice > 0)
                                {
                                    decimal dbPrice = 0;
                                    decimal.TryParse(m_SelContract.GetBuyPriceBySellPrice(limitPrice), out dbPrice);
                                    this.l_xj_open_zhisun.Text = m_SelContract.AddSLPrice(dbPrice).ToString();
                                    this.l_xj_open_zhiying.Text = m_SelContract.SubSPPrice(dbPrice).ToString();
                                }
                            }

                            // With a stop checkbox on, its box follows the new limit price; unlike
                            // the labels above, the box is derived from the rounded limit price
                            // directly, without the opposite-side conversion.
                            if (cb_xj_open_zhisun.Checked)
                            {
                                if (rb_xj_open_buy.Checked)
                                {
                                    nud_xj_open_zhisun.Value = m_SelContract.SubSLPrice(decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero));
                                }
                                else if (rb_xj_open_sell.Checked)
                                {
                                    nud_xj_open_zhisun.Value = m_SelContract.AddSLPrice(decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero));
                                }
                            }
                            if (cb_xj_open_zhiying.Checked)
                            {
                                if (rb_xj_open_buy.Checked)
                                {
                                    nud_xj_open_zhiying.Value = m_SelContract.AddSPPrice(decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero));
                                }
                                else if (rb_xj_open_sell.Checked)
                                {
                                    nud_xj_open_zhiying.Value = m_SelContract.SubSPPrice(decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero));
                                }
                            }
                        }

                        nud_qty.Minimum = dbMinQty;
                        nud_qty.Maximum = dbMaxQty;
                        nud_qty.Increment = dbUnit;

                        decimal dbValue = GlobalInfo.g_dbDefaultOpenOrderQty;
                        if (dbValue < dbMinQty)
                        {
                            dbValue = dbMinQty;
                        }
                        if (dbValue > dbMaxQty)
                        {
                            dbValue = dbMaxQty;
                        }
                        nud_qty.Value = dbValue;

                    }
                    // Both quantity boxes show as many decimals as the contract's quantity
                    // precision, applied after the values are set.
                    this.nud_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                    this.nup_fanshou_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }



        private void cb_ordertype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A repeat of the current index is skipped, so rebinding or reselecting the same
                // type does not rebuild the panel.
                if (cb_ordertype.SelectedIndex >= 0 && cb_ordertype.SelectedIndex != m_iOrderTypeSelIndex)
                {
                    this.gb_ordertype.Text = cb_ordertype.Text;
                    // Quote pushes are ignored until the rebuild below finishes, so MsgResponse
                    // does not write prices into a panel that is being reset.
                    m_bIsAcceptQuote = false;

                    KeyValuePair<int, string> item = (KeyValuePair<int, string>)cb_ordertype.SelectedItem;
                    if (item.Key == 0)
                    {
                        EditOrderType = enEditOrderType.SJ_Open;
                        // The designer places the inactive panels to the right of the group box,
                        // at x 322, 649 and 1000; moving the chosen one to (3, 17) brings it into
                        // view, and Visible hides the others.
                        this.panel_sj_open.Location = new Point(3, 17);
                        this.panel_sj_open.Visible = true;
                        this.panel_sj_close.Visible = false;
                        this.panel_xj_open.Visible = false;
                        // A direction is picked when none is, defaulting to sell, so RefreshQty
                        // has a side to size.
                        if (!rb_sj_open_buy.Checked && !rb_sj_open_sell.Checked)
                        {
                            rb_sj_open_sell.Checked = true;
                        }
                    }
                    else if (item.Key == 1)
                    {
                        EditOrderType = enEditOrderType.SJ_Close;
                        this.panel_sj_close.Location = new Point(3, 17);
                        this.panel_sj_open.Visible = false;
                        this.panel_sj_close.Visible = true;
                        this.panel_xj_open.Visible = false;
                        if (!rb_sj_close_buy.Checked && !rb_sj_close_sell.Checked)
                        {
                            rb_sj_close_sell.Checked = true;
                        }
                    }
                    else if(item.Key == 2)
                    {
                        EditOrderType = enEditOrderType.XJ_Open;
                        this.panel_xj_open.Location = new Point(3, 17);
                        this.panel_sj_open.Visible = false;
                        this.panel_sj_close.Visible = false;
                        this.panel_xj_open.Visible = true;
                        if (!rb_xj_open_buy.Checked && !rb_xj_open_sell.Checked)
                        {
                            rb_xj_open_sell.Checked = true;
                        }
                    }

                    // The order is quantities first, then FormatControlDic, then the price
                    // refresh; FormatControlDic writes zeros into the price labels, so
                    // RefreshAskBidPrice has to follow it.
                    RefreshQty(EditOrderType);

                    this.FormatControlDic();
                    RefreshAskBidPrice(null);
                    m_bIsAcceptQuote = true;
                    m_iOrderTypeSelIndex = cb_ordertype.SelectedIndex;
                    l_errnotice.Text = "";
                }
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
                if (cb_contract.SelectedIndex >= 0 && cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    // Quotes are paused while the counterparty list is rebuilt, since that rebuild
                    // runs the counterparty handler, which replaces m_SelContract.
                    m_bIsAcceptQuote = false;
                    InitTradeRival();
                    m_bIsAcceptQuote = true;
                    m_iContractSelIndex = cb_contract.SelectedIndex;
                    l_errnotice.Text = "";
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }
        private void cb_traderival_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds everything that depends on the contract and counterparty pair. The guard
            // also requires a contract selection because cb_contract.SelectedItem is cast below
            // without a null check.
            if (cb_traderival.SelectedIndex >= 0 && 
                    m_iTradeRivalSelIndex != cb_traderival.SelectedIndex
                    && cb_contract.SelectedIndex >= 0) 
            {
                m_bIsAcceptQuote = false;
                KeyValuePair<long, string> item1 = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                KeyValuePair<long, string> item2 = (KeyValuePair<long, string>)cb_traderival.SelectedItem;
                // The lookup uses both the contract id and the counterparty id; m_SelContract is
                // the one object the refresh, validation and order-building methods read from.
                m_SelContract = GlobalInfo.g_oContractList.GetLock(item1.Key, item2.Key);

                if (GlobalInfo.g_bShowQuoteTick)
                {
                    bool bNeedQueryHist = true;
                    // The chart receives m_SelContract.Copy(); when it reports that history is
                    // needed, 200 past ticks are requested through GetHisTickQuoteData.
                    qtc_tick.InitTickChart(m_SelContract.Copy(), out bNeedQueryHist);
                    if (bNeedQueryHist)
                    {
                        GetHisTickQuoteData(m_SelContract.m_lId);
                    }
                }   

                RefreshQty(EditOrderType);

                this.FormatControlDic();
                RefreshAskBidPrice(null);
                m_iTradeRivalSelIndex = cb_traderival.SelectedIndex;
                l_errnotice.Text = "";
                m_bIsAcceptQuote = true;
            }
        }

        private void l_sj_open_bid_Click(object sender, EventArgs e)
        {
            // Clicking a price label selects its direction: buy label to buy radio and sell label
            // to sell radio, the same pairing in all three panels.
            this.rb_sj_open_buy.Checked = true;
        }

        private void l_sj_open_ask_Click(object sender, EventArgs e)
        {
            this.rb_sj_open_sell.Checked = true;
        }

        private void l_sj_close_bid_Click(object sender, EventArgs e)
        {
            this.rb_sj_close_buy.Checked = true;
        }

        private void l_sj_close_ask_Click(object sender, EventArgs e)
        {
            this.rb_sj_close_sell.Checked = true;
        }

        private void l_xj_open_bid_Click(object sender, EventArgs e)
        {
            this.rb_xj_open_buy.Checked = true;
        }

        private void l_xj_open_ask_Click(object sender, EventArgs e)
        {
            this.rb_xj_open_sell.Checked = true;
        }

        private void rb_sj_open_bid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs when the radio is checked and when it is unchecked. Unlike the close and
                // limit panels it does not call RefreshQty, so switching the open direction keeps
                // the current nud_qty range and reruns InitMaxQty only when m_ButtonFlag is set.
                this.l_sj_open_buy.TextAlign = ContentAlignment.MiddleCenter;
                this.l_sj_open_sell.TextAlign = ContentAlignment.MiddleCenter;
                if (m_ButtonFlag) 
                {
                    m_ButtonFlag = false;
                    decimal maxSell, maxBuy, minSell, minBuy;
                    InitMaxQty(out maxSell, out maxBuy, out minSell, out minBuy);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void rb_sj_open_ask_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as the buy handler; whichever of the two runs first for a switch consumes
                // m_ButtonFlag.
                this.l_sj_open_sell.TextAlign = ContentAlignment.MiddleCenter;
                this.l_sj_open_buy.TextAlign = ContentAlignment.MiddleCenter;
                if (m_ButtonFlag) 
                {
                    m_ButtonFlag = false;
                    decimal maxSell, maxBuy, minSell, minBuy;
                    InitMaxQty(out maxSell, out maxBuy, out minSell, out minBuy);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void rb_sj_close_bid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                // Each close-direction change rebuilds the close quantities, because the closable
                // amount and reverse-open room differ by side. The event fires for the radio being
                // unchecked too, so one switch runs RefreshQty twice, the second time with the
                // final state.
                this.l_sj_close_buy.TextAlign = ContentAlignment.MiddleCenter;
                this.l_sj_close_sell.TextAlign = ContentAlignment.MiddleCenter;
                RefreshQty(EditOrderType);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void rb_sj_close_ask_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                this.l_sj_close_sell.TextAlign = ContentAlignment.MiddleCenter;
                this.l_sj_close_buy.TextAlign = ContentAlignment.MiddleCenter;
                RefreshQty(EditOrderType);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void rb_xj_open_bid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the newly checked side updates the max button and the submit button's
                // colour and text; RefreshQty then runs for both the unchecked and the checked
                // event.
                if (rb_xj_open_buy.Checked)
                {
                    b_max_sell.Visible = false;
                    b_max_buy.Visible = true;
                    // The buy button takes the sell button's spot, so the single visible max
                    // button sits in the same place for either direction.
                    b_max_buy.Location = b_max_sell.Location;
                    b_xj_open_Buy.BackColor = Color.FromArgb(192, 255, 255);
                    b_xj_open_Buy.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_buy", "买入");
                }
                this.l_xj_open_buy.TextAlign = ContentAlignment.MiddleCenter;
                this.l_xj_open_sell.TextAlign = ContentAlignment.MiddleCenter;
                RefreshQty(EditOrderType);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void rb_xj_open_ask_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rb_xj_open_sell.Checked)
                {
                    b_max_sell.Visible = true;
                    b_max_buy.Visible = false;
                    b_xj_open_Buy.BackColor = Color.FromArgb(255, 128, 128);
                    b_xj_open_Buy.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_sell", "卖出");
                }
                this.l_xj_open_sell.TextAlign = ContentAlignment.MiddleCenter;
                this.l_xj_open_buy.TextAlign = ContentAlignment.MiddleCenter;
                RefreshQty(EditOrderType);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_sj_open_point_CheckedChanged(object sender, EventArgs e)
        {
            this.nud_sj_open_pointqty.Enabled = cb_sj_open_point.Checked;
        }

        private void cb_sj_close_point_CheckedChanged(object sender, EventArgs e)
        {
            this.nud_sj_close_pointqty.Enabled = cb_sj_close_point.Checked;
        }

        private void nud_sj_backhand_CheckedChanged(object sender, EventArgs e)
        {
            // nup_fanshou_qty is editable only while reverse open is checked; CompleteData_SJClose
            // and GetOrder_SJClose also read it only then.
            this.nup_fanshou_qty.Enabled = this.nud_sj_backhand.Checked;
        }


        private void cb_xj_open_zhisun_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking seeds the box from the reference label computed from the limit price;
                // text that does not parse gives 0, which CompleteData_XJOpen then refuses.
                this.nud_xj_open_zhisun.Enabled = this.cb_xj_open_zhisun.Checked;
                if (this.cb_xj_open_zhisun.Checked)
                {
                    decimal dbzhisun = 0;
                    decimal.TryParse(l_xj_open_zhisun.Text, out dbzhisun);
                    this.nud_xj_open_zhisun.Value = dbzhisun;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_xj_open_zhiying_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as the zhisun box, seeded from the zhiying reference label.
                this.nud_xj_open_zhiying.Enabled = this.cb_xj_open_zhiying.Checked;
                if (this.cb_xj_open_zhiying.Checked)
                {
                    decimal dbzhiying = 0;
                    decimal.TryParse(l_xj_open_zhiying.Text, out dbzhiying);
                    this.nud_xj_open_zhiying.Value = dbzhiying;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_xj_open_limitprice_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Lets the user jump across the refused band. At 0 the box takes the lower band
                // end from l_xj_open_sell; at exactly one Increment it takes the upper end from
                // l_xj_open_buy. One step above the lower end jumps to the upper end, and one step
                // below the upper end jumps to the lower end. With ends 99.50 and 100.50 and a
                // step of 0.01, 99.51 becomes 100.50 and 100.49 becomes 99.50; any other value
                // stays.
                decimal dbcurValue = decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);

                if (dbcurValue == 0)
                {
                    decimal dbsellclose = 0;
                    decimal.TryParse(l_xj_open_sell.Text, out dbsellclose);
                    this.nud_xj_open_limitprice.Value = dbsellclose;
                }
                else if (dbcurValue == this.nud_xj_open_limitprice.Increment)
                {
                    decimal dbbuyclose = 0;
                    decimal.TryParse(l_xj_open_buy.Text, out dbbuyclose);
                    this.nud_xj_open_limitprice.Value = dbbuyclose;
                }
                else
                {
                    decimal dbsellclose = 0;
                    decimal.TryParse(l_xj_open_sell.Text, out dbsellclose);

                    decimal dbbuyclose = 0;
                    decimal.TryParse(l_xj_open_buy.Text, out dbbuyclose);

                    if (dbcurValue == dbsellclose + this.nud_xj_open_limitprice.Increment)
                    {
                        this.nud_xj_open_limitprice.Value = dbbuyclose;
                    }
                    else if (dbcurValue == dbbuyclose - this.nud_xj_open_limitprice.Increment)
                    {
                        this.nud_xj_open_limitprice.Value = dbsellclose;
                    }
                }


                // The stop checkboxes become usable only after this handler has run; each full
                // refresh in RefreshAskBidPrice disables them again.
                this.cb_xj_open_zhisun.Enabled = true;
                this.cb_xj_open_zhiying.Enabled = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void SetPanleEnable(bool flag)
        {
            // panel_bottom is left out, so the confirmation checkbox stays usable while a
            // submission is pending.
            this.panel_sj_open.Enabled = flag;
            this.panel_sj_close.Enabled = flag;
            this.panel_head.Enabled = flag;
            this.panel_qty.Enabled = flag;
            this.panel_xj_open.Enabled = flag;
        }

        private Dictionary<string, object> TransClassToDir(OrderInfo info)
        {
            Dictionary<string, object> dir = null;
            try
            {
                // Copies the order fields into the key-value content carried by the message. A
                // null order gives null, and so does any exception; b_ok_Click treats either as a
                // failure to read the screen data.
                if (info != null)
                {
                    dir = new Dictionary<string, object>();
                    dir.Add(MyKeys.CommitOrder_fid, info.m_lDId);
                    dir.Add(MyKeys.CommitOrder_traderivalfid, info.m_lTrdeRivalFid);
                    dir.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
                    dir.Add(MyKeys.CommitOrder_holdorderid, info.m_lHoldOrderId);

                    dir.Add(MyKeys.CommitOrder_ordertype, info.m_iServiceOrderType);
                    dir.Add(MyKeys.CommitOrder_opencloseflag, info.m_iOpenCloseFlag);
                    dir.Add(MyKeys.CommitOrder_buysellflag, info.m_iBuySellFlag);
                    dir.Add(MyKeys.CommitOrder_marketprice, info.m_dbMarketPrice);
                    dir.Add(MyKeys.CommitOrder_orderprice, info.m_dbOrderPrice);

                    dir.Add(MyKeys.CommitOrder_slprice, info.m_dbSLPrice);
                    dir.Add(MyKeys.CommitOrder_tpprice, info.m_dbSPPrice);

                    dir.Add(MyKeys.CommitOrder_qty, info.m_dbQty);

                    dir.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);

                    dir.Add(MyKeys.CommitOrder_point, info.m_iPointQty);
                    dir.Add(MyKeys.CommitOrder_backhandqty, info.m_dbBackHandQty);
                }
            }
            catch (Exception ex)
            {
                dir = null;
                Program.g_HSLog.Write(ex);
            }
            return dir;
        }

        /// <summary>
        /// 执行下单操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Quotes and the submit button are frozen while the order is built, so prices
                // cannot move between validation and the read into the order and a second click
                // cannot send twice; every path that does not send turns both back on.
                m_bIsAcceptQuote = false;
                b_ok.Enabled = false;
                bool flag = false;
                // The three branches differ only in which validate and build methods they call;
                // all three send the same request sign.
                if (EditOrderType == enEditOrderType.SJ_Open)
                {
                    if (CompleteData_SJOpen())
                    {
                        OrderInfo order = GetOrder_SJOpen();
                        Dictionary<string, object> dir = TransClassToDir(order);
                        if (order != null && dir != null)
                        {
                            bool showWin = true;
                            // With pre-confirmation on, the description built by GetOrder_* is
                            // shown first, and Cancel stops the send while leaving the form open
                            // for changes.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                            {
                                if (DialogResult.Cancel == HSMessageBox.Instance().ShowDialog(180, order.m_szDescriptInfo, "单据确认"))
                                {
                                    showWin = false;
                                }
                            }
                            if (showWin)
                            {
                                HSMessageStruct msgpacket = new HSMessageStruct();
                                // 12201 is also the MsgId case in MsgResponse that handles the
                                // reply and stops the timer started below.
                                msgpacket.Sign = string.Format(GlobalInfo.g_MsgFormat, 12201, 1, GlobalInfo.g_iMsgQuantity);
                                msgpacket.Sender = m_szIdentity;
                                msgpacket.Receiver = Program.g_BizComm.ServiceIdentity;
                                msgpacket.Content = dir;
                                m_oMessageClient.Notify(msgpacket.Receiver, msgpacket.oMessageDocument);
                                flag = true;
                            }
                            // Stored for the success screen, which prints it under the success
                            // line; it is stored even when the confirmation was cancelled.
                            l_result_msg.Tag = order.m_szDescriptInfo;
                        }
                        else
                        {
                            l_errnotice.Text = "提取界面数据异常!";
                        }
                    }
                }
                else if (EditOrderType == enEditOrderType.SJ_Close)
                {
                    if (CompleteData_SJClose())
                    {
                        OrderInfo order = GetOrder_SJClose();
                        Dictionary<string, object> dir = TransClassToDir(order);
                        if (order != null && dir != null)
                        {
                            bool showWin = true;
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                            {
                                if (DialogResult.Cancel == HSMessageBox.Instance().ShowDialog(180, order.m_szDescriptInfo, "单据确认"))
                                {
                                    showWin = false;
                                }
                            }
                            if (showWin)
                            {
                                HSMessageStruct msgpacket = new HSMessageStruct();
                                msgpacket.Sign = string.Format(GlobalInfo.g_MsgFormat, 12201, 1, GlobalInfo.g_iMsgQuantity);
                                msgpacket.Sender = m_szIdentity;
                                msgpacket.Receiver = Program.g_BizComm.ServiceIdentity;
                                msgpacket.Content = dir;
                                m_oMessageClient.Notify(msgpacket.Receiver, msgpacket.oMessageDocument);
                                flag = true;
                            }
                            l_result_msg.Tag = order.m_szDescriptInfo;
                        }
                        else
                        {
                            l_errnotice.Text = "提取界面数据异常!";
                        }
                    }
                }
                else if (EditOrderType == enEditOrderType.XJ_Open)
                {
                    if (CompleteData_XJOpen())
                    {
                        OrderInfo order = GetOrder_XJOpen();
                        Dictionary<string, object> dir = TransClassToDir(order);
                        if (order != null && dir != null)
                        {
                            bool showWin = true;
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                            {
                                if (DialogResult.Cancel == HSMessageBox.Instance().ShowDialog(180, order.m_szDescriptInfo, "单据确认"))
                                {
                                    showWin = false;
                                }
                            }
                            if (showWin)
                            {
                                HSMessageStruct msgpacket = new HSMessageStruct();
                                msgpacket.Sign = string.Format(GlobalInfo.g_MsgFormat, 12201, 1, GlobalInfo.g_iMsgQuantity);
                                msgpacket.Sender = m_szIdentity;
                                msgpacket.Receiver = Program.g_BizComm.ServiceIdentity;
                                msgpacket.Content = dir;
                                m_oMessageClient.Notify(msgpacket.Receiver, msgpacket.oMessageDocument);
                                flag = true;
                            }
                            l_result_msg.Tag = order.m_szDescriptInfo;
                        }
                        else
                        {
                            l_errnotice.Text = "提取界面数据异常!";
                        }
                    }
                }

                // flag is true only after Notify has returned; the wait state then lasts until
                // MsgResponse handles 12201 or timer_Tick reaches the limit.
                if (flag)
                {
                    this.l_errnotice.Text = string.Empty;
                    l_errnotice.Visible = false;
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                    pb_status.Maximum = this.m_CommitWaitTime;
                    pb_status.Value = 1;
                    timer.Start();
                    SetPanleEnable(false);
                }
                else
                {
                    this.b_ok.Enabled = true;
                    this.m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the build or send restores the button and quotes and
                // shows a generic notice.
                this.l_errnotice.Text = "未知错误!";
                this.b_ok.Enabled = true;
                this.m_bIsAcceptQuote = true;
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 确认先下定市定市的单据
        /// </summary>
        /// <returns></returns>
        private bool CompleteData_SJOpen()
        {
            bool res = false;
            try
            {
                // Checks run in a fixed order and stop at the first failure, which writes
                // l_errnotice and moves focus to the control at fault.
                if (cb_ordertype.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择单据类型!";
                    cb_ordertype.Focus();
                    res = false;
                }
                else if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择商品类型!";
                    cb_contract.Focus();
                    res = false;
                }
                else if (!this.rb_sj_open_buy.Checked && !this.rb_sj_open_sell.Checked)
                {
                    l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice1", "请选择建仓方向!");
                    rb_sj_open_buy.Focus();
                    res = false;
                }
                else
                {
                    decimal dbOpenMax = 0;
                    // The quantity is formatted to the contract's precision and parsed back, so a
                    // value that rounds to 0 is refused like an empty one.
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out dbOpenMax);
                    if (dbOpenMax <= 0)
                    {
                        l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice2", "请选择建仓数量!");
                        this.nud_qty.Focus();
                        res = false;
                    }
                    else
                    {
                        // A checked zhisun or zhiying box must be at least the minimum distance
                        // FormatControlDic stored in its Tag; an unchecked box is not tested. A
                        // zhiying failure focuses the checkbox rather than the box.
                        if (nud_sj_open_zhisun.Tag != null && cb_sj_open_zhisun.Checked && nud_sj_open_zhisun.Value < (decimal)nud_sj_open_zhisun.Tag)
                        {
                            l_errnotice.Text = "止损距离点数设置错误!";
                            this.nud_sj_open_zhisun.Focus();
                            res = false;
                        }
                        else if (nud_sj_open_zhiying.Tag != null && cb_sj_open_zhiying.Checked && nud_sj_open_zhiying.Value < (decimal)nud_sj_open_zhiying.Tag)
                        {
                            l_errnotice.Text = "止盈距离点数设置错误!";
                            this.cb_sj_open_zhiying.Focus();
                            res = false;
                        }
                        else
                        {
                            res = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                res = false;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }

        /// <summary>
        /// 获取下市价建仓的信息
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_SJOpen()
        {
            OrderInfo res = null;
            try
            {
                OrderInfo oInfo = new OrderInfo();
                oInfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                oInfo.m_lTrdeRivalFid = this.m_SelContract.m_lTradeRivalFid;
                oInfo.m_lContractId = this.m_SelContract.m_lId;
                // m_iServiceOrderType 1 with m_iOpenCloseFlag 1 marks the market open order; the
                // close builder sets 1 and 2 and the limit builder sets 2 and 1.
                oInfo.m_iServiceOrderType = 1;
                oInfo.m_iOpenCloseFlag = 1;
                decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out oInfo.m_dbQty);
                

                // The request time is local time shifted by g_dbServerTimeDelay seconds, formatted
                // to whole seconds; with a delay of -3 and a local time of 10:00:05 the time part
                // reads 10:00:02.
                oInfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");


                oInfo.m_szDescriptInfo = string.Format("单据类型：{0}\r\n商品：{1}\r\n数量：{2}\r\n",
                   cb_ordertype.Text, cb_contract.Text, m_SelContract.FormatQty(nud_qty.Value));

                // Buy flag 1 takes the current buy price string and sell flag 2 the sell price; a
                // string that does not parse leaves the price at 0.
                if (this.rb_sj_open_buy.Checked)
                {
                    oInfo.m_iBuySellFlag = 1;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_buy", "方向：买入") + "\r\n";
                }
                else if (this.rb_sj_open_sell.Checked)
                {
                    oInfo.m_iBuySellFlag = 2;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_sell", "方向：卖出") + "\r\n";
                }
                // A market order's order price is the market price just read.
                oInfo.m_dbOrderPrice = oInfo.m_dbMarketPrice;
                oInfo.m_szDescriptInfo += string.Format("价格：{0}\r\n", oInfo.m_dbOrderPrice);


                // m_iPointQty keeps its default unless the point checkbox is on.
                if (this.cb_sj_open_point.Checked)
                {
                    int.TryParse(nud_sj_open_pointqty.Value.ToString(), out oInfo.m_iPointQty);
                }

                //止损 止盈价
                if (cb_sj_open_zhisun.Checked)
                {
                    // The boxes hold the distances checked in CompleteData_SJOpen; the rounded
                    // values go into m_dbSLPrice and m_dbSPPrice only for checked boxes.
                    oInfo.m_dbSLPrice = decimal.Round(this.nud_sj_open_zhisun.Value, this.nud_sj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero); 
                }
                if (cb_sj_open_zhiying.Checked)
                {
                    oInfo.m_dbSPPrice = decimal.Round(this.nud_sj_open_zhiying.Value, this.nud_sj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero); 
                }

                res = oInfo;
            }
            catch (Exception ex)
            {
                res = null;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }

        /// <summary>
        /// 确认先下定市平仓的单据
        /// </summary>
        /// <returns></returns>
        private bool CompleteData_SJClose()
        {
            bool res = false;
            try
            {
                if (cb_ordertype.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择单据类型!";
                    cb_ordertype.Focus();
                    res = false;
                }
                else if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择商品类型!";
                    cb_contract.Focus();
                    res = false;
                }
                else if (!this.rb_sj_close_buy.Checked && !this.rb_sj_close_sell.Checked)
                {
                    l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice4", "请选择平仓方向!");
                    rb_sj_close_buy.Focus();
                    res = false;
                }
                else
                {
                    decimal dbCloseMax = 0;
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out dbCloseMax);
                    if (dbCloseMax <= 0)
                    {
                        l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice5", "请选择平仓数量!");
                        this.nud_qty.Focus();
                        res = false;
                    }
                    else
                    {
                        // A reverse-open quantity is required only when reverse open is checked,
                        // and this branch returns at once when it is missing.
                        if (this.nud_sj_backhand.Checked)
                        {
                            decimal dbBackQuantity = 0;
                            decimal.TryParse(m_SelContract.FormatQty(nup_fanshou_qty.Value), out dbBackQuantity);
                            if (dbBackQuantity <= 0)
                            {
                                l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice3", "请选择反手建仓数量!");
                                this.nup_fanshou_qty.Focus();
                                res = false;
                                return res;
                            }
                        }
                        {
                            // Reached when the close quantity is positive and any reverse-open
                            // quantity is valid.
                            res = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                res = false;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }
        /// <summary>
        /// 获取下市价平仓的信息
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_SJClose()
        {
            OrderInfo res = null;
            try
            {
                OrderInfo oInfo = new OrderInfo();
                oInfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                oInfo.m_lTrdeRivalFid = this.m_SelContract.m_lTradeRivalFid;
                oInfo.m_lContractId = this.m_SelContract.m_lId;
                oInfo.m_iServiceOrderType = 1;
                // m_iOpenCloseFlag 2 marks a close; m_iBuySellFlag follows the close panel's
                // radio, which InitData sets opposite to SelBSType.
                oInfo.m_iOpenCloseFlag = 2;
                decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out oInfo.m_dbQty);

                
                oInfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");


                oInfo.m_szDescriptInfo = string.Format("单据类型：{0}\r\n商品：{1}\r\n数量：{2}\r\n",
                    cb_ordertype.Text , cb_contract.Text, m_SelContract.FormatQty(nud_qty.Value));

                if (this.rb_sj_close_buy.Checked)
                {
                    oInfo.m_iBuySellFlag = 1;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_buy", "方向：买入") + "\r\n";
                }
                else if (this.rb_sj_close_sell.Checked)
                {
                    oInfo.m_iBuySellFlag = 2;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_sell", "方向：卖出") + "\r\n";
                }
                oInfo.m_dbOrderPrice = oInfo.m_dbMarketPrice;
                oInfo.m_szDescriptInfo += string.Format("价格：{0}\r\n", oInfo.m_dbOrderPrice);


                if (this.cb_sj_close_point.Checked)
                {
                    int.TryParse(nud_sj_close_pointqty.Value.ToString(), out oInfo.m_iPointQty);
                }

                if (this.nud_sj_backhand.Checked)
                {
                    // The reverse-open quantity is formatted to the contract's precision and sent
                    // only when the option is checked; otherwise m_dbBackHandQty keeps its
                    // default.
                    decimal.TryParse(m_SelContract.FormatQty(nup_fanshou_qty.Value), out oInfo.m_dbBackHandQty);
                }
                res = oInfo;
            }
            catch (Exception ex)
            {
                res = null;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }

        /// <summary>
        /// 指价建仓的数据完整性判断
        /// </summary>
        /// <returns></returns>
        private bool CompleteData_XJOpen()
        {
            bool res = false;
            try
            {
                if (cb_ordertype.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择单据类型!";
                    cb_ordertype.Focus();
                    res = false;
                }
                else if (cb_contract.SelectedIndex < 0)
                {
                    l_errnotice.Text = "请选择商品类型!";
                    cb_contract.Focus();
                    res = false;
                }
                else if (!this.rb_xj_open_buy.Checked && !this.rb_xj_open_sell.Checked)
                {
                    l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice1", "请选择建仓方向!");
                    rb_xj_open_buy.Focus();
                    res = false;
                }
                else
                {
                    decimal dbOpenMax = 0;
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out dbOpenMax);
                    if (dbOpenMax <= 0)
                    {
                        l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice2", "请选择建仓数量!");
                        this.nud_qty.Focus();
                        res = false;
                    }
                    else
                    {
                        // The band ends are read back from the labels RefreshAskBidPrice writes;
                        // unparsable text gives 0 for that end.
                        decimal dbsellclose = 0;
                        decimal.TryParse(l_xj_open_sell.Text, out dbsellclose);

                        decimal dbbuyclose = 0;
                        decimal.TryParse(l_xj_open_buy.Text, out dbbuyclose);

                        decimal dbInputOpen = decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                        // The limit price is rounded to the box's decimals before the zero test,
                        // so a value that rounds to 0 is refused.
                        if (dbInputOpen <= 0)
                        {
                            l_errnotice.Text = HSLanguage.GetString("key_order_editform_errnotice7", "请输入不为 0 指价价格!");
                            this.nud_xj_open_limitprice.Focus();
                            res = false;
                        }
                        else
                        {
                            // Prices strictly inside the band are refused and the ends themselves
                            // pass: with ends 99.50 and 100.50, 100.00 fails while 99.50 and
                            // 100.50 pass.
                            if (dbInputOpen > dbsellclose && dbInputOpen < dbbuyclose)
                            {
                                l_errnotice.Text = string.Format(HSLanguage.GetString("key_order_editform_errnotice8", "请输入【{0}-{1}】之外的指价价格!"), dbsellclose, dbbuyclose);
                                this.nud_xj_open_limitprice.Focus();
                                res = false;
                            }
                            else
                            {
                                // For a buy, a checked zhisun must be positive and not above its
                                // reference label, and a checked zhiying must be positive and not
                                // below its label; the sell branch reverses both comparisons. Each
                                // failure returns at once.
                                if (rb_xj_open_buy.Checked)
                                {
                                    if (this.cb_xj_open_zhisun.Checked)
                                    {
                                        if (decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                        {
                                            this.nud_xj_open_zhisun.Value = 0;
                                            l_errnotice.Text = "请设置止损价!";
                                            this.nud_xj_open_zhisun.Focus();
                                            res = false;
                                            return res;
                                        }
                                        decimal dbxj_open_zhisun = decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);
                                        decimal l_xj_open_zhisun = 0;
                                        // The label holds the reference computed from the limit
                                        // price; text that does not parse makes the comparison run
                                        // against 0.
                                        decimal.TryParse(this.l_xj_open_zhisun.Text, out l_xj_open_zhisun);
                                        if (dbxj_open_zhisun > l_xj_open_zhisun)
                                        {
                                            l_errnotice.Text = string.Format("请输入小于等于 {0} 的止损价!", l_xj_open_zhisun);
                                            this.nud_xj_open_zhisun.Focus();
                                            res = false;
                                            return res;
                                        }
                                    }
                                    if (this.cb_xj_open_zhiying.Checked)
                                    {
                                        if (decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                        {
                                            this.nud_xj_open_zhiying.Value = 0;
                                            l_errnotice.Text = "请设置止盈价!";
                                            this.nud_xj_open_zhiying.Focus();
                                            res = false;
                                            return res;
                                        }
                                        decimal dbxj_open_zhiying = decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);
                                        decimal l_xj_open_zhiying = 0;
                                        decimal.TryParse(this.l_xj_open_zhiying.Text, out l_xj_open_zhiying);
                                        if (dbxj_open_zhiying < l_xj_open_zhiying)
                                        {
                                            l_errnotice.Text = string.Format("请输入大于等于 {0} 的止盈价!", l_xj_open_zhiying);
                                            this.nud_xj_open_zhiying.Focus();
                                            res = false;
                                            return res;
                                        }
                                    }
                                    res = true;
                                }
                                else if (rb_xj_open_sell.Checked)
                                {
                                    if (this.cb_xj_open_zhisun.Checked)
                                    {
                                        if (decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                        {
                                            this.nud_xj_open_zhisun.Value = 0;
                                            l_errnotice.Text = "请设置止损价!";
                                            this.nud_xj_open_zhisun.Focus();
                                            res = false;
                                            return res;
                                        }
                                        decimal dbxj_open_zhisun = decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);
                                        decimal l_xj_open_zhisun = 0;
                                        decimal.TryParse(this.l_xj_open_zhisun.Text, out l_xj_open_zhisun);
                                        if (dbxj_open_zhisun < l_xj_open_zhisun)
                                        {
                                            l_errnotice.Text = string.Format("请输入大于等于 {0} 的止损价!", l_xj_open_zhisun);
                                            this.nud_xj_open_zhisun.Focus();
                                            res = false;
                                            return res;
                                        }
                                    }
                                    if (this.cb_xj_open_zhiying.Checked)
                                    {
                                        if (decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero) <= 0)
                                        {
                                            this.nud_xj_open_zhiying.Value = 0;
                                            l_errnotice.Text = "请设置止盈价!";
                                            this.nud_xj_open_zhiying.Focus();
                                            res = false;
                                            return res;
                                        }
                                        decimal dbxj_open_zhiying = decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);
                                        decimal l_xj_open_zhiying = 0;
                                        decimal.TryParse(this.l_xj_open_zhiying.Text, out l_xj_open_zhiying);
                                        if (dbxj_open_zhiying > l_xj_open_zhiying)
                                        {
                                            l_errnotice.Text = string.Format("请输入小于等于 {0} 的止盈价!", l_xj_open_zhiying);
                                            this.nud_xj_open_zhiying.Focus();
                                            res = false;
                                            return res;
                                        }
                                    }
                                    res = true;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                res = false;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }
        /// <summary>
        /// 获取指价单据
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_XJOpen()
        {
            OrderInfo res = null;
            try
            {
                OrderInfo oInfo = new OrderInfo();
                oInfo.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                oInfo.m_lTrdeRivalFid = this.m_SelContract.m_lTradeRivalFid;
                // Quantity is formatted to the contract's precision and parsed back, as in the
                // market builders.
                decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out oInfo.m_dbQty);
                oInfo.m_lContractId = this.m_SelContract.m_lId;

                oInfo.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");

                oInfo.m_szDescriptInfo = string.Format("单据类型：{0}\r\n商品：{1}\r\n数量：{2}\r\n",
                    cb_ordertype.Text , cb_contract.Text, m_SelContract.FormatQty(nud_qty.Value));
                if (this.rb_xj_open_buy.Checked)
                {
                    oInfo.m_iBuySellFlag = 1;
                    decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_buy", "方向：买入") + "\r\n";
                }
                else if (this.rb_xj_open_sell.Checked)
                {
                    oInfo.m_iBuySellFlag = 2;
                    decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out oInfo.m_dbMarketPrice);
                    oInfo.m_szDescriptInfo += HSLanguage.GetString("key_order_editform_desc_sell", "方向：卖出") + "\r\n";
                }

                // Unlike the market builders, the order price is the rounded limit price, while
                // m_dbMarketPrice keeps the current quote for the chosen side.
                oInfo.m_dbOrderPrice = decimal.Round(this.nud_xj_open_limitprice.Value, this.nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                oInfo.m_szDescriptInfo += string.Format(HSLanguage.GetString("key_order_editform_errnotice9", "指价：{0}") + "\r\n", oInfo.m_dbOrderPrice);


                // m_iServiceOrderType 2 with m_iOpenCloseFlag 1 marks the limit open order.
                oInfo.m_iServiceOrderType = 2;
                oInfo.m_iOpenCloseFlag = 1;

                // Stop prices are sent only for checked boxes and are added to the confirmation
                // text with the values sent.
                if (this.cb_xj_open_zhisun.Checked)
                {
                    oInfo.m_dbSLPrice = decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);
                    oInfo.m_szDescriptInfo += string.Format("止损价：{0}\r\n", oInfo.m_dbSLPrice);
                }
                if (this.cb_xj_open_zhiying.Checked)
                {
                    oInfo.m_dbSPPrice = decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);
                    oInfo.m_szDescriptInfo += string.Format("止盈价：{0}", oInfo.m_dbSPPrice);
                }

                res = oInfo;
            }
            catch (Exception ex)
            {
                res = null;
                Program.g_HSLog.Write(ex);
            }

            return res;
        }

        public void SetLanguage()
        {
            // Replaces the designer texts with HSLanguage lookups, the second argument being the
            // text used when the key is not found.
            this.rb_sj_open_buy.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_buy", "买入");
            this.b__sj_open_Buy.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_buy", "买入");
            this.b_sj_Buy.Text = HSLanguage.GetString("key_order_editform_rb_pc", "买入");
            this.rb_xj_open_buy.Text = HSLanguage.GetString("key_order_editform_rb_xj_open_buy", "买入");
            this.rb_sj_close_buy.Text = HSLanguage.GetString("key_order_editform_rb_sj_close_buy", "买入");
            this.rb_sj_open_sell.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_sell", "卖出");
            this.b__sj_open_Sell.Text = HSLanguage.GetString("key_order_editform_rb_sj_open_sell", "卖出");
            this.b_sj_Sell.Text = HSLanguage.GetString("key_order_editform_rb_pc", "卖出");
            this.rb_sj_close_sell.Text = HSLanguage.GetString("key_order_editform_rb_sj_close_sell", "卖出");
            this.rb_xj_open_sell.Text = HSLanguage.GetString("key_order_editform_rb_xj_open_sell", "卖出");
            this.nud_sj_backhand.Text = HSLanguage.GetString("key_order_editform_nud_sj_backhand", "允许反手建仓");
        }
        public void SetFormStyle()
        {
            //设置显示样式
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on Control, so it is set through reflection with
            // NonPublic binding flags on each panel that repaints its price labels on every quote.
            this.panel_sj_open.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_sj_open, true, null);
            this.panel_sj_close.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_sj_close, true, null);
            this.panel_xj_open.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_xj_open, true, null);
            this.panel_sj_open_Info.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_sj_open_Info, true, null);
            this.panel_sj_close_Info.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_sj_close_Info, true, null);
            this.panel_sj_SellBuy.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_sj_SellBuy, true, null);
            this.panel_xj_open_Info.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.panel_xj_open_Info, true, null);
            this.sc_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.sc_main, true, null);

            //调整行情控件布局样式
            if (GlobalInfo.g_bShowQuoteTick)
            {
                // Only applies when the tick chart is shown; otherwise HideQuoteTick has collapsed
                // its panel.
                this.qtc_tick.SetBuyPriceShow(true);
            }
            this.Icon = GlobalInfo.CustomerMainIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }


        private void HideQuoteTick() 
        {
            if (!GlobalInfo.g_bShowQuoteTick)
            {
                // 设置主窗口的宽度和界面布局
                this.sc_main.Panel1Collapsed = true;
                // Equal minimum and maximum sizes fix the form at 360 by 450 once the left panel
                // is collapsed.
                this.MinimumSize = new System.Drawing.Size(360, 450);
                this.MaximumSize = new System.Drawing.Size(360, 450);
                this.Size = new System.Drawing.Size(360, 450);
            }
        }

        #region 消息接受

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A packet that is not an HSMessageStruct becomes null and still reaches
                // MsgResponse, where reading MsgId throws into its catch.
                HSMessageStruct msgpacket = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse CrossCall = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive before the handle exists or after it is destroyed are
                // dropped, since BeginInvoke needs a handle.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(CrossCall, new object[] { msgpacket });
                }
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
                // Runs on the UI thread through BeginInvoke, so it can update controls directly.
                switch (msg.MsgId)
                {
                    case 1: //行情数据
                        {
                            if (msg.MsgType == enHSMessageType.Push)
                            {
                                // Pushed quotes are applied only while m_bIsAcceptQuote is true
                                // and only for the selected contract's id; the Copy() result is
                                // what both RefreshAskBidPrice and the chart receive.
                                if (m_bIsAcceptQuote)
                                {
                                    List<Quote> quoteList = msg.Content as List<Quote>;
                                    if (quoteList != null && quoteList.Count > 0)
                                    {
                                        foreach (Quote single in quoteList)
                                        {
                                            if (single != null)
                                            {
                                                if (m_SelContract != null && m_SelContract.m_lId == single.id)
                                                {
                                                    Quote newQuote = single.Copy();
                                                    RefreshAskBidPrice(newQuote);
                                                    if (GlobalInfo.g_bShowQuoteTick)
                                                    {
                                                        qtc_tick.UpdateQuote(newQuote);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case 12201:
                        {
                            // Any 12201 reply ends the wait state started by b_ok_Click, whatever
                            // its outcome.
                            this.timer.Stop();
                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_ok.Enabled = true;
                            SetPanleEnable(true);
                            // A Post reply counts as success: the result panel moves into view at
                            // (3, 17) over the hidden order panels and shows the description
                            // stored in l_result_msg.Tag.
                            if (msg.MsgType == enHSMessageType.Post)
                            {
                                l_errnotice.Text = "单据提交成功!";
                                this.panel_result_msg.Location = new Point(3, 17);
                                this.panel_sj_open.Visible = false;
                                this.panel_sj_close.Visible = false;
                                this.panel_xj_open.Visible = false;
                                l_result_msg.Text = "单据提交成功!\r\n" + l_result_msg.Tag;
                            }
                            else
                            {
                                // Other message types are failures; an ErrMsg's formatted text is
                                // shown, and the order panels stay so the user can correct the
                                // order and resubmit.
                                ErrMsg errmsgInfo = (msg.Content as ErrMsg);
                                if (errmsgInfo != null)
                                {
                                    l_errnotice.Text = errmsgInfo.FormatErrMessage;
                                }
                                else
                                {
                                    l_errnotice.Text = "单据提交失败,未知异常!";
                                }
                            }
                            m_bIsAcceptQuote = true;
                            break;
                        }
                    case 22:
                        {
                            if (msg.MsgType == enHSMessageType.Push)
                            {
                                // A push with MsgId 22 closes the form; FormClosing then disposes
                                // the client.
                                this.Close();
                            }
                            break;
                        }
                    case 25:
                        {
                            if (msg.MsgType == enHSMessageType.Push)
                            {
                                if (GlobalInfo.g_bShowQuoteTick)
                                {
                                    qtc_tick.UpdateTickChart();
                                }
                            }
                            break;
                        }
                    case 10115:
                        {
                            // The 10115 message is accepted here without further handling.
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

       #endregion

        #region 消息发送

        private void GetHisTickQuoteData(long cid)
        {
            try
            {
                HSMessageStruct msg = new HSMessageStruct();
                // Requests the last 200 ticks for the contract; the sign's message id is 10119 or
                // 10115 depending on g_bIsKquoteProtocolCompress, with this form's identity as the
                // sender.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, GlobalInfo.g_bIsKquoteProtocolCompress ? 10119 : 10115, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dir = new Dictionary<string, object>();
                dir.Add(MyKeys.TickChart_symbolid, cid);
                dir.Add(MyKeys.TickChart_count, 200);
                msg.Content = dir;
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion


        private void nud_xj_open_limitprice_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Rounds the entered value to DecimalPlaces; the reassignment raises ValueChanged
                // again only if rounding changed the value, and that second pass finds nothing to
                // round. The chart line, reference stop labels and margin are then updated.
                nud_xj_open_limitprice.Value = decimal.Round(nud_xj_open_limitprice.Value, nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                if (GlobalInfo.g_bShowQuoteTick)
                {
                    qtc_tick.SetLimitPrice(decimal.Round(nud_xj_open_limitprice.Value, nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero));
                }

                decimal curValue = decimal.Round(nud_xj_open_limitprice.Value, nud_xj_open_limitprice.DecimalPlaces, MidpointRounding.AwayFromZero);
                if (rb_xj_open_buy.Checked)
                {
                    decimal dbValue = 0;
                    // The reference stops come from the opposite-side price of the limit: for a
                    // buy, GetSellPriceByBuyPrice, then SubSLPrice below and AddSPPrice above it;
                    // a sell uses GetBuyPriceBySellPrice with AddSLPrice and SubSPPrice.
                    decimal.TryParse(m_SelContract.GetSellPriceByBuyPrice(curValue), out dbValue);
                    l_xj_open_zhisun.Text = m_SelContract.SubSLPrice(dbValue).ToString();
                    l_xj_open_zhiying.Text = m_SelContract.AddSPPrice(dbValue).ToString();
                }
                else if (rb_xj_open_sell.Checked)
                {
                    decimal dbValue = 0;
                    decimal.TryParse(m_SelContract.GetBuyPriceBySellPrice(curValue), out dbValue);
                    l_xj_open_zhisun.Text = m_SelContract.AddSLPrice(dbValue).ToString();
                    l_xj_open_zhiying.Text = m_SelContract.SubSPPrice(dbValue).ToString();
                }
                l_xj_open_margin.Text = CalcMarginValue_xj_open();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_xj_open_zhisun_ValueChanged(object sender, EventArgs e)
        {
            // Same rounding rule as the limit price; the rounded value is what the chart shows and
            // what GetOrder_XJOpen sends.
            this.nud_xj_open_zhisun.Value = decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero);

            if (GlobalInfo.g_bShowQuoteTick)
            {
                qtc_tick.SetSLPrice(decimal.Round(this.nud_xj_open_zhisun.Value, this.nud_xj_open_zhisun.DecimalPlaces, MidpointRounding.AwayFromZero));
            }
        }
        private void nud_xj_open_zhiying_ValueChanged(object sender, EventArgs e)
        {
            this.nud_xj_open_zhiying.Value = decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero);
            if (GlobalInfo.g_bShowQuoteTick)
            {
                qtc_tick.SetSPPrice(decimal.Round(this.nud_xj_open_zhiying.Value, this.nud_xj_open_zhiying.DecimalPlaces, MidpointRounding.AwayFromZero));
            }
        }

        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The preference is changed globally and saved at once to user.xml under the
                // domain path, in a folder named from the current service's name and id joined by
                // an underscore.
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = this.cb_orderconfirm.Checked;
                string userfile = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(userfile, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 计算保证金
        /// </summary>
        /// <returns></returns>
        private string CalcMarginValue_sj_open()
        {
            string margin = string.Empty;
            try
            {
                if (m_SelContract != null)
                {
                    decimal qty = 0;
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out qty);
                    decimal dbMargin = 0;
                    // Margin type 1 charges m_dbMargin_Userd per unit of quantity; type 2 applies
                    // it as a rate on qty × m_iAgreeUnit × m_dbRnfactor × price. With qty 2, unit
                    // 10, factor 1, price 100 and rate 0.1, type 2 gives 200, shown as 200.00.
                    if (m_SelContract.m_iMarginType == 1)
                    {
                        dbMargin = qty * m_SelContract.m_dbMargin_Userd;
                    }
                    else if (m_SelContract.m_iMarginType == 2)
                    {
                        decimal price = 0;
                        // The price side follows the sell radio; anything else, including no
                        // direction yet, uses the buy price.
                        if (rb_sj_open_sell.Checked)
                        {
                            decimal.TryParse(m_SelContract.GetCurSellPrice_sz(), out price);
                        }
                        else
                        {
                            decimal.TryParse(m_SelContract.GetCurBuyPrice_sz(), out price);
                        }
                        dbMargin = qty * m_SelContract.m_iAgreeUnit * m_SelContract.m_dbRnfactor * price * m_SelContract.m_dbMargin_Userd;
                    }

                    // A zero result, which includes any margin type other than 1 or 2, leaves the
                    // label empty.
                    if (dbMargin > 0) 
                    {
                        margin = string.Format("当前建仓所需保证金 {0} 元", dbMargin.ToString("n2"));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return margin;
        }

        /// <summary>
        /// 计算保证金
        /// </summary>
        /// <returns></returns>
        private string CalcMarginValue_xj_open()
        {
            string margin = string.Empty;
            try
            {
                if (m_SelContract != null)
                {
                    decimal qty = 0;
                    decimal.TryParse(m_SelContract.FormatQty(nud_qty.Value), out qty);
                    decimal dbMargin = 0;
                    if (m_SelContract.m_iMarginType == 1)
                    {
                        dbMargin = qty * m_SelContract.m_dbMargin_Userd;
                    }
                    else if (m_SelContract.m_iMarginType == 2)
                    {
                        decimal price = 0;
                        // The limit form prices the margin at the entered limit price rather than
                        // the market, and shows the text even when the result is 0.
                        price = this.nud_xj_open_limitprice.Value;
                        dbMargin = qty * m_SelContract.m_iAgreeUnit * m_SelContract.m_dbRnfactor * price * m_SelContract.m_dbMargin_Userd;
                    }

                    margin = string.Format("建仓所需保证金 {0} 元", dbMargin.ToString("n2"));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return margin;
        }

        private void nud_qty_ValueChanged(object sender, EventArgs e)
        {
            // Close orders show no margin, so only the two open types recompute it when the
            // quantity changes.
            if (m_enEditOrderType == enEditOrderType.SJ_Open)
            {
                this.l_sj_open_margin.Text = CalcMarginValue_sj_open();
            }
            else if (m_enEditOrderType == enEditOrderType.XJ_Open)
            {
                this.l_xj_open_margin.Text = CalcMarginValue_xj_open();
            }
        }

        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void cb_sj_open_zhisun_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox either way puts the box back at its Tag minimum before the
            // colour check runs.
            nud_sj_open_zhisun.Enabled = cb_sj_open_zhisun.Checked;
            if (this.nud_sj_open_zhisun.Tag != null)
            {
                this.nud_sj_open_zhisun.Value = (decimal)this.nud_sj_open_zhisun.Tag;
            }
            UpdateZhiSunZhiYing_sj_open(nud_sj_open_zhisun);
        }

        private void cb_sj_open_zhiying_CheckedChanged(object sender, EventArgs e)
        {
            nud_sj_open_zhiying.Enabled = cb_sj_open_zhiying.Checked;
            if (this.nud_sj_open_zhiying.Tag != null)
            {
                this.nud_sj_open_zhiying.Value = (decimal)this.nud_sj_open_zhiying.Tag;
            }
            UpdateZhiSunZhiYing_sj_open(nud_sj_open_zhiying);
        }

        private void nud_sj_open_zhisun_ValueChanged(object sender, EventArgs e)
        {
            UpdateZhiSunZhiYing_sj_open(nud_sj_open_zhisun);
        }

        private void nud_sj_open_zhiying_ValueChanged(object sender, EventArgs e)
        {
            UpdateZhiSunZhiYing_sj_open(nud_sj_open_zhiying);
        }

        private void UpdateZhiSunZhiYing_sj_open(object sender)
        {
            try
            {
                decimal dbTmpVal = 0;

                // sender picks which box gets the colour check; null skips both and only rebuilds
                // the reference price labels.
                if (sender != null && sender.Equals(nud_sj_open_zhisun) && nud_sj_open_zhisun.Tag != null && decimal.TryParse(nud_sj_open_zhisun.Tag.ToString(), out dbTmpVal))
                {
                    // A value below the Tag minimum turns the box red; a value at or above it
                    // turns it white.
                    if (nud_sj_open_zhisun.Value < dbTmpVal)
                    {
                        nud_sj_open_zhisun.BackColor = Color.Red;
                    }
                    else
                    {
                        if (nud_sj_open_zhisun.Enabled)
                        {
                            nud_sj_open_zhisun.BackColor = Color.White;
                        }
                        else
                        {
                            // The box is enabled only for the colour assignment and disabled again
                            // afterwards, so its checkbox keeps control of whether it can be
                            // edited.
                            nud_sj_open_zhisun.Enabled = true;
                            nud_sj_open_zhisun.BackColor = Color.White;
                            nud_sj_open_zhisun.Enabled = false;
                        }
                    }
                }

                dbTmpVal = 0;
                if (sender != null && sender.Equals(nud_sj_open_zhiying) && nud_sj_open_zhiying.Tag != null && decimal.TryParse(nud_sj_open_zhiying.Tag.ToString(), out dbTmpVal))
                {
                    if (nud_sj_open_zhiying.Value < dbTmpVal)
                    {
                        nud_sj_open_zhiying.BackColor = Color.Red;
                    }
                    else
                    {
                        if (nud_sj_open_zhiying.Enabled)
                        {
                            nud_sj_open_zhiying.BackColor = Color.White;
                        }
                        else
                        {
                            nud_sj_open_zhiying.Enabled = true;
                            nud_sj_open_zhiying.BackColor = Color.White;
                            nud_sj_open_zhiying.Enabled = false;
                        }
                    }
                }

                l_sj_open_zhisun_price.Text = "";
                l_sj_open_zhiying_price.Text = "";

                // The box values are written into contractCalc, the result of
                // m_SelContract.Copy(), as its SL and SP points, rather than into m_SelContract
                // itself.
                ContractInfo contractCalc = m_SelContract.Copy();

                contractCalc.m_dbSLPoint = nud_sj_open_zhisun.Value;
                contractCalc.m_dbSPPoint = nud_sj_open_zhiying.Value;

                // The quote comes from the global cache, not from a pushed quote passed to
                // RefreshAskBidPrice; without a cached quote the two labels stay empty.
                Quote oQuote = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                if (oQuote != null)
                {
                    contractCalc.QuoteInfo = oQuote;
                    
                    // For a buy, the reference zhisun is at most SubSLPrice of the buy price and
                    // zhiying at least AddSPPrice; the sell case uses the sell price with
                    // AddSLPrice and SubSPPrice, formatted by FormatPrice.
                    if (rb_sj_open_buy.Checked)
                    {
                        decimal dbPrice = 0;
                        if (decimal.TryParse(contractCalc.GetCurBuyPrice_sz(), out dbPrice))
                        {
                            l_sj_open_zhisun_price.Text = string.Format("参考止损价<={0}", contractCalc.FormatPrice(contractCalc.SubSLPrice(dbPrice)));
                            l_sj_open_zhiying_price.Text = string.Format("参考止盈价>={0}", contractCalc.FormatPrice(contractCalc.AddSPPrice(dbPrice)));
                        }
                    }
                    else
                    {
                        decimal dbPrice = 0;
                        if (decimal.TryParse(contractCalc.GetCurSellPrice_sz(), out dbPrice))
                        {
                            l_sj_open_zhisun_price.Text = string.Format("参考止损价>={0}", contractCalc.FormatPrice(contractCalc.AddSLPrice(dbPrice)));
                            l_sj_open_zhiying_price.Text = string.Format("参考止盈价<={0}", contractCalc.FormatPrice(contractCalc.SubSPPrice(dbPrice)));
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_sj_open_zhisun_KeyUp(object sender, KeyEventArgs e)
        {
            decimal value = nud_sj_open_zhisun.Value;
        }

        private void nud_sj_open_zhiying_KeyUp(object sender, KeyEventArgs e)
        {
            decimal value = nud_sj_open_zhiying.Value;
        }

        private void nup_fanshou_qty_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void b__sj_open_Sell_Click(object sender, EventArgs e)
        {
            // Picks the direction and submits in one click; b_ok_Click switches on EditOrderType,
            // not on the button, so it validates whichever panel is active.
            this.rb_sj_open_sell.Checked = true;
            m_ButtonFlag = true;
            b_ok_Click(sender, e);
        }

        private void b__sj_open_Buy_Click(object sender, EventArgs e)
        {
            this.rb_sj_open_buy.Checked = true;
            m_ButtonFlag = true;
            b_ok_Click(sender, e);
        }

        private void b_sj_Sell_Click(object sender, EventArgs e)
        {
            this.rb_sj_close_sell.Checked = true;
            m_ButtonFlag = true;
            b_ok_Click(sender, e);
        }

        private void b_sj_Buy_Click(object sender, EventArgs e)
        {
            this.rb_sj_close_buy.Checked = true;
            m_ButtonFlag = true;
            b_ok_Click(sender, e);
        }

        private void b_xj_open_Buy_Click(object sender, EventArgs e)
        {
            // The limit panel's single button submits in the direction chosen by its radios, which
            // also set its colour and text.
            b_ok_Click(sender, e);
        }

        private void b_comfirm_Click(object sender, EventArgs e)
        {
            // Shown only on the success panel; OK ends the dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void b_max_buy_Click(object sender, EventArgs e)
        {
            // Maximum is raised to the Tag first so the Value assignment stays within range; the
            // Tag is the decimal InitMaxQty stored.
            nud_qty.Maximum = (decimal)b_max_buy.Tag;
            nud_qty.Value = (decimal)b_max_buy.Tag;
        }

        private void b_max_sell_Click(object sender, EventArgs e)
        {
            nud_qty.Maximum = (decimal)b_max_sell.Tag;
            nud_qty.Value = (decimal)b_max_sell.Tag;
        }

    }
}
