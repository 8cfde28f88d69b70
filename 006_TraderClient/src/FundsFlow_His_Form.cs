/*
 * Shows a trader's historical funds-flow records for a chosen date range in a grid, and exports
 * them to CSV. On load the form connects its own message client, sets both date pickers to
 * yesterday and builds the empty grid layout. A search checks the range, sends a request through
 * the client, and locks the header while a loading circle runs. The reply comes in on the client's
 * event, is passed to the UI thread by BeginInvoke, and MsgResponse then unlocks the controls and
 * either turns the returned table into display rows or shows an error. Export hands a copy of the
 * bound table to a delegate run off the UI thread, and its callback returns to the UI thread to
 * re-enable the button and report the result.
 */
using GarriRel.message;
using GarriRel.tool;
using GarriRel.library;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class FundsFlow_His_Form : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Each form instance has its own client. Load gives it an identity and connects it, and it
        /// is disposed on closing or when Load fails.
        /// </summary>
        GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        /// <summary>
        /// Filled in Load and sent as the Sender of every request, so the reply can be routed back
        /// to this form instance.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// SetFormStyle must come after InitializeComponent because it reaches into view_main and
        /// p_head through reflection and skin settings.
        /// </summary>
        public FundsFlow_His_Form()
        {
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }
        /// <summary>
        /// Disposing the client here stops further replies from arriving for a form that is going
        /// away.
        /// </summary>
        private void FundsFlow_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        private void FundsFlow_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Adding the window handle to the identity gives each open window of this form a
                // different identity.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, and it only posts work to the UI thread.
                m_oMessageClient.MessageReceived += new System.EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);



                // Both pickers start on the same day, one day back, which passes both range checks
                // in b_search_Click.
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();
            }
            catch (Exception ex)
            {
                // A failure during load is logged and not rethrown, so the form still opens, but
                // without a usable message client.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        //GridView初始化
        private void InitView()
        {
            try
            {
                // This table defines the display columns. Only fwid is typed (Int64); every other
                // column defaults to string, so amount and balance hold preformatted text.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_did);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_tradedate);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_fwid, typeof(Int64));
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_fwtype);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_amount);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_balance);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_rnno);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_ortime);
                m_dtViewTable.Columns.Add(TraderClient.MyKeys.FundsFlow_desc);


                // The table is bound first so the grid auto-generates one column per table column,
                // named after it. The lookups by key below depend on those generated columns.
                view_main.DataSource = m_dtViewTable;


                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].HeaderText = "结算日期";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].HeaderText = "流水号";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwtype].HeaderText = "流水类型";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_amount].HeaderText = "变动资金";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_balance].HeaderText = "变后资金";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_rnno].HeaderText = "关联单号";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_ortime].HeaderText = "流水时间";
                view_main.Columns[TraderClient.MyKeys.FundsFlow_desc].HeaderText = "备注";



                // Most columns size to the cells on screen, with a minimum width so short values
                // still leave a readable column.
                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].MinimumWidth = 100;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].MinimumWidth = 100;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].MinimumWidth = 120;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwtype].MinimumWidth = 120;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_amount].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_amount].MinimumWidth = 120;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_balance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_balance].MinimumWidth = 120;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_rnno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_rnno].MinimumWidth = 120;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_ortime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_ortime].MinimumWidth = 140;

                // The description column takes all leftover width, so the grid fills the panel.
                view_main.Columns[TraderClient.MyKeys.FundsFlow_desc].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_desc].MinimumWidth = 140;

                // The did value stays in the data but is hidden from the user.
                view_main.Columns[TraderClient.MyKeys.FundsFlow_did].Visible = false;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_did].Tag = 0;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].Tag = 0;
                // With Programmatic mode, clicking a header does not sort by itself.
                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwtype].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_amount].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_balance].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_rnno].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_ortime].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_desc].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

                // Text and id columns are centred; the two money columns below are right-aligned
                // so their digits line up.
                view_main.Columns[TraderClient.MyKeys.FundsFlow_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_fwtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_rnno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_ortime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[TraderClient.MyKeys.FundsFlow_amount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[TraderClient.MyKeys.FundsFlow_balance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // The selector is attached to the grid and is not kept in a field.
                GarriRel.tool.HSDataGridViewColumnSelector gridcolumnselector = new GarriRel.tool.HSDataGridViewColumnSelector(view_main);
                // Turning auto-generation off after setup means the later DataSource swaps, in
                // InitViewData and in the search reset, reuse the columns configured above instead
                // of rebuilding them.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        //GridView数据初始化
        private void InitViewData()
        {
            // Copies every row of DataTable_Source into a new table with the display schema,
            // formatting money and mapping type codes to names, then binds that table.
            try
            {
                // The always-true filter returns all rows as an array. An empty reply gives zero
                // rows, and the grid is then bound to an empty table.
                DataRow[] dr_list = DataTable_Source.Select("1=1");
                if (dr_list != null)
                {
                    // Copy followed by Clear gives the display columns with no rows, and leaves
                    // m_dtViewTable untouched as the empty placeholder used by searches.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach (DataRow d_row in dr_list)
                    {
                        DataRow item = dt.NewRow();

                        item[TraderClient.MyKeys.FundsFlow_tradedate] = d_row[TraderClient.MyKeys.FundsFlow_tradedate];
                        item[TraderClient.MyKeys.FundsFlow_did] = d_row[TraderClient.MyKeys.FundsFlow_did];
                        item[TraderClient.MyKeys.FundsFlow_fwid] = d_row[TraderClient.MyKeys.FundsFlow_fwid];
                        // Amounts are turned into "n2" text, for example 1234.5 becomes "1,234.50"
                        // with the current culture's separators. A DBNull or non-numeric value
                        // throws here; the catch logs it and the grid is not rebound.
                        item[TraderClient.MyKeys.FundsFlow_amount] = Convert.ToDecimal(d_row[TraderClient.MyKeys.FundsFlow_amount]).ToString("n2");
                        item[TraderClient.MyKeys.FundsFlow_balance] = Convert.ToDecimal(d_row[TraderClient.MyKeys.FundsFlow_balance]).ToString("n2");
                        item[TraderClient.MyKeys.FundsFlow_rnno] = d_row[TraderClient.MyKeys.FundsFlow_rnno];
                        item[TraderClient.MyKeys.FundsFlow_desc] = d_row[TraderClient.MyKeys.FundsFlow_desc];
                        item[TraderClient.MyKeys.FundsFlow_ortime] = d_row[TraderClient.MyKeys.FundsFlow_ortime];

                        // If TryParse fails it sets fwtype to 0, overwriting the -1. For example,
                        // "3" becomes 3 and shows the dictionary name if 3 is a key, otherwise the
                        // raw text "3".
                        int fwtype = -1;
                        Int32.TryParse(d_row[TraderClient.MyKeys.FundsFlow_fwtype].ToString(), out fwtype);
                        if (GlobalInfo.dir_FundsFlowType.ContainsKey(fwtype))
                        {
                            item[TraderClient.MyKeys.FundsFlow_fwtype] = GlobalInfo.dir_FundsFlowType[fwtype];
                        }
                        else
                        {
                            item[TraderClient.MyKeys.FundsFlow_fwtype] = d_row[TraderClient.MyKeys.FundsFlow_fwtype].ToString();
                        }
                        dt.Rows.Add(item);
                    }
                    // Replacing the DataSource keeps the configured columns because
                    // AutoGenerateColumns was set to false in InitView.
                    view_main.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// On a right-click over a column header or the top-left corner, the grid's context menu is
        /// removed. Other right-clicks leave it as it is.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo info = view_main.HitTest(e.X, e.Y);
                    if (info.Type == DataGridViewHitTestType.ColumnHeader || info.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Draws a row number counted from 1 into the row header: RowIndex 0 shows "1". The text
        /// sits 10 px right and 5 px down from the row's corner, in the header font.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush headertextbrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int i = 0;
                    i = e.RowIndex + 1;
                    string rowIdx = i.ToString();
                    e.Graphics.DrawString(rowIdx,
                    view_main.ColumnHeadersDefaultCellStyle.Font,
                    headertextbrush,
                    e.RowBounds.Location.X + 10,
                    e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }
        #region IMessageDeal 接口实现

        #region 多语言设置
        /// <summary>
        /// Empty; the constructor still calls it.
        /// </summary>
        public void SetLanguage()
        {

        }
        #endregion

        #region 窗口样式设置
        public void SetFormStyle()
        {
            // Double buffering is turned on for the form through SetStyle. For the grid and the
            // panel, the non-public DoubleBuffered property is set through reflection because it
            // is protected.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);//解决闪烁问题
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);//解决闪烁问题
            p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_head, true, null);//解决闪烁问题

            // The form icon is looked up by key in the shared picture store.
            Icon = Program.g_Picture.GetIcon("fico_fundsflow_his");

            SetGridViewStytle();
        }
        private void SetGridViewStytle()
        {
            // Global skin colours and font override the colours set in the designer.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Header height is fixed here, which replaces the designer's AutoSize setting.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion
        #region 消息请求部分 接口实现

        /// <summary>
        /// May be raised off the UI thread. The message is passed to MsgResponse with BeginInvoke
        /// only while the window handle exists; otherwise it is dropped. If Annex is not an
        /// HSMessageStruct, null is passed, and MsgResponse's catch logs the resulting exception.
        /// </summary>
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                HSMessageStruct ret = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse Msg_Response = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(Msg_Response, ret);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// Handles only id 11020, the same id put into the Sign in b_search_Click. Every other id
        /// is ignored.
        /// </summary>
        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 11020:
                        {
                            // Controls are unlocked before branching, so both the success path and
                            // the error path end the loading state.
                            SetControlEnable(true);
                            if (msg.MsgType == GarriRel.library.enHSMessageType.News)
                            {
                                // If Content is not a DataTable this stores null, and the
                                // DataTable_Source getter then supplies an empty table, so the
                                // grid ends up with no rows.
                                DataTable_Source = msg.Content as DataTable;

                                InitViewData();
                            }
                            else
                            {
                                // This generic text is shown when the reply carries no ErrMsg.
                                string strerr = "查询失败,未知异常!";
                                ErrMsg ermsg = msg.Content as ErrMsg;
                                if (ermsg != null) strerr = ermsg.FormatErrMessage;

                                MessageBoxEx.Show(this, strerr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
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
        #endregion

        /// <summary>
        /// Colours the amount cell by sign. Its text is "n2" formatted, and Decimal.TryParse
        /// accepts group separators, so "-1,234.50" shows green, positive values red and zero
        /// black. Header cells (index -1) are skipped.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(TraderClient.MyKeys.FundsFlow_amount))
                {
                    Decimal profit = 0;

                    if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out profit))
                    {
                        if (profit < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (profit > 0)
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
        /// Checks the range, sends one request for the logged-in trader and puts the form into its
        /// loading state until MsgResponse runs.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Begin day D and end day D+7 passes (D+7 is not less than D+7), so up to eight
                // calendar days are allowed; end day D+8 is refused.
                if (dtp_begintime.Value.Date.AddDays(7) < dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                HSMessageStruct msg = new HSMessageStruct();
                // The Sign carries message id 11020, which MsgResponse matches when the reply
                // arrives.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11020, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                DateTime begintime = dtp_begintime.Value;
                // The end date sent is the day after the picked end day. Begin day D and end day D
                // gives "D" to "D+1"; only the yyyy-MM-dd part of each value is sent.
                DateTime endtime = dtp_endtime.Value.AddDays(1);

                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(TraderClient.MyKeys.FundsFlow_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(TraderClient.MyKeys.FundsFlow_req_begintime, begintime.ToString("yyyy-MM-dd"));
                content.Add(TraderClient.MyKeys.FundsFlow_req_endtime, endtime.ToString("yyyy-MM-dd"));

                msg.Content = content;

                // Notify only sends; results come back later through Message_MessageReceived.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);


                // The old data is cleared and the grid is bound to the empty view table while the
                // reply is pending.
                SetControlEnable(false);
                DataTable_Source = null;

                view_main.DataSource = m_dtViewTable;

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Toggles between idle and loading. The circle and the grid both fill p_main, and the
        /// circle was added first, so it sits on top of the grid while it is visible.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;

            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;

            view_main.Enabled = flag;
            view_main.Select();
        }


        /// <summary>
        /// Draws the layout icon in the top-left header cell. With a RowHeadersWidth of 40, x = 40
        /// / 2 - 9 = 11.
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
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Exports whatever table is bound right now. An empty or unbound grid returns without any
        /// message.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dataTable = view_main.DataSource as DataTable;
                if (dataTable == null || dataTable.Rows.Count <= 0)
                {//导出数据为空
                    return;
                }
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "csv file|*.csv";
                    saveFileDialog.FilterIndex = 0;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string csv_filepath = saveFileDialog.FileName;
                        b_save_csv.Enabled = false;
                        b_save_csv.BackColor = Color.Silver;
                        del_ExportToExcle del = new del_ExportToExcle(ExportToExcel_CSV);
                        // The copy gives the background export a snapshot, so a new search can
                        // rebind the grid meanwhile. The delegate itself is passed as the state so
                        // the callback can call EndInvoke on it.
                        del.BeginInvoke(csv_filepath, m_szSearchTime, dataTable.Copy(), ExportToExcel_CSV_CallBack, del);

                    }
                    else
                    {
                        return;//用户取消保存
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private string m_szSearchTime = "";
        private Dictionary<int, string> m_dirSelDay = new System.Collections.Generic.Dictionary<int, string>();
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// These signatures match ExportToExcel_CSV and ExportToExcel_CSV_End, which are run
        /// through BeginInvoke.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Empty display table, reset in InitView and bound whenever a search starts.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Returns the stored reply table when it has columns. Otherwise it builds and stores an
        /// empty table with the same nine keys, so InitViewData can read every field by name even
        /// without a real reply.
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
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_tradedate);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_fwid);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_did);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_fwtype);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_amount);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_balance);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_rnno);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_desc);
                    m_dtDataTable.Columns.Add(TraderClient.MyKeys.FundsFlow_ortime);
                    return m_dtDataTable;
                }
            }
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// Runs off the UI thread. Maps each column key to its header title (did has no entry) and
        /// passes the map on. Returns false if anything throws.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {

                Dictionary<string, string> dir_headTitle = new Dictionary<string, string>();

                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_tradedate, "结算日期");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_fwid, "流水号");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_fwtype, "流水类型");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_amount, "变动资金");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_balance, "变后资金");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_rnno, "关联单号");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_ortime, "流水时间");
                dir_headTitle.Add(TraderClient.MyKeys.FundsFlow_desc, "备注");

                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dir_headTitle);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }
        /// <summary>
        /// Runs on the worker's thread. EndInvoke returns the export's bool. The result is sent to
        /// the UI thread only while the form still has a handle and is not disposed.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            try
            {
                del_ExportToExcle del = (del_ExportToExcle)(async.AsyncState);
                bool result = del.EndInvoke(async);
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), result);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread. Re-enables the export button that b_save_csv_Click disabled, then
        /// reports success or failure.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = Color.WhiteSmoke;
            if (result)
            {
                MessageBoxEx.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
