/*
 * Shows the logged-in trader's fund account in a docked two-pair grid and keeps its floating
 * profit figures live. On load the form connects a message client, subscribes to quote, contract,
 * order, trade, deferral, currency and fund posts, then requests the fund record; replies and
 * posts reach MsgResponse on the UI thread through BeginInvoke. Incoming quotes only act as
 * triggers: they go into a locked queue that a background thread drains, recomputing three profit
 * totals over every held position from the shared contract and quote lists and posting them back
 * to UpdateViewData. UpdateViewData writes fixed row positions, so it depends on the row order
 * that InitViewData builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GarriRel.library;
using System.Reflection;

namespace TraderClient
{
    public partial class TraderFundForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// One client per form; it is disposed both on closing and when loading fails, so nothing
        /// here reconnects it.
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        /// <summary>
        /// Set in Load from the form's text and window handle; it is used as the Sender of every
        /// request, so it must be assigned before RefreshFundData or RefreshHoldOrderData run.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// Serves as a schema template: InitViewData copies it and binds the filled copy, so this
        /// table itself keeps its columns but no rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Gate shared by the quote handler, the right-click menu and UpdateViewData: it is false
        /// until the first fund record has been laid out and goes false again during each rebuild,
        /// so no quote is queued and no cell is written while the rows are being replaced.
        /// </summary>
        private bool m_bIsAcceptQuote = false;

        /// <summary>
        /// Filled by the UI-thread handlers and drained by the worker thread; every access locks
        /// the queue object itself.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        private Thread m_DealQuoteThread = null;
        /// <summary>
        /// The worker loop runs while this is true; closing the form sets it to false, which ends
        /// the loop after its current pass.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;

        #region 持仓单
        /// <summary>
        /// Private copy of the shared position table, replaced whole by InitHoldOrder and read by
        /// the worker thread through HoldOrderTable.
        /// </summary>
        private DataTable m_dtHoldOrderTable = null;

        /// <summary>
        /// Never returns null: a missing table, or one without columns, is swapped for an empty
        /// table with the five position columns, so assigning null here simply resets it to empty.
        /// </summary>
        private DataTable HoldOrderTable
        {
            get
            {
                if (m_dtHoldOrderTable != null
                    && m_dtHoldOrderTable.Columns.Count > 0)
                {
                    return m_dtHoldOrderTable;
                }
                else
                {
                    m_dtHoldOrderTable = new DataTable();
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_contractid);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_qty);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_openprice);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_holdprice);

                    return m_dtHoldOrderTable;
                }
            }
            set
            {
                m_dtHoldOrderTable = value;
            }
        }
        #endregion

        #region 资金账户
        /// <summary>
        /// Reads and writes the application-wide fund record, so assigning it here replaces the
        /// object every other user of GlobalInfo.g_oTraderFundInfo sees.
        /// </summary>
        private TraderFundInfo m_oTraderFundInfo { get { return GlobalInfo.g_oTraderFundInfo; } set { GlobalInfo.g_oTraderFundInfo = value; } }
        /// <summary>
        /// Becomes true after the first funds reply; from then on each UpdateViewData pass
        /// broadcasts the refreshed record.
        /// </summary>
        private bool m_bIsGetFundInfo = false;
        #endregion

        /// <summary>
        /// Styling runs right after InitializeComponent because SetFormStyle overrides the
        /// designer's grid colours and needs view_main to exist.
        /// </summary>
        public TraderFundForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void TraderFundForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting false ends the DealQuoteMenthd loop, whose condition is this flag being
            // true.
            m_bStopDealQuoteThread = false;

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void TraderFundForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The handle value makes the identity differ between open instances of this form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

                // Each subscription pairs one post message id with the TraderClient operation
                // type; eight topics are subscribed and each has a case in MsgResponse.
                String szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_quote, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_contractinfo, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_trader_order, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_trader_trade, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_deferred_input, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_currency, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_fund_info, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.s_pu_fund, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                m_oMessageClient.Subscibe(szSubscibe);

                // InitView must come first: InitViewData copies the columns it creates, and the
                // funds reply requested next may arrive before anything else is ready.
                InitView();
                RefreshFundData(true);
                // Queues one quote so the worker computes the floating totals as soon as it
                // starts.
                InitHoldOrder();

                // The thread is created once per form; IsBackground lets the process exit even if
                // the loop is still running.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new Thread(DealQuoteMenthd);
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();
            }
            catch (Exception eee)
            {
                // On any failure while loading, the client is dropped so no further messages are
                // delivered to a half-built form.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(eee);
            }
        }

        /// <summary>
        /// Sends a funds request for the trader's id; the reply is handled in the d_a_funds case of
        /// MsgResponse, which also hides the spinner shown here when showwait is true.
        /// </summary>
        private void RefreshFundData(bool showwait)
        {
            HSMessageStruct oMessage = new HSMessageStruct();
            oMessage.Sign = String.Format(GlobalInfo.g_MsgFormat, (Int32)enMessageID.d_a_funds, (Int32)GlobalInfo.g_enMsgOpType.Request, GlobalInfo.g_iMsgQuantity);
            oMessage.Sender = m_szIdentity;
            oMessage.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> content = new Dictionary<string, object>();
            content.Add(MyKeys.TraderFunds_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            oMessage.Content = content;

            // Notify targets the business service directly rather than broadcasting, so only that
            // service receives the request.
            m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);

            if (showwait)
            {
                ntLoadingCircle.Visible = true;
                ntLoadingCircle.Active = true;
            }
        }

        #region 资金账户
        /// <summary>
        /// Builds the four-column schema: each grid row holds two name/value pairs side by side,
        /// which halves the number of rows needed.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_name);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_value);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_name_1);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_value_1);

                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.TraderFunds_view_name].HeaderText = "项目";
                view_main.Columns[MyKeys.TraderFunds_view_value].HeaderText = "项目值";
                view_main.Columns[MyKeys.TraderFunds_view_name_1].HeaderText = "项目";
                view_main.Columns[MyKeys.TraderFunds_view_value_1].HeaderText = "项目值";

                view_main.Columns[MyKeys.TraderFunds_view_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_name].MinimumWidth = 60;
                view_main.Columns[MyKeys.TraderFunds_view_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_value].MinimumWidth = 110;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].MinimumWidth = 60;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].MinimumWidth = 110;

                // Programmatic sort mode stops header clicks from reordering rows, which matters
                // because UpdateViewData and the cell painter address rows by fixed index.
                view_main.Columns[MyKeys.TraderFunds_view_name].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_value].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.TraderFunds_view_name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_value].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Turning off column generation after the first bind keeps these configured
                // columns when InitViewData later binds a fresh table with the same names.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        /// <summary>
        /// Rebuilds every row from the current fund record into a new table, binds it, and restores
        /// the previous row selection where possible.
        /// </summary>
        private void InitViewData()
        {
            // Quotes are refused from here until the finally block, so neither the worker's
            // results nor the right-click menu touch the grid mid-rebuild.
            m_bIsAcceptQuote = false;
            try
            {
                if (m_oTraderFundInfo != null)
                {
                    // Stays -1 when nothing is selected; the restore below only acts on a saved
                    // index above zero, so a selection on row 0 is cleared rather than restored.
                    int irevrow = -1;
                    if (view_main.SelectedRows.Count > 0)
                    {
                        irevrow = view_main.SelectedRows[0].Index;
                    }
                    // Copy keeps the column schema and the Clear drops any rows, giving an empty
                    // table ready to be filled.
                    DataTable dtview = m_dtViewTable.Copy();
                    dtview.Rows.Clear();

                    // Falls back to the raw numeric status when the status dictionary has no text
                    // for it.
                    string szstatus = m_oTraderFundInfo.m_iStatus.ToString();
                    if (GlobalInfo.dir_AccountStatus.ContainsKey(m_oTraderFundInfo.m_iStatus))
                    {
                        szstatus = GlobalInfo.dir_AccountStatus[m_oTraderFundInfo.m_iStatus];
                    }

                    // The row order here fixes indexes used elsewhere: row 0 status and risk, row
                    // 3 free margin, row 6 swap and floating profit, row 7 current balance, row 8
                    // actual balance, row 9 money withdrawable today; moving a row breaks
                    // UpdateViewData and the cell painter.
                    AddViewRow(dtview, "账户状态", szstatus,
                        "风险覆盖率", m_oTraderFundInfo.Risk);//账户状态,风险覆盖率
                    AddViewRow(dtview, "登录账户", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount,
                        "账户名称", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName);//登录账户,账户名称
                    AddViewRow(dtview, "入金总计", m_oTraderFundInfo.m_dbMoneyInTotal.ToString("n2"),
                        "期初资产", m_oTraderFundInfo.m_dbYesBalance.ToString("n2"));//入金总计,期初资产
                    AddViewRow(dtview, "出金总计", m_oTraderFundInfo.m_dbMoneyOutTotal.ToString("n2"),
                        "可用履约资金", m_oTraderFundInfo.FreeMargin.ToString("n2"));//出金总计,可用履约资金
                    AddViewRow(dtview, "冻结手续费", m_oTraderFundInfo.m_dbFreezeCharge.ToString("n2"),
                        "占用履约资金", m_oTraderFundInfo.m_dbUsedMargin.ToString("n2"));//冻结手续费,占用履约资金
                    AddViewRow(dtview, "手续费", m_oTraderFundInfo.m_dbCharge.ToString("n2"),
                        "冻结履约资金", m_oTraderFundInfo.m_dbFreezeMargin.ToString("n2"));//手续费,冻结履约资金
                    AddViewRow(dtview, "调期盈亏", m_oTraderFundInfo.m_dbClosePL.ToString("n2"),
                        "浮动盈亏", m_oTraderFundInfo.m_dbFloatPL.ToString("n2"));//调期盈亏,浮动盈亏
                    AddViewRow(dtview, "调期费", m_oTraderFundInfo.m_dbDeferred.ToString("n2"),
                        "当前资产", m_oTraderFundInfo.CurBalance.ToString("n2"));//调期费,当前资产
                    AddViewRow(dtview, "在途资金", m_oTraderFundInfo.m_dbAtlock.ToString("n2"),
                        "实际资产", m_oTraderFundInfo.ActualBalance.ToString("n2"));//在途资金,实际资产
                    // Row 9 has only one pair; the right-hand cells are left as empty strings.
                    AddViewRow(dtview, "今日可出资金", m_oTraderFundInfo.TodayCanOutMoney.ToString("n2"), "", "");//今日可出资金

                    view_main.DataSource = dtview;

                    // Only the first quote is queued; the worker uses a dequeued quote just as a
                    // signal and reads all prices from the shared lists, so one entry is enough to
                    // trigger a full recompute.
                    if (GlobalInfo.g_oQuoteList != null)
                    {
                        foreach (Quote item in GlobalInfo.g_oQuoteList)
                        {
                            lock (m_QuoteQueue)
                            {
                                m_QuoteQueue.Enqueue(item);
                            }
                            break;
                        }
                    }

                    view_main.ClearSelection();
                    if (irevrow > 0)
                    {
                        if (view_main.RowCount > irevrow)
                        {
                            view_main.Rows[irevrow].Selected = true;
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
            finally
            {
                // Runs even when building failed, so the gate never stays closed after an error.
                m_bIsAcceptQuote = true;
            }
        }

        /// <summary>
        /// Adds one row holding two name/value pairs; a failure is logged and the row skipped, so
        /// later rows would shift up by one position.
        /// </summary>
        private void AddViewRow(DataTable dt, string name, string value, string name1, string value1)
        {
            try
            {
                DataRow dr = dt.NewRow();
                dr[MyKeys.TraderFunds_view_name] = name;
                dr[MyKeys.TraderFunds_view_value] = value;
                dr[MyKeys.TraderFunds_view_name_1] = name1;
                dr[MyKeys.TraderFunds_view_value_1] = value1;
                dt.Rows.Add(dr);
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the private position table with a copy of the shared one so the worker can read
        /// it without touching the global table; a null shared table leaves an empty five-column
        /// table.
        /// </summary>
        private void InitHoldOrder()
        {
            try
            {
                // The lock is taken on the table being replaced, and the assignments go through
                // the property setter.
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

                // As in InitViewData, one queued quote is enough to make the worker recompute
                // totals against the new positions.
                if (GlobalInfo.g_oQuoteList != null)
                {
                    foreach (Quote item in GlobalInfo.g_oQuoteList)
                    {
                        lock (m_QuoteQueue)
                        {
                            m_QuoteQueue.Enqueue(item);
                        }
                        break;
                    }
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        /// <summary>
        /// Chooses whether a right-click may open the menu: never over column headers or the
        /// top-left corner, and never while the gate is closed, which includes before the first
        /// fund record arrives.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader
                        || hitTest.Type == DataGridViewHitTestType.TopLeftHeader
                        || !m_bIsAcceptQuote)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        /// <summary>
        /// Refresh asks the service for positions and then for the fund record, showing the spinner
        /// until the funds reply arrives.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshHoldOrderData();
                    RefreshFundData(true);
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        /// <summary>
        /// A right-click on a row that is not selected moves the single selection to it, then makes
        /// the clicked cell current so keyboard focus follows the menu's row.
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
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        #region 线程
        /// <summary>
        /// Worker loop: takes at most one quote per pass, recomputes three profit totals across all
        /// held positions and posts them to the UI thread, then sleeps one millisecond so an empty
        /// queue does not spin the CPU.
        /// </summary>
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    #region
                    Quote curquote = null;
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            curquote = m_QuoteQueue.Dequeue();
                        }
                    }

                    if (curquote != null)
                    {
                        // Works on locked copies of the shared contract and quote lists, so the
                        // sums below read them without holding their locks.
                        ContractArrayList arrCont = GlobalInfo.g_oContractList.CopyLock();
                        QuoteArrayList arrQuote = GlobalInfo.g_oQuoteList.CopyLock();
                        if (arrCont != null && arrQuote != null)
                        {
                            decimal dbholdpricefloat_all = 0;
                            decimal dbdayopenfloat_all = 0;
                            decimal dbholdopenfloat_all = 0;
                            // The position table is copied too, so a replacement by InitHoldOrder
                            // on the UI thread cannot change rows during the loop.
                            DataTable dtholdorder = this.HoldOrderTable.Copy();
                            if (dtholdorder.Rows.Count > 0)
                            {
                                foreach (DataRow dritem in dtholdorder.Rows)
                                {
                                    long llcontractid = -1;
                                    // An unparsable id becomes 0 because TryParse writes 0 on
                                    // failure; positions whose contract or quote is not found add
                                    // nothing.
                                    long.TryParse(dritem[MyKeys.HoldOrder_contractid].ToString(), out llcontractid);

                                    ContractInfo oscont = arrCont.GetLock(llcontractid);
                                    Quote oquote = arrQuote.GetLock(llcontractid);

                                    if (oscont != null && oquote != null)
                                    {
                                        // Pairs the contract with the quote found under the same
                                        // id before its last price is read.
                                        oscont.QuoteInfo = oquote;

                                        decimal dbqty = 0;
                                        decimal.TryParse(dritem[MyKeys.HoldOrder_qty].ToString(), out dbqty);
                                        decimal dbholdprice = 0;
                                        decimal.TryParse(dritem[MyKeys.HoldOrder_holdprice].ToString(), out dbholdprice);
                                        decimal dbopenprice = 0;
                                        decimal.TryParse(dritem[MyKeys.HoldOrder_openprice].ToString(), out dbopenprice);

                                        int iopenflag = 1;
                                        // TryParse overwrites the default of 1 with 0 when the
                                        // flag is unparsable, so such a row takes the -1 branch
                                        // below.
                                        int.TryParse(dritem[MyKeys.HoldOrder_bsflag].ToString(), out iopenflag);

                                        // The sign for the position direction: flag 1 keeps +1,
                                        // any other flag uses -1; both branches read the same last
                                        // price.
                                        int iopenFlag = 1;
                                        decimal dbcurprice = 0;

                                        if (iopenflag == 1)
                                        {
                                            decimal.TryParse(oscont.GetCurLastPrice_sz(), out dbcurprice);
                                        }
                                        else
                                        {
                                            decimal.TryParse(oscont.GetCurLastPrice_sz(), out dbcurprice);
                                            iopenFlag = -1;
                                        }

                                        // Example for flag 1: last 305, hold price 300, open price
                                        // 298, quantity 2, contract unit 10 gives 100 here, 140
                                        // against the open price and 40 between hold and open
                                        // prices; the second always equals the first plus the
                                        // third.
                                        dbholdpricefloat_all += (dbcurprice - dbholdprice) * dbqty * (decimal)oscont.m_iAgreeUnit * iopenFlag;
                                        dbdayopenfloat_all += (dbcurprice - dbopenprice) * dbqty * (decimal)oscont.m_iAgreeUnit * iopenFlag;
                                        dbholdopenfloat_all += (dbholdprice - dbopenprice) * dbqty * (decimal)oscont.m_iAgreeUnit * iopenFlag;
                                    }
                                }
                            }
                            UpdateViewFloat dele = new UpdateViewFloat(UpdateViewData);
                            // BeginInvoke queues the grid update on the UI thread and returns at
                            // once, so the worker never waits for painting.
                            this.BeginInvoke(dele, dbholdpricefloat_all, dbdayopenfloat_all, dbholdopenfloat_all);
                        }
                    }

                    // Backlog control: when more than 100 quotes are waiting, the oldest 100 are
                    // dropped; for example 150 waiting leaves 50, since each pass recomputes
                    // everything anyway.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception eee)
                {
                    Program.g_HSLog.Write(eee);
                }
                Thread.Sleep(1);
            }
        }

        public delegate void UpdateViewFloat(decimal dbfloat, decimal dbfloatshiji, decimal dbfloatjiesuan);
        /// <summary>
        /// Runs on the UI thread with the three totals from the worker, in order: against hold
        /// price, against open price, and hold price against open price.
        /// </summary>
        private void UpdateViewData(decimal dbfloat, decimal dbfloatshiji, decimal dbfloatjiesuan)
        {
            try
            {
                if (m_bIsAcceptQuote)
                {
                    if (view_main.RowCount >= 0)
                    {
                        // For market status 2, 10 or 1 the floating figure is zeroed and shown as
                        // the blank flag, and the actual result uses the hold-versus-open total;
                        // otherwise floating uses the hold-price total and actual uses the
                        // open-price total.
                        if (GlobalInfo.g_iMarketStatus == 2 ||
                                    GlobalInfo.g_iMarketStatus == 10 ||
                                    GlobalInfo.g_iMarketStatus == 1)//停盘和关闭时，使用结算价格
                        {
                            m_oTraderFundInfo.m_dbFloatPL = 0;
                            view_main.Rows[6].Cells[MyKeys.TraderFunds_view_value_1].Value = GlobalInfo.g_szPriceBlankFlag;
                            m_oTraderFundInfo.m_dbActualPL = dbfloatjiesuan;
                            
                        }
                        else
                        {
                            m_oTraderFundInfo.m_dbFloatPL = dbfloat;
                            view_main.Rows[6].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.m_dbFloatPL.ToString("n2");
                            m_oTraderFundInfo.m_dbActualPL = dbfloatshiji;
                        }

                        // Derived values such as free margin and balances are re-read after the
                        // profit fields change, and written to the fixed rows laid out in
                        // InitViewData.
                        view_main.Rows[3].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.FreeMargin.ToString("n2");
                        view_main.Rows[7].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.CurBalance.ToString("n2");
                        view_main.Rows[8].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.ActualBalance.ToString("n2");
                        view_main.Rows[9].Cells[MyKeys.TraderFunds_view_value].Value = m_oTraderFundInfo.TodayCanOutMoney.ToString("n2");
                        view_main.Rows[0].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.Risk;
                        // Shares each recomputed record with other listeners, but only after a
                        // real funds reply has filled the record.
                        if (m_bIsGetFundInfo)
                        {
                            HSMessageStruct oMessage = new HSMessageStruct();
                            oMessage.Sign = String.Format(GlobalInfo.g_MsgFormat_Post, (Int32)enMessageID.p_t_funds_mem, (Int32)GlobalInfo.g_enMsgOpType.TraderClient);
                            // A copy is broadcast so later changes here do not alter what was
                            // sent.
                            oMessage.Content = m_oTraderFundInfo.Copy();
                            m_oMessageClient.Broadcast(oMessage.oMessageDocument);
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        #endregion

        #region IFormSetting
        /// <summary>
        /// Left empty; captions in this form are fixed in the designer and InitView.
        /// </summary>
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            // DoubleBuffered is not public on DataGridView, so reflection sets it to cut flicker
            // from the frequent cell writes.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_funds");
            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the application's grid skin, overriding the colours and header sizing set in the
        /// designer.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region IMessageDeal
        /// <summary>
        /// Moves each message onto the form's UI thread; messages that arrive before the handle
        /// exists are dropped because BeginInvoke needs a handle.
        /// </summary>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                HSMessageStruct messageStruct = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse d = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(d, messageStruct);
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    #region enMessageID.s_pu_quote
                    // Quotes are copied on entry so the queued object stays fixed while the worker
                    // holds it.
                    case (Int32)enMessageID.s_pu_quote:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                if (m_bIsAcceptQuote)
                                {
                                    Quote oQuote = msg.Content as Quote;
                                    if (oQuote != null)
                                    {
                                        lock (m_QuoteQueue)
                                        {
                                            m_QuoteQueue.Enqueue(oQuote.Copy());
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    #endregion
                    #region enMessageID.s_pu_contractinfo
                    case (Int32)enMessageID.s_pu_contractinfo:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                // Positions are reloaded first so the totals recomputed by
                                // InitViewData's queued quote use current holdings.
                                InitHoldOrder();

                                TraderFundInfo oInfo = msg.Content as TraderFundInfo;
                                if (oInfo != null)
                                {
                                    // The posted record replaces the stored one, but the account
                                    // status and both risk thresholds are carried over from the
                                    // previous record before the grid is rebuilt.
                                    int istatus = m_oTraderFundInfo.m_iStatus;
                                    decimal dbstep1 = m_oTraderFundInfo.m_dbRiskStep_1;
                                    decimal dbstep2 = m_oTraderFundInfo.m_dbRiskStep_2;
                                    m_oTraderFundInfo = oInfo;
                                    m_oTraderFundInfo.m_iStatus = istatus;
                                    m_oTraderFundInfo.m_dbRiskStep_1 = dbstep1;
                                    m_oTraderFundInfo.m_dbRiskStep_2 = dbstep2;

                                    InitViewData();
                                }
                            }
                        }
                        break;
                    #endregion
                    #region enMessageID.s_pu_trader_order, enMessageID.s_pu_trader_trade
                    case (Int32)enMessageID.s_pu_trader_order:
                    case (Int32)enMessageID.s_pu_trader_trade:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                // An order or trade changes funds, so a quiet refresh is requested
                                // without showing the spinner.
                                RefreshFundData(false);
                            }
                        }
                        break;
                    #endregion
                    #region enMessageID.s_pu_currency, enMessageID.s_pu_fund_info
                    case (Int32)enMessageID.s_pu_currency:
                    case (Int32)enMessageID.s_pu_fund_info:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                RefreshFundData(false);
                            }
                        }
                        break;
                    #endregion
                    #region enMessageID.s_pu_deferred_input
                    case (Int32)enMessageID.s_pu_deferred_input:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                InitHoldOrder();
                            }
                        }
                        break;
                    #endregion
                    #region enMessageID.d_a_funds
                    case (Int32)enMessageID.d_a_funds:
                        {
                            // Only a Response carries the record; the spinner is hidden in every
                            // case so it cannot stay on after a failed or odd reply.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Response)
                            {
                                TraderFundInfo oInfo = msg.Content as TraderFundInfo;
                                if (oInfo != null)
                                {
                                    m_bIsGetFundInfo = true;
                                    m_oTraderFundInfo = oInfo;
                                    InitViewData();
                                }
                            }
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                    #endregion
                    default: { } break;
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        #endregion

        /// <summary>
        /// Colours cells by fixed row: row 6 profit values green below zero, red above and black at
        /// zero; row 0 tints the status by its value and the risk ratio by thresholds.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_view_value))
                {
                    if (e.RowIndex == 6)
                    {
                        Decimal dbtemp = 0;
                        // Cells holding text that is not a number, such as the blank flag, keep
                        // their default colour.
                        if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbtemp))
                        {
                            if (dbtemp < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (dbtemp > 0)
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
                    else if (e.RowIndex == 0)
                    {
                        // Status cell is lime only for the Normal account status and red for any
                        // other.
                        if (m_oTraderFundInfo.m_iStatus == (Int32)enAccountStatus.Normal)
                        {
                            e.CellStyle.BackColor = Color.Lime;
                            e.CellStyle.SelectionBackColor = Color.Lime;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Red;
                            e.CellStyle.SelectionBackColor = Color.Red;
                        }
                    }
                }
                else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_view_value_1))
                {
                    if (e.RowIndex == 6)
                    {
                        Decimal dbtemp = 0;
                        if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbtemp))
                        {
                            if (dbtemp < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (dbtemp > 0)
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
                    else if (e.RowIndex == 0)
                    {
                        Decimal dbtemp = 0;
                        // The risk text is read with its percent signs trimmed and compared with
                        // thresholds scaled by 100; with step 1 at 0.8 and step 2 at 0.5, a risk
                        // of 65% is yellow, 85% lime and 50% red.
                        if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim('%'), out dbtemp))
                        {
                            if (dbtemp > m_oTraderFundInfo.m_dbRiskStep_1 * 100)
                            {
                                e.CellStyle.BackColor = Color.Lime;
                                e.CellStyle.SelectionBackColor = Color.Lime;
                            }
                            else if (dbtemp <= m_oTraderFundInfo.m_dbRiskStep_1 * 100 &&
                                dbtemp > m_oTraderFundInfo.m_dbRiskStep_2 * 100)
                            {
                                e.CellStyle.BackColor = Color.Yellow;
                                e.CellStyle.SelectionBackColor = Color.Yellow;
                            }
                            else
                            {
                                e.CellStyle.BackColor = Color.Red;
                                e.CellStyle.SelectionBackColor = Color.Red;
                            }
                        }
                        else
                        {
                            // A risk value that does not parse is shown as lime.
                            e.CellStyle.BackColor = Color.Lime;
                            e.CellStyle.SelectionBackColor = Color.Lime;
                        }
                    }
                }
            }
        }

        #region 持仓单
        /// <summary>
        /// Requests the trader's positions from the business service by the trader's id, in the
        /// same way RefreshFundData requests funds.
        /// </summary>
        private void RefreshHoldOrderData()
        {
            try
            {
                HSMessageStruct oMessage = new HSMessageStruct();
                oMessage.Sign = String.Format(GlobalInfo.g_MsgFormat, (Int32)enMessageID.d_a_trader_holdorder, (Int32)GlobalInfo.g_enMsgOpType.Request, GlobalInfo.g_iMsgQuantity);
                oMessage.Sender = m_szIdentity;
                oMessage.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                oMessage.Content = content;
                m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        #endregion
    }
}
