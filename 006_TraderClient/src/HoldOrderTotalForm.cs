/*
 * Shows held positions summed per contract and buy/sell side in a dockable grid, and keeps their
 * profit-and-loss cells updated from live quotes. On load the form connects its message client,
 * subscribes to two feeds, builds the grid columns, and sums the global hold table into one
 * HoldTotalInfo per "contractid|bsflag" key. It then starts a background worker. Incoming quotes
 * are copied into a locked queue; the worker takes them one at a time, computes per-key figures
 * from a private copy of the hold rows, and posts them to the UI thread, which writes them into
 * matching grid rows unless a rebuild is running. Clicks and the context menu open a modal order
 * dialog on the opposite side of the selected position, and the refresh item asks the service for
 * hold data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace TraderClient
{
	public partial class HoldOrderTotalForm : DockContent, IFormSetting, IMessageDeal
	{

        /// <summary>
        /// Signature used to marshal one batch of per-key profit figures, keyed
        /// "contractid|bsflag", from the quote worker onto the UI thread through BeginInvoke.
        /// </summary>
        public delegate void UpdateViewFloat(Dictionary<string, HoldFloatInfo> dir);

		#region "\u516c\u5171\u53d8\u91cf"

        /// <summary>
        /// Message client owned by this form: created here, connected in Load, and disposed in
        /// FormClosing or when Load fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in Load from the form's type name and window handle; used as the client identity and
        /// as the Sender of outgoing requests.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template for the grid: InitView adds the columns and binds it, and InitViewData
        /// copies it with no rows each time it rebuilds the grid data.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Backing store for HoldOrderTable; null means the property builds an empty table on the
        /// next read.
        /// </summary>
        private DataTable m_dtHoldDataTable = null;

        /// <summary>
        /// Never returns null: when the stored table is null or has no columns, the getter creates
        /// and stores an empty table with the five hold columns that the worker and UpdateHoldOrder
        /// read, so their Copy and Select calls still work. For example, after UpdateHoldOrder
        /// stores null because there is no global hold table, the next read yields that empty
        /// five-column table and the grid ends up with no rows.
        /// </summary>
        DataTable HoldOrderTable
        {
            get {
                if (m_dtHoldDataTable != null && m_dtHoldDataTable.Columns.Count > 0)
                {
                    return m_dtHoldDataTable;
                }
                else
                {
                    m_dtHoldDataTable = new DataTable();
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_contractid);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_qty);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_openprice);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                    return m_dtHoldDataTable;
                }
            }
            set { m_dtHoldDataTable = value; }
        }
        /// <summary>
        /// One aggregated entry per contract and buy/sell pair, rebuilt by UpdateHoldOrder and
        /// turned into grid rows by InitViewData.
        /// </summary>
        private List<HoldTotalInfo> m_listHoldTotalOrder = new List<HoldTotalInfo>();
        /// <summary>
        /// Quotes waiting for the worker. MsgResponse and InitViewData fill it on the UI thread and
        /// DealQuoteMenthd drains it; every access is done under a lock on this queue.
        /// </summary>
        Queue<Quote> m_QuoteQueue = new Queue<Quote>();

        /// <summary>
        /// 当前是否正在刷新表格，如果是，则暂停盈亏数据刷新
        /// </summary>
        bool m_bIsRefresh = false;
        /// <summary>
        /// Background worker running DealQuoteMenthd; created in Load and marked as a background
        /// thread so it does not keep the process alive.
        /// </summary>
        System.Threading.Thread m_DealQuoteThread = null;
        /// <summary>
        /// The worker loop runs while this is true; FormClosing sets it to false so the loop ends
        /// after its current pass.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;
		#endregion

		#region "\u5185\u90e8\u65b9\u6cd5\u51fd\u6570"
		/// <summary>
		/// InitializeComponent must run first, because SetFormStyle reaches into view_main and its
		/// cell styles.
		/// </summary>
		public HoldOrderTotalForm()
		{
			InitializeComponent();
            SetFormStyle();
            SetLanguage();
		}

        /// <summary>
        /// Clearing the flag lets the worker leave its loop after the current pass; the message
        /// client is disposed so no further messages are raised to this form.
        /// </summary>
        private void HoldOrderTotalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bStopDealQuoteThread = false;

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Order matters here. The handle must exist before the identity is built, and the client
        /// must be connected and subscribed before quotes arrive. The grid columns must exist
        /// before UpdateHoldOrder fills rows, and the worker starts last so its first BeginInvoke
        /// finds a ready grid.
        /// </summary>
        private void HoldOrderTotalForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created, so the identity carries a
                // concrete handle value.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                //订阅服务
                string szsign = string.Format(GlobalInfo.g_MsgFormat_Post,1,(int)(enHSMessageType.Price_markertrade_new));
                // The two subscriptions use 1 and 16, the same numbers MsgResponse switches on:
                // messages under 1 carry quotes for the worker, and those under 16 trigger a full
                // rebuild of the hold summary.
                m_oMessageClient.Subscibe(new object[] { szsign });
                //订阅报价
                szsign = string.Format(GlobalInfo.g_MsgFormat_Post,16,(int)(enHSMessageType.Price_markertrade_new));
                m_oMessageClient.Subscibe(new object[] { szsign });

                InitView();
                UpdateHoldOrder();

                // The thread object is created only when none exists yet; it is then marked as
                // background and started.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new System.Threading.Thread(new System.Threading.ThreadStart(DealQuoteMenthd));
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();

            }
            catch (Exception ex)
            {
                // On any failure the client is disposed and the error logged; if the exception
                // came before the thread start, the worker never runs.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Worker loop. Each pass takes at most one quote, computes figures for every hold row of
        /// that quote's contract, trims an overgrown queue, posts any results to the UI thread,
        /// then sleeps 1 ms. A fresh dictionary per pass means each posted batch covers only the
        /// keys of one quote's contract. Exceptions are logged and the loop carries on.
        /// </summary>
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    Dictionary<string, HoldFloatInfo> dir = new Dictionary<string, HoldFloatInfo>();

                    Quote oQuote = null;
                    // Dequeue happens under the lock, but the calculation runs outside it so
                    // MsgResponse is not blocked while rows are processed.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            oQuote = m_QuoteQueue.Dequeue();
                        }
                    }
                    // A copy of the hold table is read, so UpdateHoldOrder on the UI thread can
                    // replace HoldOrderTable without changing rows mid-loop; the filter keeps rows
                    // whose contract id equals the quote's id.
                    if (oQuote != null)
                    {
                        //读取订单表格副本
                        DataTable dtOrder = HoldOrderTable.Copy();
                        DataRow[] drResult = dtOrder.Select(string.Format("{0}='{1}'", MyKeys.HoldOrder_contractid, oQuote.id));
                        foreach (DataRow dr in drResult)
                        {
                            long lcontractid = -1;
                            // If parsing fails, TryParse leaves 0 in these variables, not the
                            // initial -1 or 1.
                            long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out lcontractid);
                            int ibstype = 1;
                            int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out ibstype);
                            // Rows whose contract is not in the global list are skipped and
                            // contribute no figures.
                            ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(lcontractid);
                            if (oContractInfo != null)
                            {
                                // The quote is stored on the shared contract record before its
                                // last-price string is read below.
                                oContractInfo.QuoteInfo = oQuote;

                                decimal dbQty = 0;
                                // Quantity, hold price and open price count as 0 when they fail to
                                // parse.
                                decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                                decimal dbHoldPrice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out dbHoldPrice);
                                decimal dbPrice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out dbPrice);

                                // iFlag is 1 for a buy row and -1 otherwise, so a price rise is a
                                // gain on buys and a loss on sells; both branches read the same
                                // last-price string.
                                int iFlag = 1;
                                decimal dbClosePrice = 0;
                                if (ibstype == (int)enHSBuyOrSellType.Buy)
                                {
                                    decimal.TryParse(oContractInfo.GetCurLastPrice_sz(), out dbClosePrice);
                                }
                                else
                                {
                                    decimal.TryParse(oContractInfo.GetCurLastPrice_sz(), out dbClosePrice);
                                    iFlag = iFlag * (-1);
                                }

                                //单笔
                                decimal dbJuSuanFloat = (dbClosePrice - dbHoldPrice) * dbQty * oContractInfo.m_iAgreeUnit * iFlag;
                                // Together with the line above, these are three per-row figures:
                                // last versus hold price, last versus open price, and hold versus
                                // open price, each times quantity, contract unit and iFlag. A buy
                                // of 2 with open 98, hold 100, last 105 and unit 10 gives 100, 140
                                // and 40; as a sell the signs flip to -100, -140 and -40. The
                                // second figure always equals the sum of the other two.
                                decimal dbShiJiFloat = (dbClosePrice - dbPrice) * dbQty * oContractInfo.m_iAgreeUnit * iFlag;
                                decimal dbJieSuanFloat = (dbHoldPrice - dbPrice) * dbQty * oContractInfo.m_iAgreeUnit * iFlag;

                                // Rows of the same contract and side are summed under one
                                // "contractid|bsflag" key, the same key UpdateViewData builds from
                                // grid cells; the close price kept is the one from the first row
                                // seen for the key.
                                string szFlag = string.Format("{0}|{1}", lcontractid, ibstype);
                                if (dir.ContainsKey(szFlag))
                                {
                                    dir[szFlag].m_dbFloat = dir[szFlag].m_dbFloat + dbJuSuanFloat;
                                    dir[szFlag].m_dbFloat_ShiJi = dir[szFlag].m_dbFloat_ShiJi + dbShiJiFloat;
                                    dir[szFlag].m_dbFloat_JieSuan = dir[szFlag].m_dbFloat_JieSuan + dbJieSuanFloat;
                                }
                                else
                                {
                                    HoldFloatInfo oHoldFloatInfo = new HoldFloatInfo();
                                    oHoldFloatInfo.m_dbClosePrice = dbClosePrice;
                                    //合计
                                    oHoldFloatInfo.m_dbFloat = dbJuSuanFloat;
                                    oHoldFloatInfo.m_dbFloat_ShiJi = dbShiJiFloat;
                                    oHoldFloatInfo.m_dbFloat_JieSuan = dbJieSuanFloat;
                                    dir.Add(szFlag, oHoldFloatInfo);
                                }
                            }
                        }
                    }

                    // Backlog guard: once more than 100 quotes are waiting, the 100 oldest are
                    // dequeued, so 150 waiting leaves the 50 newest.
                    lock(m_QuoteQueue)
                    {
                        //如果队列大于100，则删除多余的
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }

                    // Only non-empty batches are sent to the UI; BeginInvoke returns at once, so
                    // the worker does not wait for the grid update.
                    if(dir != null && dir.Count > 0)
                    {
                        UpdateViewFloat oUpdateViewFloat = new UpdateViewFloat(UpdateViewData);
                        this.BeginInvoke(oUpdateViewFloat, new object[] { dir });
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                // The 1 ms sleep keeps the loop from spinning at full speed when the queue is
                // empty.
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread. While m_bIsRefresh is set the whole batch is ignored, not held
        /// for later. InitViewData queues all known quotes again after each rebuild, and that
        /// produces new batches.
        /// </summary>
        private void UpdateViewData(Dictionary<string, HoldFloatInfo> dir)
        {
            try
            {
                if (!m_bIsRefresh)
                {
                    foreach (DataGridViewRow dgvr in view_main.Rows)
                    {
                        string szContractId = dgvr.Cells[MyKeys.HoldOrder_contractid].Value.ToString();

                        string szBSFlag = dgvr.Cells[MyKeys.HoldOrder_bsflag].Value.ToString();

                        // Builds the same key as the worker, for example "1001|1", from the hidden
                        // id and side cells; rows with no entry in this batch keep their current
                        // values.
                        string szFlag = string.Format("{0}|{1}", szContractId, szBSFlag);


                        if (dir.ContainsKey(szFlag))
                        {
                            // When the market status is closed, suspended or paused, the close
                            // price and floating cells are blanked and the hidden actual column
                            // gets the hold-versus-open figure; otherwise it gets the open-to-last
                            // figure.
                            if (GlobalInfo.g_iMarketStatus == (int)enMarketStatus.Closed
                                || GlobalInfo.g_iMarketStatus == (int)enMarketStatus.Suspension
                                || GlobalInfo.g_iMarketStatus == (int)enMarketStatus.Pause)
                            {
                                dgvr.Cells[MyKeys.HoldOrder_closeprice].Value = GlobalInfo.g_szPriceBlankFlag;
                                dgvr.Cells[MyKeys.HoldOrder_floatpl].Value = GlobalInfo.g_szPriceBlankFlag;
                                dgvr.Cells[MyKeys.HoldOrder_actualpl].Value = dir[szFlag].m_dbFloat_JieSuan.ToString("n2");
                            }
                            else
                            {
                                dgvr.Cells[MyKeys.HoldOrder_closeprice].Value = dir[szFlag].m_dbClosePrice;
                                dgvr.Cells[MyKeys.HoldOrder_floatpl].Value = dir[szFlag].m_dbFloat.ToString("n2");
                                dgvr.Cells[MyKeys.HoldOrder_actualpl].Value = dir[szFlag].m_dbFloat_ShiJi.ToString("n2");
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
        /// Builds the grid schema once: thirteen text columns bound through m_dtViewTable, followed
        /// by headers, widths, visibility, sort modes and alignment. The id, side, actual-result,
        /// qty and fzqty columns are hidden. Their cells still exist in every row, because the
        /// update, dialog and painting code read them.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_fzqty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_closeprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_floatpl);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_actualpl);

                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";
                view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].HeaderText = "持货数量";
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].HeaderText = "可调期数量";
                view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立均价";
                view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货均价";
                view_main.Columns[MyKeys.HoldOrder_closeprice].HeaderText = "调期价";


                view_main.Columns[MyKeys.HoldOrder_floatpl].HeaderText = "浮动盈亏";
                view_main.Columns[MyKeys.HoldOrder_actualpl].HeaderText = "交易盈亏";

                view_main.Columns[MyKeys.HoldOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_contractname].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.HoldOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_fzqty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_closeprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.HoldOrder_floatpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_floatpl].MinimumWidth = 150;
                view_main.Columns[MyKeys.HoldOrder_actualpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_actualpl].MinimumWidth = 150;

                view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_actualpl].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_qty].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_fzqty].Visible = false;


                view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;


                view_main.Columns[MyKeys.HoldOrder_actualpl].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_qty].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_fzqty].Tag = 0;


                // Programmatic sort mode stops a header click from sorting the grid automatically.
                view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_floatpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_actualpl].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_floatpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_actualpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


                HSDataGridViewColumnSelector oHSDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);
                // With AutoGenerateColumns turned off after the first bind, the configured columns
                // stay in place when InitViewData later assigns a new DataSource.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Rebuilds the grid rows from m_listHoldTotalOrder while m_bIsRefresh blocks live profit
        /// writes, then restores the earlier selection by row index. Each row starts with blank
        /// close-price and profit cells, which the worker fills in later.
        /// </summary>
        private void InitViewData()
        {
            m_bIsRefresh = true;
            try
            {
                //刷新前记住上次选中的行
                int iselectrow = 0;
                if (view_main.SelectedCells.Count > 0)
                {
                    iselectrow = view_main.SelectedCells[0].RowIndex;
                }

                // Copying and then clearing gives a new table with the template's columns and no
                // rows.
                DataTable dtView = m_dtViewTable.Copy();
                dtView.Rows.Clear();

                if (m_listHoldTotalOrder != null && m_listHoldTotalOrder.Count > 0)
                {
                    int i = 1;
                    foreach (HoldTotalInfo oHoldTotalInfo in m_listHoldTotalOrder)
                    {
                        DataRow dr = dtView.NewRow();
                        dr[MyKeys.HoldOrder_contractid] = oHoldTotalInfo.m_lContractId;
                        dr[MyKeys.HoldOrder_closeprice] = GlobalInfo.g_szPriceBlankFlag;
                        dr[MyKeys.HoldOrder_floatpl] = GlobalInfo.g_szPriceBlankFlag;
                        dr[MyKeys.HoldOrder_actualpl] = GlobalInfo.g_szPriceBlankFlag;
                        dr[MyKeys.HoldOrder_bsflag] = oHoldTotalInfo.m_iBSType;
                        // The side text comes from the global map when the code is known;
                        // otherwise the raw number is shown.
                        if (GlobalInfo.dir_BSType.ContainsKey(oHoldTotalInfo.m_iBSType))
                        {
                            dr[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[oHoldTotalInfo.m_iBSType];
                        }
                        else
                        {
                            dr[MyKeys.HoldOrder_view_bsflag] = oHoldTotalInfo.m_iBSType;
                        }

                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(oHoldTotalInfo.m_lContractId);

                        decimal dbTotalQty = oHoldTotalInfo.m_dbTotalQty;

                        if (oContractInfo != null)
                        {
                            dr[MyKeys.HoldOrder_contractname] = oContractInfo.m_szName;
                            // Averages are weighted by quantity. UpdateHoldOrder stored price
                            // times quantity, so rows of 2 at 100 and 3 at 110 give 530 / 5 =
                            // 106.00. A zero total quantity shows the blank flag instead of
                            // dividing by zero.
                            if (dbTotalQty != 0)
                            {
                                dr[MyKeys.HoldOrder_openprice] = (oHoldTotalInfo.m_dbTotalOpenPrice / dbTotalQty).ToString("n2");
                                dr[MyKeys.HoldOrder_holdprice] = (oHoldTotalInfo.m_dbTotalHoldPrice / dbTotalQty).ToString("n2");
                            }
                            else
                            {
                                dr[MyKeys.HoldOrder_openprice] = GlobalInfo.g_szPriceBlankFlag;
                                dr[MyKeys.HoldOrder_holdprice] = GlobalInfo.g_szPriceBlankFlag;
                            }
                            // The adjustable quantity is the total minus the summed fzqty values;
                            // for example, 5 held with 2 in fzqty shows 3. Both values go through
                            // the contract's own formatting and then the side-based formatting.
                            dr[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, oContractInfo.FormatQty(dbTotalQty));
                            dr[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, oContractInfo.FormatQty(dbTotalQty - oHoldTotalInfo.m_dbTotalFZQty));

                            dr[MyKeys.HoldOrder_unstandard_qty] = oContractInfo.FormatUnStanardQty(dbTotalQty);
                            dr[MyKeys.HoldOrder_unstandard_fzqty] = oContractInfo.FormatUnStanardQty(dbTotalQty - oHoldTotalInfo.m_dbTotalFZQty);
                        }
                        else
                        {
                            // Without contract info, the id is written into the name column and
                            // quantities are shown as plain decimals; the unstandard columns here
                            // also use the side-based formatting.
                            if (dbTotalQty != 0)
                            {
                                dr[MyKeys.HoldOrder_openprice] = (oHoldTotalInfo.m_dbTotalOpenPrice / dbTotalQty).ToString("n2");
                                dr[MyKeys.HoldOrder_holdprice] = (oHoldTotalInfo.m_dbTotalHoldPrice / dbTotalQty).ToString("n2");
                            }
                            else
                            {
                                dr[MyKeys.HoldOrder_openprice] = GlobalInfo.g_szPriceBlankFlag;
                                dr[MyKeys.HoldOrder_holdprice] = GlobalInfo.g_szPriceBlankFlag;
                            }
                            dr[MyKeys.HoldOrder_contractname] = oHoldTotalInfo.m_lContractId;
                            dr[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, dbTotalQty.ToString());
                            dr[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, (dbTotalQty - oHoldTotalInfo.m_dbTotalFZQty).ToString());

                            dr[MyKeys.HoldOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, dbTotalQty.ToString());
                            dr[MyKeys.HoldOrder_unstandard_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(oHoldTotalInfo.m_iBSType, (dbTotalQty - oHoldTotalInfo.m_dbTotalFZQty).ToString());
                        }
                        dtView.Rows.Add(dr);

                        i++;
                    }
                }

                // Assigning the new table replaces all rows at once, and the configured columns
                // remain because column generation is off.
                view_main.DataSource = dtView;

                // Every known quote is queued again so the worker recomputes figures for the new
                // rows; until then those cells show the blank flag.
                if (GlobalInfo.g_oQuoteList != null)
                {
                    foreach (Quote oQuote in GlobalInfo.g_oQuoteList)
                    {
                        lock (m_QuoteQueue)
                        {
                            m_QuoteQueue.Enqueue(oQuote);
                        }
                    }
                }

                // Selection restore: with no earlier selection iselectrow stays 0, so the first
                // row is selected. If row 7 was selected and only 4 rows remain, row 3 is
                // selected.
                view_main.ClearSelection();
                if (iselectrow >= 0)
                {
                    if (view_main.RowCount > iselectrow)
                    {
                        view_main.Rows[iselectrow].Selected = true;
                    }
                    else if(view_main.RowCount > 0)
                    {
                        iselectrow = view_main.RowCount - 1;
                        view_main.Rows[iselectrow].Selected = true;
                    }

                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Always cleared, even after a failure, so live updates resume.
                m_bIsRefresh = false;
            }
        }

        /// <summary>
        /// Rebuilds m_listHoldTotalOrder from a copy of the global hold table by summing rows per
        /// contract and side, then calls InitViewData to refill the grid.
        /// </summary>
        private void UpdateHoldOrder()
        {
            m_bIsRefresh = true;
            try
            {

                try
                {
                    // The global table is copied so later changes to it do not reach this form
                    // until the next rebuild; a missing global table becomes an empty table
                    // through the property getter.
                    lock (HoldOrderTable)
                    {
                        if (GlobalInfo.g_dtHoldOrder != null)
                        {
                            HoldOrderTable = GlobalInfo.g_dtHoldOrder.Copy();
                        }
                        else
                        {
                            HoldOrderTable = null;
                        }
                    }

                    DataTable dt = HoldOrderTable.Copy();
                    Dictionary<string, HoldTotalInfo> dir = new Dictionary<string, HoldTotalInfo>();
                    // Rows are visited sorted by contract id and then side, both descending; the
                    // list below is filled by enumerating the dictionary's keys.
                    DataRow[] drr = dt.Select("1=1", string.Format("{0} desc, {1} desc", MyKeys.HoldOrder_contractid, MyKeys.HoldOrder_bsflag));
                    foreach (DataRow dr in drr)
                    {
                        long lcontractid = -1;
                        int ibstype = 1;
                        // Rows whose id or side fails to parse are skipped; quantity, prices or
                        // fzqty that fail to parse count as 0.
                        if (long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out lcontractid))
                        {
                            if (int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out ibstype))
                            {
                                decimal dbQty;
                                dbQty = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                                decimal dbOpenPrice;
                                dbOpenPrice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out dbOpenPrice);
                                decimal dbHoldPrice;
                                dbHoldPrice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out dbHoldPrice);

                                decimal dbFZQty;
                                dbFZQty = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out dbFZQty);

                                // Prices are summed as price times quantity so that InitViewData
                                // can divide by the total quantity to get a weighted average.
                                string szKey = string.Format("{0}|{1}", lcontractid, ibstype);
                                if (dir.ContainsKey(szKey))
                                {
                                    dir[szKey].m_dbTotalQty = dir[szKey].m_dbTotalQty + dbQty;
                                    dir[szKey].m_dbTotalOpenPrice = dir[szKey].m_dbTotalOpenPrice + (dbOpenPrice * dbQty);
                                    dir[szKey].m_dbTotalHoldPrice = dir[szKey].m_dbTotalHoldPrice + (dbHoldPrice * dbQty);

                                    dir[szKey].m_dbTotalFZQty = dir[szKey].m_dbTotalFZQty + dbFZQty;
                                }
                                else
                                {
                                    HoldTotalInfo oHoldTotalInfo = new HoldTotalInfo();
                                    oHoldTotalInfo.m_lContractId = lcontractid;
                                    oHoldTotalInfo.m_iBSType = ibstype;
                                    oHoldTotalInfo.m_dbTotalQty = oHoldTotalInfo.m_dbTotalQty + dbQty;
                                    oHoldTotalInfo.m_dbTotalOpenPrice = oHoldTotalInfo.m_dbTotalOpenPrice + (dbOpenPrice * dbQty);
                                    oHoldTotalInfo.m_dbTotalHoldPrice = oHoldTotalInfo.m_dbTotalHoldPrice + (dbHoldPrice * dbQty);
                                    oHoldTotalInfo.m_dbTotalFZQty = oHoldTotalInfo.m_dbTotalFZQty + dbFZQty;
                                    dir.Add(szKey, oHoldTotalInfo);
                                }
                            }
                        }
                    }


                    // The list is replaced only after the loop succeeds; an earlier failure leaves
                    // the old list in place, and InitViewData then shows it.
                    m_listHoldTotalOrder.Clear();
                    foreach (string szFlag in dir.Keys)
                    {
                        m_listHoldTotalOrder.Add(dir[szFlag]);
                    }

                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                InitViewData();
            }
            catch (Exception ex)
            {
                // If an exception escapes, the cached table and the summary list are emptied and
                // the error is logged.
                HoldOrderTable = null;
                m_listHoldTotalOrder.Clear();
                Program.g_HSLog.Write(ex);
            }

            
        }
        /// <summary>
        /// Sends a hold-order request for the logged-in trader's id to the business service under
        /// this form's identity. MsgResponse handles the HoldOrder reply by hiding the wait circle.
        /// This method does not touch the grid; only UpdateHoldOrder rebuilds it.
        /// </summary>
        private void RefreshHoldOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct msgStructSend = new HSMessageStruct();
                msgStructSend.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)(enHSMessageType.HoldOrder), (int)enHSStatus.Request, GlobalInfo.g_iMsgQuantity);
                msgStructSend.Sender = m_szIdentity;
                msgStructSend.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msgStructSend.Content = content;
                m_oMessageClient.Notify(msgStructSend.Receiver, msgStructSend.oMessageDocument);

                // With showwait, the circle, which fills the form, is shown and spun until the
                // HoldOrder reply arrives.
                if (showwait)
                {
                   ntLoadingCircle.Visible = true;
                   ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Items are matched by Name; the separator and any other item do nothing.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshHoldOrderData(true);
                }
                else if (e.ClickedItem.Name.Equals(menuitem_sj_close.Name))
                {
                    ShowCloseDialog();
                }
                
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A left click on the side column opens the order dialog for the selected row;
        /// CellPainting gives that column its own background.
        /// </summary>
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        ShowCloseDialog();
                    }
                }
            }
        }

        /// <summary>
        /// A double click on any data cell also opens the order dialog for the selected row.
        /// </summary>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                ShowCloseDialog();
            }
        }

        /// <summary>
        /// Opens a modal order dialog for the first selected row with the side reversed: a buy
        /// position gives a sell order, and any other side gives a buy order. Nothing happens when
        /// no row is selected or when the hidden id or side cell does not parse.
        /// </summary>
        private void ShowCloseDialog()
        {
            try
            {
                if (view_main.SelectedRows.Count > 0)
                {
                    long ilcontractid = -1;
                    if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.HoldOrder_contractid].Value.ToString(), out ilcontractid))
                    {
                        int ibstype = 1;
                        if (int.TryParse(view_main.SelectedRows[0].Cells[MyKeys.HoldOrder_bsflag].Value.ToString(), out ibstype))
                        {
                            ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(ilcontractid);
                            OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();
                            oOrderSubmitInfo.m_lContractId = ilcontractid;
                            if (ibstype == (int)enHSBuyOrSellType.Buy)
                            {
                                oOrderSubmitInfo.m_iBuyOrSellType = (int)enHSBuyOrSellType.Sell;
                            }
                            else
                            {
                                oOrderSubmitInfo.m_iBuyOrSellType = (int)enHSBuyOrSellType.Buy;
                            }

                            CloseOrder_EditForm oCloseOrder_EditForm = new CloseOrder_EditForm();
                            oCloseOrder_EditForm.m_oOrderSubmitInfo = oOrderSubmitInfo;
                            oCloseOrder_EditForm.ShowDialog(this);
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
        /// A right click on the column headers or the top-left corner detaches the context menu so
        /// it does not open there; a right click anywhere else attaches it again.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo oHitTestInfo = view_main.HitTest(e.X, e.Y);
                    if (oHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || oHitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Keeps the order item in step with the selection: it is enabled only while a row is
        /// selected, matching its disabled start in the designer.
        /// </summary>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                menuitem_sj_close.Checked = false;
                menuitem_sj_close.Enabled = false;
                if (view_main.SelectedRows.Count > 0)
                {
                    menuitem_sj_close.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// A right click on an unselected row first selects only that row, so the context menu acts
        /// on the row under the pointer; when exactly one row is selected, the current cell moves
        /// there too.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (!view_main.Rows[e.RowIndex].Selected)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[e.RowIndex].Selected = true;
                        }
                        if (view_main.SelectedRows.Count == 1)
                        {
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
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
        /// Colours the floating and actual profit cells by sign: negative green, positive red, zero
        /// black. Values formatted with "n2", such as "-1,234.50", still parse because
        /// decimal.TryParse accepts group separators by default. Text that does not parse keeps the
        /// default colour.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_floatpl) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_actualpl))
                    {
                        decimal dbTemp;
                        dbTemp = 0;
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbTemp))
                        {
                            if (dbTemp < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (dbTemp > 0)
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
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        e.CellStyle.BackColor = Color.Gainsboro;
                        e.CellStyle.SelectionBackColor = Color.Gainsboro;
                    }

                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Writes the 1-based row number into the row header, 10 px right of and 5 px below the
        /// row's top-left corner, so row index 0 shows "1".
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush oSolid = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int _ilinenum = 0;
                    _ilinenum = e.RowIndex + 1;
                    String _szlinenum = _ilinenum.ToString();
                    e.Graphics.DrawString(_szlinenum, view_main.ColumnHeadersDefaultCellStyle.Font, oSolid, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
		#endregion

		#region "\u516c\u5171\u65b9\u6cd5\u51fd\u6570"
		/// <summary>
		/// Empty; it is called from the constructor.
		/// </summary>
		public void SetLanguage() 
		{
		}
        /// <summary>
        /// Turns on double buffering for the form and, through reflection because the grid's
        /// DoubleBuffered property is not public, for view_main; then sets the icon and applies the
        /// skin.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.view_main, true, null);

            //设置图标
            this.Icon = Program.g_Picture.GetIcon("fico_holdtotalorder");

            //初始化皮肤
            SetGridViewStytle();

        }

        /// <summary>
        /// Applies the shared skin colours and the account's cell font; header height sizing is
        /// fixed here, replacing the designer's AutoSize setting.
        /// </summary>
        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// BeginInvoke moves handling to MsgResponse on the UI thread, whichever thread raised the
        /// event. Messages that arrive before the window handle exists are dropped. If the annex is
        /// not an HSMessageStruct, the message passed on is null, and the resulting error is logged
        /// inside MsgResponse.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msgStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse deleg = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(deleg, new object[] { msgStruct });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread and dispatches on MsgId.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // Quotes are only copied into the queue here; the worker thread does the
                    // profit work.
                    case 1:
                        if (msg.MsgType == enHSMessageType.Price_markertrade_new)
                        {
                            Quote oquote = msg.Content as Quote;
                            if (oquote != null)
                            {
                                lock (m_QuoteQueue)
                                {
                                    m_QuoteQueue.Enqueue(oquote.Copy());
                                }
                            }
                        }
                        break;
                    // The hold-order reply ends the wait started by RefreshHoldOrderData and
                    // clears m_bIsRefresh.
                    case (int)enHSMessageType.HoldOrder:
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        m_bIsRefresh = false;
                        break;

                    // A message under 16 rebuilds the whole summary from the global hold table.
                    case 16:
                        if (msg.MsgType == enHSMessageType.Price_markertrade_new)
                        {
                            UpdateHoldOrder();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws the layout icon in the grid's top-left corner; with the designer's row header
        /// width of 40 it lands at x = 40 / 2 - 9 = 11, y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
		#endregion

        
    }
}
