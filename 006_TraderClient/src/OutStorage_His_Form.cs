/*
 * Shows a dockable history grid of out-storage delivery records for the logged-in trader, queried
 * by date range, contract and status. On load the form connects a message client under an identity
 * built from its window handle, fills the filter controls and builds the grid schema. The search
 * button validates the range, sends an asynchronous query and locks the header panel behind a
 * loading spinner. The reply comes back on the client's thread and is marshalled to the UI thread,
 * where the returned table is copied row by row into a grid table with a readable status column.
 * The grid contents can be exported to an Excel or CSV file on a background thread, and clicking a
 * status cell opens a flow dialog for that record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

using WeifenLuo.WinFormsUI.Docking;

using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// Dockable form that owns one message client for its lifetime and exchanges the history query
    /// with the business service through it.
    /// </summary>
    public class OutStorage_His_Form : DockContent, IMessageDeal, IFormSetting
    {
        #region form property
        /// <summary>
        /// Signature shared by both export workers so one async begin/callback/end pattern serves
        /// the Excel and CSV paths; it receives the target path, a timestamp string and a private
        /// copy of the grid table.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        /// <summary>
        /// Signature of the UI-thread completion handlers that re-enable the export button and
        /// report the worker's result.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Raw result table from the last successful query; set to null when a new search starts.
        /// </summary>
        private DataTable m_dtDataTable;
        /// <summary>
        /// Never returns null or a schema-less table: if the stored table is null or has no
        /// columns, the getter builds and stores a fresh empty table with the twelve raw result
        /// columns, so InitViewData can always call Select on it.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                // A reply whose content is not a DataTable leaves null here, which this branch
                // turns into an empty table and therefore an empty grid.
                if (null != this.m_dtDataTable && this.m_dtDataTable.Columns.Count > 0)
                {
                    return this.m_dtDataTable;
                }
                this.m_dtDataTable = new DataTable();
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_id);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_code);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_ctid);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_whid);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_qty);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_cprice);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_cmoney);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_status);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_tradedate);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_createtime);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_whname);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Query_res_ctname);
                return this.m_dtDataTable;
            }
            set
            {
                this.m_dtDataTable = value;
            }
        }
        #endregion

        #region public var and property

        //通讯接口对象
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in OnLoad from the form's type name and window handle; used as the message Sender so
        /// the reply is routed back to this instance.
        /// </summary>
        private string m_szIdentity = string.Empty;

        //控件显示内容
        private DataTable m_dtViewTable = new DataTable();

        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();

        #endregion

        /// <summary>
        /// Style and language are applied here, before the handle exists; the message connection
        /// and the filter data wait for OnLoad.
        /// </summary>
        public OutStorage_His_Form()
        {
            InitializeComponent();
            this.SetFormStyle();
            this.SetLanguage();
        }

        #region 窗口方法

        /// <summary>
        /// Releases the message client when the form closes so it stops receiving replies.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (null != m_oMessageClient)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Ordering matters: the identity and the MessageReceived subscription are set before
        /// Connect so no reply can arrive unhandled, and the filter controls and grid are built
        /// afterwards.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Reading Handle forces the window handle to be created, which the identity needs
                // and which Message_MessageReceived checks before marshalling.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                InitSearchCondition();
                InitContract();
                InitStatus();
                InitView();
            }
            catch (Exception ex)
            {
                // Any failure in the setup, including a duplicate contract id in InitContract,
                // disposes the client, so this form then receives no query replies.
                if (null != m_oMessageClient)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 验证界面选择时间是否正确
        /// </summary>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        private bool ValideForm(out string ErrorMsg)
        {
            // Both picker values are truncated to midnight, so the comparison works on whole days
            // and picking the same day for start and end is accepted.
            ErrorMsg = string.Empty;

            DateTime time_begin = GetDateTime(dtp_begintime.Value, true);
            DateTime time_end = GetDateTime(dtp_endtime.Value, true);

            double dtotalSec = (time_end - time_begin).TotalSeconds;
            if (dtotalSec < 0)
            {
                ErrorMsg = "开始时间必须小于结束时间！";
                return false;
            }

            // The end may be at most one calendar month after the start: a start on day 10 allows
            // an end up to day 10 of the next month, while day 11 makes this difference negative
            // and is rejected.
            double dOneMonthSec = (time_begin.AddMonths(1) - time_end).TotalSeconds;
            if (dOneMonthSec < 0)
            {
                ErrorMsg = "查询周期不允许超过一个月！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Binds the status combo to the global status dictionary, showing its values and returning
        /// its keys; with a null or empty dictionary the combo is left unbound.
        /// </summary>
        private void InitStatus()
        {
            if (null != GlobalInfo.dir_OutstorageStatus && GlobalInfo.dir_OutstorageStatus.Count > 0)
            {
                BindingSource bdsource = new BindingSource();
                
                bdsource.DataSource = GlobalInfo.dir_OutstorageStatus;
                cbb_status.DisplayMember = "Value";
                cbb_status.ValueMember = "Key";
                cbb_status.DataSource = bdsource;
                // Index 0 is treated by b_search_Click as the all-statuses choice, whatever key
                // sits at that position.
                cbb_status.SelectedIndex = 0;
            }
        }
        //初始化所有商品名称选择框
        private void InitContract()
        {
            if (null != GlobalInfo.g_oContractList)
            {
                var selectDir = new Dictionary<long, string>();
                selectDir.Add(-1, "全部");
                foreach (ContractInfo contract in GlobalInfo.g_oContractList)
                {
                    // Dictionary.Add throws on a repeated contract id, and the exception
                    // propagates up to the try in OnLoad.
                    selectDir.Add(contract.m_lId, contract.m_szName);
                }
                if (selectDir.Count > 0)
                {
                    var bindSource = new BindingSource();
                    bindSource.DataSource = selectDir;
                    cbb_contract.DisplayMember = "Value";
                    cbb_contract.ValueMember = "Key";
                    cbb_contract.DataSource = bindSource;
                    cbb_contract.SelectedIndex = 0;
                }
            }
            else
            {
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// Truncates a timestamp to its calendar day by a format-and-parse round trip; with isfirst
        /// the result is 00:00:00 of that day, otherwise 23:59:59, so a 14:30 value yields the
        /// first or the last second of its day.
        /// </summary>
        private DateTime GetDateTime(DateTime source, bool isfirst)
        {
            DateTime oRC = Convert.ToDateTime(source.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return oRC;
            }
            else
            {
                return oRC.AddDays(1).AddSeconds(-1);
            }
        }

        /// <summary>
        /// Defaults the range to the whole current day, from its first second to its last.
        /// </summary>
        private void InitDtp()
        {
            dtp_begintime.Value = GetDateTime(DateTime.Now, true);
            dtp_endtime.Value = GetDateTime(DateTime.Now, false);
        }

        private void InitSearchCondition()
        {
            try
            {

                InitDtp();

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the empty display schema once and binds it so the grid generates its columns,
        /// then customises those columns by name; every later DataSource swap must use tables with
        /// these same column names.
        /// </summary>
        private void InitView()
        {
            try
            {

                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_id);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_code);
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_ctname);
                // The contract id column is typed long; all other columns stay as strings.
                m_dtViewTable.Columns.Add(MyKeys.OutStorage_Query_res_ctid,typeof(long));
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
                
                // Id, contract id, warehouse id and numeric status stay bound but hidden, so the
                // click handler can still read the record id from a row.
                view_main.Columns[MyKeys.OutStorage_Query_res_id].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].Visible = false;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].Visible = false;

                view_main.Columns[MyKeys.OutStorage_Query_res_id].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_whid].Tag = 0;
                view_main.Columns[MyKeys.OutStorage_Query_res_status].Tag = 0;

                // Programmatic sort mode stops header clicks from re-sorting automatically,
                // leaving the order set in InitViewData.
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

                new HSDataGridViewColumnSelector(view_main);

                // Disabled only after the first binding created the columns, so later bindings
                // reuse these configured columns instead of regenerating them and losing widths,
                // visibility and alignment.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Turns the raw query result into display rows: the schema of m_dtViewTable is copied,
        /// each raw row is mapped field by field, and the new table replaces the grid's DataSource.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                DataRow[] dr_array = this.DataTable.Select();
                if (null != dr_array)
                {
                    // Copy then clear gives a table with the display schema but no rows, leaving
                    // m_dtViewTable itself empty for reuse as the placeholder while a search runs.
                    DataTable dt_view = m_dtViewTable.Copy();
                    dt_view.Rows.Clear();

                    foreach (DataRow dr in dr_array)
                    {
                        DataRow row = dt_view.NewRow();
                        row[MyKeys.OutStorage_Query_res_id] = dr[MyKeys.OutStorage_Query_res_id];
                        row[MyKeys.OutStorage_Query_res_code] = dr[MyKeys.OutStorage_Query_res_code];
                        row[MyKeys.OutStorage_Query_res_ctid] = dr[MyKeys.OutStorage_Query_res_ctid];
                        row[MyKeys.OutStorage_Query_res_whid] = dr[MyKeys.OutStorage_Query_res_whid];
                        row[MyKeys.OutStorage_Query_res_qty] = dr[MyKeys.OutStorage_Query_res_qty];
                        row[MyKeys.OutStorage_Query_res_cprice] = dr[MyKeys.OutStorage_Query_res_cprice];
                        row[MyKeys.OutStorage_Query_res_cmoney] = dr[MyKeys.OutStorage_Query_res_cmoney];
                        int nTmp = -1;
                        // When the text does not parse, TryParse writes 0 into nTmp, so the -1
                        // start value does not survive a failed parse.
                        int.TryParse(dr[MyKeys.OutStorage_Query_res_status].ToString(), out nTmp);
                        row[MyKeys.OutStorage_Query_res_status] = nTmp;
                        // The dictionary indexer throws for a status code it does not contain; the
                        // catch below logs it and the grid keeps its previous source.
                        row[MyKeys.OutStorage_Query_res_statusstr] = GlobalInfo.dir_OutstorageStatus[nTmp];
                        row[MyKeys.OutStorage_Query_res_tradedate] = dr[MyKeys.OutStorage_Query_res_tradedate];
                        row[MyKeys.OutStorage_Query_res_createtime] = dr[MyKeys.OutStorage_Query_res_createtime];
                        row[MyKeys.OutStorage_Query_res_whname] = dr[MyKeys.OutStorage_Query_res_whname];
                        row[MyKeys.OutStorage_Query_res_ctname] = dr[MyKeys.OutStorage_Query_res_ctname];

                        dt_view.Rows.Add(row);
                    }

                    // Rows are shown ordered by trade date, then id, both ascending.
                    dt_view.DefaultView.Sort = string.Format("{0} asc, {1} asc", MyKeys.OutStorage_Query_res_tradedate, MyKeys.OutStorage_Query_res_id);
                    view_main.DataSource = dt_view;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A right-click on a column header or the top-left header cell removes the grid's context
        /// menu.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    //获取右键点击列
                    DataGridView.HitTestInfo hit = view_main.HitTest(e.X, e.Y);
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader || hit.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Writes the 1-based row number into each row header, offset 10 and 5 pixels from the
        /// row's top-left corner; row index 0 shows as 1.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int nCurRow = 0;
                    nCurRow = e.RowIndex + 1;

                    string sCount = nCurRow.ToString();
                    e.Graphics.DrawString(sCount, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Raised on the message client's thread, so the reply is queued to the UI thread with
        /// BeginInvoke; if the handle is not yet created the message is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse messageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(messageResponse, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread and handles only the history-query reply; other message ids fall
        /// through the switch untouched.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)MessageType.OutStorage_his_query:
                        {
                            // Controls are re-enabled before checking the outcome, so the panel
                            // unlocks and the spinner stops on both success and failure.
                            SetControlEnable(true);
                            if (enHSMessageType.Success == msg.MsgType)
                            {
                                // Going through the property means a null or non-table content is
                                // replaced by an empty schema table before InitViewData reads it.
                                DataTable = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                // Default text used when the failure reply carries no ErrMsg
                                // object.
                                string szMsg = "查询失败,未知异常!";
                                ErrMsg oErrMsg = msg.Content as ErrMsg;
                                if (null != oErrMsg)
                                {
                                    szMsg = oErrMsg.FormatErrMessage;
                                }
                                HSMessageBox.Instance().ShowDialog(szMsg);
                            }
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

        #region 外观设置
        public void SetLanguage()
        {

        }

        /// <summary>
        /// Turns on double buffering for the form and, through reflection, for the grid and header
        /// panel, whose DoubleBuffered property is not public, to reduce flicker while painting.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_head, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_openorder_his");

            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the shared grid skin colours and the account's cell font, and fixes the header
        /// height and border styles.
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

        /// <summary>
        /// 自定义绘单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    decimal decNum = 0;
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out decNum))
                    {
                        if (decNum < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (decNum > 0)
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
        #endregion

        #region 响应界面事件
       
        /// <summary>
        /// Validates the range, builds the query and sends it, then locks the UI; the reply is
        /// handled asynchronously in MsgResponse.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                string szErrMsg = null;
                if (!ValideForm(out szErrMsg))
                {
                    HSMessageBox.Instance().ShowDialog(szErrMsg, "信息提示");
                    return;
                }

                HSMessageStruct msg = new HSMessageStruct();
                // The sign is built from the global format with the query message id, 1 and the
                // global message quantity.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat,
                                        (int)MessageType.OutStorage_his_query,
                                        1,
                                        GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dicTmp = new Dictionary<string, object>();
                dicTmp.Add(MyKeys.OutStorage_Query_req_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dicTmp.Add(MyKeys.OutStorage_Query_req_delbtype, 1);
                // The start is sent as the first second of its day and the end as the last second
                // of its day, both formatted as yyyy-MM-dd HH:mm:ss.
                dicTmp.Add(MyKeys.OutStorage_Query_req_startdate, GetDateTime(dtp_begintime.Value, true).ToString("yyyy-MM-dd HH:mm:ss"));
                dicTmp.Add(MyKeys.OutStorage_Query_req_enddate, GetDateTime(dtp_endtime.Value, false).ToString("yyyy-MM-dd HH:mm:ss"));

                // Stays -1, meaning all contracts, when nothing is selected or the selected value
                // does not parse.
                long lcontractid = -1;
                if (null != cbb_contract.SelectedValue)
                {
                    long.TryParse(cbb_contract.SelectedValue.ToString(), out lcontractid);
                }

                if (cbb_status.SelectedIndex == 0)
                {
                    // The all-statuses choice sends this fixed list of six status codes instead of
                    // a single value.
                    dicTmp.Add(MyKeys.OutStorage_Query_req_statuses, new int[] { (int)enHSOutstorageStatus.Exch, (int)enHSOutstorageStatus.Exch_back, (int)enHSOutstorageStatus.Exch_Confirm, (int)enHSOutstorageStatus.Exch_Apply, (int)enHSOutstorageStatus.Complete, (int)enHSOutstorageStatus.Exch_Cancel});
                }
                else
                {
                    int tmp = -1;
                    // A selected value that fails to parse sends 0 as the single status.
                    int.TryParse(cbb_status.SelectedValue.ToString(), out tmp);
                    dicTmp.Add(MyKeys.OutStorage_Query_req_statuses, new int[] { tmp });
                }



                dicTmp.Add(MyKeys.OutStorage_Query_req_ctid, lcontractid);
                // Requests only the first page, at most 1000 records; no further pages are
                // requested.
                dicTmp.Add(MyKeys.OutStorage_Query_req_pageIndex, 0);
                dicTmp.Add(MyKeys.OutStorage_Query_req_pageSize, 1000);

                msg.Content = dicTmp;

                //发送消息到服务端
                this.m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                SetControlEnable(false);

                // Clears the previous result and shows the empty placeholder schema while the
                // query is pending.
                this.DataTable = null;
                view_main.DataSource = m_dtViewTable;               
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Exports whatever table the grid currently shows; with no rows or a non-table source
        /// nothing happens.
        /// </summary>
        private void b_save_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt_target = view_main.DataSource as DataTable;
                if (null != dt_target && dt_target.Rows.Count > 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Filter = "excel file|*.xls";
                        dlg.FilterIndex = 0;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            string szFilePath = dlg.FileName;

                            b_save.Enabled = false;
                            b_save.BackColor = Color.Silver;

                            // The export runs on a thread-pool thread through the delegate's
                            // BeginInvoke; the delegate itself is passed as async state so the
                            // callback can call EndInvoke on it.
                            del_ExportToExcle deEE = new del_ExportToExcle(ExportToExcel);
                            m_szSearchTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // A copy is handed to the worker so a new search replacing the grid
                            // source cannot change the rows being written.
                            deEE.BeginInvoke(szFilePath, m_szSearchTime, dt_target.Copy(), new AsyncCallback(ExportToExcel_CallBack), deEE);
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
        /// Timestamp taken when an export starts and passed to the save routine with the data.
        /// </summary>
        private string m_szSearchTime = "";
        /// <summary>
        /// Runs off the UI thread and touches no controls; it only builds the header map and calls
        /// the saver, so any exception becomes a false result.
        /// </summary>
        private bool ExportToExcel(string filepath, string time, DataTable data)
        {
            bool nRC = false;

            try
            {
                // Limits the export to nine display columns, mapping each column name to its
                // header text; hidden id and status-code columns are left out.
                Dictionary<string, string> csvColumn = new Dictionary<string, string>();
                csvColumn.Add(MyKeys.OutStorage_Query_res_tradedate, "交易日");
                csvColumn.Add(MyKeys.OutStorage_Query_res_code, "交收号");
                csvColumn.Add(MyKeys.OutStorage_Query_res_ctname, "商名名称");
                csvColumn.Add(MyKeys.OutStorage_Query_res_qty, "交收数量");
                csvColumn.Add(MyKeys.OutStorage_Query_res_cprice, "交收价格");
                csvColumn.Add(MyKeys.OutStorage_Query_res_cmoney, "货款");
                csvColumn.Add(MyKeys.OutStorage_Query_res_whname, "仓库名");
                csvColumn.Add(MyKeys.OutStorage_Query_res_createtime, "申请时间");
                csvColumn.Add(MyKeys.OutStorage_Query_res_statusstr, "状态");

                nRC = HSSaveToExcel.Instance().SaveToExcel_EX(filepath, time, data, csvColumn);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            return nRC;
        }
        /// <summary>
        /// Runs on a worker thread: collects the bool result with EndInvoke and queues
        /// ExportToExcel_End to the UI thread, since the button cannot be touched from here.
        /// </summary>
        private void ExportToExcel_CallBack(IAsyncResult async)
        {
            del_ExportToExcle deEE = (del_ExportToExcle)async.AsyncState;
            bool nRC = deEE.EndInvoke(async);

            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_End), new object[] { nRC });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// UI-thread end of the Excel export: re-enables the export button, restores its colour and
        /// reports success or failure.
        /// </summary>
        private void ExportToExcel_End(bool result)
        {
            b_save.Enabled = true;
            b_save.BackColor = Color.WhiteSmoke;
            if (result)
            {
                HSMessageBox.Instance().ShowDialog("导出成功!");
            }
            else
            {
                HSMessageBox.Instance().ShowDialog("导出失败,请确认电脑是否已安装Microsoft Office Excel软件!");
            }
        }
        /// <summary>
        /// Passing false locks the header panel and grid and shows the spinning indicator over the
        /// grid; passing true reverses it.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            // Moves focus to the grid so focus does not stay on a control inside the disabled
            // panel.
            view_main.Select(); 
        }

        /// <summary>
        /// Draws the global layout icon roughly centred in the top-left header cell, when such an
        /// icon is set.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (null != GlobalInfo.g_iconGridViewLayOut)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (this.view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        //导出CSV
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt_target = view_main.DataSource as DataTable;
                if (null != dt_target && dt_target.Rows.Count > 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Filter = "csv file|*.csv";
                        dlg.FilterIndex = 0;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            string szFilePath = dlg.FileName;

                            b_save.Enabled = false;
                            b_save.BackColor = Color.Silver;

                            del_ExportToExcle deEE = new del_ExportToExcle(ExportToExcel_CSV);
                            m_szSearchTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            deEE.BeginInvoke(szFilePath, m_szSearchTime, dt_target.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), deEE);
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
        /// Background worker for the CSV export, using the same nine-column header map as the Excel
        /// path.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool nRC = false;

            try
            {
                Dictionary<string, string> csvColumn = new Dictionary<string, string>();
                csvColumn.Add(MyKeys.OutStorage_Query_res_tradedate, "交易日");
                csvColumn.Add(MyKeys.OutStorage_Query_res_code, "交收号");
                csvColumn.Add(MyKeys.OutStorage_Query_res_ctname, "商名名称");
                csvColumn.Add(MyKeys.OutStorage_Query_res_qty, "交收数量");
                csvColumn.Add(MyKeys.OutStorage_Query_res_cprice, "交收价格");
                csvColumn.Add(MyKeys.OutStorage_Query_res_cmoney, "货款");
                csvColumn.Add(MyKeys.OutStorage_Query_res_whname, "仓库名");
                csvColumn.Add(MyKeys.OutStorage_Query_res_createtime, "申请时间");
                csvColumn.Add(MyKeys.OutStorage_Query_res_statusstr, "状态");
                nRC = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, csvColumn);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            return nRC;
        }
        /// <summary>
        /// Worker-thread completion for the CSV export; marshals the result to
        /// ExportToExcel_CSV_End on the UI thread.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle deEE = (del_ExportToExcle)async.AsyncState;
            bool nRC = deEE.EndInvoke(async);

            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { nRC });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// UI-thread end of the CSV export: restores the Excel button's state and colour and
        /// reports the outcome.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save.Enabled = true;
            b_save.BackColor = Color.WhiteSmoke;
            if (result)
            {
                HSMessageBox.Instance().ShowDialog("导出成功!");
            }
            else
            {
                HSMessageBox.Instance().ShowDialog("导出CSV文件失败!");
            }
        }

        /// <summary>
        /// A right-click on a data row selects it if it is not already selected, and makes the
        /// clicked cell current when exactly one row is selected.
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

                // Any click on a cell of the readable status column opens that record's flow
                // dialog.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name == MyKeys.OutStorage_Query_res_statusstr)
                    {
                        //取消选择
                        view_main.ClearSelection();
                        //选中当前行
                        view_main.Rows[e.RowIndex].Selected = true;

                        long id = -1;
                        // The id is read from the hidden id column; a value that does not parse
                        // leaves 0, which fails the id > 0 check.
                        long.TryParse(view_main[MyKeys.OutStorage_Query_res_id, e.RowIndex].Value.ToString(), out id);
                        string ctname = view_main[MyKeys.OutStorage_Query_res_ctname, e.RowIndex].Value.ToString();
                        string code = view_main[MyKeys.OutStorage_Query_res_code, e.RowIndex].Value.ToString();

                        // The dialog opens only with a positive id and non-empty code and contract
                        // name; it is shown modally, so the grid waits until it closes.
                        if (id > 0
                            && !string.IsNullOrEmpty(ctname)
                            && !string.IsNullOrEmpty(code))
                        {
                            Out_Storage_FlowForm flowForm = new Out_Storage_FlowForm(id, code, ctname);
                            flowForm.ShowDialog(this);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region designer生成
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_head = new System.Windows.Forms.Panel();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.cbb_status = new System.Windows.Forms.ComboBox();
            this.l_status = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.l_begintime = new System.Windows.Forms.Label();
            this.l_contact = new System.Windows.Forms.Label();
            this.b_save_csv = new System.Windows.Forms.Button();
            this.b_save = new System.Windows.Forms.Button();
            this.b_search = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_main.SuspendLayout();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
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
            this.ntLoadingCircle.Size = new System.Drawing.Size(1074, 379);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 9;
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
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(1074, 379);
            this.view_main.TabIndex = 8;
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 24);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(1074, 379);
            this.p_main.TabIndex = 10;
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.cbb_status);
            this.p_head.Controls.Add(this.l_status);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.l_contact);
            this.p_head.Controls.Add(this.b_save_csv);
            this.p_head.Controls.Add(this.b_save);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(1074, 24);
            this.p_head.TabIndex = 11;
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.Location = new System.Drawing.Point(65, 1);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(99, 20);
            this.cbb_contract.TabIndex = 22;
            // 
            // cbb_status
            // 
            this.cbb_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_status.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_status.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_status.FormattingEnabled = true;
            this.cbb_status.Location = new System.Drawing.Point(603, 3);
            this.cbb_status.Name = "cbb_status";
            this.cbb_status.Size = new System.Drawing.Size(99, 20);
            this.cbb_status.TabIndex = 28;
            // 
            // l_status
            // 
            this.l_status.ForeColor = System.Drawing.Color.DimGray;
            this.l_status.Location = new System.Drawing.Point(561, 5);
            this.l_status.Name = "l_status";
            this.l_status.Size = new System.Drawing.Size(29, 12);
            this.l_status.TabIndex = 27;
            this.l_status.Text = "状态";
            this.l_status.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(422, 1);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(124, 21);
            this.dtp_endtime.TabIndex = 26;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(234, 2);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 25;
            // 
            // l_endtime
            // 
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(357, 6);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(59, 12);
            this.l_endtime.TabIndex = 24;
            this.l_endtime.Text = "结束时间";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_begintime
            // 
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(163, 6);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(64, 12);
            this.l_begintime.TabIndex = 23;
            this.l_begintime.Text = "开始时间";
            this.l_begintime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_contact
            // 
            this.l_contact.ForeColor = System.Drawing.Color.DimGray;
            this.l_contact.Location = new System.Drawing.Point(6, 6);
            this.l_contact.Name = "l_contact";
            this.l_contact.Size = new System.Drawing.Size(53, 12);
            this.l_contact.TabIndex = 21;
            this.l_contact.Text = "商品名称";
            this.l_contact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // b_save_csv
            // 
            this.b_save_csv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_save_csv.Location = new System.Drawing.Point(877, 1);
            this.b_save_csv.Name = "b_save_csv";
            this.b_save_csv.Size = new System.Drawing.Size(79, 22);
            this.b_save_csv.TabIndex = 11;
            this.b_save_csv.Text = "导出CSV";
            this.b_save_csv.UseVisualStyleBackColor = true;
            this.b_save_csv.Click += new System.EventHandler(this.b_save_csv_Click);
            // 
            // b_save
            // 
            this.b_save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_save.Location = new System.Drawing.Point(783, 1);
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(82, 22);
            this.b_save.TabIndex = 5;
            this.b_save.Text = "导出EXCEL";
            this.b_save.UseVisualStyleBackColor = true;
            this.b_save.Click += new System.EventHandler(this.b_save_Click);
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(720, 1);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(49, 22);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // OutStorage_His_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1074, 403);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "OutStorage_His_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "历史交收单";
            this.Text = "历史交收单";
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shares p_main with the grid, both docked to fill it; SetControlEnable shows it over the
        /// grid only while a query is pending.
        /// </summary>
        private HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.Panel p_main;
        /// <summary>
        /// Top strip holding all filter controls and buttons; disabling it during a query blocks a
        /// second search until the reply arrives.
        /// </summary>
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Button b_save;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Button b_save_csv; 
        /// <summary>
        /// Bound in InitContract to contract ids, with -1 for all contracts.
        /// </summary>
        private System.Windows.Forms.ComboBox cbb_contract;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        /// <summary>
        /// Start of the query range; only its date part is used, see GetDateTime.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Label l_endtime;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.Label l_contact;
        /// <summary>
        /// Bound in InitStatus to the global status dictionary; index 0 means all statuses.
        /// </summary>
        private System.Windows.Forms.ComboBox cbb_status;
        private System.Windows.Forms.Label l_status;
        #endregion

    }
}
