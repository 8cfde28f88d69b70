/*
 * Shows a dockable, read-only grid of summary rows that the server returns for request 19001, and
 * keeps that grid current from the message bus. On load the form connects an HSMessageClient under
 * an identity built from its window handle and subscribes to three push topics. It then sets up
 * the grid columns and sends 19001 for the logged-in trader. Replies and pushes arrive on the
 * client's thread and are marshalled to the UI thread. There a 19001 response replaces the raw
 * source table and rebuilds the display table, and pushes for ids 7, 8 and 12 send a fresh
 * request. The raw rows (DataTable_Source) are kept apart from the display schema (m_dtViewTable),
 * which adds three label columns, and InitView must run before InitViewData so the grid's columns
 * exist when data is rebound.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;

namespace TraderClient
{
    /// <summary>
    /// Dock window that is both the message subscriber and the view; all grid updates go through
    /// MsgResponse on the UI thread.
    /// </summary>
    public class SwitchHoldTotalForm : DockContent, IFormSetting, IMessageDeal
    {
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private DataGridView view_main;
        private HSLoadingCircle ntLoadingCircle;
        /// <summary>
        /// Raw rows as last received from the 19001 response; read only through DataTable_Source so
        /// an empty schema exists before the first reply.
        /// </summary>
        private DataTable m_dtDataTable = null;
        #region 属性
        /// <summary>
        /// Returns the stored raw table, or lazily creates an empty one with the 13 raw columns so
        /// callers can always call Select() and index rows by key.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // A table with no columns counts as missing too, so an empty DataTable assigned
                // through the setter is replaced by the default schema on the next read.
                if(m_dtDataTable!=null&&m_dtDataTable.Columns.Count>0)
                {
                    return m_dtDataTable;
                }
                // Built only when no usable table exists; before the first reply InitViewData
                // therefore sees zero rows and binds an empty grid.
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_did);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_rcid);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_orno);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_hdno);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_cdno);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_ctid);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_ctname);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_bsflag);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_qty);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_price);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_time);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_oetype);
                m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_oracc);
                return m_dtDataTable;
            }
            set
            {
                // No schema check here: if the assigned table lacks any of the keyed columns, the
                // DataRow indexer in InitViewData throws ArgumentException, which is caught and
                // logged, and the grid keeps its previous data.
                m_dtDataTable = value;
            }
        }
        #endregion
        /// <summary>
        /// InitializeComponent must come first, because SetFormStyle touches view_main and needs it
        /// created.
        /// </summary>
        public SwitchHoldTotalForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        #region 与服务器交互
        #region 服务器
        /// <summary>
        /// One client per form; it is disposed on close or when loading fails, and it is never
        /// reconnected afterwards.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in OnLoad and used as the Sender of requests, so replies are routed back to this
        /// client's identity.
        /// </summary>
        private string m_szIdentity = string.Empty;
        #endregion

        /// <summary>
        /// Schema template for the grid: the raw columns plus bsflagstr, unstandard_qty and
        /// oetypestr; InitViewData copies its structure for each rebuild.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Releases the message client after the base close handling; with CloseButton off and
        /// HideOnClose on, this runs only when the window is really closed.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        /// <summary>
        /// Order matters: the handler is attached before Connect and the topics are subscribed
        /// before the first request is sent. InitView builds the columns before any rows are bound.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Window handles are unique among live windows, so two open instances of this form
                // get different identities and do not receive each other's replies.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The first number in each topic matches a case in MsgResponse (7, 8, 12); the
                // second value is passed as given.
                string sIdentity = string.Format(GlobalInfo.g_MsgFormat_Post, 7, 7);
                m_oMessageClient.Subscibe(sIdentity);
                sIdentity = string.Format(GlobalInfo.g_MsgFormat_Post, 8, 7);
                m_oMessageClient.Subscibe(sIdentity);
                sIdentity = string.Format(GlobalInfo.g_MsgFormat_Post, 12, 7);
                m_oMessageClient.Subscibe(sIdentity);
                InitView();
                InitViewData();
                // The first load shows the spinner; it is hidden again when the 19001 reply is
                // handled.
                RefreshSwitchOrderData(true);
            }
            catch (Exception ex)
            {
                // If any setup step throws, the client is dropped and the form stays open with an
                // empty grid, and no further messages are handled.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Defines the display columns, binds them once to auto-generate grid columns, styles those
        /// columns, then freezes them by turning AutoGenerateColumns off.
        /// </summary>
        private void InitView()
        {
            try
            {
                // DataTable.Columns.Add(name) creates string columns, so every value shown,
                // including quantity, price and date, is stored as text.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_did);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_rcid);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_orno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_hdno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_cdno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_bsflagstr);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_price);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_time);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oetype);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oetypestr);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oracc);

                // Binding with AutoGenerateColumns still on creates one grid column per table
                // column, named after it; the Columns[key] lookups below depend on that naming.
                view_main.DataSource = m_dtViewTable;

                // Raw code columns and their text counterparts share a header (for example both
                // 买/卖 columns); the raw ones are hidden below, so only one appears by default.
                view_main.Columns[MyKeys.SwitchHold_res_did].HeaderText = "交易商id";
                view_main.Columns[MyKeys.SwitchHold_res_rcid].HeaderText = "结算会员id";
                view_main.Columns[MyKeys.SwitchHold_res_orno].HeaderText = "委托单号";
                view_main.Columns[MyKeys.SwitchHold_res_hdno].HeaderText = "持仓单号";
                view_main.Columns[MyKeys.SwitchHold_res_cdno].HeaderText = "平仓单号";
                view_main.Columns[MyKeys.SwitchHold_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.SwitchHold_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].HeaderText = "买/卖";
                view_main.Columns[MyKeys.SwitchHold_res_qty].HeaderText = "调期数量";
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].HeaderText = "调期数量";
                view_main.Columns[MyKeys.SwitchHold_res_price].HeaderText = "结算价";
                view_main.Columns[MyKeys.SwitchHold_res_time].HeaderText = "履约日期";
                view_main.Columns[MyKeys.SwitchHold_res_oetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].HeaderText = "成交类型";
                view_main.Columns[MyKeys.SwitchHold_res_oracc].HeaderText = "操作人";

                #region view
                // DisplayedCells sizes each column to the rows on screen, and MinimumWidth keeps
                // it from shrinking below the given pixel width when those rows are short or
                // absent.
                view_main.Columns[MyKeys.SwitchHold_res_did].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_did].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].MinimumWidth = 140;
                view_main.Columns[MyKeys.SwitchHold_res_orno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_orno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_price].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_price].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_time].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].MinimumWidth = 140;

                // After these lines only ctname, bsflagstr, unstandard_qty, price and time stay
                // visible.
                view_main.Columns[MyKeys.SwitchHold_res_did].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Visible = false;

                view_main.Columns[MyKeys.SwitchHold_res_ctid].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_qty].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_orno].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].Visible = false;

                view_main.Columns[MyKeys.SwitchHold_res_did].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_orno].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_qty].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].Tag = 0;

                // Programmatic means a header click does not sort on its own; the order comes from
                // DefaultView.Sort set in InitViewData.
                view_main.Columns[MyKeys.SwitchHold_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_orno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_price].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Quantity and price are right-aligned as numbers, the date is centred, and text
                // and id columns are left-aligned.
                view_main.Columns[MyKeys.SwitchHold_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_orno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_price].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                HSDataGridViewColumnSelector selctor = new HSDataGridViewColumnSelector(view_main);

                // With auto-generation off, later DataSource swaps bind to these existing columns
                // by DataPropertyName, so the headers, widths and visibility set above survive
                // each refresh.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Rebuilds a fresh display table from DataTable_Source and then swaps it in as DataSource,
        /// so the grid never shows a half-filled table.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select() with no filter returns every row in table order; an empty source yields
                // an empty array and an empty grid.
                DataRow[] vList = DataTable_Source.Select();
                if (vList != null)
                {
                    // Copy() then Rows.Clear() gives a new table with the display schema and no
                    // rows, so the template in m_dtViewTable itself is never filled.
                    DataTable dtm = m_dtViewTable.Copy();
                    dtm.Rows.Clear();
                    int idx = 1;
                    foreach (DataRow item in vList)
                    {
                        DataRow Row_sub = dtm.NewRow();
                        Row_sub[MyKeys.SwitchHold_res_did] = item[MyKeys.SwitchHold_res_did];
                        Row_sub[MyKeys.SwitchHold_res_rcid] = item[MyKeys.SwitchHold_res_rcid];
                        Row_sub[MyKeys.SwitchHold_res_orno] = item[MyKeys.SwitchHold_res_orno];
                        Row_sub[MyKeys.SwitchHold_res_hdno] = item[MyKeys.SwitchHold_res_hdno];
                        Row_sub[MyKeys.SwitchHold_res_cdno] = item[MyKeys.SwitchHold_res_cdno];
                        Row_sub[MyKeys.SwitchHold_res_ctid] = item[MyKeys.SwitchHold_res_ctid];
                        Row_sub[MyKeys.SwitchHold_res_ctname] = item[MyKeys.SwitchHold_res_ctname];
                        Row_sub[MyKeys.SwitchHold_res_qty] = item[MyKeys.SwitchHold_res_qty];
                        Row_sub[MyKeys.SwitchHold_res_price] = item[MyKeys.SwitchHold_res_price];
                        Row_sub[MyKeys.SwitchHold_res_time] = item[MyKeys.SwitchHold_res_time];
                        Row_sub[MyKeys.SwitchHold_res_oetype] = item[MyKeys.SwitchHold_res_oetype];
                        Row_sub[MyKeys.SwitchHold_res_oracc] = item[MyKeys.SwitchHold_res_oracc];

                        DateTime oTime = DateTime.Now;
                        // On a failed parse TryParse sets oTime to DateTime.MinValue rather than
                        // keeping DateTime.Now, so an unreadable time shows as 0001-01-01;
                        // otherwise any time of day is dropped by the format below.
                        DateTime.TryParse(item[MyKeys.SwitchHold_res_time].ToString(), out oTime);
                        Row_sub[MyKeys.SwitchHold_res_time] = oTime.ToString("yyyy-MM-dd");

                        int MOTNo = 1;
                        // A non-numeric oetype parses to 0. When the number is not in
                        // dir_OrderOperateType the number itself is shown: a code of 9 with no
                        // entry displays as 9.
                        int.TryParse(item[MyKeys.SwitchHold_res_oetype].ToString(), out MOTNo);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(MOTNo))
                            Row_sub[MyKeys.SwitchHold_res_oetypestr] = GlobalInfo.dir_OrderOperateType[MOTNo];
                        else
                            Row_sub[MyKeys.SwitchHold_res_oetypestr] = MOTNo;

                        int BSNo = 1;
                        // Same mapping for buy/sell through dir_BSType; only the text column is
                        // filled here, and an unknown code shows as its number.
                        int.TryParse(item[MyKeys.SwitchHold_res_bsflag].ToString(), out BSNo);
                        if (GlobalInfo.dir_BSType.ContainsKey(BSNo))
                            Row_sub[MyKeys.SwitchHold_res_bsflagstr] = GlobalInfo.dir_BSType[BSNo];
                        else
                            Row_sub[MyKeys.SwitchHold_res_bsflagstr] = BSNo;



                        int ContractId = -1;
                        int.TryParse(item[MyKeys.SwitchHold_res_ctid].ToString(), out ContractId);
                        // A contract id that fails to parse becomes 0 before the lookup.
                        ContractInfo info = GlobalInfo.g_oContractList.GetLock(ContractId);
                        if (info != null)
                        {
                            // When the contract is known, its FormatUnStanardQty turns the parsed
                            // quantity into the displayed text; an unparseable quantity is passed
                            // as 0.
                            decimal iqty = 0;
                            decimal.TryParse(item[MyKeys.Schedule_total_res_qty].ToString(), out iqty);
                            Row_sub[MyKeys.SwitchHold_res_unstandard_qty] = info.FormatUnStanardQty(iqty);
                        }
                        else
                        {
                            // Without contract info the raw quantity text is shown unchanged.
                            Row_sub[MyKeys.SwitchHold_res_unstandard_qty] = item[MyKeys.SwitchHold_res_qty];
                        }
                        dtm.Rows.Add(Row_sub);
                        idx++;
                    }
                    // Newest first: because the column holds yyyy-MM-dd strings, the text sort
                    // agrees with date order. Binding a DataTable shows its DefaultView, so this
                    // sort is what the grid displays.
                    dtm.DefaultView.Sort=string.Format("{0} desc", MyKeys.SwitchHold_res_time);
                    view_main.DataSource = dtm;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Sends request 19001 with the trader's did and tpflag 2 to the business service. The
        /// reply comes back through Message_MessageReceived, so this method only fires the request
        /// and does not wait.
        /// </summary>
        private void RefreshSwitchOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct message = new HSMessageStruct();
                // The 1 and g_iMsgQuantity are passed to the shared sign format as given; 19001 is
                // the id that MsgResponse matches on the reply.
                message.Sign = string.Format(GlobalInfo.g_MsgFormat, 19001, 1, GlobalInfo.g_iMsgQuantity);
                message.Sender = m_szIdentity;
                message.Receiver = TraderClient.Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.SwitchHold_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.SwitchHold_req_tpflag, 2);
                message.Content = content;
                m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);
                // Push-triggered refreshes pass false so the full-size spinner does not cover the
                // grid on every push. If Notify throws, the spinner is never shown.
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
        #endregion
        public void SetLanguage()
        {
        }
        /// <summary>
        /// Runs from the constructor; it turns on double buffering for the form and the grid and
        /// loads the form's icon.
        /// </summary>
        public void SetFormStyle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is a protected property, so it is set through reflection
            // with NonPublic | Instance binding flags.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_switchholdtotal");
            SetGridViewStytle();
        }
        /// <summary>
        /// Applies the shared skin colours and the account's grid font; because it runs after
        /// InitializeComponent, these override the designer values, including the header height
        /// mode AutoSize.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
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
        #region 消息处理
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Called on the message client's thread. If Annex is not an HSMessageStruct,
                // message is null and MsgResponse's first member access throws, which is then
                // caught and logged there.
                HSMessageStruct message = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse efunc = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle, so messages that arrive before the handle
                // exists or after it is destroyed are dropped. The call queues the work and
                // returns without waiting.
                if (this.IsHandleCreated)
                {
                    BeginInvoke(efunc, message);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread and dispatches on MsgId. 19001 reloads the grid, and the pushes
        /// for 7, 8 and 12 send a new 19001 request rather than editing rows in place.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 19001://加载调期汇总单
                        // Only a RESPONSE with DataTable content replaces the source; other
                        // message types or content leave the grid as it was.
                        if (msg.MsgType == enHSMessageType.RESPONSE)
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null)
                            {
                                DataTable_Source = dt;
                                InitViewData();
                            }
                        }
                        // The spinner is hidden for any 19001 message, even one carrying no table,
                        // so a failed reply does not leave it spinning.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    case 7:
                        if (msg.MsgType == enHSMessageType.PUSH)
                        {
                            LimitOrderTradeInfo item = msg.Content as LimitOrderTradeInfo;
                            if (item != null)
                            {
                                // Only trades whose m_iOpenCloseFlag is 2 affect this view; other
                                // trade pushes are ignored.
                                if (item.m_iOpenCloseFlag == 2)
                                {
                                    RefreshSwitchOrderData(false);
                                }
                            }
                        }
                        break;
                    // Any push on topic 8 or 12 triggers a refresh, whatever its content.
                    case 8:
                    case 12:
                        if (msg.MsgType == enHSMessageType.PUSH)
                        {
                            RefreshSwitchOrderData(false);
                        }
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
        #region view_main
        /// <summary>
        /// Only the refresh item is handled; matching is by item Name, and the refresh shows the
        /// spinner.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshSwitchOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Decides on each right-button press whether the grid's context menu should appear for the
        /// area under the mouse.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button.Equals(MouseButtons.Right))
                {
                    DataGridView.HitTestInfo local = view_main.HitTest(e.X, e.Y);
                    // Right-clicking a column header or the top-left corner detaches the menu so
                    // it does not open there; anywhere else it is reattached, so the choice is
                    // made again on every right press.
                    if ((local.Type == DataGridViewHitTestType.ColumnHeader) ||
                        (local.Type == DataGridViewHitTestType.TopLeftHeader))
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Numbers rows in the row header counting down: idx = RowCount - RowIndex, so with 5 rows
        /// the top row reads 5 and the bottom row reads 1. The text uses the column header font at
        /// a 10,5 pixel offset.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush oBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int idx = 0;
                    idx = (view_main.RowCount) - (e.RowIndex);
                    string str = idx.ToString();
                    e.Graphics.DrawString(str,
                         view_main.ColumnHeadersDefaultCellStyle.Font,
                        oBrush, e.RowBounds.Location.X + 10,
                           e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Header row and header column cells have index -1 and are skipped. For the matching
        /// column, a value below zero is drawn green, above zero red and exactly zero black, and
        /// text that is not a number keeps the default colours.
        /// </summary>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal value = 0;
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                {
                    if (value < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (value > 0)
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
        /// <summary>
        /// Draws the shared layout icon in the top-left header cell: with the designer's 40-pixel
        /// RowHeadersWidth it goes at x = 40/2 - 9 = 11, y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
        #region 组件生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns menu_view, so disposing it also releases the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The spinner and the grid both fill the form. The spinner is added to Controls first,
        /// which puts it in front of the grid in z-order, so while it is visible it covers the
        /// whole grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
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
            this.menu_view.Size = new System.Drawing.Size(101, 26);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(100, 22);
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
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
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
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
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
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(530, 326);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // SwitchHoldTotalForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(530, 326);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "SwitchHoldTotalForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "调期汇总单";
            this.Text = "调期汇总单";
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
