/*
 * Shows the trader's hold orders in a dockable grid and keeps their close-price and
 * profit-and-loss columns current from incoming quotes. On load, the form connects its own message
 * client and subscribes to quote, contract, trade, hold-order and market-status subjects. It then
 * builds the filter combos and the grid and asks the service for hold-order data. Received
 * messages are marshalled to the UI thread and dispatched in MsgResponse. Quotes go into a locked
 * queue that a background thread drains; it matches each quote to source rows by contract id and
 * posts the computed figures back to UpdateViewData through BeginInvoke. InitViewData rebuilds the
 * visible rows from DataTable_Source under the contract, buy/sell and operator filters, and
 * m_bIsRefresh keeps quote results off the grid while it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using GarriRel.message;
using GarriRel.library;
using GarriRel;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
	/// 持货单
	/// </summary>
	public class HoldOrderForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Signature used to pass the per-order results built on the quote thread to UpdateViewData
        /// on the UI thread through BeginInvoke; keys are hold order numbers, so one entry exists
        /// per order.
        /// </summary>
        public delegate void UpdateViewFloat(Dictionary<string, HoldFloatInfo> dir);

        #region 控件
        /// <summary>
        /// Controls created in InitializeComponent: the grid's context menu and its items, the
        /// loading spinner, the grid itself, and the filter bar with the contract combo, the
        /// buy/sell combo and the all/self operator radio buttons.
        /// </summary>
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private ToolStripMenuItem menuitem_sj_close;
        private ToolStripSeparator toolStripSeparator1;
        private HSLoadingCircle ntLoadingCircle;
        private DataGridView view_main;
        private Panel p_tool;
        private RadioButton rb_all;
        private RadioButton rb_myself;
        private Label l_operator;
        private ComboBox cb_bsflag;
        private Label l_bsflag;
        private ComboBox cb_contract;
        private Label l_contract;
        #endregion

        #region 属性
        /// <summary>
        /// 用于绑定的数据源  2011-09-10
        /// </summary>
        private DataTable DataTable_Source
        {
            // Builds an empty table with the fourteen source columns whenever the backing field is
            // null or has no columns. Select and Copy calls made before any data arrives, such as
            // the first InitViewData during Load, then work on an empty table. Columns added by
            // name alone are string-typed, so every value here is compared and read as text.
            get
            {
                if (this.m_dtDataTable != null && this.m_dtDataTable.Columns.Count > 0)
                {
                    return this.m_dtDataTable;
                }
                else
                {
                    this.m_dtDataTable = new DataTable();
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_did);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractid);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_othername);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_qty);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_openprice);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_opentime);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holddays);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_orderoperator);
                    this.m_dtDataTable.Columns.Add(MyKeys.HoldOrder_lttype);
                    return this.m_dtDataTable;
                }
            }
            set
            {
                // Replaces the source wholesale. MsgResponse assigns a copy of the global
                // hold-order table here, so later changes to the global table show only after the
                // next assignment.
                this.m_dtDataTable = value;
            }
        }
        #endregion

        #region 变量
        /// <summary>
        /// The form's own message client. Load connects and subscribes it; it is disposed in
        /// FormClosing, or in Load's catch when setup fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Identity the message client registers under, also used as the sender of data requests;
        /// Load builds it from the form's string form and window handle.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// 显示的数据源
        /// </summary>
        DataTable m_dtViewTable = new System.Data.DataTable();
        /// <summary>
        /// 用于绑定的数据源
        /// </summary>
        DataTable m_dtDataTable = null;
        /// <summary>
        /// 是否正在刷新表格数据
        /// </summary>
        bool m_bIsRefresh = false;
        /// <summary>
        /// 是否重置显示数据  2011-11-22 Add
        /// </summary>
        bool m_bIsReset = false;
        /// <summary>
        /// 需要处理的行情
        /// </summary>
        Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// 处理行情的线程  2011-09-10
        /// </summary>
        Thread m_DealQuoteThread = null;
        /// <summary>
        /// 是否停止刷新行情线程  2011-09-10
        /// </summary>
        bool m_bStopDealQuoteThread = true;
        /// <summary>
        /// Container for components that take it as owner (the context menu); Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// Designer setup must come first, because SetFormStyle writes to view_main and its cell
        /// styles, which only exist afterwards.
        /// </summary>
        public HoldOrderForm()
        {
            InitializeComponent();

            SetFormStyle();
            SetLanguage();
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 窗口关闭 2011-09-10 Add
        /// </summary>
        private void HoldOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing this flag makes the quote thread's while condition false, so the loop ends
            // after its current pass and its 1 ms sleep.
            this.m_bStopDealQuoteThread = false;
            if (this.m_oMessageClient != null)
            {
                // Releases the client that Load connected and subscribed.
                this.m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        private void HoldOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created. Including it gives two
                // open instances of this form different identities on the message server.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                // The connection is made before subscribing. Each subject below is the shared post
                // format filled with a business message id and the business sub-index.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // All six subscribed ids have a branch in MsgResponse; the seventh branch,
                // RequestHoldOrderFData, handles the reply to RefreshHoldOrderData instead.
                string szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.QuoteToTrader, GlobalInfo.g_iSubindex_Biz);//行情
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.CouponsManage_OpenNewCoupon, GlobalInfo.g_iSubindex_Biz);//服务自己发布的消息
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.ContractChanged, GlobalInfo.g_iSubindex_Biz);//合约变化
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.TradeDataAlert, GlobalInfo.g_iSubindex_Biz);//交易通知
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.MarketStatusToTrader, GlobalInfo.g_iSubindex_Biz);//市场状态
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enBizMsg.HoldOrderDataAlert, GlobalInfo.g_iSubindex_Biz);//交易通知
                m_oMessageClient.Subscibe(szSubject);
                //标识码
                this.m_bIsReset = true;
                // Binding the combos fires their SelectedIndexChanged handlers, which call
                // InitViewData. Raising m_bIsReset beforehand makes those calls return at once,
                // since the grid's columns do not exist until InitView runs below.
                InitContract();
                InitBuySellFlag();
                // Lowered again so that the explicit InitViewData call below and any later filter
                // change rebuild the grid.
                this.m_bIsReset = false;

                // InitView must run before InitViewData, which copies m_dtViewTable's schema and
                // addresses grid columns by name.
                InitView();
                //表格刷新时间太久 2011-09-10
                InitViewData();
                //接收通知后请求数据
                RefreshHoldOrderData(true);

                // The thread object is created only when the field is empty. Calling Start on a
                // thread that has already started throws ThreadStateException, which the catch
                // below would log.
                if (this.m_DealQuoteThread == null)
                {
                    this.m_DealQuoteThread = new Thread(new ThreadStart(DealQuoteMenthd));
                }
                // As a background thread it does not keep the process alive; it runs
                // DealQuoteMenthd until m_bStopDealQuoteThread turns false.
                this.m_DealQuoteThread.IsBackground = true;
                this.m_DealQuoteThread.Start();
            }
            catch (System.Exception ex)
            {
                // Any setup failure releases the message client and logs the error. The form stays
                // open with whatever parts were already built.
                if (this.m_oMessageClient != null)
                {
                    this.m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 处理获取行情
        /// </summary>
        private void DealQuoteMenthd()
        {
            // The loop runs while the flag is true and takes at most one quote per pass, so
            // throughput is about one quote per pass plus the 1 ms sleep.
            while (this.m_bStopDealQuoteThread)
            {
                try
                {
                    // A new map is built each pass, keyed by hold order number.
                    Dictionary<string, HoldFloatInfo> dir = new Dictionary<string, HoldFloatInfo>();
                    Quote quote = null;
                    // The queue is shared with the UI thread, where MsgResponse and InitViewData
                    // enqueue, so every access on both sides takes this lock.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            quote = m_QuoteQueue.Dequeue();
                        }
                    }
                    if (quote != null)
                    {
                        // Filters a copy of the source table, so the select and the row reads
                        // below use a table that no other code refers to.
                        DataTable dtTemp = this.DataTable_Source.Copy();
                        // The contract id is compared as a quoted string literal because the
                        // columns are string-typed; for example, quote.id 7 gives the filter
                        // "<contractid column>='7'".
                        DataRow[] dr = dtTemp.Select(string.Format("{0}='{1}'",
                                                    MyKeys.HoldOrder_contractid, quote.id));
                        foreach (DataRow r in dr)
                        {
                            int id = -1;
                            int.TryParse(r[MyKeys.HoldOrder_contractid].ToString(), out id);
                            // Rows whose contract id is not found in the global contract list are
                            // skipped and get no update.
                            ContractInfo oContractTemp = GlobalInfo.g_oContractList.GetLock(id);
                            if (oContractTemp != null)
                            {
                                // Attaches the quote to the contract object before its last price
                                // is read below.
                                oContractTemp.QuoteInfo = quote;
                                HoldFloatInfo temp = new HoldFloatInfo();
                                temp.m_lContractId = id;
                                temp.m_strOrderNumber = r[MyKeys.HoldOrder_holdordernumber].ToString();
                                int iBsflag = 1;
                                // If the flag does not parse, TryParse writes 0 over the default
                                // 1, and the row takes the sell branch with sign -1.
                                int.TryParse(r[MyKeys.HoldOrder_bsflag].ToString(), out iBsflag);
                                temp.m_iBSType = iBsflag;
                                decimal qty = 0;
                                decimal.TryParse(r[MyKeys.HoldOrder_qty].ToString(), out qty);
                                temp.m_dbQty = qty;
                                decimal holdprice = 0;
                                decimal.TryParse(r[MyKeys.HoldOrder_holdprice].ToString(), out holdprice);
                                temp.m_dbHoldPrice = holdprice;
                                decimal openprice = 0;
                                decimal.TryParse(r[MyKeys.HoldOrder_openprice].ToString(), out openprice);
                                // Sign multiplier: 1 for buy flag 1, -1 for any other flag. Both
                                // branches read the same last price; only the sign differs.
                                int temp_ = 1;
                                if (temp.m_iBSType == 1)
                                {
                                    // If the price string does not parse, the close price becomes
                                    // 0 and all three figures are computed against zero.
                                    decimal.TryParse(oContractTemp.GetCurLastPrice_sz(), out temp.m_dbClosePrice);
                                }
                                else
                                {
                                    decimal.TryParse(oContractTemp.GetCurLastPrice_sz(), out temp.m_dbClosePrice);
                                    // Example: hold price 100, open price 98, last price 105, qty
                                    // 2, m_iAgreeUnit 10, sell row: m_dbFloat = (105-100)*2*10*-1
                                    // = -100, m_dbFloat_ShiJi = (105-98)*2*10*-1 = -140,
                                    // m_dbFloat_JieSuan = (100-98)*2*10*-1 = -40. A buy row gives
                                    // the same amounts positive.
                                    temp_ = -1;
                                }
                                //浮动盈亏=（调期价―成本价）*持货数*成交单位*-1
                                temp.m_dbFloat = (temp.m_dbClosePrice - temp.m_dbHoldPrice) *
                                    temp.m_dbQty * (decimal)oContractTemp.m_iAgreeUnit * temp_;
                                //实际盈亏=（调期价-订立价）*委托量*成交单位*-1
                                temp.m_dbFloat_ShiJi = (temp.m_dbClosePrice - openprice) *
                                     qty * (decimal)oContractTemp.m_iAgreeUnit * temp_;
                                //交易盈亏
                                temp.m_dbFloat_JieSuan = (temp.m_dbHoldPrice - openprice) *
                                     qty * (decimal)oContractTemp.m_iAgreeUnit * temp_;
                                // If two source rows share an order number, only the first one's
                                // figures are kept for this pass.
                                if (!dir.ContainsKey(temp.m_strOrderNumber))
                                {
                                    dir.Add(temp.m_strOrderNumber, temp);
                                }
                            }
                        }
                    }
                    // Backlog cap: when more than 100 quotes are waiting, the oldest 100 are
                    // dropped in one step. For example, 150 pending leaves the newest 50, so the
                    // grid does not lag far behind a burst.
                    lock (this.m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }
                    // Passes with no matched rows post nothing to the UI thread.
                    if (dir != null && dir.Count > 0)
                    {
                        UpdateViewFloat temp = new UpdateViewFloat(this.UpdateViewData);
                        // BeginInvoke queues UpdateViewData on the UI thread without waiting for
                        // it, so the loop moves on to the next quote. If the window handle no
                        // longer exists, the call throws and the catch logs it.
                        this.BeginInvoke(temp, dir);
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are logged and the loop carries on with the next pass rather than
                    // ending the thread.
                    Program.g_HSLog.Write(ex);
                }
                // The short sleep yields between passes, so an empty queue does not spin the
                // thread at full speed.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 更新浮动盈亏
        /// </summary>
        /// <param name="dir"></param>
        private void UpdateViewData(Dictionary<string, HoldFloatInfo> dir)
        {
            try
            {
                // Skipped while InitViewData is rebuilding. Results computed against the old rows
                // are dropped rather than written into a grid being rebound; the rebuild requeues
                // cached quotes to refill them.
                if (!this.m_bIsRefresh)
                {
                    foreach (DataGridViewRow dr in this.view_main.Rows)
                    {
                        // Grid rows are matched to results by hold order number. Rows with no
                        // entry keep their current values, initially the blank flag set in
                        // InitViewData.
                        string orderNum = dr.Cells[MyKeys.HoldOrder_holdordernumber].Value.ToString();
                        if (dir.ContainsKey(orderNum))
                        {
                            HoldFloatInfo quoteInfo = dir[orderNum];
                            if (quoteInfo != null)
                            {
                                // For market status 1, 2 or 10, the close-price and floating
                                // columns show the blank flag and the actual column gets the
                                // hold-versus-open figure. In any other status, all three show the
                                // live values computed on the quote thread.
                                if (GlobalInfo.g_iMarketStatus == 2 || GlobalInfo.g_iMarketStatus == 10
                                    || GlobalInfo.g_iMarketStatus == 1)
                                {
                                    dr.Cells[MyKeys.HoldOrder_closeprice].Value = GlobalInfo.g_szPriceBlankFlag;
                                    dr.Cells[MyKeys.HoldOrder_floatpl].Value = GlobalInfo.g_szPriceBlankFlag;
                                    dr.Cells[MyKeys.HoldOrder_actualpl].Value = quoteInfo.m_dbFloat_JieSuan.ToString("n2");
                                }
                                else
                                {
                                    // The close price is written as a raw decimal, while the
                                    // profit columns use "n2". For example, -1234.5 shows as
                                    // "-1,234.50" under an en-US style culture.
                                    dr.Cells[MyKeys.HoldOrder_closeprice].Value = quoteInfo.m_dbClosePrice;
                                    dr.Cells[MyKeys.HoldOrder_floatpl].Value = quoteInfo.m_dbFloat.ToString("n2");
                                    dr.Cells[MyKeys.HoldOrder_actualpl].Value = quoteInfo.m_dbFloat_ShiJi.ToString("n2");
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 控件方法

        /// <summary>
        /// 初始化交易方向
        /// </summary>
        private void InitBuySellFlag()
        {
            try
            {
                // Key -1 labelled "全部" comes first and means no buy/sell filter in InitViewData. A
                // -1 key in dir_BSType is skipped because it is already present.
                Dictionary<int, string> dir = new Dictionary<int, string>();
                dir.Add(-1, "全部");
                //买卖类型
                if (GlobalInfo.dir_BSType != null)
                {
                    foreach (int key in GlobalInfo.dir_BSType.Keys)
                    {
                        if (!dir.ContainsKey(key))
                        {
                            dir.Add(key, GlobalInfo.dir_BSType[key]);
                        }
                    }
                }

                if (dir != null && dir.Count > 0)
                {
                    // Binding a Dictionary through a BindingSource exposes KeyValuePair items.
                    // That is why DisplayMember and ValueMember are "Value" and "Key", and why
                    // InitViewData unboxes SelectedItem as KeyValuePair<int, string>.
                    BindingSource bindingSource1 = new BindingSource();
                    bindingSource1.DataSource = dir;
                    this.cb_bsflag.DataSource = bindingSource1;
                    this.cb_bsflag.DisplayMember = "Value";
                    this.cb_bsflag.ValueMember = "Key";
                    //默认选择第一项
                    if (this.cb_bsflag.Items.Count > 0)
                    {
                        // Makes the first entry the starting selection. During Load, the resulting
                        // InitViewData call returns early because m_bIsReset is set.
                        this.cb_bsflag.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.cb_bsflag.DataSource = null;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 重置合约
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Contract filter entries: -1 "全部", plus each contract whose show right equals 1,
                // keyed by id and labelled by name. The loop iterates the list returned by
                // CopyLock rather than the shared list.
                Dictionary<long, string> dir = new Dictionary<long, string>();
                dir.Add(-1, "全部");

                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList arr = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo oContractTemp in arr)
                    {
                        // Contracts with an id already in the map are skipped, so each id appears
                        // once.
                        if (!dir.ContainsKey(oContractTemp.m_lId)
                            && oContractTemp.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            dir.Add(oContractTemp.m_lId, oContractTemp.m_szName);
                        }
                    }
                }

                if (dir != null && dir.Count > 0)
                {
                    BindingSource bindingSource1 = new System.Windows.Forms.BindingSource();
                    bindingSource1.DataSource = dir;
                    this.cb_contract.DataSource = bindingSource1;
                    this.cb_contract.DisplayMember = "Value";
                    this.cb_contract.ValueMember = "Key";
                    //默认选择合约
                    if (this.cb_contract.Items.Count > 0)
                    {
                        // Moving the index through -1 before 0 changes it twice, so a change to
                        // index 0 is raised even when binding had already left the combo at 0.
                        this.cb_contract.SelectedIndex = -1;
                    }
                    //默认选择第一项
                    if (this.cb_contract.Items.Count > 0)
                    {
                        this.cb_contract.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.cb_contract.DataSource = null;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitView()
        {
            try
            {
                // Display schema: the source columns plus derived ones (contract name, buy/sell
                // text, order-type text, standard and unstandard quantities, close price and
                // profit figures). Binding it creates one grid column per name, which the
                // statements below address; the order here is the initial column order.
                this.m_dtViewTable = new DataTable();
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_othername);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttype);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttypestr);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_qty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_fzqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_closeprice);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_floatpl);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_actualpl);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holddays);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_opentime);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrder_orderoperator);

                this.view_main.DataSource = this.m_dtViewTable;
                // Some header texts are shared by a pair: contractname/othername,
                // qty/unstandard_qty, fzqty/unstandard_fzqty and lttype/lttypestr. In each pair,
                // the first column is hidden below, so users see a single header.
                this.view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.HoldOrder_othername].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].HeaderText = "持货单号";
                this.view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";
                this.view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_qty].HeaderText = "持货数量";
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].HeaderText = "可调期数量";
                this.view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立价";
                this.view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货价";
                this.view_main.Columns[MyKeys.HoldOrder_closeprice].HeaderText = "调期价";
                this.view_main.Columns[MyKeys.HoldOrder_floatpl].HeaderText = "浮动盈亏";
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].HeaderText = "交易盈亏";
                this.view_main.Columns[MyKeys.HoldOrder_holddays].HeaderText = "持货/剩余(天数)";
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].HeaderText = "剩余调期天数";
                this.view_main.Columns[MyKeys.HoldOrder_opentime].HeaderText = "持货时间";
                this.view_main.Columns[MyKeys.HoldOrder_orderoperator].HeaderText = "操作人";
                this.view_main.Columns[MyKeys.HoldOrder_lttype].HeaderText = "交易单类型";
                this.view_main.Columns[MyKeys.HoldOrder_lttypestr].HeaderText = "交易单类型";

                // Data columns size to their displayed cells with a per-column minimum width,
                // while the operator column fills any remaining width.
                this.view_main.Columns[MyKeys.HoldOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_contractname].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.HoldOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_othername].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.HoldOrder_view_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_view_bsflag].MinimumWidth = 60;
                this.view_main.Columns[MyKeys.HoldOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_qty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_qty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.HoldOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_openprice].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_holdprice].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_closeprice].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrder_floatpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_floatpl].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.HoldOrder_holddays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_holddays].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.HoldOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_opentime].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.HoldOrder_lttypestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrder_lttypestr].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.HoldOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.view_main.Columns[MyKeys.HoldOrder_orderoperator].MinimumWidth = 140;

                // Hidden columns hold raw values such as ids, the raw flag, the order type and the
                // standard quantities. Code still reads them by name; ShowCloseDialog, for
                // example, uses the order number cell and menu_view_Opening reads lttype from the
                // bound row.
                this.view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_contractname].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_qty].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].Visible = false;

                // Tag 0 is set on the order number column and on the eight hidden columns; no code
                // in this class reads Tag.
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_qty].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].Tag = 0;

                // With Programmatic sort mode, clicking a header does not sort by itself; rows are
                // reordered only when code calls Sort.
                this.view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_floatpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_holddays].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrder_lttypestr].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Text columns are centred and numeric columns right-aligned; the order-type text
                // is left-aligned.
                this.view_main.Columns[MyKeys.HoldOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_floatpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_actualpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_holddays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_remaindays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrder_lttypestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                //固定方式显示列表 2011-09-10
                HSDataGridViewColumnSelector s = new HSDataGridViewColumnSelector(this.view_main);
                // AutoGenerateColumns is turned off after the columns exist. Later DataSource
                // assignments in InitViewData then bind to these configured columns by name
                // instead of regenerating them and losing headers, widths and visibility.
                this.view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(this.view_main);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数据表格的显示
        /// </summary>
        private void InitViewData()
        {
            // Set before anything else and cleared in finally, so UpdateViewData and the quote
            // branch of MsgResponse stay idle for the whole rebuild, even when it returns early or
            // throws.
            this.m_bIsRefresh = true;
            try
            {
                // True only while Load binds the filter combos, before the grid columns exist.
                if (this.m_bIsReset)     //重置
                {
                    return;
                }
                //刷新前选中委托单号和顶端委托单号  2011-07-29
                int selectindex = -1;
                // The selected row index, the top visible row and the row count are saved so the
                // view can be restored after rebinding.
                int fistindex = -1;
                int iRowCount = this.view_main.RowCount;
                if (this.view_main.SelectedRows.Count > 0)
                {
                    selectindex = view_main.SelectedRows[0].Index;
                    fistindex = view_main.FirstDisplayedScrollingRowIndex;
                }
                //过滤条件
                KeyValuePair<long, string> contract = (KeyValuePair<long, string>)this.cb_contract.SelectedItem;
                // If either combo has no selection, unboxing the null item throws; the catch logs
                // it and the grid is left as it was.
                KeyValuePair<int, string> bsflag = (KeyValuePair<int, string>)this.cb_bsflag.SelectedItem;
                // The base filter keeps only rows for the logged-in trader's did; did 1001, for
                // example, gives "<did column>='1001'". Values are quoted because every source
                // column holds strings.
                string strFilter = string.Format("{0}='{1}'",
                    MyKeys.HoldOrder_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // Key -1 is the "全部" entry, so no contract condition is added; the buy/sell check
                // below works the same way.
                if (contract.Key != -1)
                {
                    strFilter += string.Format(" and {0}='{1}'",
                            MyKeys.LimitOrder_contractid, contract.Key);
                }
                if (bsflag.Key != -1)
                {
                    strFilter += string.Format(" and {0}='{1}'",
                        MyKeys.LimitOrder_bsflag, bsflag.Key);
                }
                // When "本人" is checked, only rows whose operator equals the login account are
                // kept. Single quotes are doubled for the Select literal, so a'b becomes 'a''b',
                // and a null account becomes an empty string.
                if (this.rb_myself.Checked)
                {
                    strFilter += string.Format(" and {0}='{1}'",
                        MyKeys.LimitOrder_orderoperator, (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount ?? string.Empty).Replace("'", "''"));
                }

                // Select returns an empty array when nothing matches, so the grid is then rebound
                // to an empty table.
                DataRow[] drs = this.DataTable_Source.Select(strFilter);
                if (drs != null)
                {
                    // Copying the template and clearing its rows gives an empty table with the
                    // display schema. The grid is bound to this new table, and m_dtViewTable stays
                    // the template.
                    DataTable dtDataSource = m_dtViewTable.Copy();
                    dtDataSource.Rows.Clear();

                    int iIndex = 1;
                    foreach (DataRow dr in drs)
                    {
                        DataRow drNew = dtDataSource.NewRow();
                        drNew[MyKeys.HoldOrder_contractid] = dr[MyKeys.HoldOrder_contractid];
                        drNew[MyKeys.HoldOrder_holdordernumber] = dr[MyKeys.HoldOrder_holdordernumber];
                        drNew[MyKeys.HoldOrder_othername] = dr[MyKeys.HoldOrder_othername];
                        drNew[MyKeys.HoldOrder_opentime] = dr[MyKeys.HoldOrder_opentime];

                        // Price and profit cells start as the blank flag and are filled later by
                        // UpdateViewData once the quote thread processes matching quotes.
                        drNew[MyKeys.HoldOrder_closeprice] = GlobalInfo.g_szPriceBlankFlag;
                        drNew[MyKeys.HoldOrder_floatpl] = GlobalInfo.g_szPriceBlankFlag;
                        drNew[MyKeys.HoldOrder_actualpl] = GlobalInfo.g_szPriceBlankFlag;
                        // Shows held and remaining days together; 5 held and 25 remaining gives
                        // "5/25". The raw remaining count stays in the hidden remaindays column.
                        drNew[MyKeys.HoldOrder_holddays] = string.Format("{0}/{1}", dr[MyKeys.HoldOrder_holddays]
                            , dr[MyKeys.HoldOrder_remaindays]);
                        drNew[MyKeys.HoldOrder_remaindays] = dr[MyKeys.HoldOrder_remaindays];
                        drNew[MyKeys.HoldOrder_orderoperator] = dr[MyKeys.HoldOrder_orderoperator];
                        // Order-type cells are filled only when the source table has that column.
                        // The text comes from dir_TraderLimiteType, or falls back to the raw value
                        // for unknown types.
                        if (dr.Table.Columns.Contains(MyKeys.HoldOrder_lttype))
                        {
                            int lttype = -1;
                            int.TryParse(dr[MyKeys.HoldOrder_lttype].ToString(), out lttype);
                            drNew[MyKeys.HoldOrder_lttype] = dr[MyKeys.HoldOrder_lttype];
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                                drNew[MyKeys.HoldOrder_lttypestr] = GlobalInfo.dir_TraderLimiteType[lttype];
                            else
                                drNew[MyKeys.HoldOrder_lttypestr] = dr[MyKeys.HoldOrder_lttype];
                        }

                        // The raw flag is kept as text for later reads. The display text comes
                        // from dir_BSType, or shows the number itself; a failed parse writes 0
                        // over the default 1.
                        drNew[MyKeys.HoldOrder_bsflag] = dr[MyKeys.HoldOrder_bsflag].ToString();
                        int iBsflag = 1;
                        int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out iBsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBsflag))
                        {
                            drNew[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[iBsflag];
                        }
                        else
                        {
                            drNew[MyKeys.HoldOrder_view_bsflag] = iBsflag;
                        }

                        //合约名称
                        int id = -1;
                        int.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out id);
                        ContractInfo oContractTemp = GlobalInfo.g_oContractList.GetLock(id);
                        // With a known contract, prices go through the contract's formatter. The
                        // fz columns show quantity minus fz; qty 10 and fz 3, for example, give 7.
                        // Standard quantities are also passed through the buy/sell formatter.
                        if (oContractTemp != null)
                        {
                            drNew[MyKeys.HoldOrder_contractname] = oContractTemp.m_szName;
                            decimal decTemp = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out decTemp);
                            drNew[MyKeys.HoldOrder_openprice] = oContractTemp.FormatPrice(decTemp);
                            decimal holdprice = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out holdprice);
                            drNew[MyKeys.HoldOrder_holdprice] = oContractTemp.FormatPrice(holdprice);

                            decimal qty = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out qty);
                            decimal fz = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out fz);
                            drNew[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, oContractTemp.FormatQty(qty - fz));
                            drNew[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, oContractTemp.FormatQty(qty));
                            drNew[MyKeys.HoldOrder_unstandard_fzqty] = oContractTemp.FormatUnStanardQty(qty - fz);
                            drNew[MyKeys.HoldOrder_unstandard_qty] = oContractTemp.FormatUnStanardQty(qty);
                        }
                        else
                        {
                            // With an unknown contract, the name cell shows the id, prices are
                            // copied raw, and all four quantity cells get the buy/sell formatting
                            // of plain decimal strings.
                            drNew[MyKeys.HoldOrder_contractname] = id;
                            drNew[MyKeys.HoldOrder_openprice] = dr[MyKeys.HoldOrder_openprice];
                            drNew[MyKeys.HoldOrder_holdprice] = dr[MyKeys.HoldOrder_holdprice];
                            decimal qty = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out qty);
                            decimal fz = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out fz);
                            drNew[MyKeys.HoldOrder_unstandard_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, (qty - fz).ToString());
                            drNew[MyKeys.HoldOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, qty.ToString());
                            drNew[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, (qty - fz).ToString());
                            drNew[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBsflag, qty.ToString());
                        }

                        dtDataSource.Rows.Add(drNew);
                        iIndex++;
                    }
                    // Rebinding replaces every row, so profit cells read the blank flag until the
                    // quote thread catches up.
                    this.view_main.DataSource = dtDataSource;

                    // Every cached quote is queued so the worker recomputes figures for the
                    // freshly bound rows without waiting for new ticks.
                    if (GlobalInfo.g_oQuoteList != null)
                    {
                        foreach (Quote quote in GlobalInfo.g_oQuoteList)
                        {
                            lock (this.m_QuoteQueue)
                            {
                                this.m_QuoteQueue.Enqueue(quote);
                            }
                        }
                    }
                    
                }
                //选择刷新前看到的行，找不到的话选择第一行 2011-10-13
                this.view_main.ClearSelection();
                // The old selection is restored only when the row count is unchanged and a row
                // beyond the first was selected. For example, 8 rows before and after with row 3
                // selected reselects row 3. Going from 8 to 9 rows selects row 0. With an
                // unchanged count and row 0 or nothing selected, no row is left selected.
                if (iRowCount == this.view_main.RowCount)
                {
                    if (selectindex > 0)
                    {
                        this.view_main.Rows[selectindex].Selected = true;
                        this.view_main.FirstDisplayedScrollingRowIndex = fistindex;
                    }
                }else if (this.view_main.RowCount > 0)
                {
                    this.view_main.Rows[0].Selected = true;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Reached on every path, including the early return and exceptions, so quote
                // updates always resume.
                this.m_bIsRefresh = false;
            }
        }

        /// <summary>
        /// 向服务发送获取数据的请求
        /// </summary>
        private void RefreshHoldOrderData(bool showwait)
        {
            try
            {
                // The Sign combines the RequestHoldOrderFData function id, the Request message
                // type and the global message quantity. The receiver is the business service, and
                // the content carries the trader's did.
                HSMessageStruct entity = new HSMessageStruct();//发送信息后，对方返回的消息体
                entity.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enTraderFunctionTypes.RequestHoldOrderFData,
                    (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                entity.Sender = this.m_szIdentity;
                entity.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                entity.Content = content;
                // The reply arrives through Message_MessageReceived and lands in the
                // RequestHoldOrderFData branch of MsgResponse, which hides the spinner.
                m_oMessageClient.Notify(entity.Receiver, entity.oMessageDocument);
                // The spinner is shown only for calls passing true (Load and the refresh menu
                // item); notification-driven refreshes pass false.
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 菜单操作
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are told apart by comparing names with the two menu item fields.
                if (e.ClickedItem.Name.Equals(this.menuitem_refresh.Name))
                {
                    RefreshHoldOrderData(true);
                }
                else if (e.ClickedItem.Name.Equals(this.menuitem_sj_close.Name))
                {
                    ShowCloseDialog();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 表格处理
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header clicks carry index -1 and are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A left click on the buy/sell column, which CellPainting shades grey,
                        // opens the close dialog like a button.
                        if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                        {
                            ShowCloseDialog();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 打开下单窗口
        /// </summary>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A double click on any data cell opens the close dialog for the selected row.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    ShowCloseDialog();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ShowCloseDialog()
        {
            try
            {
                // The row comes from the first selected cell. With MultiSelect off and full-row
                // selection, that is the clicked or last selected row.
                if (this.view_main.SelectedCells.Count > 0)
                {
                    int index = this.view_main.SelectedCells[0].RowIndex;
                    if (index >= 0)
                    {
                        // The grid row's order number is used to find the source row, so the
                        // dialog gets unformatted source values instead of display strings.
                        string holdordernumber = this.view_main.Rows[index].Cells[MyKeys.HoldOrder_holdordernumber].Value.ToString();
                        DataRow[] drs = this.DataTable_Source.Select(string.Format("{0}='{1}'",
                                                        MyKeys.HoldOrder_holdordernumber, holdordernumber));
                        if (drs != null && drs.Length > 0)
                        {
                            long lContractId = -1;
                            // Nothing opens unless the source contract id parses as a long.
                            if (long.TryParse(drs[0][MyKeys.HoldOrder_contractid].ToString(), out lContractId))
                            {
                                ContractInfo oContractTemp = GlobalInfo.g_oContractList.GetLock(lContractId);
                                OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();//提交订单实例
                                oOrderSubmitInfo.m_strHoldOrderNumber = drs[0][MyKeys.HoldOrder_holdordernumber].ToString();
                                oOrderSubmitInfo.m_lContractId = lContractId;
                                decimal decQty = 0;
                                decimal decfzQty = 0;
                                decimal.TryParse(drs[0][MyKeys.HoldOrder_qty].ToString(), out decQty);
                                decimal.TryParse(drs[0][MyKeys.HoldOrder_fzqty].ToString(), out decfzQty);
                                // The submit quantity is held quantity minus fz quantity; for
                                // example, 10 - 3 gives 7.
                                oOrderSubmitInfo.m_dbSumitQty = decQty - decfzQty;
                                int bsflag = -1;
                                int.TryParse(drs[0][MyKeys.HoldOrder_bsflag].ToString(), out bsflag);
                                //买卖类型(1-买,2-卖) 原来的是1买2卖
                                if (bsflag == 1)
                                {
                                    // The dialog is set up for the opposite side: source flag 1
                                    // becomes 2, and any other flag, including 0 from a failed
                                    // parse, becomes 1.
                                    oOrderSubmitInfo.m_iBuyOrSellType = 2;
                                }
                                else
                                {
                                    oOrderSubmitInfo.m_iBuyOrSellType = 1;
                                }

                                CloseOrder_EditForm frm = new CloseOrder_EditForm();
                                frm.m_oOrderSubmitInfo = oOrderSubmitInfo;
                                // Opens modally with this form as owner and blocks until the
                                // dialog closes.
                                frm.ShowDialog(this);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The cursor is reset to the arrow on every mouse press over the grid.
                this.view_main.Cursor = Cursors.Arrow;
                //鼠标右键
                if (e.Button == MouseButtons.Right)
                {
                    // A right click on a column header or the corner cell detaches the context
                    // menu; anywhere else re-attaches menu_view.
                    DataGridView.HitTestInfo hInfo = this.view_main.HitTest(e.X, e.Y);
                    //判断是否点中表头
                    if (hInfo.Type == DataGridViewHitTestType.ColumnHeader
                       || hInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        // A right click on an unselected row moves the selection to it, so the
                        // menu and ShowCloseDialog act on the row under the pointer.
                        if (!view_main.Rows[e.RowIndex].Selected)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[e.RowIndex].Selected = true;
                        }

                        //设置当前行
                        if (view_main.SelectedRows.Count == 1)
                        {
                            // Moving the current cell to the clicked cell keeps keyboard focus on
                            // the same row as the selection.
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // Profit cells are green when negative, red when positive and black at zero.
                    // The selection colour is set too, so the colour stays when a row is selected.
                    // Blank-flag or other non-numeric text does not parse and keeps default
                    // colours.
                    if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_floatpl)
                        || this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_actualpl))
                    {
                        decimal num = 0;
                        if (Decimal.TryParse(this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out num))
                        {
                            if (num < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (num > 0)
                            {
                                e.CellStyle.ForeColor = Color.Red;
                                e.CellStyle.SelectionForeColor = Color.Red;
                            }
                            else
                            {
                                e.CellStyle.ForeColor = Color.Black;
                                e.CellStyle.SelectionForeColor = Color.Black;
                            }
                        }
                    }
                    else if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))//防止因背景色影响浮动盈亏的显示
                    {
                        // Gives the buy/sell column a fixed grey background in both normal and
                        // selected state.
                        e.CellStyle.BackColor = Color.Gainsboro;
                        e.CellStyle.SelectionBackColor = Color.Gainsboro;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int num = 0;
                    // Rows are numbered counting down; with 5 rows, the top row shows 5 and the
                    // bottom row 1. The number is drawn at offset (10, 5) in the row header with
                    // the column header font.
                    num = this.view_main.RowCount - e.RowIndex;
                    string val = num.ToString();
                    e.Graphics.DrawString(val, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 行情消息处理

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Runs on the UI thread, queued by Message_MessageReceived, and dispatches on the
                // message id.
                switch (msg.MsgId)
                {
                    case (int)enBizMsg.QuoteToTrader:
                        {
                            // Quotes are accepted only as notifications and only outside a
                            // rebuild. Ones arriving during a rebuild are dropped, since
                            // InitViewData queues every cached quote itself; quote.Copy() is
                            // queued rather than the received object.
                            if (msg.MsgType == enHSMessageType.Notify && !this.m_bIsRefresh)//非刷新状态
                            {
                                Quote quote = msg.Content as Quote;
                                if (quote != null)
                                {
                                    lock (this.m_QuoteQueue)
                                    {
                                        this.m_QuoteQueue.Enqueue(quote.Copy());
                                    }
                                }
                            }
                        }
                        break;
                    // These four notifications trigger a data request without showing the spinner.
                    case (int)enBizMsg.CouponsManage_OpenNewCoupon:
                    case (int)enBizMsg.ContractChanged:
                    case (int)enBizMsg.TradeDataAlert:
                    case (int)enBizMsg.HoldOrderDataAlert:
                        {
                            //交易通知(界面打开时，每次获取数据）
                            if (msg.MsgType == enHSMessageType.Notify)
                            {
                                RefreshHoldOrderData(false);
                            }
                        }
                        break;
                    case (int)enTraderFunctionTypes.RequestHoldOrderFData:
                        {
                            // The reply to RefreshHoldOrderData only hides the spinner in this
                            // class.
                            this.ntLoadingCircle.Visible = false;
                            this.ntLoadingCircle.Active = false;
                        }
                        break;
                    case (int)enBizMsg.MarketStatusToTrader:    //市场状态更改  2011-09-10
                        {
                            if (msg.MsgType == enHSMessageType.Notify)
                            {
                                // The source table is replaced by a copy of the global hold-order
                                // table and the grid is rebuilt from it under the current filters.
                                this.DataTable_Source = GlobalInfo.g_dtHoldOrder.Copy();
                                InitViewData();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The layout icon is drawn centred in the row-header column near the top; with
                    // the designer's header width of 40, x = 40/2 - 9 = 11.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// 改写菜单显示和隐藏的方式 2011-09-10
        /// </summary>
        private void menu_view_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The reset state on every opening is visible, unchecked and disabled. The item is
                // enabled only when a row is selected and its order type is not 1. An empty or
                // non-numeric type makes int.Parse throw, the catch logs it, and the item stays
                // disabled.
                this.menuitem_sj_close.Visible = true;
                this.menuitem_sj_close.Checked = false;
                this.menuitem_sj_close.Enabled = false;
                
                if (this.view_main.SelectedRows.Count > 0)
                {
                    // DataBoundItem is a DataRowView over the display table bound by InitViewData,
                    // so lttype is read from the raw hidden column.
                    DataRow dr = ((DataRowView)this.view_main.SelectedRows[0].DataBoundItem).Row;
                    int i = int.Parse(dr[MyKeys.HoldOrder_lttype].ToString());
                    if (i == 1)
                    {
                        this.menuitem_sj_close.Enabled = false;
                    }
                    else
                    {
                        this.menuitem_sj_close.Enabled = true;
                    }

                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 设置样式

        /// <summary>
        /// Required by IFormSetting; it sets no text here.
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// Turns on double buffering for the form, and for the grid through reflection, because
        /// DataGridView's DoubleBuffered property is not public. This reduces flicker from the
        /// frequent cell updates quote processing causes.
        /// </summary>
        public void SetFormStyle()
        {
            //设置窗口皮肤
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);


            //提高表格速度
            view_main.GetType().GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.view_main, true, null);

            //系统图标
            this.Icon = Program.g_Picture.GetIcon("fico_holdorder");

            //设置网格控件皮肤
            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the shared grid skin colours and cell font from global settings. The header
        /// height is fixed here, overriding the AutoSize mode set in InitializeComponent.
        /// </summary>
        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            
           
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
         #endregion

        /// <summary>
        /// 查询条件更新
        /// </summary>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each filter change rebuilds the grid; while m_bIsReset is set during Load, the call
            // returns at once.
            InitViewData();
        }
        /// <summary>
        /// 查询条件更新
        /// </summary>
        private void cb_bsflag_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitViewData();
        }
        /// <summary>
        /// 查询条件更新
        /// </summary>
        private void rb_myself_CheckedChanged(object sender, EventArgs e)
        {
            // Only rb_myself is wired. Because both radio buttons sit in the same panel, checking
            // rb_all unchecks rb_myself and fires this handler as well.
            InitViewData();
        }

        #region 接收消息
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Runs on the thread the client raises events on. BeginInvoke moves MsgResponse
                // onto the UI thread, and messages arriving before the window handle exists are
                // dropped.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse deal = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(deal, msg);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Releases the component container before the base class disposes the form and its
        /// controls.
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
        /// Builds the controls and wires their events. The spinner fills the area under the filter
        /// bar and starts hidden. The grid is read-only with single full-row selection, and the
        /// filter bar is docked at the top. The form hides on close, has no close button, and can
        /// dock to any side or as a document.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsDefaultStyle = new DataGridViewCellStyle();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_sj_close = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuitem_refresh = new ToolStripMenuItem();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.p_tool = new Panel();
            this.rb_all = new RadioButton();
            this.rb_myself = new RadioButton();
            this.l_operator = new Label();
            this.cb_bsflag = new ComboBox();
            this.l_bsflag = new Label();
            this.cb_contract = new ComboBox();
            this.l_contract = new Label();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new ToolStripItem[] {
            this.menuitem_sj_close,
            this.toolStripSeparator1,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(125, 54);
            this.menu_view.Opening += new System.ComponentModel.CancelEventHandler(this.menu_view_Opening);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_close
            // 
            this.menuitem_sj_close.Enabled = false;
            this.menuitem_sj_close.Name = "menuitem_sj_close";
            this.menuitem_sj_close.Size = new Size(124, 22);
            this.menuitem_sj_close.Text = "委托调期";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(121, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(124, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = Color.White;
            this.ntLoadingCircle.Color = Color.Red;
            this.ntLoadingCircle.Dock = DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new Point(0, 28);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new Size(946, 281);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = default(HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 6;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.HotTrack;
            defaultCellStyle.SelectionForeColor = SystemColors.ButtonHighlight;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = defaultCellStyle;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 28);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsDefaultStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowsDefaultStyle.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = rowsDefaultStyle;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(946, 281);
            this.view_main.TabIndex = 5;
            this.view_main.CellMouseClick += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseDoubleClick);
            this.view_main.CellMouseDown += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.CellPainting += new DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_tool
            // 
            this.p_tool.BackColor = SystemColors.Control;
            this.p_tool.Controls.Add(this.rb_all);
            this.p_tool.Controls.Add(this.rb_myself);
            this.p_tool.Controls.Add(this.l_operator);
            this.p_tool.Controls.Add(this.cb_bsflag);
            this.p_tool.Controls.Add(this.l_bsflag);
            this.p_tool.Controls.Add(this.cb_contract);
            this.p_tool.Controls.Add(this.l_contract);
            this.p_tool.Dock = DockStyle.Top;
            this.p_tool.Location = new Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new Size(946, 28);
            this.p_tool.TabIndex = 10;
            // 
            // rb_all
            // 
            this.rb_all.AutoSize = true;
            this.rb_all.Checked = true;
            this.rb_all.Location = new Point(376, 5);
            this.rb_all.Name = "rb_all";
            this.rb_all.Size = new Size(47, 16);
            this.rb_all.TabIndex = 12;
            this.rb_all.TabStop = true;
            this.rb_all.Text = "全部";
            this.rb_all.UseVisualStyleBackColor = true;
            // 
            // rb_myself
            // 
            this.rb_myself.AutoSize = true;
            this.rb_myself.Location = new Point(429, 5);
            this.rb_myself.Name = "rb_myself";
            this.rb_myself.Size = new Size(47, 16);
            this.rb_myself.TabIndex = 11;
            this.rb_myself.Text = "本人";
            this.rb_myself.UseVisualStyleBackColor = true;
            this.rb_myself.CheckedChanged += new EventHandler(this.rb_myself_CheckedChanged);
            // 
            // l_operator
            // 
            this.l_operator.AutoSize = true;
            this.l_operator.ForeColor = Color.DimGray;
            this.l_operator.Location = new Point(329, 6);
            this.l_operator.Name = "l_operator";
            this.l_operator.Size = new Size(41, 12);
            this.l_operator.TabIndex = 10;
            this.l_operator.Text = "操作人";
            // 
            // cb_bsflag
            // 
            this.cb_bsflag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_bsflag.FormattingEnabled = true;
            this.cb_bsflag.ImeMode = ImeMode.Disable;
            this.cb_bsflag.Location = new Point(217, 3);
            this.cb_bsflag.Name = "cb_bsflag";
            this.cb_bsflag.Size = new Size(80, 20);
            this.cb_bsflag.TabIndex = 5;
            this.cb_bsflag.SelectedIndexChanged += new EventHandler(this.cb_bsflag_SelectedIndexChanged);
            // 
            // l_bsflag
            // 
            this.l_bsflag.AutoSize = true;
            this.l_bsflag.ForeColor = Color.DimGray;
            this.l_bsflag.Location = new Point(178, 6);
            this.l_bsflag.Name = "l_bsflag";
            this.l_bsflag.Size = new Size(35, 12);
            this.l_bsflag.TabIndex = 4;
            this.l_bsflag.Text = "买/卖";
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_contract.FormattingEnabled = true;
            this.cb_contract.ImeMode = ImeMode.Disable;
            this.cb_contract.Location = new Point(51, 3);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new Size(110, 20);
            this.cb_contract.TabIndex = 1;
            this.cb_contract.SelectedIndexChanged += new EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = Color.DimGray;
            this.l_contract.Location = new Point(16, 5);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new Size(29, 12);
            this.l_contract.TabIndex = 0;
            this.l_contract.Text = "商品";
            // 
            // HoldOrderForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(946, 309);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_tool);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom | WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "HoldOrderForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "持货单";
            this.Text = "持货单";
            this.FormClosing += new FormClosingEventHandler(this.HoldOrderForm_FormClosing);
            this.Load += new EventHandler(this.HoldOrderForm_Load);
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
