/*
 * Shows the money-in records of the logged-in trader for a chosen day range and status in a grid,
 * and exports the shown rows to Excel or CSV. On load the form connects its own message client,
 * fills the status list and date pickers, and builds the grid's column schema. A search checks the
 * dates, sends message 18001 to the business service and locks the header behind a loading circle.
 * The reply is marshalled to the UI thread by Message_MessageReceived, and MsgResponse stores it
 * in the DataTable property, unlocks the controls and has InitViewData build the display table.
 * Exports copy the bound table, run on a pool thread and return to the UI thread to re-enable the
 * button and report the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    public partial class MallMoneyQueryForm : WeifenLuo.WinFormsUI.Docking.DockContent, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// Each form owns its own message client; it is disposed when the form closes or when
        /// OnLoad fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in OnLoad and sent as the Sender of every request, so replies are routed back to
        /// this form's client.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Holds the four grid columns and stays empty; InitViewData copies its schema, and a new
        /// search binds it again to clear the grid.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Time stamp taken when an export starts and passed to the save routine with the data.
        /// </summary>
        string m_szSearchTime = "";
        Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();
        public MallMoneyQueryForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        /// <summary>
        /// Disposes the message client after the base closing logic has run.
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
            base.OnLoad(e);
            try
            {
                // Reading Handle creates the window handle if needed; combining it with the type
                // name gives each open instance of the form a different identity.
                m_szIdentity = this.ToString() + @"_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so no reply that arrives once the client
                // is connected goes unhandled.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                InitSearchCondition();
                InitStatus();
                InitView();
            }
            catch (System.Exception ex)
            {
                // Any failure during setup disposes the client, so this form can no longer search;
                // the error is only logged and the form stays open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Both pickers are cut back to midnight before comparing, so only the calendar days count.
        /// A start and end on the same day pass; a start on the 15th allows an end up to the 15th
        /// of the next month, and the 16th is rejected by the second check.
        /// </summary>
        bool ValideForm(out string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            DateTime start = GetDateTime(dtp_begintime.Value,true);
            DateTime end = GetDateTime(dtp_endtime.Value,true);
            if ((end - start).TotalSeconds < 0)
            {
                ErrorMsg = "开始时间必须小于结束时间！";
                return false;
            }
            // AddMonths clamps to the last day of a shorter month, so a start on the 31st moves to
            // that month's last day before the comparison.
            if ((start.AddMonths(1) - end).TotalSeconds < 0)
            {
                ErrorMsg = "查询周期不允许超过一个月！";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Binds the combo box to the shared status map: Value is the text shown and Key is the
        /// SelectedValue sent in the request. When the map is null or empty the box stays unbound,
        /// SelectedValue stays null and the search omits the status filter.
        /// </summary>
        void InitStatus()
        {
            if (GlobalInfo.dir_MallMoneyInStatus != null && GlobalInfo.dir_MallMoneyInStatus.Count > 0)
            {
                BindingSource binSource = new BindingSource();
                binSource.DataSource = GlobalInfo.dir_MallMoneyInStatus;
                cbb_status.DisplayMember = "Value";
                cbb_status.ValueMember = "Key";
                cbb_status.DataSource = binSource;
                cbb_status.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Drops the time of day by formatting the date and parsing it again. With isfirst true a
        /// moment at 14:30 becomes 00:00:00 of that day; otherwise it becomes 23:59:59 of the same
        /// day, the start of the next day minus one second.
        /// </summary>
        DateTime GetDateTime(DateTime source, bool isfirst)
        {
            DateTime dt = Convert.ToDateTime(source.ToString("yyyy-MM-dd"));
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
        /// Both pickers default to today, so the first search covers the whole current day.
        /// </summary>
        void InitDtp()
        {
            dtp_begintime.Value =GetDateTime(DateTime.Now,true);
            dtp_endtime.Value = GetDateTime(DateTime.Now, false);
        }
        void InitSearchCondition()
        {
            try
            {
                InitDtp();
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Columns added by name alone are string columns. The numeric status column is bound but
        /// hidden; the status text column is what the user sees.
        /// </summary>
        void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_money);
                m_dtViewTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_status);
                m_dtViewTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_statusstr);
                m_dtViewTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_time);
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_money].HeaderText = "金额";
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_status].HeaderText = "状态";
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_statusstr].HeaderText = "状态";
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_time].HeaderText = "充值时间";
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_status].Visible = false;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_status].Tag = 0;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_money].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_money].MinimumWidth = 120;

                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_statusstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_statusstr].MinimumWidth = 120;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_time].MinimumWidth = 150;

                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_money].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_statusstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_time].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_money].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_statusstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Mall_Get_MoneyIn_resp_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                new HSDataGridViewColumnSelector(view_main);
                // With AutoGenerateColumns off, later rebinding to tables with the same column
                // names reuses these configured columns instead of creating new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Builds the display table from the last reply. The reply's rows are copied into an empty
        /// copy of the grid schema, and each row's status code is looked up in the shared status
        /// map to fill the visible status text.
        /// </summary>
        void InitViewData()
        {
            try
            {
                // Select with no filter returns every row of the reply table. When the reply was
                // missing, the DataTable getter returns an empty table, so the grid is bound to an
                // empty result.
                DataRow[] drs = DataTable.Select();
                if (drs != null)
                {
                    // Copy keeps the four columns; clearing its rows leaves a fresh, empty table.
                    DataTable tblData = m_dtViewTable.Copy();
                    tblData.Rows.Clear();
                    foreach (DataRow dr in drs)
                    {
                        DataRow row = tblData.NewRow();
                        row[MyKeys.Mall_Get_MoneyIn_resp_money] =dr[MyKeys.Mall_Get_MoneyIn_resp_money];
                        row[MyKeys.Mall_Get_MoneyIn_resp_time] = dr[MyKeys.Mall_Get_MoneyIn_resp_time];
                        // The -1 start value does not survive: TryParse sets its out value to 0
                        // when parsing fails, so an unreadable status is looked up as code 0.
                        int type = -1;
                        int.TryParse(dr[MyKeys.Mall_Get_MoneyIn_resp_status].ToString(), out type);
                        row[MyKeys.Mall_Get_MoneyIn_resp_status] = type;
                        // A failure in this lookup ends the loop in the catch below, so the grid
                        // keeps its previous data source.
                        row[MyKeys.Mall_Get_MoneyIn_resp_statusstr] =GlobalInfo.dir_MallMoneyInStatus[type];
                        tblData.Rows.Add(row);
                    }
                    // The time column holds strings, so the default view sorts them as text, in
                    // ascending order.
                    tblData.DefaultView.Sort = (string.Format("{0} asc", MyKeys.Mall_Get_MoneyIn_resp_time));
                    view_main.DataSource = tblData;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// A right-click on a column header or the top-left corner removes the grid's context menu.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = view_main.HitTest(e.X, e.Y);
                    if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Draws the 1-based row number into the row header, 10 pixels right of and 5 pixels below
        /// the row's corner; row index 0 shows as "1".
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    index = e.RowIndex + 1;
                    string strNumber = index.ToString();
                    e.Graphics.DrawString(strNumber, view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on the message client's thread. BeginInvoke queues MsgResponse on the UI thread
        /// because it touches controls; a message that arrives before the window handle exists is
        /// dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse messageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(messageResponse, msg);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Only message id 18001, the one b_search_Click sends, is handled; others are ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 18001:
                        {
                            // Controls are unlocked before the result is checked, so a failed
                            // query also ends the loading state.
                            SetControlEnable(true);
                           
                            if (msg.MsgType == enHSMessageType.Oper_Succeed)
                            {
                                // Content that is not a DataTable becomes null here; the
                                // property's getter then supplies an empty three-column table.
                                this.DataTable = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                // The default text is used when the failure carries no ErrMsg.
                                string err = "查询失败,未知异常!";
                                ErrMsg error = msg.Content as ErrMsg;
                                if (error != null)
                                {
                                    err = error.FormatErrMessage;
                                }
                                HSMessageBox.Instance().ShowDialog(err);
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        public void SetLanguage()
        {
        }
        /// <summary>
        /// Runs from the constructor right after InitializeComponent, so the skin values set here
        /// replace the designer's grid colors and header sizing.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on controls, so reflection is used to switch it on for
            // the grid and the header panel to reduce flicker while repainting.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_head, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_openorder_his");            
            SetGridViewStytle();
        }
        void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Turns off the automatic column header height set in the designer.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        /// <summary>
        /// For a column named OpenOrder_charge, colors numeric cells: below zero green, above zero
        /// red, zero black, in both normal and selected state; text that does not parse as a
        /// decimal keeps the default colors.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    decimal pl = 0;
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out pl))
                    {
                        if (pl < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if(pl>0)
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
        /// <summary>
        /// The dates are checked first; on failure a dialog shows the reason and nothing is sent.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                string ErrorMsg = null;
                if (!ValideForm(out ErrorMsg))
                {
                    HSMessageBox.Instance().ShowDialog(ErrorMsg, "信息提示");
                    return;
                }
                HSMessageStruct request = new HSMessageStruct();
                // The id 18001 here must match the case in MsgResponse, or the reply is ignored.
                request.Sign = string.Format(GlobalInfo.g_MsgFormat, 18001, 1, GlobalInfo.g_iMsgQuantity);
                request.Sender = m_szIdentity;
                request.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> reqData = new Dictionary<string, object>();
                reqData.Add(MyKeys.Mall_Get_MoneyIn_req_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // The range is sent as full days: the start picker's day from 00:00:00 and the end
                // picker's day up to 23:59:59.
                reqData.Add(MyKeys.Mall_Get_MoneyIn_req_stdate,GetDateTime(dtp_begintime.Value,true).ToString("yyyy-MM-dd HH:mm:ss"));
                reqData.Add(MyKeys.Mall_Get_MoneyIn_req_eddate, GetDateTime(dtp_endtime.Value, false).ToString("yyyy-MM-dd HH:mm:ss"));
                // The status filter is sent only when the combo box is bound and has a selection.
                if (cbb_status.SelectedValue != null)
                {
                    reqData.Add(MyKeys.Mall_Get_MoneyIn_req_status, cbb_status.SelectedValue.ToString());
                }
                request.Content = reqData;
                m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);
                // Locking comes after Notify, so if sending throws, the catch logs it and the
                // controls stay usable.
                SetControlEnable(false);
                // Clears the old reply and shows the empty template table while waiting for the
                // answer.
                this.DataTable = null;
                view_main.DataSource = m_dtViewTable;
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Exports what the grid currently shows; a grid with no rows produces no dialog.
        /// </summary>
        private void b_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataTable dtExport = view_main.DataSource as DataTable;
                if (dtExport != null && dtExport.Rows.Count > 0)
                {
                    using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                    {
                        saveFileDialog.Filter = "excel file|*.xls";
                        saveFileDialog.FilterIndex = 0;
                        if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string savePath = saveFileDialog.FileName;
                            // The button is disabled and greyed until ExportToExcel_End runs on
                            // the UI thread.
                            b_save.Enabled = false;
                            b_save.BackColor = Color.Silver;
                            //导出
                            del_ExportToExcle export = new del_ExportToExcle(ExportToExcel);
                            m_szSearchTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // The export gets its own copy of the table, so rebinding the grid
                            // during a new search cannot change the data being written; the
                            // delegate is passed as state so the callback can call EndInvoke on
                            // it.
                            export.BeginInvoke(savePath, m_szSearchTime, dtExport.Copy(), new AsyncCallback(ExportToExcel_CallBack), export);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on a pool thread. The header map lists amount, status text and time under their
        /// display names, leaving out the hidden numeric status. Any exception is logged and
        /// reported as false.
        /// </summary>
        private bool ExportToExcel(string filepath, string time, DataTable data)
        {
            bool retF = false;
            try
            {
                //整理表头信息
                Dictionary<string, string> colInfoDir = new Dictionary<string, string>();
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_money, "金额");
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_statusstr, "状态");
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_time, "充值时间");
                retF = HSSaveToExcel.Instance().SaveToExcel_EX(filepath, time, data, colInfoDir);
            }
            catch (System.Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return retF;
        }
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        /// <summary>
        /// Runs on the pool thread when the export finishes. EndInvoke collects the result;
        /// BeginInvoke then moves the button reset and message to the UI thread. If the form's
        /// handle is gone, BeginInvoke throws and the error is only logged.
        /// </summary>
        private void ExportToExcel_CallBack(IAsyncResult async)
        {
            del_ExportToExcle del = (del_ExportToExcle)async.AsyncState;
            bool ret = del.EndInvoke(async);
            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_End), new object[] { ret });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        public delegate void del_ExportToExcle_Complete(bool result);
        /// <summary>
        /// Restores the button and reports the outcome; a false result shows a message that names
        /// Excel as the probable cause.
        /// </summary>
        private void ExportToExcel_End(bool result)
        {
            b_save.Enabled = true;
            b_save.BackColor = Color.WhiteSmoke;
            if (result)
            {
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("导出成功!");
            }
            else
            {
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("导出失败,请确认电脑是否已安装Microsoft Office Excel软件!");
            }
        }
        /// <summary>
        /// Passing false locks the header and grid and shows the spinning circle, which fills the
        /// same panel and lies above the grid. Passing true reverses this. In both cases focus
        /// returns to the grid.
        /// </summary>
        void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            view_main.Select();
        }
        /// <summary>
        /// Draws the layout icon in the top-left header cell; with the designer's 40-pixel row
        /// header width it lands at x = 40 / 2 - 9 = 11, y = 3.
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

        /// <summary>
        /// Same flow as the Excel export, but it writes through SaveToExcel_CSV and finishes in
        /// ExportToExcel_CSV_End.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtExport = view_main.DataSource as DataTable;
                if (dtExport != null && dtExport.Rows.Count > 0)
                {
                    using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                    {
                        saveFileDialog.Filter = "csv file|*.csv";
                        saveFileDialog.FilterIndex = 0;
                        if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string savePath = saveFileDialog.FileName;
                            b_save.Enabled = false;
                            b_save.BackColor = Color.Silver;
                            //导出CSV
                            del_ExportToExcle export = new del_ExportToExcle(ExportToExcel_CSV);
                            m_szSearchTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            export.BeginInvoke(savePath,m_szSearchTime, dtExport.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), export);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Same header map as the Excel export, so the CSV has the same three columns; exceptions
        /// are logged and returned as false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool retF = false;
            try
            {
                //整理表头信息
                Dictionary<string, string> colInfoDir = new Dictionary<string, string>();
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_money, "金额");
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_statusstr, "状态");
                colInfoDir.Add(MyKeys.Mall_Get_MoneyIn_resp_time, "充值时间");
                retF = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, colInfoDir);
            }
            catch (System.Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return retF;
        }
        /// <summary>
        /// Collects the CSV result on the pool thread and hands it to the UI thread, as the Excel
        /// callback does.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle del = (del_ExportToExcle)async.AsyncState;
            bool ret = del.EndInvoke(async);
            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { ret });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Re-enables and recolors b_save and reports whether the CSV file was written.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save.Enabled = true;
            b_save.BackColor = Color.WhiteSmoke;
            if (result)
            {
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("导出成功!");
            }
            else
            {
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("导出CSV文件失败!");
            }
        }
        /// <summary>
        /// A right-click on a row that is not already selected selects only that row, so actions
        /// that follow apply to the clicked row. When exactly one row is selected, the current cell
        /// also moves to the clicked cell.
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
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Last query reply; it is set to null when a search starts and set again in MsgResponse.
        /// </summary>
        DataTable m_dtDataTable;
        /// <summary>
        /// Never returns null: when the stored table is null or has no columns, it is replaced by a
        /// new empty table with the amount, status and time columns. The status text column is not
        /// in this table; InitViewData derives it.
        /// </summary>
        DataTable DataTable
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
                    m_dtDataTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_money);
                    m_dtDataTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_status);
                    m_dtDataTable.Columns.Add(MyKeys.Mall_Get_MoneyIn_resp_time);
                    return m_dtDataTable;
                }
            }
            set
            {
                m_dtDataTable = value;
            }
        }
    }
}
