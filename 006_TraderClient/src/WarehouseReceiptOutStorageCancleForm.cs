/*
 * Queries delivery records for the logged-in trader whose status is 3 or 6, filtered by lading
 * code, contract, warehouse and a date range, and lists them in a grid. On Load the form connects
 * a message client under an identity built from its own text and window handle. It then binds an
 * empty view table, fills the two combo boxes from global lists, sets today's date range and sends
 * request 13005. The reply arrives through the client's MessageReceived event and is marshalled to
 * the UI thread with BeginInvoke. It is stored in DataTable_Source and copied row by row into a
 * fresh copy of the view table, with the date reformatted and status and certificate codes turned
 * into text. The loading circle shown when a request is sent is hidden when the 13005 message has
 * been handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    public partial class WarehouseReceiptOutStorageCancleForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Carries both directions of traffic: Notify sends the requests and MessageReceived
        /// delivers the replies. It is disposed when the form closes, or at once if any step of
        /// Load throws.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Empty until Load sets it, just before connecting. RefreshData reuses it as the Sender of
        /// every request, so a refresh before Load would send an empty sender.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template only. InitView replaces this initial instance with the real column set
        /// and binds it. InitViewData then binds a copy for each result, so this table itself never
        /// receives rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Filled lazily by the Status property; null until its first read.
        /// </summary>
        private List<int> m_status;
        /// <summary>
        /// Latest result table received for request 13005; null until a reply arrives or the getter
        /// below builds an empty one.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// The getter returns the stored table only when it has at least one column. When it is
        /// null or has no columns, the getter replaces it with a new empty table holding the 24
        /// result columns, so InitViewData can always read a schema. At Load, before any reply,
        /// this yields zero rows and the grid is bound empty. The setter stores whatever it gets,
        /// including null, which the next read turns back into the empty schema.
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
            set { m_dtDataTable = value; }
        }
        /// <summary>
        /// Status codes sent as the status filter of every request: a list of 3 and 6, built on
        /// first read and the same instance afterwards. Being virtual, a derived form can return
        /// another list without touching GetRequestContent.
        /// </summary>
        protected virtual List<int> Status
        {
            get
            {
                if (m_status == null)
                {
                    m_status = new List<int>();
                    m_status.Add(3);
                    m_status.Add(6);
                }
                return m_status;
            }
        }


        /// <summary>
        /// InitializeComponent must run first: SetFormStyle reaches view_main and its cell styles,
        /// which the designer code creates.
        /// </summary>
        public WarehouseReceiptOutStorageCancleForm()
        {
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }
        #region IFormSetting 成员

        /// <summary>
        /// Required by IFormSetting; it has no body, so the labels keep the texts set by the
        /// designer.
        /// </summary>
        public void SetLanguage()
        {
   
        }

        /// <summary>
        /// Turns on double buffering for the form with SetStyle, and for the grid too. Because
        /// DataGridView.DoubleBuffered is protected, it is found through reflection with the
        /// NonPublic and Instance flags and set on the grid instance. It then loads the form icon
        /// from the shared picture store and applies the grid skin.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);//双缓存
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
            SetGridViewStytle();
        }
        /// <summary>
        /// Overrides the designer's colours and the row font with the shared grid skin and account
        /// settings. It also switches header height sizing from the designer's AutoSize to
        /// DisableResizing, so headers keep a fixed height.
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

        #region IFormMessage 成员
        /// <summary>
        /// Entry point for the message client. It may be called off the UI thread, so it does no UI
        /// work itself: it unwraps the annex and posts MsgResponse to the UI thread. Any exception
        /// is logged rather than thrown back into the client.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = (e.Message.Annex as HSMessageStruct);
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle, so a message arriving before the handle
                // exists or after it is gone is dropped. BeginInvoke does not wait, which keeps
                // the client's thread free.
                if (base.IsHandleCreated)
                    this.BeginInvoke(del, new object[] { msg });
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion 

        #region 处理消息

        /// <summary>
        /// Runs on the UI thread. Only message id 13005 is handled; every other id falls through
        /// and is ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try 
	        {	        
                // When the annex was not an HSMessageStruct, msg is null here and reading MsgId
                // throws. The catch only logs it, so the loading circle stays visible.
                int MsgId = msg.MsgId;
                switch (MsgId)
                {
                    case 13005:
                        if (msg.MsgType == enHSMessageType.response)
                        {
                            // Content that is not a DataTable, or is null, leaves the previous
                            // source and grid untouched.
                            DataTable dttemp = msg.Content as DataTable;
                            if (dttemp != null)
                            {
                                // Assigning the source before InitViewData is required, because
                                // InitViewData reads the rows through DataTable_Source.
                                DataTable_Source = dttemp;
                                InitViewData();
                            }
                        }
                        // The circle is hidden for any 13005 message, response or not, and even
                        // when it carried no table, so a reply always ends the wait indicator.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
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

        #region 事件
        /// <summary>
        /// Disposing the client ends its connection. A message already posted with BeginInvoke can
        /// still reach MsgResponse while the window exists.
        /// </summary>
        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        /// <summary>
        /// Order matters here. The identity reads Handle, which creates the window handle if
        /// needed, and that handle is what allows BeginInvoke. The handler is attached before
        /// Connect so that no reply is missed. InitView must precede InitViewData, which copies the
        /// view schema. The combo boxes and dates must be filled before RefreshData, because
        /// GetRequestContent reads them.
        /// </summary>
        private void FundsFlowForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The form's ToString text joined to its window handle with an underscore. The
                // handle differs between open windows, so two open copies of this form get
                // distinct identities.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                InitView();
                InitViewData();
                InitContract();
                Initwarehouse();
                InitTime();
                RefreshData(true);

            }
            catch (System.Exception ex)
            {
                // Any failure in the steps above, including a duplicate id while filling the combo
                // boxes, disposes the client. The form still opens, but later refreshes cannot use
                // that client.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// The context menu has a single item, so this only reacts to the refresh entry, which
        /// re-sends the query with the current filter values.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Matched by the item Name given in the designer, not by its display text.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshData(true);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// Chooses the context menu before the right-click menu opens. Clicks on a column header or
        /// the top-left header cell get no menu. Clicks on cells or empty grid area get the refresh
        /// menu. The cursor is reset to an arrow on every button press.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hti = this.view_main.HitTest(e.X, e.Y);
                    if (hti.Type == DataGridViewHitTestType.ColumnHeader || hti.Type == DataGridViewHitTestType.TopLeftHeader) // Clicked column header or top-left header, not contents
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Draws a row number in the row header after each row is painted. The number counts down:
        /// it is RowCount minus the row index, so with 5 rows the top row shows 5 and the bottom
        /// row shows 1. The text uses the column-header font and the row-header text colour, offset
        /// 10 px right and 5 px down from the row's top-left corner. The brush is disposed after
        /// each row by the using block.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rowNumber = 0;
                    rowNumber = view_main.RowCount - e.RowIndex;
                    string szrowNumber = rowNumber.ToString();
                    e.Graphics.DrawString(szrowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Colours a cell by sign, but only in a column named FundsFlow_amount: negative values
        /// green, positive red, zero black. The selection colour is set as well, so the colour
        /// stays visible on a selected row.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells arrive with index -1 and have no data value, so they are skipped.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal dFlow = 0;
                // A DBNull value gives an empty string, which fails to parse, so such cells keep
                // their default colour.
                if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dFlow))
                {
                    if (dFlow < 0)
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.Green;
                        e.CellStyle.SelectionForeColor = System.Drawing.Color.Green;
                    }
                    else if (dFlow > 0)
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
        }
        #endregion 
        #region 控件事件

        /// <summary>
        /// Re-queries only when the date range passes validation; otherwise it shows the validation
        /// text in an information box and sends nothing.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            string szError = "";
            if (ValidateFrom(out szError))
            {
                RefreshData(true);
            }
            else
            {
                MessageBoxEx.Show(this, szError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Restores the default filters without querying. It clears the code, selects the first
        /// combo entry (the "全部" entry when the lists were bound) and resets both dates to today.
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            tb_lading_code.Text = "";
            // Guards against an empty list, where setting SelectedIndex to 0 would throw.
            if (cbb_contract.Items.Count > 0)
            {
                cbb_contract.SelectedIndex = 0;
            }
            if (cbb_whname.Items.Count > 0)
            {
                cbb_whname.SelectedIndex = 0;
            }
            InitTime();
        }
        /// <summary>
        /// Draws the shared layout icon in the top-left header cell, 3 px from the top. The x
        /// position is half the row header width minus 9, so with the designer's 40 px row headers
        /// the icon starts at x = 11.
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
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 功能

        /// <summary>
        /// Builds the contract filter as an id-to-name dictionary bound through a BindingSource.
        /// The entry -1 "全部" is added first, so index 0 is taken as "no contract filter".
        /// DisplayMember Value shows the names, and ValueMember Key makes SelectedValue the long
        /// id. A repeated contract id, or one equal to -1, makes Dictionary.Add throw, and Load's
        /// catch then disposes the message client.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> dirContract = new Dictionary<long, string>();
                dirContract.Add(-1, "全部");
                foreach (ContractInfo item in GlobalInfo.g_oContractList)
                {
                    dirContract.Add(item.m_lId, item.m_szName);
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dirContract;
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bs;
                if (dirContract != null && dirContract.Count > 0)
                    cbb_contract.SelectedIndex = 0;
            }
            else {
                // With no contracts loaded the box is left empty. GetRequestContent then sees
                // SelectedIndex -1 and sends no contract filter.
                cbb_contract.Items.Clear();
            }
        }
        /// <summary>
        /// Same pattern as InitContract, but the warehouse ids and names come from the rows of the
        /// global warehouse table. Each id is parsed with long.Parse, so an empty or non-numeric id
        /// throws FormatException. A repeated id or -1 makes Add throw; either ends in Load's
        /// catch.
        /// </summary>
        private void Initwarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> dirContract = new Dictionary<long, string>();
                dirContract.Add(-1, "全部");
                foreach (DataRow item in GlobalInfo.g_dtWareHouse.Rows)
                {
                    dirContract.Add(long.Parse(item[MyKeys.WareHouse_whid].ToString()), item[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dirContract;
                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = bs;
                if (dirContract != null && dirContract.Count > 0)
                    cbb_whname.SelectedIndex = 0;
            }
            else
            {
                cbb_whname.Items.Clear();
            }
        }
        /// <summary>
        /// Sets the range to the whole of the current day. Formatting Now as a date and parsing it
        /// back drops the time, so begin is today 00:00:00 and end is one day later minus one
        /// second: today 23:59:59.
        /// </summary>
        private void InitTime()
        {
            DateTime dtBegin = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            DateTime dtEnd = dtBegin.AddDays(1).AddSeconds(-1);
            dtp_begintime.Value = dtBegin;
            dtp_endtime.Value = dtEnd;
        }
        /// <summary>
        /// Any time part the picker holds is discarded first. The first picker maps to the start of
        /// its day; the other maps to the last second of its day. For example, an end picker on day
        /// D at 08:15 gives D 23:59:59.
        /// </summary>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst)
        {
            //isfirst 是否为第一个dtp 如果是 则时间是 0点，反之则是23点59分59秒
            DateTime dt = DateTime.Parse(dtp.Value.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return dt;
            }
            else
            {
                return dt.AddDays(1).AddSeconds(-1);
            }
        }
        /// <summary>
        /// Because the begin date is taken at 00:00:00 and the end date at 23:59:59, equal dates
        /// pass: 86399 seconds apart. Only an end date earlier than the begin date fails. For
        /// example, begin D and end D-1 gives D-1 23:59:59 minus D 00:00:00, which is -1 second.
        /// </summary>
        private bool ValidateFrom(out string errorMsg)
        {
            errorMsg = string.Empty;
            //判断开始时间与截至时间的前后关系

            DateTime dtbegin = GetDTPTime(dtp_begintime, true);
            DateTime dtend = GetDTPTime(dtp_endtime, false);
            //计算开始时间与结束时间的时间戳差
            double sec = (dtend - dtbegin).TotalSeconds;
            //开始时间起始大于等于结束时间
            if (sec <= 0)
            {
                // The error text comes back through the out parameter; b_search_Click shows it in
                // a message box.
                errorMsg = "开始日期必须小于结束日期";
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Builds the 26-column view schema: the 24 result columns in display order plus the
        /// derived certtype_str and status_str text columns. It binds the schema once, while
        /// AutoGenerateColumns still has its default value, so grid columns named after the table
        /// columns exist for the lookups below. All per-column settings are keyed by those names.
        /// An exception is logged and skips the remaining settings.
        /// </summary>
        private void InitView()
        {
            try
            {
                this.m_dtViewTable = new DataTable();
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype_str);

                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certcode);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_fee);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_editor);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_auditor);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtunit);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtsd);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wght);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_diff);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_qty);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                this.m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status_str);
                //View数据源绑定
                view_main.DataSource = m_dtViewTable;

                //为GridView每列表头赋值为中文名称
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].HeaderText = "提货单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].HeaderText = "提货单编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].HeaderText = "关联仓单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].HeaderText = "提货人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].HeaderText = "提货人证件号码";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].HeaderText  = "提货费";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].HeaderText = "录入人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].HeaderText = "审核人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].HeaderText = "单位标重(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].HeaderText = "标准总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].HeaderText = "实际总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].HeaderText = "溢短总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].HeaderText = "块数";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].HeaderText = "申请日期";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].HeaderText = "提货时间";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].HeaderText = "备注";

                //为GridView每列指定宽度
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
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].MinimumWidth = 140;

                //为GridView每列设置可见性
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].Visible = false;


                //为GridView每列设置是否排序：0-不排序，1-升序，2-降序
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Tag = 0;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Tag = 0;

                //是否启用列的排序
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

                //设置每列的字体样式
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
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                //开启GridView列选项
                GarriRel.tool.HSDataGridViewColumnSelector dgvcs = new GarriRel.tool.HSDataGridViewColumnSelector(view_main);
                //关闭GridView自动生成Grid列功能
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Rebuilds the grid from DataTable_Source. It copies the empty view schema, maps every
        /// source row into it and binds the copy at the end. Because binding is the last step, any
        /// exception while mapping a row is logged and leaves the previously shown grid in place
        /// rather than a partial one.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" is true for every row, so this returns all rows, and an empty
                // array when there are none.
                DataRow[] drs = DataTable_Source.Select("1=1");
                //给View赋值
                if (drs != null)
                {
                    // Copy keeps the schema of the view table; clearing the rows afterwards makes
                    // sure the new table starts empty.
                    DataTable dttemp = this.m_dtViewTable.Copy();
                    dttemp.Rows.Clear();
                    foreach (var row in drs)
                    {
                        DataRow newrow = dttemp.NewRow();
                        // These fields are read without a check, so the source must contain each
                        // of these columns; a missing one throws and aborts the whole refresh.
                        newrow[MyKeys.WarehouseReceiptDeliver_res_dlid] = row[MyKeys.WarehouseReceiptDeliver_res_dlid];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_dlcode] = row[MyKeys.WarehouseReceiptDeliver_res_dlcode];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_whid] = row[MyKeys.WarehouseReceiptDeliver_res_whid];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_whname] = row[MyKeys.WarehouseReceiptDeliver_res_whname];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_ctid] = row[MyKeys.WarehouseReceiptDeliver_res_ctid];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_ctname] = row[MyKeys.WarehouseReceiptDeliver_res_ctname];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_status] = row[MyKeys.WarehouseReceiptDeliver_res_status];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_drcode] = row[MyKeys.WarehouseReceiptDeliver_res_drcode];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_drname] = row[MyKeys.WarehouseReceiptDeliver_res_drname];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_qty] = row[MyKeys.WarehouseReceiptDeliver_res_qty];

                        newrow[MyKeys.WarehouseReceiptDeliver_res_rpcodes] = row[MyKeys.WarehouseReceiptDeliver_res_rpcodes];
                        // From here on, optional fields are copied only when the reply carries
                        // that column; absent ones stay DBNull in the view row.
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_descn))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_descn] = row[MyKeys.WarehouseReceiptDeliver_res_descn];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_transactor))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_transactor] = row[MyKeys.WarehouseReceiptDeliver_res_transactor];
                        // The certificate type is kept as raw code and also turned into text. A
                        // value that does not parse gives 0, and 0 or less leaves the text column
                        // empty. A positive code missing from dir_Certtype throws
                        // KeyNotFoundException and aborts the refresh.
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certtype))
                        {
                            newrow[MyKeys.WarehouseReceiptDeliver_res_certtype] = row[MyKeys.WarehouseReceiptDeliver_res_certtype];
                            int iType = 0;
                            int.TryParse(row[MyKeys.WarehouseReceiptDeliver_res_certtype].ToString(), out iType);
                            if (iType > 0)
                            {
                                newrow[MyKeys.WarehouseReceiptDeliver_res_certtype_str] = GlobalInfo.dir_Certtype[iType];
                            }
                        }
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certcode))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_certcode] = row[MyKeys.WarehouseReceiptDeliver_res_certcode];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_fee))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_fee] = row[MyKeys.WarehouseReceiptDeliver_res_fee];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_editor))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_editor] = row[MyKeys.WarehouseReceiptDeliver_res_editor];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_auditor))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_auditor] = row[MyKeys.WarehouseReceiptDeliver_res_auditor];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_wghtunit))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_wghtunit] = row[MyKeys.WarehouseReceiptDeliver_res_wghtunit];
                        // Weight columns are read without a check and must be present in the
                        // reply.
                        newrow[MyKeys.WarehouseReceiptDeliver_res_wghtsd] = row[MyKeys.WarehouseReceiptDeliver_res_wghtsd];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_wght] = row[MyKeys.WarehouseReceiptDeliver_res_wght];
                        newrow[MyKeys.WarehouseReceiptDeliver_res_diff] = row[MyKeys.WarehouseReceiptDeliver_res_diff];
                        if (row.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_dltime))
                            newrow[MyKeys.WarehouseReceiptDeliver_res_time] = row[MyKeys.WarehouseReceiptDeliver_res_dltime];
                        
                        // The application time must parse as a date. DBNull or empty text throws
                        // and aborts the refresh. The value is stored as text in the pattern
                        // yyyy年MM月dd日, with a four-digit year and a zero-padded month and day.
                        DateTime time = DateTime.Parse(row[MyKeys.WarehouseReceiptDeliver_res_time].ToString());
                        newrow[MyKeys.WarehouseReceiptDeliver_res_time] = time.ToString("yyyy年MM月dd日");
                        // The -1 start value does not survive a failed parse, because int.TryParse
                        // then sets iStatus to 0. Either way no status text is written, since only
                        // positive codes are looked up.
                        int iStatus = -1;
                        int.TryParse(row[MyKeys.WarehouseReceiptDeliver_res_status].ToString(), out iStatus);
                        if (iStatus > 0)
                        {
                            // A positive status code absent from dir_DeliveryStatus throws
                            // KeyNotFoundException, which ends the refresh in the catch.
                            newrow[MyKeys.WarehouseReceiptDeliver_res_status_str] = GlobalInfo.dir_DeliveryStatus[iStatus];
                        }
                        dttemp.Rows.Add(newrow);
                    }
                    // Sorts the bound view newest first. Columns added by name alone hold strings,
                    // so the sort is textual. The zero-padded year-month-day text written above
                    // sorts in date order. The row-header numbers then put the highest number on
                    // the newest row and 1 on the oldest.
                    dttemp.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    // Each refresh binds a new table. The configured columns are kept because
                    // automatic column generation was switched off in InitView.
                    view_main.DataSource = dttemp;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 发送消息

        /// <summary>
        /// Builds the 13005 query as key/value pairs. The trader id, status list, both date bounds,
        /// page 0 and a page size of 1000 are always sent. The lading code goes in only when the
        /// box is not empty; text made only of spaces is still sent. Contract and warehouse ids go
        /// in only when an entry after the "全部" entry at index 0 is selected.
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            Dictionary<string, object> dir = new Dictionary<string, object>();
            dir.Add(MyKeys.WarehouseReceiptDeliver_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            if (!string.IsNullOrEmpty(tb_lading_code.Text))
            {
                dir.Add(MyKeys.WarehouseReceiptDeliver_req_dlcode, tb_lading_code.Text);
            }
            if (cbb_contract.SelectedIndex > 0)
            {
                // SelectedValue is the long dictionary key, because InitContract set ValueMember
                // to Key.
                dir.Add(MyKeys.WarehouseReceiptDeliver_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                dir.Add(MyKeys.WarehouseReceiptDeliver_req_whid, cbb_whname.SelectedValue);
            }
            // The same Status list instance goes into every request.
            dir.Add(MyKeys.WarehouseReceiptDeliver_req_status,Status);
            // The bounds come from GetDTPTime, so a single day D is sent as D 00:00:00 to D
            // 23:59:59 in yyyy-MM-dd HH:mm:ss form.
            dir.Add(MyKeys.WarehouseReceiptDeliver_req_stdate, GetDTPTime(dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
            dir.Add(MyKeys.WarehouseReceiptDeliver_req_eddate, GetDTPTime(dtp_endtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
            dir.Add(MyKeys.View_page, 0);
            dir.Add(MyKeys.View_pagecount, 1000);
            return dir;
        }

        /// <summary>
        /// Sends one 13005 request to the business service and, if asked, shows the loading circle
        /// over the grid. The id in the Sign matches the case MsgResponse handles, and the Sender
        /// is the identity registered in Load. The reply comes back asynchronously through
        /// Message_MessageReceived. Every caller in this form passes true.
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                GarriRel.library.HSMessageStruct messagebox = new GarriRel.library.HSMessageStruct();
                messagebox.Sign = string.Format(GlobalInfo.g_MsgFormat, 13005, 1, GlobalInfo.g_iMsgQuantity);
                messagebox.Sender = m_szIdentity;
                messagebox.Receiver = Program.g_BizComm.ServiceIdentity;
                messagebox.Content = GetRequestContent();
                // Sending happens before the circle is shown. If Notify throws, for example on a
                // client disposed after a failed Load, the catch logs it and no circle appears
                // that a reply would never hide.
                m_oMessageClient.Notify(messagebox.Receiver, messagebox.oMessageDocument);
                
                if (showwait)
                {
                    // The designer docks the circle to fill the area the grid occupies, so while
                    // it is visible it covers the grid until MsgResponse hides it.
                    this.ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
    }
}
