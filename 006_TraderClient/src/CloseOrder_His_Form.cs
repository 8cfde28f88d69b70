/*
 * Shows close orders between two picked dates, requested from a service over a message client and
 * filled in when the reply arrives. Load connects the client under a per-window identity, sets
 * both pickers to yesterday and binds an empty table built from m_arrColumns. A search checks the
 * range, sends the request, then disables the header and grid behind a loading circle. The reply
 * is marshalled to the UI thread, where MsgResponse re-enables the controls and either shows the
 * error or stores the raw table and rebuilds the display rows and totals. Export writes a copy of
 * the shown table to CSV on a pool thread and reports back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// 历史调期单: close orders of a date range (reply "crh"), with totals and CSV export.
    /// </summary>
    public partial class CloseOrder_His_Form : WeifenLuo.WinFormsUI.Docking.DockContent, IMessageDeal, IFormSetting
    {
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in Load and sent as the Sender of each request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Empty template with the grid's columns; InitViewData copies its schema, and a search
        /// rebinds it to blank the grid while waiting.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw reply table, read only through DataTable_Source.
        /// </summary>
        private DataTable m_dtDataTable = null;
        private string m_szSearchTime = "";

        // view column: key, header (null = hidden), minimum width, right aligned
        private static readonly object[][] m_arrColumns = new object[][] {
            new object[] { MyKeys.CloseOrder_contractid, null, 0, false },
            new object[] { MyKeys.CloseOrder_tradedate, "结算日期", 100, false },
            new object[] { MyKeys.CloseOrder_closeordernumber, "调期单号", 150, false },
            new object[] { MyKeys.CloseOrder_contractname, null, 0, false },
            new object[] { MyKeys.CloseOrder_othername, "商品名称", 140, false },
            new object[] { MyKeys.CloseOrder_bsflag, "买/卖", 60, false },
            new object[] { MyKeys.CloseOrder_qty, null, 0, true },
            new object[] { MyKeys.CloseOrder_unstandard_qty, "调期数量", 80, true },
            new object[] { MyKeys.CloseOrder_openprice, "订立价", 100, true },
            new object[] { MyKeys.CloseOrder_holdprice, "持货价", 100, true },
            new object[] { MyKeys.CloseOrder_closeprice, "调期价", 100, true },
            new object[] { MyKeys.CloseOrder_closepl, "调期盈亏", 100, true },
            new object[] { MyKeys.CloseOrder_charge, "手续费", 100, true },
            new object[] { MyKeys.CloseOrder_deferred, "调期费", 100, true },
            new object[] { MyKeys.CloseOrder_operatetype, "成交类型", 100, false },
            new object[] { MyKeys.CloseOrder_opentime, "订立时间", 140, false },
            new object[] { MyKeys.CloseOrder_closetime, "调期时间", 140, false },
            new object[] { MyKeys.CloseOrder_limitordernumber, "委托单号", 150, false },
            new object[] { MyKeys.CloseOrder_holdordernumber, "持货单号", 150, false },
            new object[] { MyKeys.CloseOrder_orderoperator, "操作人", 140, false },
            new object[] { MyKeys.CloseOrder_remark, "备注", 100, false } };

        /// <summary>
        /// Never returns null: a null or column-less table is swapped for an empty one, so
        /// InitViewData then yields no rows instead of throwing.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count == 0)
                {
                    m_dtDataTable = new DataTable();
                }
                return m_dtDataTable;
            }
            set { m_dtDataTable = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reaches view_main and p_head.
        /// </summary>
        public CloseOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void CloseOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void CloseOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist, and the handle keeps the
                // identity distinct between open copies of this form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                // The handler is attached before Connect, so messages delivered once connected
                // reach Message_MessageReceived.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers start on the previous day, giving a one-day range.
                this.dtp_begintime.Value = DateTime.Now.AddDays(-1);
                this.dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();
            }
            catch (Exception ex)
            {
                // On failure the client is disposed and the exception logged; the form stays open.
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                GlobalFunc.AddGridColumns(view_main, m_dtViewTable, m_arrColumns);
                view_main.Columns[MyKeys.CloseOrder_tradedate].Tag = 0;
                // The remark column takes up whatever width the other columns leave.
                view_main.Columns[MyKeys.CloseOrder_remark].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // The empty table is bound so the headers show before any search.
                view_main.DataSource = m_dtViewTable;
                HSDataGridViewColumnSelector rc = new HSDataGridViewColumnSelector(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A column missing from the reply gives "", and so does a DBNull cell, so later parses
        /// fall back to 0 and text cells stay blank.
        /// </summary>
        private static string GetText(DataRow row, string key)
        {
            return row.Table.Columns.Contains(key) ? row[key].ToString() : string.Empty;
        }

        private void InitViewData()
        {
            try
            {
                decimal qty = 0, pl = 0, charge = 0, deferred = 0;
                // Copy then Clear keeps the schema while m_dtViewTable itself stays empty for
                // reuse.
                DataTable dt = m_dtViewTable.Copy();
                dt.Rows.Clear();
                foreach (DataRow row in DataTable_Source.Select("1=1"))
                {
                    DataRow dr = dt.NewRow();
                    // These columns are copied as text with no conversion.
                    foreach (string key in new string[] { MyKeys.CloseOrder_contractid, MyKeys.CloseOrder_tradedate, MyKeys.CloseOrder_closeordernumber, MyKeys.CloseOrder_limitordernumber, MyKeys.CloseOrder_holdordernumber, MyKeys.CloseOrder_othername, MyKeys.CloseOrder_opentime, MyKeys.CloseOrder_closetime, MyKeys.CloseOrder_orderoperator, MyKeys.CloseOrder_remark })
                    {
                        dr[key] = GetText(row, key);
                    }
                    decimal dValue = 0;
                    // An unparsable amount becomes 0 and adds nothing to the total; a value of
                    // -1234.5 displays as "-1,234.50" under "n2" in a culture using comma
                    // grouping, while the unrounded value goes into the sum.
                    decimal.TryParse(GetText(row, MyKeys.CloseOrder_closepl), out dValue);
                    dr[MyKeys.CloseOrder_closepl] = dValue.ToString("n2");
                    pl += dValue;
                    decimal.TryParse(GetText(row, MyKeys.CloseOrder_charge), out dValue);
                    dr[MyKeys.CloseOrder_charge] = dValue.ToString("n2");
                    charge += dValue;
                    decimal.TryParse(GetText(row, MyKeys.CloseOrder_deferred), out dValue);
                    dr[MyKeys.CloseOrder_deferred] = dValue.ToString("n2");
                    deferred += dValue;

                    int iOpt = 1;
                    // A failed parse leaves 0, which is looked up like any other code.
                    int.TryParse(GetText(row, MyKeys.CloseOrder_operatetype), out iOpt);
                    if (GlobalInfo.dir_OrderOperateType.ContainsKey(iOpt))
                    {
                        dr[MyKeys.CloseOrder_operatetype] = GlobalInfo.dir_OrderOperateType[iOpt];
                        // For code 6 the operator column is replaced by the dictionary text for
                        // code 5.
                        if (iOpt == 6) dr[MyKeys.CloseOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                    }
                    else
                    {
                        // An unknown code is shown as its number.
                        dr[MyKeys.CloseOrder_operatetype] = iOpt;
                    }
                    int iBS = 1;
                    int.TryParse(GetText(row, MyKeys.CloseOrder_bsflag), out iBS);
                    // The buy/sell text comes from dir_BSType when the code is known, else the
                    // number itself.
                    dr[MyKeys.CloseOrder_bsflag] = GlobalInfo.dir_BSType.ContainsKey(iBS) ? (object)GlobalInfo.dir_BSType[iBS] : iBS;

                    int iContractid = -1;
                    // An unparsable id becomes 0 before the lookup.
                    int.TryParse(GetText(row, MyKeys.CloseOrder_contractid), out iContractid);
                    ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(iContractid);
                    decimal dQty = 0;
                    decimal.TryParse(GetText(row, MyKeys.CloseOrder_qty), out dQty);
                    // The total adds the raw quantity of every row, whether or not its contract is
                    // found; rows of 5 and 3 give 8.
                    qty += dQty;
                    if (oContract != null)
                    {
                        dr[MyKeys.CloseOrder_contractname] = oContract.m_szName;
                        foreach (string key in new string[] { MyKeys.CloseOrder_openprice, MyKeys.CloseOrder_holdprice, MyKeys.CloseOrder_closeprice })
                        {
                            decimal.TryParse(GetText(row, key), out dValue);
                            // Prices use the contract's own formatting; unparsable ones are
                            // formatted from 0.
                            dr[key] = oContract.FormatPrice(dValue);
                        }
                        // A close price of 0 marks a settled delivery, as in CloseOrderForm.
                        if (GetText(row, MyKeys.CloseOrder_closeprice) == "0") dr[MyKeys.CloseOrder_remark] = "钱货两讫";
                        dr[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, oContract.FormatQty(dQty));
                        // The visible quantity column uses FormatUnStanardQty, while the hidden
                        // one goes through FormatQtyByBuyOrSell with the buy/sell flag.
                        dr[MyKeys.CloseOrder_unstandard_qty] = oContract.FormatUnStanardQty(dQty);
                    }
                    else
                    {
                        // Without a contract the name column shows the id, prices stay raw text,
                        // and both quantity columns get the same value.
                        dr[MyKeys.CloseOrder_contractname] = iContractid;
                        dr[MyKeys.CloseOrder_openprice] = GetText(row, MyKeys.CloseOrder_openprice);
                        dr[MyKeys.CloseOrder_holdprice] = GetText(row, MyKeys.CloseOrder_holdprice);
                        dr[MyKeys.CloseOrder_closeprice] = GetText(row, MyKeys.CloseOrder_closeprice);
                        dr[MyKeys.CloseOrder_qty] = dr[MyKeys.CloseOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, GetText(row, MyKeys.CloseOrder_qty));
                    }
                    dt.Rows.Add(dr);
                }
                // A new table is bound on each refresh, leaving the template untouched.
                this.view_main.DataSource = dt;
                // Totals use the default decimal ToString, so unlike the cells they have no
                // grouping or fixed two decimals.
                this.l_total_desc.Text = string.Format("汇总:  调期数量:{0},  调期盈亏:{1},  手续费:{2},  调期费:{3}", qty, pl, charge, deferred);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            view_main.Cursor = Cursors.Arrow;
            // A right-click on a column header or the top-left corner removes the grid's context
            // menu strip; other clicks leave it in place.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo HitTest = view_main.HitTest(e.X, e.Y);
                if (HitTest.Type == DataGridViewHitTestType.ColumnHeader || HitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                {
                    view_main.ContextMenuStrip = null;
                }
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Row numbers are 1-based and drawn 10 px right and 5 px down from the row's
                // top-left corner, in the header font.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal dpl = 0;
                // The cell holds the "n2" text, which decimal.TryParse still reads because its
                // default style allows thousands separators, so "-1,234.50" parses as negative.
                if (decimal.TryParse(Convert.ToString(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), out dpl))
                {
                    // Loss is green, profit red and zero black; the selection color is set too, so
                    // the color holds on a selected row.
                    e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = dpl < 0 ? Color.Green : (dpl > 0 ? Color.Red : Color.Black);
                }
            }
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            if (GlobalInfo.g_iconGridViewLayOut != null)
            {
                // With the designer's row header width of 40 the icon is drawn at x = 11, y = 3.
                e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
            }
        }

        #region 消息
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                // This runs on the client's thread, so the reply is queued to the UI thread; it is
                // dropped when the form has no handle.
                if (IsHandleCreated) BeginInvoke(new GlobalInfo.Del_MessageResponse(MsgResponse), new object[] { msg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only the close-order reply is handled; other message ids are ignored.
                if (msg.MsgId == (int)enMessageID.CloseOrderAllInfo_Push)
                {
                    // Controls are re-enabled before the content is checked, so both error and
                    // data replies end the loading state.
                    SetControlEnable(true);
                    ErrMsg entity = msg.Content as ErrMsg;
                    if (entity == null)
                    {
                        // Content that is neither ErrMsg nor DataTable becomes null here, which
                        // DataTable_Source turns into an empty table.
                        DataTable_Source = msg.Content as DataTable;
                        InitViewData();
                    }
                    else
                    {
                        MessageBoxEx.Show(this, entity.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property, so it is set through reflection.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_head, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");

            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // This replaces the designer's AutoSize header height mode.
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        #endregion

        #region 查询
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // The first check rejects a start after the end; the second allows start day D
                // with end day D+7 but rejects D+8.
                if (this.dtp_begintime.Value.Date > this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dtp_begintime.Value.Date.AddDays(7) < this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                HSMessageStruct sendmessage = new HSMessageStruct();
                sendmessage.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageID.CloseOrderAllInfo_Push, 1, GlobalInfo.g_iMsgQuantity);
                sendmessage.Sender = m_szIdentity;
                sendmessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.CloseOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.CloseOrder_req_begintime_his, this.dtp_begintime.Value.ToString("yyyy-MM-dd"));
                // The end sent is the day after the picked end date, and both dates go without a
                // time part.
                content.Add(MyKeys.CloseOrder_req_endtime_his, this.dtp_endtime.Value.AddDays(1).ToString("yyyy-MM-dd"));
                sendmessage.Content = content;
                m_oMessageClient.Notify(sendmessage.Receiver, sendmessage.oMessageDocument);

                SetControlEnable(false);
                // Clearing the source and rebinding the template blank the previous rows and
                // totals while the reply is awaited.
                DataTable_Source = null;
                this.view_main.DataSource = m_dtViewTable;
                this.l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// The loading circle is shown and spinning exactly while the header and grid are disabled.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            this.view_main.Enabled = flag;
            this.view_main.Select();
        }
        #endregion

        #region 导出
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        public delegate void del_ExportToExcle_Complete(bool result);

        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Export runs only when the grid shows at least one row.
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "csv file|*.csv";
                        sfd.FilterIndex = 0;
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            this.b_save_csv.Enabled = false;
                            this.b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle dg = new del_ExportToExcle(ExportToExcel_CSV);
                            // The delegate runs ExportToExcel_CSV on a thread pool thread; the
                            // table is copied so later rebinds do not touch the rows being
                            // written, and the delegate itself is passed as state so the callback
                            // can call EndInvoke.
                            dg.BeginInvoke(sfd.FileName, m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), dg);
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
        /// CSV titles are built from every column in m_arrColumns that has a header; any exception
        /// is logged and reported as false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {
                Dictionary<string, string> dirTitle = new Dictionary<string, string>();
                foreach (object[] col in m_arrColumns)
                {
                    if (col[1] != null) dirTitle.Add((string)col[0], (string)col[1]);
                }
                // The export keeps the signed standard quantity rather than the display column.
                dirTitle.Remove(MyKeys.CloseOrder_unstandard_qty);
                dirTitle.Add(MyKeys.CloseOrder_qty, "调期数量");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dirTitle);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle caller = (del_ExportToExcle)async.AsyncState;
            // EndInvoke gives the export result, after which the completion is queued back to the
            // UI thread.
            bool ret = caller.EndInvoke(async);
            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), ret);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ExportToExcel_CSV_End(bool result)
        {
            // The button is restored whichever way the export ended, and the result is reported in
            // a message box.
            this.b_save_csv.Enabled = true;
            this.b_save_csv.BackColor = Color.WhiteSmoke;
            if (result)
                MessageBoxEx.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBoxEx.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}
