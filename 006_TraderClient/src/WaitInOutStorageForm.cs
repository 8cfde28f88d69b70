/*
 * Shows a trader's pending warehouse in/out records in a dockable grid and keeps each row's latest
 * price and floating profit or loss current from live quotes. On load the form connects its own
 * message client, builds the grid columns, and sends a request with message id 19002. The
 * DataTable that comes back replaces the source table and is turned into a display table, adding
 * direction text, schedulable quantity and unit-formatted quantities. Quote messages (id 1) and
 * the global quote list feed a locked queue that a background thread drains, computing profit or
 * loss per order and handing results to the UI thread with BeginInvoke. The m_bIsRefresh flag is
 * set while the display table is rebuilt, and both quote intake and grid updates skip their work
 * while it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel;
using GarriRel.tool;
using GarriRel.message;
using GarriRel.library;
using TorlaNia;

using Newtonsoft.Json;
using WebSocket4Net;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;


namespace TraderClient
{
    /// <summary>
    /// Dockable grid window; it also implements the form-setting and message-handling interfaces
    /// used by the client shell.
    /// </summary>
    public class WaitInOutStorageForm : DockContent, IFormSetting, IMessageDeal
    {
        #region 成员变量
        /// <summary>
        /// Built in OnLoad from ToString and the window handle. It is given to the message client
        /// and used as Sender on requests, so replies are routed back to this form.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Column template for the grid: fifteen columns, raw and derived. InitViewData copies its
        /// schema for every rebuild instead of editing the bound table.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw rows from the last 19002 reply. It is read by InitViewData on the UI thread and
        /// copied by the quote worker thread.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// The getter builds a fresh ten-column empty table whenever the field is null or has no
        /// columns, so callers always receive the expected raw columns. The setter stores the
        /// server's table as is.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_did);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_rcid);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_id);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_freezeqty);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_price);
                    m_dtDataTable.Columns.Add(MyKeys.WaitInOutStorage_res_time);
                    return m_dtDataTable;
                }
            }
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// Per-form messaging connection. It is disposed in OnClosing, or in OnLoad if loading
        /// fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set to true for the length of InitViewData. MsgResponse drops incoming quotes and
        /// UpdateViewData skips grid writes while it is set, so neither touches a table that is
        /// being replaced.
        /// </summary>
        private bool m_bIsRefresh = false;
        /// <summary>
        /// Quotes waiting for profit-or-loss calculation. The UI thread enqueues and the worker
        /// dequeues, and every access locks the queue object itself.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// Worker that runs DealQuoteMenthd. It is created in OnLoad only if it is still null.
        /// </summary>
        private System.Threading.Thread m_DealQuoteThread = null;
        /// <summary>
        /// The worker loop keeps running while this is true. It starts as true, so the loop begins
        /// as soon as the thread starts.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;
        /// <summary>
        /// Underlying DataRow of the first selected grid row, or null when nothing is selected.
        /// MultiSelect is off, so at most one row can be selected. Its quantity cells hold the "n2"
        /// strings written by InitViewData, not raw numbers.
        /// </summary>
        private DataRow SelectedRow
        {
            get
            {
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    return ((DataRowView)view_main.SelectedRows[0].DataBoundItem).Row;
                }
                return null;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the <see cref="WaitInOutStorageForm"/> class.
        /// </summary>
        public WaitInOutStorageForm()
        {
            // InitializeComponent must run first because SetFormStyle styles view_main, which is
            // created there.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        #endregion

        #region Form事件
        /// <summary>
        /// Disposes the message client after the base closing logic runs. The quote thread is a
        /// background thread and is not touched here.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        /// <summary>
        /// Load order matters: InitView must create the grid columns before InitViewData binds
        /// data. The request is sent before the worker starts, and the reply arrives later through
        /// MsgResponse.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Reading Handle forces the window handle to be created. The handle value makes
                // the identity unique per open window.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so a message that arrives right after
                // connecting still reaches MsgResponse.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //初始化界面
                InitView();
                //初始化表格数据
                InitViewData();
                // At this point the source table is still the lazily created empty one. The grid
                // starts empty and stays that way until the 19002 reply arrives.
                RefreshWaitInoutStorageData(true);
                //盘口数据处理线程
                if (m_DealQuoteThread == null)
                {
                    // Only one worker is created per form. Calling Start a second time on the same
                    // Thread object would throw.
                    m_DealQuoteThread = new System.Threading.Thread(new System.Threading.ThreadStart(DealQuoteMenthd));
                }
                // Background status lets the process exit without waiting for the endless quote
                // loop.
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();
            }
            catch (System.Exception ex)
            {
                // Any failure during load disposes the client, so the form gets no replies after
                // that. The error is logged and not rethrown.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 初始化界面
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            try
            {
                //默认表
                m_dtViewTable = new System.Data.DataTable();
                // Column order here sets the grid's column order. bsflagstr, unstandard_qty,
                // canqty, unstandard_canqty and floatpl exist only in this display table, not in
                // the raw source.
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_did);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_rcid);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_id);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_bsflagstr);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_freezeqty);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_canqty);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_unstandard_canqty);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_price);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_floatpl);
                m_dtViewTable.Columns.Add(MyKeys.WaitInOutStorage_res_time);

                // Binding the template makes the grid generate one column per table column, named
                // after it. Every Columns[key] lookup below depends on this binding happening
                // first.
                view_main.DataSource = m_dtViewTable;
                //设置展现名
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].HeaderText = @"交易商id";
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].HeaderText = @"结算会员id";
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].HeaderText = @"id";
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].HeaderText = @"商品id";
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctname].HeaderText = @"商品名称";
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].HeaderText = @"履约方向";
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflagstr].HeaderText = @"履约方向";
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].HeaderText = @"履约数量";
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_qty].HeaderText = @"履约数量";
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].HeaderText = @"冻结数量";
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].HeaderText = @"可排期数量";
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_canqty].HeaderText = @"可排期数量";
                view_main.Columns[MyKeys.WaitInOutStorage_res_price].HeaderText = @"最新价";
                view_main.Columns[MyKeys.WaitInOutStorage_res_floatpl].HeaderText = @"浮动盈亏";
                view_main.Columns[MyKeys.WaitInOutStorage_res_time].HeaderText = @"履约日期";

                // Each column sizes to its visible cells but never shrinks below its minimum
                // width: 150 for id, ctid and time, 140 for the rest.
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].MinimumWidth = 150;

                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].MinimumWidth = 150;

                view_main.Columns[MyKeys.WaitInOutStorage_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctname].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflagstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflagstr].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_qty].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_canqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_canqty].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_price].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_price].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_floatpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_floatpl].MinimumWidth = 140;

                view_main.Columns[MyKeys.WaitInOutStorage_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WaitInOutStorage_res_time].MinimumWidth = 150;


                // Hides the ids, the numeric direction and the raw quantities. The user sees the
                // name, direction text, unit-formatted quantities, price, profit or loss and date.
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].Visible = false;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].Visible = false;

                // Marks the same eight hidden columns with Tag 0. The visible columns carry no
                // tag.
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].Tag = 0;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].Tag = 0;

                // Programmatic mode stops header clicks from sorting the grid automatically. The
                // only sort applied is the DefaultView.Sort set in InitViewData.
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflagstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_canqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_price].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_floatpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WaitInOutStorage_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Text columns are left-aligned, numeric columns right-aligned, and the date is
                // centred.
                view_main.Columns[MyKeys.WaitInOutStorage_res_did].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_rcid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_id].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_bsflagstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WaitInOutStorage_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_freezeqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_canqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_unstandard_canqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_price].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_floatpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WaitInOutStorage_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The selector is constructed around the grid, and the local reference is not kept
                // afterwards.
                HSDataGridViewColumnSelector fileSelect = new HSDataGridViewColumnSelector(view_main);
                // Turning auto-generation off after the first bind means later DataSource swaps
                // reuse these configured columns through their DataPropertyName, instead of
                // regenerating unstyled ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 加载表格数据
        /// <summary>
        /// 加载表格数据
        /// </summary>
        private void InitViewData()
        {
            // The flag is cleared in finally, so an exception partway through the rebuild does not
            // leave quotes and updates blocked.
            m_bIsRefresh = true;
            try
            {
                // Select with no filter returns every source row, and an empty table yields an
                // empty array.
                DataRow[] rows = DataTable_Source.Select();
                if (rows != null)
                {
                    // Copy brings the template's schema; Rows.Clear then leaves only the columns.
                    // The rows are built in a new table and bound in one step.
                    DataTable dtView = m_dtViewTable.Copy();
                    dtView.Rows.Clear();
                    int iOrderFilterNumber = 1;
                    foreach (DataRow rwOrderInfo in rows)
                    {
                        DataRow rwView = dtView.NewRow();
                        rwView[MyKeys.WaitInOutStorage_res_did] = rwOrderInfo[MyKeys.WaitInOutStorage_res_did];
                        rwView[MyKeys.WaitInOutStorage_res_rcid] = rwOrderInfo[MyKeys.WaitInOutStorage_res_rcid];
                        rwView[MyKeys.WaitInOutStorage_res_id] = rwOrderInfo[MyKeys.WaitInOutStorage_res_id];
                        rwView[MyKeys.WaitInOutStorage_res_ctid] = rwOrderInfo[MyKeys.WaitInOutStorage_res_ctid];
                        rwView[MyKeys.WaitInOutStorage_res_ctname] = rwOrderInfo[MyKeys.WaitInOutStorage_res_ctname];
                        rwView[MyKeys.WaitInOutStorage_res_bsflag] = rwOrderInfo[MyKeys.WaitInOutStorage_res_bsflag];
                        // Quantities and price are stored as "n2" text, for example 1234.5 becomes
                        // "1,234.50" under a culture that uses comma grouping. A DBNull value
                        // makes Convert.ToDecimal throw; the catch logs it and the grid keeps its
                        // previous table.
                        rwView[MyKeys.WaitInOutStorage_res_qty] = Convert.ToDecimal(rwOrderInfo[MyKeys.WaitInOutStorage_res_qty]).ToString("n2");
                        rwView[MyKeys.WaitInOutStorage_res_freezeqty] = Convert.ToDecimal(rwOrderInfo[MyKeys.WaitInOutStorage_res_freezeqty]).ToString("n2");
                        rwView[MyKeys.WaitInOutStorage_res_price] = Convert.ToDecimal(rwOrderInfo[MyKeys.WaitInOutStorage_res_price]).ToString("n2");
                        // Profit or loss starts as the blank-price marker and is filled in only
                        // once a quote for the contract is processed.
                        rwView[MyKeys.WaitInOutStorage_res_floatpl] = GlobalInfo.g_szPriceBlankFlag;
                        rwView[MyKeys.WaitInOutStorage_res_time] = rwOrderInfo[MyKeys.WaitInOutStorage_res_time];

                        // If parsing fails, TryParse writes 0 over the initial 1, so an unreadable
                        // direction is treated as 0.
                        int iBsFlag = 1;
                        int.TryParse(rwOrderInfo[MyKeys.WaitInOutStorage_res_bsflag].ToString(), out iBsFlag);
                        // The direction text comes from the global map when the code is known.
                        // Otherwise the numeric code itself is shown.
                        if (GlobalInfo.dir_BSType.ContainsKey(iBsFlag))
                        {
                            rwView[MyKeys.WaitInOutStorage_res_bsflagstr] = GlobalInfo.dir_BSType[iBsFlag];
                        }
                        else
                        {
                            rwView[MyKeys.WaitInOutStorage_res_bsflagstr] = iBsFlag;
                        }

                        decimal dbQty = Convert.ToDecimal(rwOrderInfo[MyKeys.WaitInOutStorage_res_qty]);
                        decimal dbFrezon = Convert.ToDecimal(rwOrderInfo[MyKeys.WaitInOutStorage_res_freezeqty]);
                        // Schedulable quantity is total minus frozen, for example 10 − 3 = 7. It
                        // is stored as a decimal, not as formatted text.
                        rwView[MyKeys.WaitInOutStorage_res_canqty] = dbQty - dbFrezon;

                        int ctid = -1;
                        // Reads the contract id through the HoldOrder_contractid key. A failed
                        // parse leaves 0, and the contract lookup uses that value.
                        int.TryParse(rwOrderInfo[MyKeys.HoldOrder_contractid].ToString(), out ctid);
                        ContractInfo oInfo = GlobalInfo.g_oContractList.GetLock(ctid);
                        // With a contract, quantities are shown through its FormatUnStanardQty.
                        // Without one, the raw decimals are shown.
                        if (oInfo != null)
                        {
                            rwView[MyKeys.WaitInOutStorage_res_unstandard_qty] = oInfo.FormatUnStanardQty(dbQty);
                            rwView[MyKeys.WaitInOutStorage_res_unstandard_canqty] = oInfo.FormatUnStanardQty(dbQty - dbFrezon);
                        }
                        else
                        {
                            rwView[MyKeys.WaitInOutStorage_res_unstandard_qty] = dbQty;
                            rwView[MyKeys.WaitInOutStorage_res_unstandard_canqty] = dbQty - dbFrezon;
                        }

                        dtView.Rows.Add(rwView);
                        iOrderFilterNumber += 1;
                    }
                    // The columns were added without a type, so they hold strings and this sort is
                    // textual. It matches newest-first only while all time values share one
                    // fixed-width format.
                    dtView.DefaultView.Sort = string.Format("{0} desc",MyKeys.WaitInOutStorage_res_time);
                    // Rebinding clears every price and profit-or-loss value shown earlier. The
                    // global quotes are queued again next so the worker can refill them.
                    view_main.DataSource = dtView;
                    if (GlobalInfo.g_oQuoteList != null)
                    {
                        // Every known quote is queued, not just those for contracts in the grid.
                        // The worker discards quotes whose id matches no row.
                        foreach (Quote oQuote in GlobalInfo.g_oQuoteList)
                        {
                            lock (m_QuoteQueue)
                            {
                                m_QuoteQueue.Enqueue(oQuote);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                m_bIsRefresh = false;
            }
        }
        #endregion

        #region 请求待出入库信息
        /// <summary>
        /// Refreshes the wait in out storage data.
        /// </summary>
        private void RefreshWaitInoutStorageData(bool showwait)
        {
            try
            {
                HSMessageStruct req = new HSMessageStruct();
                // The format fills in the message id 19002, the value 1 and the global quantity.
                // The reply comes back under case 19002 in MsgResponse.
                req.Sign = string.Format(GlobalInfo.g_MsgFormat, 19002, 1, GlobalInfo.g_iMsgQuantity);
                req.Sender = m_szIdentity;
                req.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> req_msg = new Dictionary<string, object>();
                // Asks for this trader's records, page 0 with up to 1000 rows, so only the first
                // 1000 records can appear.
                req_msg.Add(MyKeys.WaitInOutStorage_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                req_msg.Add(MyKeys.View_pagecount, 1000);
                req_msg.Add(MyKeys.View_page, 0);
                req.Content = req_msg;
                // Notify sends without waiting for a reply. The spinner shown next is hidden again
                // when the 19002 reply is handled.
                m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting 成员
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            //设置双缓冲
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on DataGridView, so it is set through reflection. This
            // reduces flicker from frequent quote-driven cell updates.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            //窗体图标
            this.Icon = Program.g_Picture.GetIcon("fico_inoutstorage");
            //分组表格
            SetGridViewStytle();
        }

        /// <summary>
        /// Sets the grid view stytle.
        /// </summary>
        private void SetGridViewStytle()
        {
            // Grid colours and font come from the global skin and account settings, replacing the
            // values set in the designer.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        #endregion

        #region IMessageDeal 成员

        /// <summary>
        /// Raised by the message client rather than by the UI. The message is marshalled to the UI
        /// thread with BeginInvoke because MsgResponse touches controls.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del_msgrsp = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive before the handle exists, or after it is destroyed, are
                // dropped without notice.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_msgrsp, new object[] { msg });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 交易回复消息处理
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Message id 1 carries quote updates and 19002 carries the pending-records table.
                // All other ids are ignored.
                switch (msg.MsgId)
                {
                    case 1:
                        {
                            // Quotes are ignored while a rebuild is running. The rebuild queues
                            // the whole global quote list itself, so the current prices are still
                            // picked up.
                            if (msg.MsgType == enHSMessageType.MT_VARITEMQUOTESTATUS && !m_bIsRefresh)
                            {
                                Quote oQuote = msg.Content as Quote;
                                if (oQuote != null)
                                {
                                    lock (m_QuoteQueue)
                                    {
                                        // A copy is queued, so the worker reads a quote object
                                        // separate from the message content.
                                        m_QuoteQueue.Enqueue(oQuote.Copy());
                                    }
                                }
                            }
                            break;
                        }
                    case 19002:
                        {
                            if (msg.MsgType == enHSMessageType.MT_DATATABLE)
                            {
                                DataTable res_dt = msg.Content as DataTable;
                                if (res_dt != null)
                                {
                                    // A reply that is not a DataTable leaves the source and grid
                                    // unchanged. The spinner is still hidden below in either case.
                                    DataTable_Source = res_dt;
                                    InitViewData();
                                }
                            }
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                            break;
                        }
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

        #region 刷新委托单
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are identified by Name, not by reference.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshWaitInoutStorageData(true);
                }
                else if (e.ClickedItem.Name.Equals(menuitem_schedule.Name))
                {
                    // Scheduling needs a selected row with a positive contract id. A failed parse
                    // leaves 0, so nothing happens for that row.
                    if (SelectedRow != null)
                    {
                        long lCtid = -1;
                        long.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_ctid].ToString(), out lCtid);
                        if (lCtid > 0)
                        {
                            ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(lCtid);
                            decimal dbQty = 0;
                            // Reads the "n2" display strings back. Number parsing accepts the
                            // grouping separators, so "1,234.50" minus "34.50" passes 1200 to the
                            // dialog as the schedulable amount.
                            decimal.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_qty].ToString(), out dbQty);
                            decimal dbFreezeQty = 0;
                            decimal.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_freezeqty].ToString(), out dbFreezeQty);
                            long lOrderId = -1;
                            // A failed parse leaves the order id as 0. The contract looked up
                            // above may be null, and both values are passed to the dialog as they
                            // are.
                            long.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_id].ToString(), out lOrderId);
                            ScheduleApplyForm oInOutForm = new ScheduleApplyForm(oContractInfo, dbQty - dbFreezeQty, lOrderId);
                            // Only a confirmed dialog triggers a fresh request, because scheduling
                            // changes the frozen quantities on the server.
                            if (oInOutForm.ShowDialog(this) == DialogResult.OK)
                            {
                                RefreshWaitInoutStorageData(true);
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
                // Resets the cursor on every press, then decides whether the right-click menu
                // should apply.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = view_main.HitTest(e.X, e.Y);
                    // This runs on mouse down, before the menu would open. Clearing
                    // ContextMenuStrip suppresses the menu over column headers and the top-left
                    // corner, and any other spot restores it.
                    if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 界面绘制----行序号绘制
        /// <summary>
        /// Writes a row number into each row header, counting down. With 5 rows, row index 0 shows
        /// 5 and the last row shows 1.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iNumber = 0;
                    iNumber = view_main.RowCount - e.RowIndex;
                    string str = iNumber.ToString();
                    // The text is drawn 10 px right of and 5 px below the row's top-left corner,
                    // using the column header font.
                    e.Graphics.DrawString(str, view_main.ColumnHeadersDefaultCellStyle.Font, b, (float)(e.RowBounds.Location.X + 10), (float)(e.RowBounds.Location.Y + 5));
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region  界面绘制----浮动盈亏颜色切换
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indices mean header cells, which have no value to colour.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // Colours cells in the column named CloseOrder_closepl by sign: below zero green,
            // above zero red, exactly zero black. Values that are not numeric keep the default
            // colour.
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal dbFloatPL = 0;
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbFloatPL))
                {
                    if (dbFloatPL < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (dbFloatPL > 0)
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
        }
        #endregion

        #region 界面绘制
        /// <summary>
        /// Draws the layout icon in the top-left header cell. With RowHeadersWidth 40 the x
        /// position is 40 / 2 − 9 = 11, at y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, this.view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 控制订单操作

        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Hidden by default. It is shown only when a row is selected and the logged-in
                // dealer is a TradeMember; Refresh always stays visible.
                menuitem_schedule.Visible = false;
                if (view_main.SelectedRows.Count > 0)
                {
                    if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType == (int)enDealerType.TradeMember)
                    {
                        menuitem_schedule.Visible = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 刷新操作浮动盈亏
        /// <summary>
        /// Each pass takes at most one quote, recomputes profit or loss for every source row with
        /// that contract id, and posts the results to the UI. It then sleeps 1 ms, so the loop
        /// keeps polling even when the queue is empty.
        /// </summary>
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    // Results for this pass only, keyed by order id so UpdateViewData can match
                    // grid rows.
                    Dictionary<string, HoldFloatInfo> dir = new Dictionary<string, HoldFloatInfo>();
                    Quote oQuote = null;
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            oQuote = m_QuoteQueue.Dequeue();
                        }
                    }
                    if (oQuote != null)
                    {
                        // Works on a copy because the UI thread can replace the source table
                        // during a refresh.
                        DataTable dtTable = DataTable_Source.Copy();
                        // The columns are string-typed, so the filter compares text, for example
                        // ctid='5' for a quote with id 5.
                        DataRow[] rows = dtTable.Select(string.Format("{0}='{1}'", MyKeys.WaitInOutStorage_res_ctid, oQuote.id));
                        foreach (DataRow row in rows)
                        {
                            int iCtid = -1;
                            int.TryParse(row[MyKeys.WaitInOutStorage_res_ctid].ToString(), out iCtid);
                            ContractInfo oCInfo = GlobalInfo.g_oContractList.GetLock(iCtid);
                            if (oCInfo != null)
                            {
                                // Stores the quote on the shared contract object, so
                                // GetCurLastPrice_sz below reads this quote's price.
                                oCInfo.QuoteInfo = oQuote;
                                #region
                                HoldFloatInfo hfInfo = new HoldFloatInfo();
                                hfInfo.m_lContractId = iCtid;
                                hfInfo.m_strOrderNumber = row[MyKeys.WaitInOutStorage_res_id].ToString();
                                //买卖方向
                                int iBSType = 1;
                                // If parsing fails, TryParse sets 0 over the initial 1, and 0
                                // falls into the non-buy branch.
                                int.TryParse(row[MyKeys.WaitInOutStorage_res_bsflag].ToString(), out iBSType);
                                hfInfo.m_iBSType = iBSType;
                                //数量
                                decimal dbHoldQty = 0;
                                // Uses the raw source quantity, not the "n2" display string.
                                decimal.TryParse(row[MyKeys.WaitInOutStorage_res_qty].ToString(), out dbHoldQty);
                                hfInfo.m_dbQty = dbHoldQty;
                                //最新成交价
                                decimal dbHoldPrice = 0;
                                // The record's price from the source table is used as the entry
                                // price.
                                decimal.TryParse(row[MyKeys.WaitInOutStorage_res_price].ToString(), out dbHoldPrice);
                                hfInfo.m_dbHoldPrice = dbHoldPrice;
                                //计算浮动盈亏
                                int iDir = 1;
                                // Both branches read the same latest price; only the sign differs.
                                // Buys use +1 and every other direction uses −1.
                                if (hfInfo.m_iBSType == (int)enHSBSType.enHSBSTypeBuy)
                                {
                                    decimal.TryParse(oCInfo.GetCurLastPrice_sz(), out hfInfo.m_dbClosePrice);
                                }
                                else
                                {
                                    decimal.TryParse(oCInfo.GetCurLastPrice_sz(), out hfInfo.m_dbClosePrice);
                                    iDir = -1;
                                }
                                // Profit or loss is (latest − entry) × quantity × contract unit ×
                                // direction. Example: a buy at 100, latest 105, quantity 2, unit
                                // 10 gives 5 × 2 × 10 = 100; the same sell gives −100.
                                hfInfo.m_dbFloat = (hfInfo.m_dbClosePrice - hfInfo.m_dbHoldPrice) * hfInfo.m_dbQty * (decimal)oCInfo.m_iAgreeUnit * iDir;
                                #endregion
                                // If several rows share an order id, the first one computed wins.
                                if (!dir.ContainsKey(hfInfo.m_strOrderNumber))
                                {
                                    dir.Add(hfInfo.m_strOrderNumber, hfInfo);
                                }
                            }
                        }
                    }
                    //队列里面的历史数据超过100时，清除
                    lock (m_QuoteQueue)
                    {
                        // When more than 100 quotes are queued, the oldest 100 are discarded. For
                        // example 130 drops to 30, so the worker skips stale quotes instead of
                        // falling behind.
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }
                    //更新UI
                    if (dir != null && dir.Count > 0)
                    {
                        UpdateViewFloat oFloat = new UpdateViewFloat(UpdateViewData);
                        BeginInvoke(oFloat, new object[] { dir });
                    }
                }
                catch (System.Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Signature used to marshal a result dictionary from the worker onto the UI thread.
        /// </summary>
        public delegate void UpdateViewFloat(Dictionary<string, HoldFloatInfo> dir);
        /// <summary>
        /// 更新操作浮动盈亏
        /// </summary>
        /// <param name="dir"></param>
        private void UpdateViewData(Dictionary<string, HoldFloatInfo> dir)
        {
            try
            {
                // A batch that arrives during a rebuild is discarded. The rebuild re-queues all
                // quotes, so fresher values follow.
                if (!m_bIsRefresh)
                {
                    foreach (DataGridViewRow row in view_main.Rows)
                    {
                        // Grid rows are matched to results by the order id text, the same string
                        // used as the dictionary key.
                        string szOrderId = row.Cells[MyKeys.WaitInOutStorage_res_id].Value.ToString();
                        if (dir.ContainsKey(szOrderId))
                        {
                            HoldFloatInfo hfInfo = dir[szOrderId] as HoldFloatInfo;
                            if (hfInfo != null)
                            {
                                // In the startup, quick-balance and pre-settlement market states,
                                // price and profit or loss show the blank marker instead of
                                // numbers.
                                if (GlobalInfo.g_iMarketStatus == (int)enHSMarketState.MS_STARTUP || GlobalInfo.g_iMarketStatus == (int)enHSMarketState.MS_BALANCEQUICK || GlobalInfo.g_iMarketStatus == (int)enHSMarketState.MS_PRESETTLEMENT)
                                {
                                    //结算中不刷新最新价和浮动盈亏
                                    row.Cells[MyKeys.WaitInOutStorage_res_price].Value = GlobalInfo.g_szPriceBlankFlag;
                                    row.Cells[MyKeys.WaitInOutStorage_res_floatpl].Value = GlobalInfo.g_szPriceBlankFlag;
                                }
                                else
                                {
                                    // Overwrites the displayed price with the latest price. The
                                    // worker keeps reading the entry price from the source table,
                                    // so this change does not feed back into later calculations.
                                    row.Cells[MyKeys.WaitInOutStorage_res_price].Value = hfInfo.m_dbClosePrice.ToString("n2");
                                    row.Cells[MyKeys.WaitInOutStorage_res_floatpl].Value = hfInfo.m_dbFloat.ToString("n2");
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


        /// <summary>
        /// Applies the same sign colouring to the profit-or-loss column at paint time. It also
        /// gives the direction column a grey background.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.WaitInOutStorage_res_floatpl))
                {
                    decimal dbFloatPL = 0;
                    // The blank-price marker does not parse as a number, so placeholder cells keep
                    // their default colour.
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbFloatPL))
                    {
                        //当值小于0，字体为绿色
                        if (dbFloatPL < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (dbFloatPL > 0)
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
                else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.WaitInOutStorage_res_bsflag))
                {
                    e.CellStyle.BackColor = Color.Gainsboro;
                    e.CellStyle.SelectionBackColor = Color.Gainsboro;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        /// <summary>
        /// Spinner shown while a request is outstanding. It fills the form and is added before the
        /// grid, which puts it in front.
        /// </summary>
        private HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.ToolStripMenuItem menuitem_schedule;

        /// <summary>
        /// Disposes only the designer components. The message client is disposed separately in
        /// OnClosing.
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
        /// Builds the read-only, single-select, full-row grid and the two-item context menu, and
        /// wires the five grid events plus the menu's Opening and ItemClicked. The form has no
        /// close button and hides on close.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_schedule = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_schedule,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(125, 48);
            this.menu_view.Opening += new System.ComponentModel.CancelEventHandler(this.menu_view_Opening);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_schedule
            // 
            this.menuitem_schedule.Name = "menuitem_schedule";
            this.menuitem_schedule.Size = new System.Drawing.Size(124, 22);
            this.menuitem_schedule.Text = "申请排期";
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(124, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(530, 326);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 5;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 0);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(530, 326);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // WaitInOutStorageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(530, 326);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.DockAreas = ((DockAreas)((((DockAreas.DockLeft | DockAreas.DockRight)
            | DockAreas.DockTop)
            | DockAreas.DockBottom)
            | DockAreas.Document));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "WaitInOutStorageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "待出入库单信息";
            this.Text = "待出入库单信息";
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
