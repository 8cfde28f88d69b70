/*
 * Shows the detail lines of one schedule, chosen by the id passed to the constructor, in a
 * read-only grid inside a dockable panel. On load the form connects its own message client, builds
 * the grid columns, fills the grid from the still-empty source table, and then sends a detail
 * request carrying the trader's did and the schedule id. The reply comes in through
 * Message_MessageReceived and is queued onto the UI thread with BeginInvoke. MsgResponse handles
 * it: it stores the returned table as the source and rebuilds the view table from it. The context
 * menu's refresh item sends the request again, and the loading circle covers the grid while a
 * request is pending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarriRel;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// 交易商，排期单明细
    /// </summary>
    public partial class ScheduleDetailForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        #region member
        /// <summary>
        /// 消息客户端
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 消息唯一性标示
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 视图表
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        #endregion

        #region g attr
        /// <summary>
        /// 排期单id
        /// </summary>
        private long m_Sdid;
       
        /// <summary>
        /// 获取当前选择行
        /// </summary>
        private DataRow SelectedRow
        {
            // Returns the DataRow behind the first selected grid row. With MultiSelect off and
            // full-row selection there is at most one. The grid is bound to a DataTable, so
            // DataBoundItem is a DataRowView, and its Row is the view-table row, not the source
            // row. Returns null when nothing is selected.
            get
            {
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    return ((DataRowView)view_main.SelectedRows[0].DataBoundItem).Row;
                }
                return null;
            }
        }
        /// <summary>
        /// 数据表
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// 获取数据源
        /// </summary>
        private DataTable DataTable_Source
        {
            // Builds an empty table with the eight source columns whenever the stored table is
            // null or has no columns. This lets InitViewData run before any reply has arrived, and
            // it then produces no rows. A table from a reply is returned as is. Its columns must
            // include every key InitViewData reads; otherwise the row copy throws and is logged
            // there.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_id);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_sdid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_fee);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_detail_res_time);
                    return m_dtDataTable;
                }
            }
            // Stores the reply table without checks. A table with zero columns is replaced by the
            // empty default on the next read.
            set { m_dtDataTable = value; }
        }

        #endregion

        #region inital
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sdid">排期单id</param>
        public ScheduleDetailForm(long sdid)
        {
            // InitializeComponent must run first, because SetFormStyle and the skin code use
            // view_main, which exists only after it.
            InitializeComponent();
            m_Sdid = sdid;
            SetFormStyle();
            SetLanguage();
        }
        /// <summary>
        /// Disposes the message client once the base closing logic has run.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Builds the message identity from Form.ToString (type name and caption) plus the
                // window handle. Handle values are distinct among live windows, so replies
                // addressed to this instance reach only it. The handle already exists by the time
                // OnLoad runs.
                m_szIdentity = this.ToString() + "_" + Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // Subscribing before Connect means the handler is already in place for any message
                // delivered once the client is connected.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Order matters here. InitView creates the grid columns that InitViewData binds
                // to, and the request is sent last, once the empty grid is ready to take the
                // reply.
                this.InitView();
                this.InitViewData();
                RefreshScheduleDetailData(true);
            }
            catch (Exception ex)
            {
                // On any failure the client is disposed and the error logged. The form still
                // opens, but with no connection and possibly with an unconfigured grid.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        private void InitView()
        {
            try
            {
                // Columns added by name alone are string columns, so every value is held as text,
                // including quantities, fees and times. Compared with the source layout, this
                // table adds the converted quantity and the buy/sell text.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_id);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_sdid);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_fee);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_bsflagstr);
                m_dtViewTable.Columns.Add(MyKeys.Schedule_detail_res_time);
                // Binding the empty table makes the grid generate one column per table column,
                // named after it. The lines below then configure those columns by name.
                view_main.DataSource = m_dtViewTable;
                //设置列标题
                view_main.Columns[MyKeys.Schedule_detail_res_id].HeaderText = "id";                                  
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].HeaderText = "排期id";
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.Schedule_detail_res_bsflagstr].HeaderText = "买/卖";
                view_main.Columns[MyKeys.Schedule_detail_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.Schedule_detail_res_qty].HeaderText = "数量";
                view_main.Columns[MyKeys.Schedule_detail_res_unstandard_qty].HeaderText = "数量";
                view_main.Columns[MyKeys.Schedule_detail_res_fee].HeaderText = "费用";
                view_main.Columns[MyKeys.Schedule_detail_res_time].HeaderText = "履约时间";
                //设置列宽
                view_main.Columns[MyKeys.Schedule_detail_res_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_id].MinimumWidth = 80;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].MinimumWidth = 140;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].MinimumWidth = 150;
                view_main.Columns[MyKeys.Schedule_detail_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_ctname].MinimumWidth = 150;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].MinimumWidth = 150;
                view_main.Columns[MyKeys.Schedule_detail_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_unstandard_qty].MinimumWidth = 150;
                view_main.Columns[MyKeys.Schedule_detail_res_fee].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_fee].MinimumWidth = 80;
                view_main.Columns[MyKeys.Schedule_detail_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_time].MinimumWidth = 100;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].MinimumWidth = 100;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflagstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflagstr].MinimumWidth = 100;
                //隐藏指定的列                                                    
                view_main.Columns[MyKeys.Schedule_detail_res_id].Visible = false;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].Visible = false;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].Visible = false;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].Visible = false;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].Visible = false;
                //设置列缆标记                                                    
                view_main.Columns[MyKeys.Schedule_detail_res_id].Tag = 0;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].Tag = 0;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].Tag = 0;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].Tag = 0;
                //设置列排序模式
                view_main.Columns[MyKeys.Schedule_detail_res_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_fee].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflagstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Schedule_detail_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                //设置列对齐模式
                view_main.Columns[MyKeys.Schedule_detail_res_id].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Schedule_detail_res_sdid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Schedule_detail_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Schedule_detail_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Schedule_detail_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Schedule_detail_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Schedule_detail_res_fee].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Schedule_detail_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Schedule_detail_res_bsflagstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                //设置右键菜单
                HSDataGridViewColumnSelector cs = new HSDataGridViewColumnSelector(view_main);
                // Turning off auto-generation after the columns exist keeps their settings when
                // InitViewData binds a new table. The grid matches the existing columns by
                // DataPropertyName instead of rebuilding them.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void InitViewData()
        {
            try
            {
                ///初始化数据
                DataRow[] rows = this.DataTable_Source.Select();
                if (rows != null)
                {
                    // Copy duplicates both the schema and the rows of the template; clearing the
                    // rows leaves the ten columns. A fresh table on each call means the grid is
                    // rebound to new data and the template itself is never changed.
                    DataTable dtView = this.m_dtViewTable.Copy();
                    dtView.Rows.Clear();

                    int seq = 1;
                    foreach (DataRow row in rows)
                    {
                        DataRow viewrow = dtView.NewRow();
                        viewrow[MyKeys.Schedule_detail_res_id] = row[MyKeys.Schedule_detail_res_id];
                        viewrow[MyKeys.Schedule_detail_res_sdid] = row[MyKeys.Schedule_detail_res_sdid];
                        viewrow[MyKeys.Schedule_detail_res_ctid] = row[MyKeys.Schedule_detail_res_ctid];
                        viewrow[MyKeys.Schedule_detail_res_ctname] = row[MyKeys.Schedule_detail_res_ctname];
                        viewrow[MyKeys.Schedule_detail_res_qty] = row[MyKeys.Schedule_detail_res_qty];
                        viewrow[MyKeys.Schedule_detail_res_fee] = row[MyKeys.Schedule_detail_res_fee];
                        viewrow[MyKeys.Schedule_detail_res_time] = row[MyKeys.Schedule_detail_res_time];
                        viewrow[MyKeys.Schedule_detail_res_bsflag] = row[MyKeys.Schedule_detail_res_bsflag];
                        // int.TryParse sets its out value to 0 on failure, so the initial 1 is
                        // always overwritten: an unparsable flag becomes 0. A flag found in
                        // GlobalInfo.dir_BSType is shown as its text. Otherwise the number itself
                        // is shown; for example, flag 7 with no entry displays 7.
                        int bsflag = 1;
                        int.TryParse(row[MyKeys.Schedule_detail_res_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        {
                            viewrow[MyKeys.Schedule_detail_res_bsflagstr] = GlobalInfo.dir_BSType[bsflag];
                        }
                        else
                        {
                            viewrow[MyKeys.Schedule_detail_res_bsflagstr] = bsflag;
                        }
                        //转换为制定单位的数量
                        int nCtId = -1;
                        int.TryParse(row[MyKeys.Schedule_detail_res_ctid].ToString(), out nCtId);
                        ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(nCtId);
                        if (oContract != null)
                        {
                            decimal qty = 0;
                            decimal.TryParse(row[MyKeys.Schedule_detail_res_qty].ToString(), out qty);
                            viewrow[MyKeys.Schedule_detail_res_unstandard_qty] = oContract.FormatUnStanardQty(qty);
                        }
                        else
                        {
                            viewrow[MyKeys.Schedule_detail_res_unstandard_qty] = row[MyKeys.Schedule_detail_res_qty];
                        }
                        dtView.Rows.Add(viewrow);
                        seq++;
                    }
                    // Sorts by time, descending, through DefaultView, which is what the grid
                    // displays when bound to the table. The time column holds strings, so rows are
                    // ordered by text. That matches chronological order only when every time uses
                    // the same fixed-width format.
                    dtView.DefaultView.Sort = string.Format("{0} {1}", MyKeys.Schedule_detail_res_time, "desc");

                    // Rebinds the grid to the new table. The columns configured in InitView are
                    // kept because auto-generation is off.
                    view_main.DataSource = dtView;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 刷新排期单明细
        /// </summary>
        private void RefreshScheduleDetailData(bool showwait)
        {
            try
            {
                // Builds the detail request. The sign combines the Schedule_Detail_Normal id, the
                // REQ type and GlobalInfo.g_iMsgQuantity through GlobalInfo.g_MsgFormat. The
                // sender is this form's identity, so the reply is routed back here. The receiver
                // is the business service.
                HSMessageStruct msgStruct = new HSMessageStruct();
                msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enHSMessageId.Schedule_Detail_Normal, (int)enHSMessageType.REQ, GlobalInfo.g_iMsgQuantity);
                msgStruct.Sender = m_szIdentity;
                msgStruct.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                // The content carries the logged-in trader's did and the schedule id given to the
                // constructor.
                content.Add(MyKeys.Schedule_detail_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.Schedule_detail_req_sdid, m_Sdid);
                msgStruct.Content = content;
                m_oMessageClient.Notify(msgStruct.Receiver, msgStruct.oMessageDocument);
                // The spinner is shown only when requested, but MsgResponse hides it on any detail
                // reply either way. If Notify throws, the spinner stays hidden and the error is
                // logged.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        #endregion //inital

        #region 设置语言风格
        /// <summary>
        /// 设置语言类型
        /// </summary>
        public void SetLanguage()
        {
        }
        /// <summary>
        /// 格式化窗体风格
        /// </summary>
        public void SetFormStyle()
        {
            // SetStyle enables double buffering for the form itself. DataGridView's DoubleBuffered
            // property is not public, so reflection with NonPublic binding sets it on the grid to
            // cut flicker during repaints.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");
            SetGridViewStytle();
        }
        private void SetGridViewStytle()
        {
            // Applies the shared grid skin colours and the account's cell font, replacing the
            // values set in the designer. It also switches the header height mode from AutoSize to
            // DisableResizing.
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

        #region override function
        /// <summary>
        /// 消息回调
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload travels in the message's Annex. MsgResponse changes controls, so the
                // call is queued onto the UI thread with BeginInvoke. If the window handle does
                // not exist, whether not yet or no longer, the message is dropped without notice.
                HSMessageStruct msgStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse callback = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (IsHandleCreated)
                {
                    BeginInvoke(callback, new object[] { msgStruct });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 消息响应回调函数
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only schedule-detail messages are handled; any other id reaches default and is
                // ignored.
                int msgid = msg.MsgId;
                switch (msgid)
                {
                    case (int)enHSMessageId.Schedule_Detail_Normal:
                        // Only a RES message whose content is a DataTable replaces the source and
                        // rebuilds the grid. Any other content leaves the current rows in place.
                        if (msg.MsgType == enHSMessageType.RES)
                        {
                            DataTable dtdata = msg.Content as DataTable;
                            if (dtdata != null)
                            {
                                DataTable_Source = dtdata;
                                InitViewData();
                            }
                        }
                        // The spinner stops for every schedule-detail message, RES or not, so a
                        // reply without a table still uncovers the grid.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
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
        #endregion //override function

        #region event handle
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are matched by their designer Name, so renaming menuitem_refresh would
                // stop the refresh action.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshScheduleDetailData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 取消右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                #region 重新设置右键菜单
                // A right-click over a column header or the top-left corner cell detaches the
                // grid's context menu, so the refresh menu does not open there. A right-click
                // anywhere else attaches menu_view again. The setting persists, so the latest
                // right-click decides whether the menu is attached.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo ht = view_main.HitTest(e.X, e.Y);
                    if (ht.Type == DataGridViewHitTestType.ColumnHeader || ht.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                        return;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion event handle

        #region event handle
        /// <summary>
        /// 设置gridview行标头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Numbers rows from the bottom: rank is RowCount minus the row index, so with 5
                // rows the top row shows 5 and the last shows 1. Users cannot add rows, so
                // RowCount counts data rows only. The text is drawn 10 px right and 5 px down from
                // the row's top-left corner, in the header font and the row-header fore colour.
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rank = 0;
                    rank = view_main.RowCount - e.RowIndex;
                    string strRank = rank.ToString();
                    e.Graphics.DrawString(strRank, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // An index of -1 marks a header row or header column, and headers are left unstyled.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
                {
                    decimal value = 0;
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                    {
                        // Colours by sign: negative values green, positive red and zero black. The
                        // colour is set for both normal and selected text, so selecting a row
                        // keeps it. Text that does not parse as a number keeps the default style.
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
        }
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the shared layout icon over the top-left header cell. With the 40 px row
                // header width, the icon's left edge is at 40 / 2 - 9 = 11 px and its top at 3 px.
                // Nothing is drawn when no icon is set.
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
        #endregion event handle
        private void menu_view_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (view_main.SelectedRows.Count > 0) { }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

    }
}
