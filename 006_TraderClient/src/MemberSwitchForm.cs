/*
 * Shows a dockable window that asks a back-end service for records filtered by contract, buy/sell
 * side and a date range, and lists them in a read-only grid. On load it connects a message client
 * under an identity built from the form and its window handle. It then fills the filter combos and
 * date pickers, defines the grid columns and sends message 19010. Incoming messages are marshalled
 * onto the form's thread with BeginInvoke. A 19010 response carrying a table becomes the source
 * table and is reformatted into a copy of the view schema, which the grid then shows. Between
 * sending a query and its reply the filter panel is disabled and a loading spinner covers the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using WeifenLuo.WinFormsUI.Docking;

using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;

using Newtonsoft.Json;
using System.Reflection;

namespace TraderClient
{
    public class MemberSwitchForm : DockContent, IFormSetting, IMessageDeal
    {
        #region 属性

        /// <summary>
        /// Set only by the constructor that takes a contract id; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private long? m_ctid = null;
        /// <summary>
        /// 当前选择的行
        /// </summary>
        private DataRow SelectedRow
        {
            // Returns the underlying DataRow of the first selected grid row, or null when nothing
            // is selected. The cast holds because the grid is always bound to a DataTable, whose
            // rows are exposed as DataRowView items.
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
        /// 原始数据
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // Any stored table that has columns is returned as is. A null or column-less table
                // is replaced by an empty table with a fixed column set. That fallback has no
                // rows, so InitViewData's loop never reads its columns.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();//备用

                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_id);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_sdid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_fee);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_status);

                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ptype);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_intervaldays);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_days);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_sttime);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_edtime);

                    return m_dtDataTable;
                }
            }
            // MsgResponse assigns the table from each 19010 response here before rebuilding the
            // view.
            set
            {
                m_dtDataTable = value;
            }
        }

        #endregion 属性;

        #region 字段

        /// <summary>
        /// Owned by this form. It is disposed when the form closes, and also when OnLoad fails
        /// partway.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// Serves as the schema template. InitView defines its six columns, and InitViewData copies
        /// it for every refresh, so the template itself never holds rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Backing store for DataTable_Source. It is null until the first response arrives.
        /// </summary>
        private DataTable m_dtDataTable = null;

        /// <summary>
        /// 消息客户端标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        private IContainer components = null;

        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private HSLoadingCircle ntLoadingCircle;
        private DataGridView view_main;
        private Panel p_head;
        private Label l_begintime;
        private DateTimePicker dtp_begintime;
        private Button b_reset;
        private Label l_contract;
        private ComboBox cbb_contract;
        private Button b_search;
        private Label l_bsflag;
        private ComboBox cbb_bsflag;
        private Label l_endtime;
        private DateTimePicker dtp_endtime;

        #endregion

        #region 构造函数

        public MemberSwitchForm()
        {
            InitializeComponent();

            SetFormStyle();

            SetLanguage();
        }

        /// <summary>
        /// Builds the form like the parameterless constructor and then records the contract id.
        /// </summary>
        public MemberSwitchForm(long ctid)
        {
            InitializeComponent();

            SetFormStyle();

            SetLanguage();

            this.m_ctid = ctid;
        }

        #endregion

        /// <summary>
        /// Disposes the message client when the form closes, after the base handler has run.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Order matters here. The identity must be set and the handler attached before Connect
            // so that replies reach this form. InitView must run before InitViewData, which copies
            // its schema. RefreshScheduleData comes last because it reads the combos and pickers
            // filled by the earlier steps. Any exception disposes the client and is logged, and
            // the form stays open.
            base.OnLoad(e);

            try
            {
                // Reading Handle forces the window handle to exist, so two open instances of this
                // form get different identities.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                this.InitContract();

                this.InitBsFlag();

                this.InitTime();

                this.InitView();

                this.InitViewData();

                this.RefreshScheduleData(true);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }

        #region 初始化

        /// <summary>
        /// 合约
        /// </summary>
        private void InitContract()
        {
            // Builds an id-to-name map with -1 and "全部" first, followed by every contract. It is
            // bound through a BindingSource so SelectedValue yields the Key. Index 0 is therefore
            // the "all" choice, which RefreshScheduleData treats as "no contract filter". A
            // repeated contract id would make Dictionary.Add throw, and that exception surfaces in
            // OnLoad's catch.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> dir = new Dictionary<long, string>();
                dir.Add(-1, "全部");

                BindingSource bs = null;

                foreach (ContractInfo oInfo in GlobalInfo.g_oContractList)
                {
                    dir.Add(oInfo.m_lId, oInfo.m_szName);
                }

                bs = new BindingSource();
                bs.DataSource = dir;

                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bs;

                if (dir != null && dir.Count > 0)
                    cbb_contract.SelectedIndex = 0;
            }
            else
            {
                // When no contracts exist, the combo is left empty, so SelectedIndex stays -1 and
                // no contract filter is sent.
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// 买/卖
        /// </summary>
        private void InitBsFlag()
        {
            // The side list is built the same way, with -1 and "全部" first and then every entry of
            // dir_BSType. The guard checks the contract list, so with no contracts this combo
            // stays empty as well.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                BindingSource bs = new BindingSource();

                Dictionary<int, string> dir = new Dictionary<int, string>();
                dir.Add(-1, "全部");
                foreach(KeyValuePair<int,string> oITem in GlobalInfo.dir_BSType)
                {
                    dir.Add(oITem.Key, oITem.Value);
                }
                
                bs.DataSource = dir;

                cbb_bsflag.DisplayMember = "Value";
                cbb_bsflag.ValueMember = "Key";
                cbb_bsflag.DataSource = bs;

                if (GlobalInfo.dir_BSType != null && GlobalInfo.dir_BSType.Count > 0)
                    cbb_bsflag.SelectedIndex = 0;
            }
            else
            {
                cbb_bsflag.Items.Clear();
            }
        }

        /// <summary>
        /// Sets the range to the whole of today. Formatting to "yyyy-MM-dd" and parsing back drops
        /// the time. For example, at 14:30 the begin picker gets 00:00:00 and the end picker gets
        /// 23:59:59 of the same day.
        /// </summary>
        private void InitTime()
        {
            DateTime dt0 = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            dtp_begintime.Value = dt0;
            dtp_endtime.Value = dt0.AddDays(1).AddSeconds(-1);
        }
        /// <summary>
        /// Normalises a picker to a day boundary. With isfirst true it returns midnight of the
        /// picked date; otherwise it returns one second before the next midnight. For example, 5
        /// March 10:15 becomes 5 March 00:00:00 or 5 March 23:59:59.
        /// </summary>
        private DateTime GetDTPTime(DateTimePicker dtp,bool isfirst)
        {
            DateTime dt0 = DateTime.Parse(dtp.Value.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return dt0;
            }
            else
            {
                return dt0.AddDays(1).AddSeconds(-1);
            }
        }

        /// <summary>
        /// Compares the raw picker values, time parts included. The end must be strictly later than
        /// the begin, and it may not pass the begin plus one calendar month. After InitTime the
        /// pickers hold 00:00:00 and 23:59:59, so choosing the same date in both passes with 86399
        /// seconds. AddMonths clamps to the end of the month: a begin of 31 January allows an end
        /// up to 28 or 29 February at the same time of day.
        /// </summary>
        private bool ValidateFrom(out string errorMsg)
        {
            bool bRet = false;
            errorMsg = string.Empty;

            DateTime dt1 = dtp_begintime.Value;
            DateTime dt2 = dtp_endtime.Value;

            if ((dt2 - dt1).TotalSeconds <= 0)
            {
                errorMsg = "结束日期必须大于开始日期";
                return bRet;
            }
            else if ((dt2 - dt1.AddMonths(1)).TotalSeconds > 0)
            {
                errorMsg = "时间间隔必须小于一个月";
                return bRet;
            }

            return true;
        }

        /// <summary>
        /// 初始化表格结构
        /// </summary>
        private void InitView()
        {
            // Binding the empty schema table lets the grid generate one column per field, and
            // those columns are then styled by name. Programmatic sort mode stops header clicks
            // from sorting on their own. AutoGenerateColumns is switched off only after the
            // columns exist, so later rebinding in InitViewData keeps these configured columns.
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.switched_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.switched_res_ctname );
                m_dtViewTable.Columns.Add(MyKeys.switched_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.switched_res_qty );
                m_dtViewTable.Columns.Add(MyKeys.switched_res_price );
                m_dtViewTable.Columns.Add(MyKeys.switched_res_time );

                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.switched_res_ctid].HeaderText = "ctid";
                view_main.Columns[MyKeys.switched_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.switched_res_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.switched_res_qty].HeaderText = "数量";
                view_main.Columns[MyKeys.switched_res_price].HeaderText = "结算价";
                view_main.Columns[MyKeys.switched_res_time].HeaderText = "履约日期";
                
                view_main.Columns[MyKeys.switched_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_ctid].MinimumWidth = 80;
                view_main.Columns[MyKeys.switched_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_ctname].MinimumWidth = 140;
                view_main.Columns[MyKeys.switched_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_bsflag].MinimumWidth = 150;
                view_main.Columns[MyKeys.switched_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_qty].MinimumWidth = 150;
                view_main.Columns[MyKeys.switched_res_price].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_price].MinimumWidth = 150;
                view_main.Columns[MyKeys.switched_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.switched_res_time].MinimumWidth = 150;

                // The contract id is kept in the row for lookups but is not shown.
                view_main.Columns[MyKeys.switched_res_ctid].Visible = false;

                view_main.Columns[MyKeys.switched_res_ctid].Tag = 0;

                view_main.Columns[MyKeys.switched_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.switched_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.switched_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.switched_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.switched_res_price].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.switched_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.switched_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.switched_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.switched_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.switched_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.switched_res_price].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.switched_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //列选择器
                HSDataGridViewColumnSelector oColumSelector = new HSDataGridViewColumnSelector(view_main);

                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 解析数据和显示
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select() with no filter returns every source row. On the fallback table this is
                // an empty array, which leaves an empty grid.
                DataRow[] rows = DataTable_Source.Select();
                if (rows != null)
                {
                    // Copy then Clear gives a fresh table with the view schema, so the template
                    // table is never bound with data.
                    DataTable dt0 = m_dtViewTable.Copy();
                    dt0.Rows.Clear();
                    int i = 1;
                    foreach (DataRow item in rows)
                    {
                        DataRow row0 = dt0.NewRow();

                        row0[MyKeys.switched_res_ctid] = item[MyKeys.switched_res_ctid];
                        row0[MyKeys.switched_res_ctname] = item[MyKeys.switched_res_ctname];
                        row0[MyKeys.switched_res_bsflag] = item[MyKeys.switched_res_bsflag];
                        row0[MyKeys.switched_res_qty] = item[MyKeys.switched_res_qty];
                        row0[MyKeys.switched_res_price] = item[MyKeys.switched_res_price];
                        row0[MyKeys.switched_res_time] = item[MyKeys.switched_res_time];

                        //买卖
                        int iBsFlag = 0;
                        // An unparsable side code becomes 0. A code missing from dir_BSType makes
                        // the indexer throw, and the catch below then leaves the grid showing its
                        // previous data.
                        int.TryParse(item[MyKeys.switched_res_bsflag].ToString(), out iBsFlag);
                        row0[MyKeys.switched_res_bsflag] = GlobalInfo.dir_BSType[iBsFlag];

                        //数量
                        int ictid = -1;
                        // An unparsable contract id stays -1. If GetLock returns null for it, the
                        // raw quantity is shown instead of the formatted one.
                        int.TryParse(item[MyKeys.switched_res_ctid].ToString(), out ictid);
                        ContractInfo oC = GlobalInfo.g_oContractList.GetLock(ictid);
                        if (oC != null)
                        {
                            decimal decQty = 0.00M;
                            decimal.TryParse(item[MyKeys.switched_res_qty].ToString(), out decQty);
                            row0[MyKeys.switched_res_qty] = oC.FormatUnStanardQty(decQty);
                        }
                        else
                        {
                            row0[MyKeys.switched_res_qty] = item[MyKeys.switched_res_qty];
                        }
                        dt0.Rows.Add(row0);

                        i++;
                    }

                    //排序
                    dt0.DefaultView.Sort = string.Format("{0} desc", MyKeys.switched_res_time);

                    view_main.DataSource = dt0;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void RefreshScheduleData(bool showwait)
        {
            // Sends message 19010, the id MsgResponse matches, with the trader's id and the
            // filters. Contract and side are added only when something other than the "all" entry
            // at index 0 is chosen. Times are whole days: a begin picker on 3 March 10:15 and an
            // end picker on 5 March send "… 00:00:00" on 3 March and "… 23:59:59" on 5 March.
            try
            {
                HSMessageStruct oMessageStruct = new HSMessageStruct();

                oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, 19010, 1, GlobalInfo.g_iMsgQuantity);
                oMessageStruct.Sender = m_szIdentity;
                oMessageStruct.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add(MyKeys.switched_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);

                if(cbb_contract.SelectedIndex > 0)
                    dic.Add(MyKeys.switched_req_ctid, cbb_contract.SelectedValue);
                if(cbb_bsflag.SelectedIndex > 0)
                    dic.Add(MyKeys.switched_req_bsflag, cbb_bsflag.SelectedValue);

                dic.Add(MyKeys.switched_req_sttime,GetDTPTime(dtp_begintime,true).ToString("yyyy-MM-dd HH:mm:ss") );
                dic.Add(MyKeys.switched_req_edtime,GetDTPTime(dtp_endtime,false).ToString("yyyy-MM-dd HH:mm:ss") );

                oMessageStruct.Content = dic;

                m_oMessageClient.Notify(oMessageStruct.Receiver, oMessageStruct.oMessageDocument);

                // The panel is disabled only after Notify succeeds. If sending throws, the filters
                // stay usable; otherwise MsgResponse re-enables them when the reply arrives.
                p_head.Enabled = false;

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

        #region IFormSetting

        /// <summary>
        /// Left empty; the captions are the fixed texts set in InitializeComponent and InitView.
        /// </summary>
        public void SetLanguage()
        {

        }

        /// <summary>
        /// Called from the constructors after InitializeComponent because it touches view_main.
        /// DataGridView.DoubleBuffered is protected, so it is set through reflection to reduce
        /// flicker when the grid repaints.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");

            SetGridViewStytle();
        }

        /// <summary>
        /// Replaces the designer's grid colours and font with the shared skin and account settings
        /// from GlobalInfo.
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

        #endregion

        #region 消息接收处理

        /// <summary>
        /// Passes each message to MsgResponse through BeginInvoke so that all control updates run
        /// on the form's thread. Messages that arrive while the form has no handle are dropped. An
        /// Annex that is not an HSMessageStruct becomes null, and MsgResponse then fails on it and
        /// logs the error.
        /// </summary>
        public void Message_MessageReceived(Object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, new Object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Acts only on id 19010. A Response whose content is a DataTable replaces the source and
        /// rebuilds the grid. Any 19010 message, even one without a table, re-enables the filter
        /// panel and hides the spinner, so the form is not left locked after a reply.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int iMsgid = msg.MsgId;
                switch (iMsgid)
                {
                    case 19010:
                        //查询
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null)
                            {
                                this.DataTable_Source = dt;
                                this.InitViewData();
                            }
                        }
                        p_head.Enabled = true;
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The clicked item is matched by its Name, so renaming menuitem_refresh would
                // silently stop the refresh.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    this.RefreshScheduleData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;

                // A right click on a column header or on the top-left corner clears the grid's
                // context menu so the refresh menu does not open there. A right click anywhere
                // else restores it.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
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

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                //序号
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iRowIndex = 0;
                    // Numbers rows from the bottom. With 5 rows, the top row shows 5 and the
                    // bottom row shows 1, because the number is RowCount minus the row index. The
                    // text is drawn 10 px right and 5 px down from the row's corner in the header
                    // area.
                    iRowIndex = view_main.RowCount - (e.RowIndex);
                    string icount = iRowIndex.ToString();
                    e.Graphics.DrawString(icount, view_main.ColumnHeadersDefaultCellStyle.Font,
                        b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //数据格式化
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report index -1 and are skipped.
            if (e.RowIndex < 0 ||
                e.ColumnIndex < 0) return;

            //盈亏
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                // For a column with this name, negative values are painted green, positive values
                // red and zero black, both normally and when selected. Values that do not parse
                // keep the default style.
                decimal iMargin = 0.00M;
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out iMargin))
                {
                    if (iMargin < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (iMargin > 0)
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

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the shared layout icon in the top-left header corner. With the
                    // designer's RowHeadersWidth of 40, it is placed at x = 40 / 2 - 9 = 11 and y
                    // = 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            
        }

        private void t__dayinterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits and backspace (character code 8); marking any other key as
            // handled discards it.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                e.Handled = true;
        }

        private void t__dayscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                e.Handled = true;
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            // The query is sent only after the date range passes ValidateFrom; otherwise the
            // reason is shown and nothing is sent.
            if (ValidateFrom(out errMsg))
            {
                this.RefreshScheduleData(true);
            }
            else
            {
                MessageBoxEx.Show("错误提示:" + errMsg, "提示消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void b_reset_Click(object sender, EventArgs e)
        {
            // Resets the contract, side and dates to "all" and today without sending a query; the
            // user still has to press search.
            if(cbb_contract.Items.Count>0)
            {
                cbb_contract.SelectedIndex = 0;
            }
            this.InitTime();
            if (cbb_bsflag.Items.Count > 0)
            {
                cbb_bsflag.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's component container; the message client is disposed
            // separately in OnClosing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The spinner is added to Controls before the grid, which puts it in
        /// front of the grid, so both can fill the same area and the spinner covers the grid when
        /// it is made visible. The header panel is added last, so it docks to the top first and the
        /// other two fill the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_refresh = new ToolStripMenuItem();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.p_head = new Panel();
            this.l_endtime = new Label();
            this.dtp_endtime = new DateTimePicker();
            this.l_bsflag = new Label();
            this.cbb_bsflag = new ComboBox();
            this.l_begintime = new Label();
            this.dtp_begintime = new DateTimePicker();
            this.b_reset = new Button();
            this.l_contract = new Label();
            this.cbb_contract = new ComboBox();
            this.b_search = new Button();
            this.menu_view.SuspendLayout();
            ((ISupportInitialize)(this.view_main)).BeginInit();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new ToolStripItem[] { this.menuitem_refresh });
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(153, 48);
            this.menu_view.Opening += new CancelEventHandler(this.menu_view_Opening);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(152, 22);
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
            this.ntLoadingCircle.Size = new Size(1239, 496);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = default(HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 5;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = headerStyle;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.HotTrack;
            cellStyle.SelectionForeColor = SystemColors.ButtonHighlight;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = cellStyle;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 28);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowsStyle.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = rowsStyle;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(1239, 496);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_head
            // 
            this.p_head.BackColor = Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.l_bsflag);
            this.p_head.Controls.Add(this.cbb_bsflag);
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = DockStyle.Top;
            this.p_head.Location = new Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new Size(1239, 28);
            this.p_head.TabIndex = 15;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = Color.DimGray;
            this.l_endtime.Location = new Point(516, 7);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new Size(53, 12);
            this.l_endtime.TabIndex = 30;
            this.l_endtime.Text = "结束日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new Font("宋体", 8.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new Point(573, 3);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new Size(124, 21);
            this.dtp_endtime.TabIndex = 29;
            // 
            // l_bsflag
            // 
            this.l_bsflag.AutoSize = true;
            this.l_bsflag.ForeColor = Color.DimGray;
            this.l_bsflag.Location = new Point(189, 9);
            this.l_bsflag.Name = "l_bsflag";
            this.l_bsflag.Size = new Size(35, 12);
            this.l_bsflag.TabIndex = 27;
            this.l_bsflag.Text = "买/卖";
            // 
            // cbb_bsflag
            // 
            this.cbb_bsflag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbb_bsflag.FlatStyle = FlatStyle.Popup;
            this.cbb_bsflag.Font = new Font("宋体", 8.8F);
            this.cbb_bsflag.FormattingEnabled = true;
            this.cbb_bsflag.ImeMode = ImeMode.NoControl;
            this.cbb_bsflag.Location = new Point(229, 5);
            this.cbb_bsflag.Name = "cbb_bsflag";
            this.cbb_bsflag.Size = new Size(90, 20);
            this.cbb_bsflag.TabIndex = 28;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = Color.DimGray;
            this.l_begintime.Location = new Point(329, 7);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new Size(53, 12);
            this.l_begintime.TabIndex = 20;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new Font("宋体", 8.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new Point(386, 3);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new Size(124, 21);
            this.dtp_begintime.TabIndex = 18;
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = FlatStyle.Popup;
            this.b_reset.Location = new Point(797, 4);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new Size(47, 19);
            this.b_reset.TabIndex = 10;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new EventHandler(this.b_reset_Click);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = Color.DimGray;
            this.l_contract.Location = new Point(2, 7);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new Size(53, 12);
            this.l_contract.TabIndex = 7;
            this.l_contract.Text = "商品名称";
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = FlatStyle.Popup;
            this.cbb_contract.Font = new Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = ImeMode.NoControl;
            this.cbb_contract.Location = new Point(61, 3);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = FlatStyle.Popup;
            this.b_search.Location = new Point(729, 4);
            this.b_search.Name = "b_search";
            this.b_search.Size = new Size(52, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new EventHandler(this.b_search_Click);
            // 
            // MemberSwitchForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(1239, 524);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((DockAreas)((((DockAreas.DockLeft | DockAreas.DockRight)
                | DockAreas.DockTop)
                | DockAreas.DockBottom)
                | DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "MemberSwitchForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "调换单";
            this.Text = "调换单";
            this.menu_view.ResumeLayout(false);
            ((ISupportInitialize)(this.view_main)).EndInit();
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
