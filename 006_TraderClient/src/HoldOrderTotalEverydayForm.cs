/*
 * Shows a dockable grid that totals the rows of the shared holding table per commodity name. On
 * load it connects a message client, subscribes to quote and holding-update notifications, builds
 * the grid layout and runs a first aggregation. UpdateHoldOrder copies GlobalInfo.g_dtHoldOrder
 * and folds its rows into one EveryDayHoldTotalInfo per name, with buy and sell totals, held in
 * m_listHoldTotalOrder. InitViewData then turns that list into a fresh DataTable bound to
 * view_main. Notifications are passed with BeginInvoke to MsgResponse, so all grid work runs on
 * the UI thread. A holding update re-runs the aggregation, while the context-menu refresh only
 * sends a query and shows a spinner until its reply comes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 每日持货汇总
    /// </summary>
    public class HoldOrderTotalEverydayForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 查询持货服务号
        /// </summary>
        private const int QueryHoldOrderServiceId = 11006;

        /// <summary>
        /// 每日持货视图Table
        /// </summary>
        private DataTable HoldOrderTable
        {
            // Builds the eight-column summary schema lazily: whenever the backing field is null or
            // has no columns, a new empty table is created. Setting the property to null therefore
            // makes the next read return an empty table, never null.
            get
            {
                if (m_dtHoldDataTable != null && m_dtHoldDataTable.Columns.Count > 0)
                {
                    // A table that already has columns is returned as is, including one replaced
                    // through the setter with a copy of the global holding table.
                    return m_dtHoldDataTable;
                }
                else
                {
                    m_dtHoldDataTable = new DataTable();
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_contractid);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_othername);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_buyqty);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_sellqty);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_diffqty);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_bsflag);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrdertotal_canqty);
                    m_dtHoldDataTable.Columns.Add(MyKeys.HHoldOrdertotal_opentime);
                    return m_dtHoldDataTable;
                }
            }
            // The setter stores the reference only. UpdateHoldOrder assigns either a fresh copy of
            // the global table or null here.
            set { m_dtHoldDataTable = value; }
        }


        /// <summary>
        /// 消息客户端
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();

        /// <summary>
        /// 该窗体标记
        /// </summary>
        private string m_szIdentity = string.Empty;


        /// <summary>
        /// 显示表
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// 每日持货Table
        /// </summary>
        private DataTable m_dtHoldDataTable = null;

        /// <summary>
        /// 是否刷新
        /// </summary>
        private bool m_bIsRefresh = false;

        /// <summary>
        /// 每日持货汇总数据
        /// </summary>
        private List<EveryDayHoldTotalInfo> m_listHoldTotalOrder = new List<EveryDayHoldTotalInfo>();

        /// <summary>
        /// 行情信息缓存
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();

        /// <summary>
        /// 刷新视图
        /// </summary>
        /// <param name="dir"></param>
        public delegate void UpdateViewFloat(Dictionary<string, EveryDayHoldTotalInfo> dir);

        /// <summary>
        /// InitializeComponent must run first because SetFormStyle configures view_main, which
        /// exists only after the designer code has created it. SetLanguage has an empty body.
        /// </summary>
        public HoldOrderTotalEverydayForm()
        {
            this.InitializeComponent();
            this.SetFormStyle();
            this.SetLanguage();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HoldOrderTotalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client stops this form from taking further notifications after it
            // closes. The Load handler's catch block also disposes it when setup fails.
            if (this.m_oMessageClient != null)
            {
                this.m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 载入窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HoldOrderTotalForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The identity joins the form's ToString text and its window handle, so two open
                // instances get different identities. It is used as the subscriber identity and as
                // the Sender of refresh requests.
                this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                this.m_oMessageClient.Identity = this.m_szIdentity;
                // The handler is attached before Connect and the subscriptions, so notifications
                // delivered right after subscribing already have a receiver. BeginInvoke in that
                // handler posts to the UI message loop, so none of them run before this Load
                // handler returns.
                this.m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                this.m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

                //行情更新通知
                string key = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                // The first format argument matches the MsgId values that MsgResponse switches on:
                // 1 here for quotes, 16 below for holding updates.
                this.m_oMessageClient.Subscibe(key);

                //持货更新通知
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 16, 7);
                // InitView below must run before UpdateHoldOrder. InitViewData clones
                // m_dtViewTable's columns, and the table created by the field initialiser has
                // none, so filling a row before InitView would throw and only be logged.
                this.m_oMessageClient.Subscibe(key);


                //初始化布局
                this.InitView();

                //初始化显示持货数据
                UpdateHoldOrder();


            }
            catch (Exception ex)
            {
                // After any setup failure the client is disposed, so the form stays open but
                // receives no quotes or holding updates. The exception is only logged.
                if (this.m_oMessageClient != null)
                {
                    this.m_oMessageClient.Dispose();
                }
                // Failures are written to the program log and not shown to the user.
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// 布局初始化
        /// </summary>
        private void InitView()
        {
            // Builds the twelve-column view schema. Each quantity has a raw column and an
            // UnStandard column formatted per contract, and both share one header text. The raw
            // columns, the contract id and the open time are hidden, so the user sees the name,
            // the four formatted quantities and the buy/sell direction.
            try
            {
                // Columns added by name alone are string-typed, so every number InitViewData
                // writes is stored and displayed as text.
                this.m_dtViewTable = new DataTable();
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_contractid);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_othername);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_buyqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_UnStandard_buyqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_sellqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_UnStandard_sellqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_diffqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_UnStandard_diffqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_bsflag);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_canqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HoldOrdertotal_UnStandard_canqty);
                this.m_dtViewTable.Columns.Add(MyKeys.HHoldOrdertotal_opentime);
                // Binding this empty table lets the grid create one column per DataTable column,
                // which the lines below look up by name. Later rebinds in InitViewData keep these
                // columns because AutoGenerateColumns is switched off at the end.
                this.view_main.DataSource = this.m_dtViewTable;//绑定数据集
                // Raw and formatted variants get the same header text. Only one of each pair stays
                // visible, so no visible header repeats.
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.HoldOrdertotal_othername].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].HeaderText = "买入数量";
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_buyqty].HeaderText = "买入数量";
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].HeaderText = "卖出数量";
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_sellqty].HeaderText = "卖出数量";
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].HeaderText = "买卖差值";
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_diffqty].HeaderText = "买卖差值";
                this.view_main.Columns[MyKeys.HoldOrdertotal_bsflag].HeaderText = "净买入/净卖出";
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].HeaderText = "可调期数量";
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_canqty].HeaderText = "可调期数量";
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].HeaderText = "履约日期";


                // DisplayedCells sizes each column to the header and the rows on screen, never
                // below MinimumWidth. The visible formatted columns get 150, the name 60, and the
                // direction 100.
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.HoldOrdertotal_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_othername].MinimumWidth = 60;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrdertotal_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_bsflag].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_buyqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_buyqty].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_sellqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_sellqty].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_diffqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_diffqty].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_canqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_canqty].MinimumWidth = 150;
                // Hidden columns still hold their values, so a row's contract id, raw quantities
                // and date can be read from the grid without being shown.
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].Visible = false;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].Visible = false;
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].Tag = 0;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].Tag = 0;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].Tag = 0;
                // In Programmatic mode a header click does not sort the column by itself. A column
                // is sorted only when code calls Sort.
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_buyqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_sellqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_diffqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_canqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                // Names are left-aligned, quantities and the direction right-aligned, and the
                // hidden date centred.
                this.view_main.Columns[MyKeys.HoldOrdertotal_contractid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.HoldOrdertotal_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.HoldOrdertotal_buyqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_sellqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_diffqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_canqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HHoldOrdertotal_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_buyqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_sellqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_diffqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.HoldOrdertotal_UnStandard_canqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GarriRel.tool.HSDataGridViewColumnSelector col2 = new GarriRel.tool.HSDataGridViewColumnSelector(this.view_main);//列选择              
                // This is switched off only after the columns exist, so binding the new tables
                // that InitViewData builds reuses these configured columns instead of generating
                // default ones.
                this.view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(this.view_main);
               
            }
            catch (Exception ex)
            {
                // Layout errors are logged and swallowed, so Load still goes on to the first data
                // pass.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化view数据
        /// </summary>
        private void InitViewData()
        {
            // Rebuilds the bound table from m_listHoldTotalOrder and swaps it in. m_bIsRefresh
            // stays true for the whole pass and is reset in finally, even after an error.
            this.m_bIsRefresh = true;
            try
            {
                // This defaults to 0, so when nothing is selected the first row is selected after
                // the rebuild if any rows exist.
                int iSelectRow = 0;
                if (this.view_main.SelectedCells.Count > 0)
                {
                    iSelectRow = this.view_main.SelectedCells[0].RowIndex;
                }

                // Copy clones the template's schema and rows, and clearing the rows leaves only
                // the twelve columns. Because each pass builds into a new table, m_dtViewTable
                // stays an empty template.
                DataTable dt = this.m_dtViewTable.Copy();
                dt.Rows.Clear();

                // An empty or null list still rebinds an empty table, which clears the grid.
                if (this.m_listHoldTotalOrder != null && this.m_listHoldTotalOrder.Count > 0)
                {
                    int iTop = 1;
                    foreach (EveryDayHoldTotalInfo oInfo in this.m_listHoldTotalOrder)
                    {


                        DataRow dr = dt.NewRow();
                        dr[MyKeys.HoldOrdertotal_contractid] = oInfo.m_lContractId;
                        dr[MyKeys.HoldOrdertotal_othername] = oInfo.m_ContractSecName;
                        dr[MyKeys.HoldOrdertotal_buyqty] = oInfo.m_dbBuyTotalQty;
                        dr[MyKeys.HoldOrdertotal_sellqty] = oInfo.m_dbSellTotalQty;
                        dr[MyKeys.HoldOrdertotal_diffqty] = oInfo.m_dbBuySellDiff;
                        // The adjustable amount is the absolute gap between free buy and free sell
                        // amounts: |(buy − buyFrozen) − (sell − sellFrozen)|. Example: buy 10 with
                        // 2 frozen and sell 5 with 1 frozen gives |8 − 4| = 4.
                        dr[MyKeys.HoldOrdertotal_canqty] = Math.Abs(oInfo.m_dbBuyTotalQty - oInfo.m_dbBuyTotalFrzQty - (oInfo.m_dbSellTotalQty - oInfo.m_dbSellTotalFreQty));
                        // m_HoldTime was already formatted as yyyy-MM-dd during aggregation.
                        dr[MyKeys.HHoldOrdertotal_opentime]=oInfo.m_HoldTime;
                        dr[MyKeys.HoldOrder_bsflag] = oInfo.m_iBSType;

                        // The direction text comes from the global code-to-label map. A code
                        // missing from the map is shown as the bare number.
                        if (GlobalInfo.dir_BSType.ContainsKey(oInfo.m_iBSType))
                        {
                            dr[MyKeys.HoldOrdertotal_bsflag] = GlobalInfo.dir_BSType[oInfo.m_iBSType];
                        }
                        else
                        {
                            dr[MyKeys.HoldOrdertotal_bsflag] = oInfo.m_iBSType;
                        }

                        // When the contract is found, each quantity, including the same
                        // adjustable-amount expression, is formatted by its FormatUnStanardQty.
                        // Otherwise the raw decimals are written as they are.
                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(oInfo.m_lContractId);
                        if (oContractInfo != null)
                        {
                            dr[MyKeys.HoldOrdertotal_UnStandard_buyqty]=oContractInfo.FormatUnStanardQty( oInfo.m_dbBuyTotalQty);
                            dr[MyKeys.HoldOrdertotal_UnStandard_sellqty] = oContractInfo.FormatUnStanardQty(oInfo.m_dbSellTotalQty);
                            dr[MyKeys.HoldOrdertotal_UnStandard_diffqty] = oContractInfo.FormatUnStanardQty(oInfo.m_dbBuySellDiff);
                            dr[MyKeys.HoldOrdertotal_UnStandard_canqty] = oContractInfo.FormatUnStanardQty(Math.Abs(oInfo.m_dbBuyTotalQty - oInfo.m_dbBuyTotalFrzQty - (oInfo.m_dbSellTotalQty - oInfo.m_dbSellTotalFreQty)));
                        }
                        else
                        {
                            dr[MyKeys.HoldOrdertotal_UnStandard_buyqty] = oInfo.m_dbBuyTotalQty;
                            dr[MyKeys.HoldOrdertotal_UnStandard_sellqty] = oInfo.m_dbSellTotalQty;
                            dr[MyKeys.HoldOrdertotal_UnStandard_diffqty] = oInfo.m_dbBuySellDiff;
                            dr[MyKeys.HoldOrdertotal_UnStandard_canqty]=Math.Abs(oInfo.m_dbBuyTotalQty - oInfo.m_dbBuyTotalFrzQty - (oInfo.m_dbSellTotalQty - oInfo.m_dbSellTotalFreQty));
                        }


                        // Rows are added in list order, which is the order UpdateHoldOrder filled
                        // the list.
                        dt.Rows.Add(dr);
                        iTop++;
                    }
                }
                // Assigning a new DataSource resets the selection, so the row index saved above is
                // applied again after ClearSelection.
                this.view_main.DataSource = dt;
                this.view_main.ClearSelection();
                // The same row index is kept if it still exists, otherwise the last row is chosen.
                // Example: row 5 selected before and only 3 rows now selects index 2. An empty
                // grid selects nothing.
                if (iSelectRow >= 0)
                {
                    if (this.view_main.RowCount > iSelectRow)
                    {
                        this.view_main.Rows[iSelectRow].Selected = true;
                    }
                    else if (this.view_main.RowCount > 0)
                    {
                        iSelectRow = this.view_main.RowCount - 1;
                        this.view_main.Rows[iSelectRow].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // This also ends the refresh state set by UpdateHoldOrder, which calls this method
                // last.
                this.m_bIsRefresh = false;
            }
        }

        /// <summary>
        /// 更新持货信息
        /// </summary>
        private void UpdateHoldOrder()
        {
            // Re-reads the shared holding table, totals it per commodity name and redraws. It runs
            // on load and on each holding-update notification. The flag set here is cleared by
            // InitViewData's finally block.
            this.m_bIsRefresh = true;
            try
            {
                try
                {
                    // The lock is taken on the table object the getter returns at this moment, and
                    // the block then replaces that object. Copying g_dtHoldOrder means later
                    // changes to the global table do not affect this pass.
                    lock (this.HoldOrderTable)
                    {
                        if (GlobalInfo.g_dtHoldOrder != null)
                        {
                            this.HoldOrderTable = GlobalInfo.g_dtHoldOrder.Copy();
                        }
                        else
                        {
                            // With no global table the field is cleared. The getter on the next
                            // line then builds an empty eight-column table, so the copy below is
                            // never null.
                            this.HoldOrderTable = null;
                        }
                    }

                    // The loop works on a second copy, so HoldOrderTable is not touched while rows
                    // are totalled.
                    DataTable dtOrder = this.HoldOrderTable.Copy();
                    // Totals are keyed by each row's othername value, not by contract id. Rows of
                    // different contracts that share one name merge into one total.
                    Dictionary<string, EveryDayHoldTotalInfo> dirTotal = new Dictionary<string, EveryDayHoldTotalInfo>();

                    #region 汇总每种商品持货量

                    // The filter 1=1 selects every row. Sorting by contract id, then direction,
                    // both descending, fixes which row comes first for each name, and that row
                    // supplies the total's contract id and hold date. Example: name A has rows
                    // with direction 2 (qty 5, frozen 1) and direction 1 (qty 3, frozen 0). The
                    // first creates sell 5/frozen 1, the second adds buy 3/frozen 0, so the
                    // adjustable amount is |3 − (5 − 1)| = 1.
                    DataRow[] selects = dtOrder.Select("1=1", MyKeys.HoldOrder_contractid + " desc, " + MyKeys.HoldOrder_bsflag + " desc");
                    foreach (DataRow dr in selects)
                    {
                        long lTmpContrctId = -1;
                        // A row whose contract id does not parse is skipped entirely, and so is
                        // one whose direction does not parse.
                        if (long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out lTmpContrctId))
                        {
                            int iBsFlag = 1;
                            if (int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out iBsFlag))
                            {
                                EveryDayHoldTotalInfo oTotalInfo =null;
                                string key =  dr[MyKeys.HoldOrdertotal_othername].ToString();
                                if (dirTotal.ContainsKey(key))
                                {
                                    oTotalInfo =dirTotal[key];
                                    // Direction 1 counts as buy. Every other parsed value,
                                    // whatever it is, goes to the sell totals.
                                    if (iBsFlag == 1)
                                    {
                                        decimal dbQty = 0;
                                        // A quantity that fails to parse leaves dbQty at 0, so the
                                        // row adds nothing instead of stopping the pass.
                                        decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                                        oTotalInfo.m_dbBuyTotalQty += dbQty;

                                        decimal dbFrzQty = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out dbFrzQty);
                                        oTotalInfo.m_dbBuyTotalFrzQty += dbFrzQty;
                                        continue;
                                    }
                                    else
                                    {
                                        decimal dbQty = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                                        oTotalInfo.m_dbSellTotalQty += dbQty;

                                        decimal dbFrzQty = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out dbFrzQty);
                                        oTotalInfo.m_dbSellTotalFreQty += dbFrzQty;

                                        continue;
                                    }
                                }
                                else
                                {
                                // For the first row of a name the total is created and seeded from
                                // that row alone. Later rows with the same name only add to it.
                                oTotalInfo = new EveryDayHoldTotalInfo();

                                oTotalInfo.m_lContractId =lTmpContrctId;
                                oTotalInfo.m_ContractSecName = dr[MyKeys.HoldOrdertotal_othername].ToString();
                            // DateTime.Parse throws on an open time it cannot read. The inner
                            // catch then ends the whole aggregation before m_listHoldTotalOrder is
                            // cleared, so the previous totals are redrawn.
                            oTotalInfo.m_HoldTime=DateTime.Parse(dr[MyKeys.HoldOrder_opentime].ToString()).ToString("yyyy-MM-dd");
                                if (iBsFlag == 1)
                                {
                                    // TryParse writes straight into the total's fields and sets
                                    // them to 0 on failure.
                                    decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out oTotalInfo.m_dbBuyTotalQty);
                                    decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out oTotalInfo.m_dbBuyTotalFrzQty);
                                }
                                else
                                {
                                    decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out oTotalInfo.m_dbSellTotalQty);
                                    decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out oTotalInfo.m_dbSellTotalFreQty);
                                }

                                // The new total is stored under the name key, so the next row with
                                // this name takes the add-to-existing branch above.
                                dirTotal.Add(key, oTotalInfo);
                                }
                            }
                        }
                    }

                    // The list is replaced only after the whole table has been totalled without an
                    // exception. It is filled in the dictionary's key enumeration order, which the
                    // grid shows as is.
                    this.m_listHoldTotalOrder.Clear();
                    foreach (string key in dirTotal.Keys)
                    {
                        this.m_listHoldTotalOrder.Add(dirTotal[key]);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // An aggregation failure is logged, and InitViewData still runs and redraws
                    // whichever list is held at that point.
                    Program.g_HSLog.Write(ex);
                }

                //刷新视图
                this.InitViewData();
            }
            catch (Exception ex)
            {
                // If the redraw throws, both the cached table and the totals are reset. The next
                // read of HoldOrderTable then rebuilds an empty schema.
                this.HoldOrderTable = null;
                this.m_listHoldTotalOrder.Clear();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 刷新每日持货汇总
        /// </summary>
        private void RefreshHoldOrderData(bool showwait)
        {
            // Sends a holding query (service 11006) for the logged-in trader's did to the business
            // service, and can show the spinner. The reply is not read here. MsgResponse only
            // hides the spinner when the 11006 reply arrives, and the grid is redrawn only on a
            // holding-update notification.
            try
            {
                GarriRel.library.HSMessageStruct content = new GarriRel.library.HSMessageStruct();
                // MsgResponse recognises the reply by this same service id.
                content.Sign = string.Format(GlobalInfo.g_MsgFormat, QueryHoldOrderServiceId, 1, GlobalInfo.g_iMsgQuantity);//1.标识2.通知请求方id
                content.Sender = this.m_szIdentity;
                content.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dir = new Dictionary<string, object>();
                dir.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Content = dir;
                this.m_oMessageClient.Notify(content.Receiver, content.oMessageDocument);

                if (showwait)
                {
                    // The spinner fills the form and stays visible until the 11006 reply reaches
                    // MsgResponse. If no reply arrives it stays shown.
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 点击菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are matched by Name. Refresh is the only item handled, and it always shows
                // the spinner.
                if (e.ClickedItem.Name.Equals(this.menuitem_refresh.Name))
                {
                    this.RefreshHoldOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }


        }

        /// <summary>
        /// 单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                }
            }
        }

        /// <summary>
        /// 单元格双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The cursor is set back to the arrow on every mouse button, before the
                // right-button check.
                this.view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    // A right-click on a column header or the top-left corner removes the context
                    // menu, so the refresh menu does not appear there. Any other spot, including
                    // empty grid area, attaches menu_view again.
                    DataGridView.HitTestInfo info = this.view_main.HitTest(e.X, e.Y);
                    if (info.Type == DataGridViewHitTestType.ColumnHeader || info.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 右键选中行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A right-click on a data row selects it first, so the context menu refers to the
                // row under the pointer.
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (!this.view_main.Rows[e.RowIndex].Selected)
                        {
                            this.view_main.ClearSelection();
                            this.view_main.Rows[e.RowIndex].Selected = true;
                        }

                        //选择一行的时候
                        if (this.view_main.SelectedRows.Count == 1)
                        {
                            // Moving CurrentCell to the clicked cell keeps the current-row marker
                            // on the selected row. With MultiSelect off, a single selected row is
                            // the usual case.
                            this.view_main.CurrentCell = this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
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
        /// 自绘gridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Only data cells are styled; header cells have negative indices.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // The HoldOrder_floatpl and HoldOrder_actualpl columns are coloured by sign,
                    // for both normal and selected drawing: below zero green, above zero red, zero
                    // black. A value that does not parse keeps the default colours. A null value
                    // makes ToString throw, which the catch only logs.
                    if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_floatpl) ||
                        this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_actualpl))
                    {
                        decimal dbPl = 0;
                        if (decimal.TryParse(this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbPl))
                        {
                            if (dbPl < 0)
                            {
                                e.CellStyle.ForeColor = System.Drawing.Color.Green;
                                e.CellStyle.SelectionForeColor = System.Drawing.Color.Green;
                            }
                            else if (dbPl > 0)
                            {
                                e.CellStyle.ForeColor = System.Drawing.Color.Red;
                                e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                e.CellStyle.ForeColor = System.Drawing.Color.Black;
                                e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                            }
                        }
                    }
                    else if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        // The HoldOrder_view_bsflag column gets a fixed grey background that stays
                        // the same when the row is selected.
                        e.CellStyle.BackColor = System.Drawing.Color.Gainsboro;
                        e.CellStyle.SelectionBackColor = System.Drawing.Color.Gainsboro;


                    }


                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 自绘制行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush drawBrush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int i = 0;
                    i = e.RowIndex + 1;
                    string val = i.ToString();
                    // Draws the 1-based row number into the row header, 10 px right and 5 px down
                    // from the row's top-left corner. Example: row index 0 shows 1. It uses the
                    // column-header font and the row-header text colour, and the brush is disposed
                    // after drawing.
                    e.Graphics.DrawString(val, this.view_main.ColumnHeadersDefaultCellStyle.Font, drawBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #region 实现接口

        //set up 语言切换
        public void SetLanguage()
        {

        }

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering on the form, and on the grid through reflection, reduces flicker
            // when the grid is rebound. DataGridView.DoubleBuffered is a protected property, so it
            // is set through the non-public instance binding.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_holdtotalorder");//设置窗体图标

            // This runs after InitializeComponent, so the skin settings below override the
            // designer's grid colours and header sizing.
            this.SetGridViewStytle();
        }

        /// <summary>
        /// 设置gridview样式
        /// </summary>
        private void SetGridViewStytle()
        {
            // Colours and font are read once from the global skin and account settings. Later
            // changes to those globals do not reach this grid.
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            //设置行默认样式
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // This replaces the designer's AutoSize header height, so the header height stays
            // fixed.
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 实现接口IMessageDeal
        /// <summary>
        /// 通知信息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // The annex is cast with as, so any other type gives null. MsgResponse then throws
                // on msg.MsgId, and its catch logs the error.
                GarriRel.library.HSMessageStruct msg = e.Message.Annex as GarriRel.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse Uiupdate = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                // BeginInvoke posts MsgResponse to the UI thread without waiting. Before the
                // window handle exists, messages are dropped, not queued.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(Uiupdate, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 响应消息
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 1://行情
                        // Only STORAGE_NOTCIE quotes are kept. The queue is cleared before each
                        // enqueue, so it holds at most a copy of the latest quote, and the lock
                        // guards it against other threads.
                        if (msg.MsgType == GarriRel.library.enHSMessageType.STORAGE_NOTCIE)
                        {
                            Quote oQuote = msg.Content as Quote;
                            if (oQuote != null)
                            {
                                lock (this.m_QuoteQueue)
                                {
                                    this.m_QuoteQueue.Clear();
                                    this.m_QuoteQueue.Enqueue(oQuote.Copy());
                                }
                            }
                        }
                        break;
                    case QueryHoldOrderServiceId://通知持货列表
                        // The reply to RefreshHoldOrderData only stops the spinner and clears the
                        // refresh flag. Its content is not read here.
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        this.m_bIsRefresh = false;
                        break;
                    case 16://持货更新
                        if (msg.MsgType == GarriRel.library.enHSMessageType.STORAGE_NOTCIE)
                        {
                            // A holding-change notice re-reads the global table and redraws. This
                            // runs on the UI thread because MsgResponse is reached through
                            // BeginInvoke.
                            this.UpdateHoldOrder();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion


        /// <summary>
        /// 绘制viewTMT编号的时候标题位置的样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The icon is placed near the centre of the row-header corner. With
                    // RowHeadersWidth 40 the x offset is 40/2 − 9 = 11, and y is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);//生成的排列图标的位置和大小
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Owns the components the designer creates with a container, such as menu_view, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.DataGridView view_main;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed here. The message client is disposed in
            // FormClosing and in the Load failure path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the spinner and the grid both fill the 530×318 client area. The spinner
        /// is added to Controls first, so it sits above the grid when it becomes visible. The grid
        /// is read-only, allows one full-row selection and no user add or delete, and its context
        /// menu has the single refresh item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(153, 48);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(152, 22);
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
            this.ntLoadingCircle.Size = new System.Drawing.Size(530, 318);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 7;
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
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 0);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(530, 318);
            this.view_main.TabIndex = 6;
            this.view_main.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDoubleClick);
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.SelectionChanged += new System.EventHandler(this.view_main_SelectionChanged);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // HoldOrderTotalEverydayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(530, 318);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "HoldOrderTotalEverydayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "每日持货汇总";
            this.Text = "每日持货汇总";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HoldOrderTotalForm_FormClosing);
            this.Load += new System.EventHandler(this.HoldOrderTotalForm_Load);
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
