/*
 * Lists the logged-in trader's delivery orders for the current day in a grid, and lets the user
 * confirm receipt or rescind an order through asynchronous messages to the trading server. OnLoad
 * connects the message client, subscribes to change notices, builds the grid columns and sends the
 * first query. RefreshData and ChangeOutstorageStatus only send requests and show the loading
 * circle; they return before any reply. Replies reach Message_MessageReceived on the client's
 * thread and are marshalled to the UI thread. MsgResponse then either stores the returned table
 * and rebuilds the grid through InitViewData, or re-queries after a status change, while
 * timer_flag hides the loading circle if no reply comes in time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.message;
using GarriRel.tool;
using GarriRel.library;
using System.Collections.Generic;

namespace TraderClient
{
    /// <summary>
    /// 交收订单
    /// </summary>
    public partial class OutStorage_Form : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 用于查询会员数据
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 消息接收的身份
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 发送的表格
        /// </summary>
        private DataTable m_dtDataTable;
        /// <summary>
        /// Raw reply table from the last query. When the field is null or has no columns, the
        /// getter first replaces it with an empty table of the twelve expected columns. So when a
        /// reply's Content is not a DataTable (the `as` cast gives null), InitViewData reads an
        /// empty table and shows an empty grid instead of failing.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count <= 0)
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_id);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_code);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_cprice);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_cmoney);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_status);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_tradedate);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_createtime);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_ctname);
                }
                return m_dtDataTable;
            }
            set { m_dtDataTable = value; }
        }
        /// <summary>
        /// 当前选中行的DataRow对象
        /// </summary>
        public DataRow SelectedDataRow
        {
            get
            {
                DataRow drv = null;
                if (view_main.SelectedRows.Count > 0)
                {
                    // MultiSelect is false, so at most one row is selected. The row is reached
                    // through the DataRowView that binding to a DataTable gives each grid row.
                    drv = ((DataRowView)view_main.SelectedRows[0].DataBoundItem).Row;
                }
                return drv;
            }
        }
        /// <summary>
        /// view 表格
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Seconds the loading circle may stay visible after a status change request: 120 s gives a
        /// deadline 120000 ms past the Environment.TickCount at send time.
        /// </summary>
        private int _timeOutSecond = 120;
        /// <summary>
        /// Environment.TickCount value at which timer_flag_Tick gives up waiting for a reply. It is
        /// set each time a confirm or rescind request is sent.
        /// </summary>
        private int _endticks = 0;

        /// <summary>
        /// 构造函数
        /// 初始化窗体
        /// </summary>
        public OutStorage_Form()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reading Handle forces the window handle to exist, so the identity is unique per open
            // window. The server addresses replies to this identity, because every request sets it
            // as Sender.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            // The client must be connected before it subscribes, and the handler is attached first
            // so no early reply is missed.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            // Topic for server-side change notices about delivery orders; MsgResponse answers them
            // with a fresh query.
            string sb = string.Format(GlobalInfo.g_MsgFormat_Post, 28, (int)enPostChangedInform.OutStorageQuantity);
            m_oMessageClient.Subscibe(sb);
            //初始化显示
            InitView();
            // InitView must run before any reply is handled, because InitViewData copies the
            // column schema that InitView puts into m_dtViewTable.
            SetFormStyle();
            //刷新数据
            RefreshData(true);
        }
        /// <summary>
        /// 获取查询日期
        /// </summary>
        /// <param name="source"></param>
        /// <param name="isfirst"></param>
        /// <returns></returns>
        private DateTime GetDateTime(DateTime source, bool isfirst)
        {
            // Round-trips through the "yyyy-MM-dd" text to drop the time of day. For example, a
            // source at 14:35:20 gives 00:00:00 of that day when isfirst, and otherwise 23:59:59
            // of the same day (midnight plus one day minus one second).
            DateTime nt = Convert.ToDateTime(source.ToString("yyyy-MM-dd"));
            if (isfirst) { return nt; }
            else { return nt.AddDays(1).AddSeconds(-1); }
        }
        /// <summary>
        ///变更交收申请状态
        /// </summary>
        private void ChangeOutstorageStatus(int deliveryOrderid, enOutStorageStatus status, bool isshowwait)
        {
            try
            {
                // Sends a request to the trading server to move one delivery order to a new
                // status. The result comes back later as a ChangeDeliveryOrder reply in
                // MsgResponse.
                HSMessageStruct msg_req = new HSMessageStruct();
                msg_req.Sign = string.Format(GlobalInfo.g_MsgFormat,
                  (int)enMsgFuncCode.ChangeDeliveryOrder,
                  (int)enSendMsgType.CHANGE,
                  GlobalInfo.g_iMsgQuantity);
                msg_req.Sender = m_szIdentity;//应该是本窗体的唯一标识，用本窗体的唯一识别码
                msg_req.Receiver = Program.g_BizComm.ServiceIdentity;//发送给交易服务器
                Dictionary<string, object> content = new Dictionary<string, object>();
                // The request carries the trader's id, the order id, and the target status as its
                // integer in text form. MsgResponse reads that status key back from Content_Ex to
                // label the result dialog.
                content.Add(MyKeys.OutStorage_Apply_Change_req_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.OutStorage_Apply_Change_req_id, deliveryOrderid);
                content.Add(MyKeys.OutStorage_Apply_Change_req_status, ((int)status).ToString());
                msg_req.Content = content;
                m_oMessageClient.Notify(msg_req.Receiver, msg_req.oMessageDocument);
                // The circle is only shown here. It is hidden by MsgResponse when a reply arrives,
                // or by timer_flag_Tick once the deadline set by the caller passes.
                if (isshowwait) { ntLoadingCircle.Visible = true; ntLoadingCircle.Active = true; }
            }
            catch (Exception err)
            {
               // Failures while building or sending are only logged, so the user sees no error and
               // no loading circle.
               Program.g_HSLog.Write(err);
            }

        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData(bool isshowwait)
        {
            try
            {
                // Queries the trader's collect-type delivery orders whose dates fall within today.
                // The reply is handled asynchronously in MsgResponse under QueryOutstorageOrder.
                HSMessageStruct msg_req = new HSMessageStruct();
                msg_req.Sign = string.Format(GlobalInfo.g_MsgFormat,
                  (int)enMsgFuncCode.QueryOutstorageOrder,
                  (int)enSendMsgType.CHANGE,
                  GlobalInfo.g_iMsgQuantity);
                msg_req.Sender = m_szIdentity;//应该是本窗体的唯一标识，用本窗体的唯一识别码
                msg_req.Receiver = Program.g_BizComm.ServiceIdentity;//发送给交易服务器
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.OutStorage_Query_req_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.OutStorage_Query_req_delbtype, (int)enDELBType.COLLECT);
                // The window runs from 00:00:00 to 23:59:59 of the local date at send time, built
                // by GetDateTime and sent as text.
                content.Add(MyKeys.OutStorage_Query_req_startdate, GetDateTime(DateTime.Now, true).ToString("yyyy-MM-dd HH:mm:ss"));
                content.Add(MyKeys.OutStorage_Query_req_enddate, GetDateTime(DateTime.Now, false).ToString("yyyy-MM-dd HH:mm:ss"));
                long commodity_id = -1;
                // Status codes the server is asked to include. Rows whose status has no entry in
                // GlobalInfo.dir_OutstorageStatus would make InitViewData fail.
                content.Add(MyKeys.OutStorage_Query_req_statuses, new int[] { 2, (int)enOutStorageStatus.Apply,
                (int)enOutStorageStatus.Deliver, (int)enOutStorageStatus.Pledge, 3,
                8, 5, 2, (int)enOutStorageStatus.Rescind});
                content.Add(MyKeys.OutStorage_Query_req_ctid, commodity_id);
                // Only the first page of at most 1000 orders is requested; no further pages are
                // fetched.
                content.Add(MyKeys.OutStorage_Query_req_pageIndex, 0);
                content.Add(MyKeys.OutStorage_Query_req_pageSize, 1000);
                msg_req.Content = content;
                m_oMessageClient.Notify(msg_req.Receiver, msg_req.oMessageDocument);
                // RefreshData(false) is used after a status change reply so the circle does not
                // reappear while the grid reloads.
                if (isshowwait) { ntLoadingCircle.Visible = true; ntLoadingCircle.Active = true; }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        ///  初始化GridView样式
        /// </summary>
        private void SetGridViewStytle()
        {
            // Applies the shared grid skin and the account's cell font, replacing the colours set
            // in the designer.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Replaces the designer's AutoSize header height with a fixed height.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 初始化显示
        /// </summary>
        private void InitView()
        {
            try
            {
                // Builds the schema and binds it once so the grid generates one column per field.
                // Header texts, widths, visibility and sorting are then set on those generated
                // columns by name.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_id);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_code);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_ctname);
                // Only the commodity id column is typed (long). All other columns hold text, so
                // values assigned to them are stored as strings.
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_ctid, typeof(long));
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_cprice);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_cmoney);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_createtime);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_status);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_statusstr);
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.OutStorage_Query_res_id].HeaderText = "id";
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].HeaderText = "交易日";
                view_main.Columns[MyKeys.OutStorage_Query_res_code].HeaderText = "交收号";
                view_main.Columns[MyKeys.OutStorage_Query_res_ctname].HeaderText = "商名名称";
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].HeaderText = "商名id";
                view_main.Columns[MyKeys.OutStorage_Query_res_qty].HeaderText = "交收数量";
                view_main.Columns[MyKeys.OutStorage_Query_res_cprice].HeaderText = "交收价格";
                view_main.Columns[MyKeys.OutStorage_Query_res_cmoney].HeaderText = "货款";
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.OutStorage_Query_res_whname].HeaderText = "仓库名";
                view_main.Columns[MyKeys.OutStorage_Query_res_createtime].HeaderText = "申请时间";
                view_main.Columns[MyKeys.OutStorage_Query_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.OutStorage_Query_res_statusstr].HeaderText = "状态";
                view_main.Columns[MyKeys.OutStorage_Query_res_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_id].MinimumWidth = 100;
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].MinimumWidth = 80;
                view_main.Columns[MyKeys.OutStorage_Query_res_code].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_code].MinimumWidth = 100;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctname].MinimumWidth = 120;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].MinimumWidth = 60;
                view_main.Columns[MyKeys.OutStorage_Query_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.OutStorage_Query_res_cprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_cprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.OutStorage_Query_res_cmoney].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_cmoney].MinimumWidth = 100;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].MinimumWidth = 100;
                view_main.Columns[MyKeys.OutStorage_Query_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_whname].MinimumWidth = 140;
                view_main.Columns[MyKeys.OutStorage_Query_res_createtime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_createtime].MinimumWidth = 140;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].MinimumWidth = 140;
                view_main.Columns[MyKeys.OutStorage_Query_res_statusstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OutStorage_Query_res_statusstr].MinimumWidth = 140;
                // Ids, trade date and the numeric status stay in the row data for lookups and
                // sorting, but are hidden. The readable status text column is shown instead.
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_id].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_id].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].Tag = 0;
                // Programmatic sort mode stops the grid from sorting on header clicks by itself;
                // row order comes from the DefaultView sort set in InitViewData.
                view_main.Columns[MyKeys.OutStorage_Query_res_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_code].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_cprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_cmoney].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_statusstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_createtime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OutStorage_Query_res_id].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_code].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OutStorage_Query_res_cprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OutStorage_Query_res_cmoney].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_statusstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OutStorage_Query_res_createtime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OutStorage_Query_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                HSDataGridViewColumnSelector DataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);
                // Turned off only after the columns exist. Later DataSource swaps in InitViewData
                // then reuse these configured columns instead of generating new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (Exception err)
            {
                // A missing column name makes the Columns indexer return null, and the error is
                // only logged, leaving the grid partly configured.
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        ///  初始化GridView数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select() with no filter returns every row of the reply table. With the
                // empty-schema fallback of the DataTable property, this is an empty array.
                DataRow[] drSource = DataTable.Select();
                if (drSource != null)
                {

                    // Copy then Clear gives a fresh table with the template's columns. Each
                    // refresh binds a new table, so the previous one is simply dropped from the
                    // grid.
                    DataTable _dtView = m_dtViewTable.Copy();
                    _dtView.Rows.Clear();
                    foreach (DataRow item in drSource)
                    {
                        DataRow _drView = _dtView.NewRow();
                        _drView[MyKeys.OutStorage_Query_res_id] = item[MyKeys.OutStorage_Query_res_id];
                        _drView[MyKeys.OutStorage_Query_res_code] = item[MyKeys.OutStorage_Query_res_code];
                        _drView[MyKeys.OutStorage_Query_res_ctid] = item[MyKeys.OutStorage_Query_res_ctid];
                        _drView[MyKeys.OutStorage_Query_res_whid] = item[MyKeys.OutStorage_Query_res_whid];
                        _drView[MyKeys.OutStorage_Query_res_qty] = item[MyKeys.OutStorage_Query_res_qty];
                        _drView[MyKeys.OutStorage_Query_res_cprice] = item[MyKeys.OutStorage_Query_res_cprice];
                        _drView[MyKeys.OutStorage_Query_res_cmoney] = item[MyKeys.OutStorage_Query_res_cmoney];
                        int status = -1;
                        // TryParse writes 0 to status when the text is not an integer, so -1 never
                        // reaches the lookup below.
                        int.TryParse(item[MyKeys.OutStorage_Query_res_status].ToString(), out status);
                        _drView[MyKeys.OutStorage_Query_res_status] = status;
                        // Dictionary indexer: a status code with no entry throws
                        // KeyNotFoundException. The catch logs it, and the grid keeps its previous
                        // data for this whole refresh.
                        _drView[MyKeys.OutStorage_Query_res_statusstr] = GlobalInfo.dir_OutstorageStatus[status];
                        _drView[MyKeys.OutStorage_Query_res_tradedate] = item[MyKeys.OutStorage_Query_res_tradedate];
                        _drView[MyKeys.OutStorage_Query_res_createtime] = item[MyKeys.OutStorage_Query_res_createtime];
                        _drView[MyKeys.OutStorage_Query_res_whname] = item[MyKeys.OutStorage_Query_res_whname];
                        _drView[MyKeys.OutStorage_Query_res_ctname] = item[MyKeys.OutStorage_Query_res_ctname];
                        _dtView.Rows.Add(_drView);
                    }
                    // Both sort keys are text columns, so the comparison is by string. For
                    // example, ids "10" and "9" on the same trade date order as "10" then "9".
                    _dtView.DefaultView.Sort = string.Format("{0} asc, {1} asc", MyKeys.OutStorage_Query_res_tradedate, MyKeys.OutStorage_Query_res_id);
                    // Binding the sorted copy replaces the grid contents. The selection is reset,
                    // so SelectedDataRow may refer to a different row after a refresh.
                    view_main.DataSource = _dtView;
                }
            }
            catch (Exception err)
            {
                // Any exception leaves the grid bound to whatever table it showed before.
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// Copies one field from sourceRow to desRow, writing GlobalInfo.g_szPriceBlankFlag instead
        /// when the source lacks the column or its text is empty, for example a DBNull value, whose
        /// text is empty.
        /// </summary>
        private void ValideRow(string key, DataRow sourceRow, DataRow desRow)
        {
            desRow[key] = GlobalInfo.g_szPriceBlankFlag;
            if (sourceRow.Table.Columns.Contains(key))
            {
                string str = sourceRow[key].ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    desRow[key] = sourceRow[key];
                }
            }
        }
        #region 交互事件
        private void cb_status_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Sends a new query with the loading circle, the same as the refresh menu item.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            RefreshData(true);
        }
        private void timer_flag_Tick(object sender, EventArgs e)
        {
            // Polls the deadline set when a status change request was sent. Once the reply is
            // overdue, the circle is hidden and polling stops; a late reply is still handled
            // normally by MsgResponse.
            if (Environment.TickCount >= _endticks)
            {
                ntLoadingCircle.Visible = false; ntLoadingCircle.Active = false;
                timer_flag.Stop();
            }
        }
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each action checks the selected row's status again at click time, because the grid
            // may have been reloaded since the menu opened.
            if (e.ClickedItem.Equals(menuitem_confirmreceived))//确认收货
            {
                if (SelectedDataRow != null)
                {
                    int status = (int)enOutStorageStatus.Pledge;
                    // Stored statuses are text such as "5", so the enum's integer is turned into
                    // text before comparing.
                    if (status.ToString() == SelectedDataRow[MyKeys.OutStorage_Query_res_status].ToString())
                    {
                        if(HSMessageBox.Instance().ShowDialog("你确定要【确认收货】?") == DialogResult.OK)
                        {
                            {
                                // The item is disabled while the request is pending;
                                // menu_view_Opening works out its Enabled state again from the
                                // status on the next opening.
                                menuitem_confirmreceived.Enabled = false; int deliveryorderid = -1;
                                if (int.TryParse(SelectedDataRow[MyKeys.OutStorage_Query_res_id].ToString(), out deliveryorderid))
                                {
                                    ChangeOutstorageStatus(deliveryorderid, enOutStorageStatus.Deliver,true);
                                    // The deadline is set right after Start. The first Tick comes
                                    // one interval later, so it never sees a stale deadline.
                                    timer_flag.Start(); _endticks = Environment.TickCount + _timeOutSecond * 1000;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.ClickedItem.Equals(menuitem_cancle))//撤销
            {
                if (SelectedDataRow != null)
                {
                    // Rescinding is offered only for orders still in the Apply status.
                    int status = (int)enOutStorageStatus.Apply;
                    if (status.ToString() == SelectedDataRow[MyKeys.OutStorage_Query_res_status].ToString())
                    {
                        if(HSMessageBox.Instance().ShowDialog("你确定要【撤销】这条交收请求?") == DialogResult.OK)
                        {
                            menuitem_confirmreceived.Enabled = false; int deliveryorderid = -1;
                            if (int.TryParse(SelectedDataRow[MyKeys.OutStorage_Query_res_id].ToString(), out deliveryorderid))
                            {
                                // Asks the server to move the order to Rescind. The grid is only
                                // updated when the reply triggers RefreshData in MsgResponse.
                                ChangeOutstorageStatus(deliveryorderid, enOutStorageStatus.Rescind,true);
                                timer_flag.Start(); _endticks = Environment.TickCount + _timeOutSecond * 1000;
                            }
                        }
                    }
                }
            }
            else if (e.ClickedItem.Equals(menuitem_refresh))//刷新
            {
                RefreshData(true);
            }
        }
        private void menu_view_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Both actions start disabled and are enabled only when the selected row is in the
                // matching status. Pledge rows allow confirm-receipt and Apply rows allow rescind;
                // refresh is never disabled here.
                menuitem_confirmreceived.Enabled = false;
                menuitem_cancle.Enabled = false;
                if (view_main.SelectedRows.Count > 0)
                {
                    if (SelectedDataRow != null)
                    {
                        int status = (int)enOutStorageStatus.Pledge;
                        if (status.ToString() == SelectedDataRow[MyKeys.OutStorage_Query_res_status].ToString())
                        { menuitem_confirmreceived.Enabled = true; }
                    }
                    if (SelectedDataRow != null)
                    {
                        int status = (int)enOutStorageStatus.Apply;
                        if (status.ToString() == SelectedDataRow[MyKeys.OutStorage_Query_res_status].ToString())
                        { menuitem_cancle.Enabled = true; }
                    }
                }
            }
            catch (Exception err)
            {
               Program.g_HSLog.Write(err);
            }
        }
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right-clicking a row selects it first, so the context menu acts on the row under
                // the cursor instead of an earlier selection.
                if (e.Button == System.Windows.Forms.MouseButtons.Right && e.RowIndex >= 0)
                {
                    if (!view_main.Rows[e.RowIndex].Selected)
                    {
                        view_main.ClearSelection();
                        view_main.Rows[e.RowIndex].Selected = true;
                    }
                    if (view_main.SelectedRows.Count == 1)
                    { view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex]; }
                }
                // A click with any mouse button on the readable status column opens the order's
                // flow dialog modally over this form.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name == MyKeys.OutStorage_Query_res_statusstr)
                {
                    view_main.ClearSelection(); view_main.Rows[e.RowIndex].Selected = true;
                    // A DBNull cell gives empty text, so TryParse fails and the id stays -1; empty
                    // name or code texts also keep the dialog closed.
                    long deliveryOrderid = -1; long.TryParse(view_main[MyKeys.OutStorage_Query_res_id, e.RowIndex].Value.ToString(), out deliveryOrderid);
                    string ctName = view_main[MyKeys.OutStorage_Query_res_ctname, e.RowIndex].Value.ToString();
                    string code = view_main[MyKeys.OutStorage_Query_res_code, e.RowIndex].Value.ToString();
                    if (deliveryOrderid > 0 && !string.IsNullOrEmpty(ctName) && !string.IsNullOrEmpty(code))
                    {
                        Out_Storage_FlowForm form = new Out_Storage_FlowForm(deliveryOrderid, code, ctName);
                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                }
            }
            catch (Exception err)
            {
               Program.g_HSLog.Write(err);
            }
        }
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                // On a right click over the column headers or the top-left corner, the context
                // menu is removed so no order actions appear there; right clicks anywhere else
                // restore it.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;//设置鼠标右键菜单为空
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the layout icon in the top-left header corner. With the designer's
                // RowHeadersWidth of 40 its left edge is at 40 / 2 - 9 = 11 pixels, 3 pixels from
                // the top.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush is disposed after each row, because this runs once per painted row.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    // Numbers rows in reverse. With 5 rows, row index 0 shows "5" and the last
                    // row, index 4, shows "1".
                    index = view_main.RowCount - e.RowIndex;
                    string strRowNumber = index.ToString();
                    // Drawn with the header font, 10 and 5 pixels in from the row's top-left
                    // corner, inside the 40-pixel row header.
                    e.Graphics.DrawString(strRowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        #endregion
        #region IFormSetting 成员

        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // Double buffering on the form and, below, on the grid cuts flicker when the grid is
            // rebound or repainted.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is protected, so it is set through reflection with
            // non-public instance binding flags.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_deliveryapply");
            SetGridViewStytle();
        }

        #endregion
        #region IMessageDeal 成员

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Runs on the message client's thread, so the reply is handed to MsgResponse on
                // the UI thread with BeginInvoke without waiting. Replies that arrive before the
                // handle exists, or after it is destroyed, are dropped.
                HSMessageStruct hmsResponse = e.Message.Annex as HSMessageStruct;//回应消息
                GlobalInfo.Del_MessageResponse delfun = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(delfun, hmsResponse);

            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }

        }
        #endregion
        #region 消息定义

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Dispatches by the function code echoed in the reply. The cases are a query
                // result, the result of this form's status change request, and a change notice
                // from the subscribed topic.
                switch (msg.MsgId)
                {
                    case (int)enMsgFuncCode.QueryOutstorageOrder://交收单查询
                        // The circle is hidden on any query reply. The grid is rebuilt and the
                        // timeout timer stopped only on the final message of the reply
                        // (RetMsgEnd).
                        ntLoadingCircle.Visible = false; ntLoadingCircle.Active = false;
                        if (msg.MsgType == enHSMessageType.RetMsgEnd)
                        {
                            timer_flag.Stop();
                            // Goes through the DataTable setter; a null cast result is replaced
                            // with an empty schema table by the getter when InitViewData reads it.
                            DataTable = msg.Content as DataTable;
                            InitViewData();
                        }
                        break;
                    case (int)enMsgFuncCode.ChangeDeliveryOrder://交收单状态变更
                        ntLoadingCircle.Visible = false; ntLoadingCircle.Active = false;
                        // Content_Ex is read as the original request dictionary, so the status
                        // sent in ChangeOutstorageStatus tells which action the reply belongs to.
                        Dictionary<string, object> dir_Requst = msg.Content_Ex as Dictionary<string, object>;
                        // Re-queries right away, without the circle, whether the change succeeded
                        // or failed, so the grid shows the server's current status.
                        RefreshData(false);
                        string head=string.Empty;int status = -1;
                        if (dir_Requst.ContainsKey(MyKeys.OutStorage_Apply_Change_req_status)) 
                        { int.TryParse(dir_Requst[MyKeys.OutStorage_Apply_Change_req_status].ToString(), out status); }
                            // Any other status leaves the dialog heading empty.
                            if(status==(int)enOutStorageStatus.Deliver)
                            { head = "【确认收货】"; }
                            else if (status == (int)enOutStorageStatus.Rescind) { head = "【撤销】"; }
                        // RetMsgEnd counts as success. Otherwise a dialog appears only when
                        // Content is an ErrMsg, whose formatted text is appended to the heading.
                        if (msg.MsgType == enHSMessageType.RetMsgEnd)
                        {
                            HSMessageBox.Instance().ShowDialog(head+"成功");
                        }
                        else if (msg.Content is ErrMsg)
                        {
                            ErrMsg err = msg.Content as ErrMsg;
                            HSMessageBox.Instance().ShowDialog(head+"失败：" + err.FormatErrMessage);
                        }
                        break;
                    // Change notice from the subscribed topic: a full query is sent with the
                    // loading circle shown.
                    case (int)enMsgFuncCode._OutStorageChange://交收单状态变更
                        RefreshData(true);
                        break;
                    default: break;
                }
            }
            catch (Exception err)
            {
               Program.g_HSLog.Write(err);
            }
        }
        #endregion

    }
}
