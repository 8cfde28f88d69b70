/*
 * Runs a docked query window for delivery (lading) records. The header filters feed
 * GetRequestContent, and RefreshData sends the query through m_oMessageClient to the business
 * service. The reply arrives later in Message_MessageReceived, which hands it to MsgResponse on
 * the form's own thread through BeginInvoke. MsgResponse stores the reply table in
 * DataTable_Source and calls InitViewData, which copies each row into a copy of the grid schema
 * held in m_dtViewTable, formatting dates and status text on the way, and binds that copy to the
 * grid. A selected record can also be cancelled with a 13008 request; a timer turns the wait into
 * a timeout if no reply comes. OnLoad must run first: it sets the identity that every request
 * carries as Sender, builds the grid schema, then fills the filters before the first query reads
 * them.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Drawing;

using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient {
    public partial class WarehouseReceiptOutStorageForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal {
        #region ===============变量定义================
        /// <summary>
        /// Every request leaves through this client's Notify, and every reply comes back through
        /// its MessageReceived event. OnLoad sets its identity, attaches the handler and connects
        /// it. OnClosed disposes it, and so does a failed OnLoad.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in OnLoad from the form's ToString plus its window handle. RefreshData and
        /// b_logout_Click put it in the Sender field of each request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Holds only the grid's column layout and never any data rows. InitView rebuilds it, and
        /// InitViewData copies it and clears the copy, so it must keep every column name that
        /// InitViewData writes to.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Holds the last table received in a 13005 reply. It stays null until the first reply
        /// arrives or until the first read of DataTable_Source builds an empty placeholder.
        /// </summary>
        private System.Data.DataTable m_dtDataTable = null;
        private List<int> m_auditstatus;
        private List<int> m_auditpassstatus;
        #endregion 变量定义

        #region  ==============属性==================
        /// <summary>
        /// 数据源对象
        /// </summary>
        private DataTable DataTable_Source {
            // Returns the stored table only when it has at least one column. Otherwise it builds a
            // new table with 24 string columns and no rows. This gives InitViewData a readable,
            // empty source during OnLoad, before any reply has arrived, and it also replaces a
            // reply table that has no columns at all.
            get {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                    return m_dtDataTable;
                else {
                    //创建数据表
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_fee);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_editor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_auditor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtunit);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtsd);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wght);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_diff);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                    return m_dtDataTable;
                }
            }
            // Stores the reference exactly as given. If null is stored, the next read builds the
            // empty placeholder again.
            set {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// Holds the status codes 1, 2 and 4. The list is built on the first read and cached, so
        /// later reads return the same list. GetRequestContent sends it as the status filter when
        /// the status combo is at index 1, and InitViewData shows these same three codes under one
        /// label. Because the property is virtual, a subclass can supply other codes.
        /// </summary>
        protected virtual List<int> AuditStatus {
            get {
                if (m_auditstatus == null) {
                    m_auditstatus = new List<int>();
                    m_auditstatus.Add(1);
                    m_auditstatus.Add(2);
                    m_auditstatus.Add(4);
                }
                return m_auditstatus;
            }
        }

        /// <summary>
        /// Holds the single status code 5, built once and cached. GetRequestContent sends it when
        /// the status combo is at index 2, and also when the combo has no selection at all (index
        /// -1).
        /// </summary>
        protected virtual List<int> Auditpassstatus {
            get {
                if (m_auditpassstatus == null) {
                    m_auditpassstatus = new List<int>();
                    m_auditpassstatus.Add(5);
                }
                return m_auditpassstatus;
            }
        }

        /// <summary>
        /// 当前选中的数据行
        /// </summary>
        public DataRow SelectedDataRow {
            // The grid allows only one selected row (MultiSelect is false) and selects whole rows,
            // so index 0 is the only candidate. The cast to DataRowView holds because InitViewData
            // binds the grid to a DataTable. The returned row belongs to that bound copy, so only
            // the view columns, such as dlid, can be read from it. Returns null when no row is
            // selected.
            get {
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0) {
                    DataGridViewRow row = view_main.SelectedRows[0];
                    return ((DataRowView)row.DataBoundItem).Row;
                }
                else
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public WarehouseReceiptOutStorageForm() {
            // InitializeComponent must run first, because SetFormStyle reads and styles view_main,
            // which the designer code creates.
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }

        #region IFormSetting 成员

        /// <summary>
        /// Left empty. The IFormSetting interface still needs the member.
        /// </summary>
        public void SetLanguage() {

        }

        public void SetFormStyle() {
            // Double buffering on the form and, through reflection on the non-public
            // DoubleBuffered property, on the grid. This cuts flicker from the extra drawing done
            // in view_main_RowPostPaint and view_main_Paint. The reflection call throws if the
            // property cannot be found.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.view_main, true, null);
            //
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");

            //控制台数据表格
            this.SetGridViewStytle();
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridViewStytle() {
            // Runs after the designer settings, so the shared skin colours and the account's cell
            // font replace the colours set in the designer.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Turns off the header auto-height that the designer set, which keeps the header row
            // at a fixed height.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region IMessageDeal 成员

        /// <summary>
        /// Hands the message to MsgResponse through BeginInvoke, so all control updates run on the
        /// thread that owns the form. When the handle is not yet created, or has already been
        /// destroyed, the message is dropped without any notice. An exception is logged and not
        /// passed on.
        /// </summary>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e) {
            try {
                // If Annex is not an HSMessageStruct, the "as" cast gives null. MsgResponse then
                // throws when it reads msg.MsgId, and its own catch block logs the error.
                HSMessageStruct hsMsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse delResMessage = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated) {
                    this.BeginInvoke(delResMessage, hsMsg);
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Handles two message ids: 13005 is a query reply and 13008 is a cancel reply. Any other
        /// id falls through the switch and changes nothing. Every exception is logged and
        /// swallowed, so a bad reply never closes the form.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg) {
            try {
                switch (msg.MsgId) {
                    case MyKeys.KEY_MSG_Case_13005://通知获取提货单请求
                        // The source is replaced only when the message type is a response and its
                        // content is a DataTable. In every other case the old grid stays as it is,
                        // but the spinner and notice below are still cleared, so the wait
                        // indicator always ends when a 13005 message arrives.
                        if (msg.MsgType == MyKeys.KEY_MSG_Type_Response) {
                            DataTable oResult = msg.Content as DataTable;
                            if (oResult != null) {
                                // The setter stores the reply table, and InitViewData then
                                // rebuilds the bound copy from it.
                                this.DataTable_Source = oResult;
                                InitViewData();
                            }

                        }
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        l_errnotice.Text = "";
                        l_errnotice.Visible = false;
                        break;
                    case MyKeys.KEY_MSG_Case_13008://通知提货单注销请求
                        // The timer is stopped before anything else, so no later tick can replace
                        // this reply's outcome with the timeout text. The button is enabled again
                        // whatever the result.
                        timer.Stop();
                        this.ntLoadingCircle_submit.Active = false;
                        this.ntLoadingCircle_submit.Visible = false;
                        pb_status.Visible = false;
                        l_errnotice.Visible = true;
                        b_logout.Enabled = true;
                        this.l_errnotice.Text = "";

                        // On success it shows a notice and then calls RefreshData(true), which
                        // sends a fresh 13005 query. The grid only shows the new status once that
                        // query's reply arrives.
                        if (msg.MsgType == MyKeys.KEY_MSG_Type_Response) {
                            this.l_errnotice.Text = "提货单注销成功!";
                            MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            RefreshData(true);
                        }
                        else {
                            // On failure the content is read as an ErrMsg. When it is not an
                            // ErrMsg, the dialog shows only the generic failure line and the
                            // notice label stays blank.
                            ErrMsg result = msg.Content as ErrMsg;
                            string strMsg = "提货单注销失败!\r\n\r\n";
                            if (result != null) {
                                strMsg += string.Format("原因：{0}", result.FormatErrMessage);
                                this.l_errnotice.Text = result.FormatErrMessage;
                            }
                            MessageBoxEx.Show(this, strMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Puts focus back on the cancel button so the user can try again right
                            // away.
                            b_logout.Select();
                        }
                        break;
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region ============自定义方法============

        /// <summary>
        /// 窗体加载时触发
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            // base.OnLoad runs first. Reading this.Handle below forces the window handle to exist,
            // so the identity string contains a real handle value, and two open copies of this
            // form get different identities.
            base.OnLoad(e);
            try {
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                // The handler is attached before Connect, so the client already has a receiver
                // when it connects.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The order matters. InitView creates the schema that InitViewData copies. The
                // combo and date setup come next, because RefreshData goes last and its
                // GetRequestContent reads those controls. An exception at any step skips every
                // later step, disposes the client and logs the error.
                InitView();
                InitViewData();
                this.InitContract();
                this.Initwarehouse();
                this.InitStatus();
                this.InitTime();
                RefreshData(true);
            }
            catch (Exception ex) {
                // Once disposed here, the client sends and receives nothing more, but the form
                // stays open.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 窗口关闭后触发
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        //窗体菜单点击
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Only the refresh item is handled. Clicks on any other item do nothing.
            try {
                if (e.ClickedItem.Name.Equals("menuitem_refresh")) {
                    this.RefreshData(true);
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        //鼠标按键按下
        private void view_main_MouseDown(object sender, MouseEventArgs e) {
            try {
                // On a right-click, the grid's context menu is removed when the click lands on a
                // column header or the top-left header cell, and set to menu_view anywhere else.
                // So the refresh menu only appears over rows and empty grid area.
                this.view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right) {
                    DataGridView.HitTestInfo test = this.view_main.HitTest(e.X, e.Y);
                    if (test.Type == DataGridViewHitTestType.ColumnHeader || test.Type == DataGridViewHitTestType.TopLeftHeader) {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else {
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        //行后渲染
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            try {
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor)) {
                    int row = 0;
                    // Numbers count down from the top. With 5 rows, RowIndex 0 shows 5 and
                    // RowIndex 4 shows 1. The text is drawn 10 px right and 5 px down from the
                    // row's top-left corner, in the column-header font and the row-header text
                    // colour.
                    row = this.view_main.RowCount - e.RowIndex;

                    string rownum = row.ToString();
                    e.Graphics.DrawString(rownum, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        //单元格渲染
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            // Header cells have a negative index and are skipped. In the column whose name equals
            // FundsFlow_amount, values are coloured by sign: below zero green, above zero red,
            // zero black. The selection colour is set to match, so the colour stays while the row
            // is selected. Text that does not parse as a decimal keeps the default style.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount)) {
                    decimal fAmount = 0;
                    if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out fAmount)) {
                        if (fAmount < 0) {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (fAmount > 0) {
                            e.CellStyle.ForeColor = Color.Red;
                            e.CellStyle.SelectionForeColor = Color.Red;
                        }
                        else {
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.SelectionForeColor = Color.Black;
                        }
                    }
                }
            }
        }



        //查询
        private void b_search_Click(object sender, EventArgs e) {
            // The query is sent only when both date ranges pass ValidateFrom. Otherwise the first
            // error found is shown and nothing is sent.
            string errMsg = "";
            if (ValidateFrom(out errMsg)) {
                RefreshData(true);
            }
            else {
                MessageBoxEx.Show(this, errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //重置
        private void b_reset_Click(object sender, EventArgs e) {
            // Clears the filters without sending a query. When the combos are bound, index 0 is
            // each combo's all (-1) entry. Setting the status combo to 0 raises
            // cbb_status_SelectedIndexChanged, which hides the delivery date pickers again.
            this.tb_lading_code.Text = "";
            if (this.cbb_contract.Items.Count > 0)
                this.cbb_contract.SelectedIndex = 0;
            if (this.cbb_whname.Items.Count > 0)
                this.cbb_whname.SelectedIndex = 0;
            if (this.cbb_status.Items.Count > 0)
                this.cbb_status.SelectedIndex = 0;
            InitTime();
        }

        //表格左上角绘制
        private void view_main_Paint(object sender, PaintEventArgs e) {
            // Draws the shared layout icon in the top-left header cell on every grid paint. With
            // the designer's RowHeadersWidth of 40, the x position is 40 / 2 - 9 = 11 and the y
            // position is 3.
            try {
                if (GlobalInfo.g_iconGridViewLayOut != null) {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// 合约下拉
        /// </summary>
        private void InitContract() {
            // Builds an id-to-name dictionary with -1 as the all entry, placed first. Bound
            // through a BindingSource, each item is a KeyValuePair, so "Value" is the text shown
            // and "Key" is the id that GetRequestContent reads through SelectedValue. A duplicate
            // contract id makes Add throw, which ends the rest of the OnLoad sequence.
            if (GlobalInfo.g_oContractList.Count > 0) {
                Dictionary<long, string> dirNames = new Dictionary<long, string>();
                dirNames.Add(-1, "全部");
                foreach (ContractInfo item in GlobalInfo.g_oContractList) {
                    dirNames.Add(item.m_lId, item.m_szName);
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dirNames;
                this.cbb_contract.DisplayMember = "Value";
                this.cbb_contract.ValueMember = "Key";
                this.cbb_contract.DataSource = bs;
                // Index 0 is always the -1 all entry here, so no contract filter is sent until the
                // user picks a contract.
                if (dirNames != null && dirNames.Count > 0)
                    this.cbb_contract.SelectedIndex = 0;
            }
            else {
                // With no contracts the combo stays empty and SelectedIndex is -1.
                // GetRequestContent only adds the filter for an index above 0, so none is sent.
                this.cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// 仓库下拉
        /// </summary>
        private void Initwarehouse() {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0) {
                Dictionary<long, string> dirNames = new Dictionary<long, string>();
                dirNames.Add(-1, "全部");
                foreach (DataRow item in GlobalInfo.g_dtWareHouse.Rows) {
                    // The warehouse id is parsed with long.Parse. A value that is not a number, or
                    // a duplicate id, throws and ends the rest of the OnLoad sequence.
                    dirNames.Add(long.Parse(item[MyKeys.WareHouse_whid].ToString()), item[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dirNames;
                this.cbb_whname.DisplayMember = "Value";
                this.cbb_whname.ValueMember = "Key";
                this.cbb_whname.DataSource = bs;
                if (dirNames != null && dirNames.Count > 0)
                    this.cbb_whname.SelectedIndex = 0;
            }
            else {
                this.cbb_whname.Items.Clear();
            }
        }

        /// <summary>
        /// 状态下拉
        /// </summary>
        private void InitStatus() {
            // The global status dictionary only decides whether the combo is filled at all. The
            // items are always the same three: -1, 1 and 2. The handler is detached while
            // DataSource is assigned, so binding the list does not run the picker show/hide logic,
            // and it is attached again afterwards.
            if (GlobalInfo.dir_DeliveryStatus != null) {
                Dictionary<int, string> dirNames = new Dictionary<int, string>();
                dirNames.Add(-1, "全部");
                dirNames.Add(1, "待提货");
                dirNames.Add(2, "已提货");
                BindingSource bs = new BindingSource();
                bs.DataSource = dirNames;
                this.cbb_status.DisplayMember = "Value";
                this.cbb_status.ValueMember = "Key";
                this.cbb_status.SelectedIndexChanged -= new EventHandler(cbb_status_SelectedIndexChanged);
                this.cbb_status.DataSource = bs;
                this.cbb_status.SelectedIndexChanged += new EventHandler(cbb_status_SelectedIndexChanged);
                // The first item (-1, all) is selected only when the global dictionary has
                // entries.
                if (GlobalInfo.dir_DeliveryStatus != null && GlobalInfo.dir_DeliveryStatus.Count > 0)
                    this.cbb_status.SelectedIndex = 0;
            }
            else {
                this.cbb_status.Items.Clear();
            }
        }

        /// <summary>
        /// 重置时间
        /// </summary>
        private void InitTime() {
            // Cuts the current time down to its date by formatting and parsing it again, then
            // makes the last second of that day. For a current time of 14:25, the start is
            // 00:00:00 and the end is 23:59:59 of the same day. Both pairs of pickers get these
            // values.
            DateTime nowStart = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            DateTime nowEnd = nowStart.AddDays(1).AddSeconds(-1);
            this.dtp_begintime.Value = nowStart;
            this.dtp_endtime.Value = nowEnd;
            this.dtp_dlbegintime.Value = nowStart;
            this.dtp_dlendtime.Value = nowEnd;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="dtp">日期控件</param>
        /// <param name="isfirst">true 取当天开始时间，false 取当天结束时间</param>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst) {
            // Uses only the picker's date part. When isfirst is true the result is 00:00:00 of
            // that day; when it is false, 00:00:00 of the next day minus one second, which is
            // 23:59:59. A picker showing 09:10 on some day gives 00:00:00 or 23:59:59 of that day,
            // so every range covers whole days.
            DateTime returntime;
            DateTime tmpTime = DateTime.Parse(dtp.Value.ToString("yyyy-MM-dd"));
            if (isfirst) {
                returntime = tmpTime;
            }
            else {
                returntime = tmpTime.AddDays(1).AddSeconds(-1);
            }
            return returntime;
        }

        /// <summary>
        /// 验证日期
        /// </summary>
        private bool ValidateFrom(out string errorMsg) {
            // Both ranges are compared on whole days. If start and end fall on the same day, the
            // span is 86399 seconds and passes. Only an end day before the start day fails, and
            // one day earlier already gives -1 second. The delivery range is checked even while
            // its pickers are hidden. InitTime and reset set them to today, so hidden pickers pass
            // unless they were changed while visible.
            errorMsg = string.Empty;
            //申请日期
            DateTime dtPicke_bt = GetDTPTime(this.dtp_begintime, true);
            DateTime dtPicke_et = GetDTPTime(this.dtp_endtime, false);
            TimeSpan tsSpan_1 = (dtPicke_et - dtPicke_bt);
            if (tsSpan_1.TotalSeconds <= 0) {
                errorMsg = "申请开始日期必须小于结束日期";
                return false;
            }
            //提货日期
            dtPicke_bt = GetDTPTime(this.dtp_dlbegintime, true);
            dtPicke_et = GetDTPTime(this.dtp_dlendtime, false);
            TimeSpan tsSpan_2 = (dtPicke_et - dtPicke_bt);
            if (tsSpan_2.TotalSeconds <= 0) {
                errorMsg = "出库开始日期必须小于结束日期";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitView() {
            try {
                // A new schema is built on each call. It adds three display-only columns that the
                // source table lacks: status_str, certtype_str and shorttime. Binding this empty
                // table makes the grid generate one column per data column, named after it, which
                // the lines below then configure by those names.
                this.m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_shorttime);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_fee);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_editor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_auditor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtunit);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtsd);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wght);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_diff);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);
                view_main.DataSource = m_dtViewTable;

                // Both the raw code columns and their text columns get headers. The raw status and
                // certtype columns are hidden further down, so the user sees only the text
                // versions.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].HeaderText = "提货单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].HeaderText = "提货单编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].HeaderText = "关联仓单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].HeaderText = "提货人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].HeaderText = "提货人证件号码";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].HeaderText = "提货费";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].HeaderText = "录入人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].HeaderText = "审核人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].HeaderText = "单位标重(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].HeaderText = "标准总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].HeaderText = "实际总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].HeaderText = "溢短总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].HeaderText = "块数";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].HeaderText = "申请日期";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].HeaderText = "提货时间";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].HeaderText = "提货日期";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].HeaderText = "备注";

                // Each column sizes itself to the cells on screen, and never narrower than its
                // minimum width of 120 or 140 pixels.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].MinimumWidth = 140;

                // Fourteen of the 27 columns start hidden: the id columns, the raw status, and the
                // person, certificate, fee, weight-unit, linked-code and remark columns. Thirteen
                // stay visible, including the codes, names, dates, status text, weights and
                // quantity.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Visible = false;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Visible = false;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Visible = false;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Tag = 0;

                //列表排序
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Numbers such as fee, weights and quantity are right-aligned, dates and times are
                // centred, and text is left-aligned.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                GarriRel.tool.HSDataGridViewColumnSelector columnselector = new GarriRel.tool.HSDataGridViewColumnSelector(view_main);
                // Automatic column generation is turned off after the columns are configured. When
                // InitViewData later binds a new table with the same column names, the grid keeps
                // these headers, widths and visibility settings instead of rebuilding the columns.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void InitViewData() {
            try {
                // The always-true filter returns every row of the source as an array. If the
                // source has no rows the array is empty, and an empty table is still bound.
                DataRow[] rows = DataTable_Source.Select("1=1");
                if (rows != null) {
                    //填充数据
                    DataTable tmpTable = this.m_dtViewTable.Copy();
                    tmpTable.Rows.Clear();
                    foreach (var row in rows) {
                        DataRow tmpRow = tmpTable.NewRow();
                        // These columns, together with wghtsd, wght, diff and time below, are read
                        // without checking whether they exist. If the reply lacks any of them, the
                        // whole fill stops and the grid keeps its earlier data. The other columns
                        // are copied only when the reply contains them.
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_dlid] = row[MyKeys.WarehouseReceiptDeliver_res_dlid];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_dlcode] = row[MyKeys.WarehouseReceiptDeliver_res_dlcode];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_whid] = row[MyKeys.WarehouseReceiptDeliver_res_whid];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_whname] = row[MyKeys.WarehouseReceiptDeliver_res_whname];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_ctid] = row[MyKeys.WarehouseReceiptDeliver_res_ctid];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_ctname] = row[MyKeys.WarehouseReceiptDeliver_res_ctname];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_status] = row[MyKeys.WarehouseReceiptDeliver_res_status];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_drcode] = row[MyKeys.WarehouseReceiptDeliver_res_drcode];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_drname] = row[MyKeys.WarehouseReceiptDeliver_res_drname];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_qty] = row[MyKeys.WarehouseReceiptDeliver_res_qty];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_rpcodes] = row[MyKeys.WarehouseReceiptDeliver_res_rpcodes];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_descn))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_descn] = row[MyKeys.WarehouseReceiptDeliver_res_descn];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_transactor))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_transactor] = row[MyKeys.WarehouseReceiptDeliver_res_transactor];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certtype)) {
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_certtype] = row[MyKeys.WarehouseReceiptDeliver_res_certtype];
                            int enumIdenty = 0;
                            // The certificate type is turned into text only when it parses to a
                            // positive integer, and the text comes from the shared dictionary.
                            // When the value does not parse, the result stays 0 and the text cell
                            // stays empty. A positive code missing from the dictionary throws and
                            // stops the fill.
                            int.TryParse(row[MyKeys.WarehouseReceiptDeliver_res_certtype].ToString(), out enumIdenty);
                            if (enumIdenty > 0) {
                                tmpRow[MyKeys.WarehouseReceiptDeliver_res_certtype_str] = GlobalInfo.dir_Certtype[enumIdenty];
                            }
                        }

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certcode))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_certcode] = row[MyKeys.WarehouseReceiptDeliver_res_certcode];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_fee))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_fee] = row[MyKeys.WarehouseReceiptDeliver_res_fee];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_editor))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_editor] = row[MyKeys.WarehouseReceiptDeliver_res_editor];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_auditor))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_auditor] = row[MyKeys.WarehouseReceiptDeliver_res_auditor];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_wghtunit))
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_wghtunit] = row[MyKeys.WarehouseReceiptDeliver_res_wghtunit];

                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_wghtsd] = row[MyKeys.WarehouseReceiptDeliver_res_wghtsd];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_wght] = row[MyKeys.WarehouseReceiptDeliver_res_wght];
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_diff] = row[MyKeys.WarehouseReceiptDeliver_res_diff];

                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_dltime)) {
                            // An empty delivery time leaves both the date column and the time
                            // column empty. Otherwise one value is split into two cells: a value
                            // with time 14:05:09 puts its date in the date column and "14:05:09"
                            // in shorttime.
                            if (!string.IsNullOrEmpty(row[MyKeys.WarehouseReceiptDeliver_res_dltime].ToString())) {
                                DateTime dlTime = DateTime.Parse(row[MyKeys.WarehouseReceiptDeliver_res_dltime].ToString());
                                tmpRow[MyKeys.WarehouseReceiptDeliver_res_dltime] = dlTime.ToString("yyyy年MM月dd日");
                                tmpRow[MyKeys.WarehouseReceiptDeliver_res_shorttime] = dlTime.ToString("HH:mm:ss");
                            }
                        }

                        // The application time is required and must parse. Only its date part is
                        // kept, as year-month-day text, so the time of day is dropped.
                        DateTime createTime = DateTime.Parse(row[MyKeys.WarehouseReceiptDeliver_res_time].ToString());
                        tmpRow[MyKeys.WarehouseReceiptDeliver_res_time] = createTime.ToString("yyyy年MM月dd日");

                        // Codes 1, 2 and 4, the AuditStatus set, all show the dictionary entry for
                        // key 7. Any other positive code, such as 5, shows its own entry. A code
                        // of 0 or less, or one that does not parse, leaves the status text empty,
                        // and a positive key missing from the dictionary throws.
                        int status = -1;
                        int.TryParse(row[MyKeys.WarehouseReceiptDeliver_res_status].ToString(), out status);
                        if (status > 0) {
                            List<int> mystatus = new List<int>() { 1, 2, 4 };
                            if (mystatus.Contains(status)) status = 7;
                            tmpRow[MyKeys.WarehouseReceiptDeliver_res_status_str] = GlobalInfo.dir_DeliveryStatus[status];
                        }
                        tmpTable.Rows.Add(tmpRow);
                    }
                    // Sorts newest first on the column named by WarehouseReceipt_res_time. The
                    // date text written above is zero-padded year, month, day, so text order
                    // follows date order. Rows from the same day keep no defined order among
                    // themselves.
                    tmpTable.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    // Binding the new table replaces the earlier rows. The row-number and colour
                    // handlers repaint from this table.
                    this.view_main.DataSource = tmpTable;
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns>查询参数</returns>
        private Dictionary<string, object> GetRequestContent() {
            // The trader id from the login is always sent. The lading code is sent only when the
            // text box is not empty, and it is not trimmed. Contract and warehouse are sent only
            // above index 0, so the -1 all entry never reaches the request.
            Dictionary<string, object> rqContent = new Dictionary<string, object>();
            rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            if (!string.IsNullOrEmpty(tb_lading_code.Text)) {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_dlcode, tb_lading_code.Text);
            }
            if (cbb_contract.SelectedIndex > 0) {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0) {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_whid, cbb_whname.SelectedValue);
            }
            List<int> tmpstatus = new List<int>();
            if (cbb_status.SelectedIndex == 0) {
                // A new list is built so the cached AuditStatus and Auditpassstatus lists are not
                // changed. Index 0 sends 1, 2, 4 and 5. Index 1 sends the cached AuditStatus list
                // itself. Any other index, including -1 for an empty combo, sends Auditpassstatus.
                tmpstatus.AddRange(AuditStatus.ToArray());
                tmpstatus.AddRange(Auditpassstatus.ToArray());
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_status, tmpstatus);
            }
            else if (cbb_status.SelectedIndex == 1) {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_status, AuditStatus);
            }
            else {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_status, Auditpassstatus);
            }

            // The application range is sent as whole-day bounds in "yyyy-MM-dd HH:mm:ss" text,
            // from 00:00:00 of the start day to 23:59:59 of the end day.
            rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_stdate, GetDTPTime(dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
            rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_eddate, GetDTPTime(dtp_endtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
            // The delivery range is sent only while its pickers are visible, which
            // cbb_status_SelectedIndexChanged allows only when key 2 is selected.
            if (dtp_dlbegintime.Visible && dtp_dlendtime.Visible) {
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_dlstdate, GetDTPTime(dtp_dlbegintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
                rqContent.Add(MyKeys.WarehouseReceiptDeliver_req_dleddate, GetDTPTime(dtp_dlendtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // Always asks for page 0 with a page size of 1000, so one query returns at most that
            // many rows.
            rqContent.Add(MyKeys.View_page, 0);
            rqContent.Add(MyKeys.View_pagecount, 1000);
            return rqContent;
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData(bool showwait) {
            // Builds a 13005 request whose Sign combines the case id, the request type and the
            // shared message quantity. The form identity is the sender and the business service is
            // the receiver. The reply is handled later in MsgResponse. The spinner is shown after
            // sending and hidden only when a 13005 message arrives, so a query sent with showwait
            // false leaves the indicator as it was.
            try {
                HSMessageStruct replyMessage = new HSMessageStruct();
                replyMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, MyKeys.KEY_MSG_Case_13005, MyKeys.KEY_MSG_Type_Request, GlobalInfo.g_iMsgQuantity);
                replyMessage.Sender = m_szIdentity;
                replyMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                replyMessage.Content = GetRequestContent();
                m_oMessageClient.Notify(replyMessage.Receiver, replyMessage.oMessageDocument);
                if (showwait) {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }

        //新增提货单
        private void b_new_Click(object sender, EventArgs e) {
            // The apply form opens as a modal dialog. The list is queried again only when it
            // closes with OK.
            OutStorageApplyForm oOutStorageApplyForm = new OutStorageApplyForm();
            if (oOutStorageApplyForm.ShowDialog(this) == DialogResult.OK) {
                this.RefreshData(true);
            }
        }

        //查看提货单详情
        private void b_detail_Click(object sender, EventArgs e) {
            if (SelectedDataRow != null) {
                // The selected row's dlid is passed to the detail dialog, which opens modally with
                // no owner set.
                WarehouseReceiptOutStorageDetailForm oForm = new WarehouseReceiptOutStorageDetailForm(SelectedDataRow[MyKeys.WarehouseReceiptDeliver_res_dlid]);
                oForm.ShowDialog();
            }
            else {
                MessageBoxEx.Show(this, "请选择一条提货单记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 注销提货单
        /// </summary>
        private void b_logout_Click(object sender, EventArgs e) {
            // After the user confirms, the button is disabled and a 13008 request carrying the
            // trader id and the selected dlid is sent. The notice, the spinner and the timeout
            // timer then start. The reply, or the timeout in timer_Tick, enables the button again.
            try {
                if (SelectedDataRow != null) {
                    if (MessageBoxEx.Show(this, "确定要注销这条提货单记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        bool nowdo = false;
                        // Disabling the button keeps a second cancel request from being sent while
                        // this one is still waiting.
                        b_logout.Enabled = false;
                        HSMessageStruct replyMessage = new HSMessageStruct();
                        replyMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, MyKeys.KEY_MSG_Case_13008, MyKeys.KEY_MSG_Type_Request, GlobalInfo.g_iMsgQuantity);
                        replyMessage.Sender = m_szIdentity;
                        replyMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                        Dictionary<string, object> rmContent = new Dictionary<string, object>();
                        rmContent.Add(MyKeys.WarehouseReceiptCancleDel_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                        rmContent.Add(MyKeys.WarehouseReceiptCancleDel_req_dlid, SelectedDataRow[MyKeys.WarehouseReceiptDeliver_res_dlid]);
                        replyMessage.Content = rmContent;
                        m_oMessageClient.Notify(replyMessage.Receiver, replyMessage.oMessageDocument);
                        nowdo = true;
                        this.l_errnotice.Visible = true;
                        this.l_errnotice.Text = "正在处理,请稍后...";

                        if (nowdo) {
                            this.ntLoadingCircle_submit.Visible = true;
                            this.ntLoadingCircle_submit.Active = true;
                            // The progress value goes back to 0 so each attempt gets the full
                            // timeout. The bar itself stays hidden because its designer setting is
                            // invisible, and it is used only as a counter.
                            pb_status.Value = 0;
                            timer.Start();
                        }
                    }
                }
                else {
                    MessageBoxEx.Show(this, "请选择一条提货单记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex) {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// 超时按钮状态
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {
            // Each tick adds the designer's Step of 1 to the counter, at the designer's Interval
            // of 1000 ms. With the default Maximum of 100, starting from 0, the value reaches 100
            // on tick 100, and tick 101 fails the check. So about 101 seconds after sending, the
            // wait ends with the timeout text and the button is enabled again.
            if (pb_status.Value < pb_status.Maximum) {
                pb_status.Value += pb_status.Step;
            }
            else {
                timer.Stop();
                this.ntLoadingCircle_submit.Active = false;
                this.ntLoadingCircle_submit.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "申请超时,请重试!";
                b_logout.Enabled = true;
            }
        }


        private void cbb_status_SelectedIndexChanged(object sender, EventArgs e) {
            // Shows the delivery date pickers and their labels only when the selected key is 2.
            // That visibility also decides whether GetRequestContent sends the delivery range.
            // Choosing any other entry hides them again.
            if (this.cbb_status.SelectedValue.ToString() == "2") {
                this.l_dlbegintime.Visible = true;
                this.l_dlendtime.Visible = true;
                this.dtp_dlbegintime.Visible = true;
                this.dtp_dlendtime.Visible = true;
            }
            else {
                this.l_dlbegintime.Visible = false;
                this.l_dlendtime.Visible = false;
                this.dtp_dlbegintime.Visible = false;
                this.dtp_dlendtime.Visible = false;
            }
        }
    }
}
