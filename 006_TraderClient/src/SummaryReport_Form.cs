/*
 * Shows a settlement report for a chosen date range, with one read-only grid per entry of
 * m_arrSections, each on its own tab. Load connects a message client and builds the grids, and
 * each column is bound by the same key that ShowReport later uses for its DataTable columns. A
 * search checks the range, sends one Today_Push request, clears the grids and shows the spinner.
 * The reply comes back through Message_MessageReceived and is marshalled by BeginInvoke to
 * MsgResponse. MsgResponse re-enables the header and either shows the server's error or fills the
 * grids through ShowReport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    /// <summary>
    /// 汇总报表: the settlement report of a date range, one tab per section of the reply
    /// (funds, limit, open, hold and close orders).
    /// </summary>
    public partial class SummaryReport_Form : Form, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// Owned by this form: it is disposed when the form closes, or earlier if Load throws.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set once in Load; the same string is both the client's Identity and the Sender of every
        /// request.
        /// </summary>
        private string m_szIdentity = string.Empty;

        // section: table name, tab text, then pairs of column key and header
        private static readonly string[][] m_arrSections = new string[][] {
            new string[] { MyKeys.SummaryReport_Record_funds, "资金",
                MyKeys.TraderFunds_tradedate, "结算日期", MyKeys.TraderFunds_yesbalance, "期初资产", MyKeys.TraderFunds_amountin, "入金总计",
                MyKeys.TraderFunds_amountout, "出金总计", MyKeys.TraderFunds_closepl, "调期盈亏", MyKeys.TraderFunds_reckonpl, "结算盈亏",
                MyKeys.TraderFunds_charge, "手续费", MyKeys.TraderFunds_deferred, "调期费", MyKeys.TraderFunds_umg, "占用履约资金",
                MyKeys.TraderFunds_fzmg, "冻结履约资金", MyKeys.TraderFunds_fmg, "可用履约资金", MyKeys.TraderFunds_todayblance, "期末资产" },
            new string[] { MyKeys.SummaryReport_Record_limitorder, "委托",
                MyKeys.LimitOrder_tradedate, "结算日期", MyKeys.LimitOrder_ordernumber, "委托单号", MyKeys.LimitOrder_othername, "商品名称",
                MyKeys.LimitOrder_ocflag, "委托类型", MyKeys.LimitOrder_bsflag, "买/卖", MyKeys.LimitOrder_orderqty, "委托数量",
                MyKeys.LimitOrder_tradeqty, "成交数量", MyKeys.LimitOrder_orderprice, "委托价", MyKeys.LimitOrder_tradeprice, "成交均价",
                MyKeys.LimitOrder_orderstatus, "委托单状态", MyKeys.LimitOrder_ordertime, "委托时间", MyKeys.LimitOrder_orderoperator, "操作人" },
            new string[] { MyKeys.SummaryReport_Record_openorder, "订立",
                MyKeys.OpenOrder_tradedate, "结算日期", MyKeys.OpenOrder_openordernumber, "订立单号", MyKeys.OpenOrder_othername, "商品名称",
                MyKeys.OpenOrder_bsflag, "买/卖", MyKeys.OpenOrder_qty, "订立数量", MyKeys.OpenOrder_openprice, "订立价",
                MyKeys.OpenOrder_charge, "手续费", MyKeys.OpenOrder_opentime, "订立时间", MyKeys.OpenOrder_orderoperator, "操作人" },
            new string[] { MyKeys.SummaryReport_Record_holdorder, "持货",
                MyKeys.HoldOrder_tradedate, "结算日期", MyKeys.HoldOrder_holdordernumber, "持货单号", MyKeys.HoldOrder_othername, "商品名称",
                MyKeys.HoldOrder_bsflag, "买/卖", MyKeys.HoldOrder_qty, "持货数量", MyKeys.HoldOrder_openprice, "订立价",
                MyKeys.HoldOrder_holdprice, "持货价", MyKeys.HoldOrder_reckonprice, "结算价", MyKeys.HoldOrder_reckonpl, "结算盈亏",
                MyKeys.HoldOrder_opentime, "持货时间", MyKeys.HoldOrder_orderoperator, "操作人" },
            new string[] { MyKeys.SummaryReport_Record_closeorder, "调期",
                MyKeys.CloseOrder_tradedate, "结算日期", MyKeys.CloseOrder_closeordernumber, "调期单号", MyKeys.CloseOrder_holdordernumber, "持货单号",
                MyKeys.CloseOrder_othername, "商品名称", MyKeys.CloseOrder_bsflag, "买/卖", MyKeys.CloseOrder_qty, "调期数量",
                MyKeys.CloseOrder_openprice, "订立价", MyKeys.CloseOrder_holdprice, "持货价", MyKeys.CloseOrder_closeprice, "调期价",
                MyKeys.CloseOrder_closepl, "调期盈亏", MyKeys.CloseOrder_charge, "手续费", MyKeys.CloseOrder_deferred, "调期费",
                MyKeys.CloseOrder_closetime, "调期时间", MyKeys.CloseOrder_orderoperator, "操作人" } };

        public SummaryReport_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void SummaryReport_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void SummaryReport_Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape reaches this handler while a child control has focus because KeyPreview is
            // set in the designer.
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void SummaryReport_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed, and live windows have
                // distinct handles, so two open report forms get different identities.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                // The handler is attached before Connect, and the grids are built after it.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers start on yesterday, so the first search covers a single day.
                this.dtp_begintime.Value = DateTime.Now.AddDays(-1);
                this.dtp_endtime.Value = DateTime.Now.AddDays(-1);
                // Tabs are added in array order, so the first section's tab is selected by
                // default.
                foreach (string[] section in m_arrSections)
                {
                    DataGridView view = new DataGridView();
                    // The grid is named after its section's table name; ShowReport finds it again
                    // by this name, so table names must stay distinct across sections.
                    view.Name = section[0];
                    view.Dock = DockStyle.Fill;
                    view.ReadOnly = true;
                    view.AllowUserToAddRows = false;
                    view.AllowUserToDeleteRows = false;
                    view.AllowUserToResizeRows = false;
                    view.RowHeadersVisible = false;
                    view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    view.BorderStyle = BorderStyle.None;
                    view.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
                    view.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
                    view.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
                    view.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
                    view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    // Keys and headers alternate from index 2. The funds entry holds 12 pairs
                    // (length 26), so i runs 2, 4, …, 24, and section[i + 1] is always the header.
                    for (int i = 2; i < section.Length; i += 2)
                    {
                        view.Columns.Add(section[i], section[i + 1]);
                        // Binds the column to the DataTable column that ShowReport creates under
                        // the same key.
                        view.Columns[section[i]].DataPropertyName = section[i];
                    }
                    // With auto generation off, binding a table adds no columns beyond those
                    // declared here.
                    view.AutoGenerateColumns = false;
                    TabPage page = new TabPage(section[1]);
                    page.Controls.Add(view);
                    tc_main.TabPages.Add(page);
                }
            }
            catch (Exception ex)
            {
                // Tabs added before the failure stay on the form; the exception is only logged.
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Comparing .Date ignores the time of day that DateTime.Now left in the pickers.
                if (this.dtp_begintime.Value.Date > this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Up to 8 calendar days are allowed: begin on day 1 and end on day 8 passes (1 + 7
                // is not below 8), while an end on day 9 is rejected.
                if (this.dtp_begintime.Value.Date.AddDays(7) < this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                HSMessageStruct sendmessage = new HSMessageStruct();
                // MsgResponse recognises the reply by this same Today_Push id.
                sendmessage.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageID.Today_Push, 1, GlobalInfo.g_iMsgQuantity);
                sendmessage.Sender = m_szIdentity;
                sendmessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.SummaryReport_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.SummaryReport_req_begintime, this.dtp_begintime.Value.ToString("yyyy-MM-dd"));
                // The begin date is sent as picked, but the end is sent as the day after the
                // picked end date, both in yyyy-MM-dd.
                content.Add(MyKeys.SummaryReport_req_endtime, this.dtp_endtime.Value.AddDays(1).ToString("yyyy-MM-dd"));
                sendmessage.Content = content;
                m_oMessageClient.Notify(sendmessage.Receiver, sendmessage.oMessageDocument);
                // Locks the header and swaps the tabs for the spinner; only MsgResponse turns them
                // back.
                SetControlEnable(false);
                // An empty DataSet gives every grid an empty table with its columns, clearing the
                // previous result while the request is pending.
                ShowReport(new DataSet());
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// true enables the header, shows the tabs and stops the spinner; false does the reverse.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            tc_main.Visible = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
        }

        /// <summary>
        /// Binds each section to its grid; a section missing from the reply shows no rows. Flag
        /// codes are shown by name.
        /// </summary>
        private void ShowReport(DataSet ds)
        {
            foreach (string[] section in m_arrSections)
            {
                // Searches nested controls for the grid that Load named after the section; the
                // lookup indexes the first match.
                DataGridView view = tc_main.Controls.Find(section[0], true)[0] as DataGridView;
                DataTable dt = new DataTable();
                // Each section gets a fresh table whose columns are exactly the section's keys, in
                // array order.
                for (int i = 2; i < section.Length; i += 2) dt.Columns.Add(section[i]);
                if (ds.Tables.Contains(section[0]))
                {
                    foreach (DataRow row in ds.Tables[section[0]].Rows)
                    {
                        DataRow dr = dt.NewRow();
                        foreach (DataColumn col in dt.Columns)
                        {
                            // Only columns present on both sides are copied: extra columns in the
                            // reply are dropped, and missing ones stay DBNull.
                            if (row.Table.Columns.Contains(col.ColumnName)) dr[col] = row[col.ColumnName];
                        }
                        // Buy/sell mapping applies to any section that has a column under the
                        // LimitOrder_bsflag key, not only the limit-order section.
                        if (dt.Columns.Contains(MyKeys.LimitOrder_bsflag)) dr[MyKeys.LimitOrder_bsflag] = FlagName(GlobalInfo.dir_BSType, dr[MyKeys.LimitOrder_bsflag]);
                        // Order type and order status are mapped only for the limit-order section.
                        if (section[0] == MyKeys.SummaryReport_Record_limitorder)
                        {
                            dr[MyKeys.LimitOrder_ocflag] = FlagName(GlobalInfo.dir_OpenCloseType, dr[MyKeys.LimitOrder_ocflag]);
                            dr[MyKeys.LimitOrder_orderstatus] = FlagName(GlobalInfo.dir_LimitOrderStatus, dr[MyKeys.LimitOrder_orderstatus]);
                        }
                        dt.Rows.Add(dr);
                    }
                }
                // The new table replaces the previous binding, so nothing from an earlier search
                // is kept.
                view.DataSource = dt;
                view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        /// <summary>
        /// Maps a code to its name: the value's string form is parsed as an int and looked up in
        /// dir. For example, "1" with key 1 present returns that key's name, while an empty cell
        /// (Convert.ToString of DBNull gives "") or an unknown code is returned unchanged.
        /// </summary>
        private static object FlagName(Dictionary<int, string> dir, object value)
        {
            int iValue = 0;
            if (int.TryParse(Convert.ToString(value), out iValue) && dir.ContainsKey(iValue)) return dir[iValue];
            return value;
        }

        #region 消息
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The as cast yields null for any other Annex type; a null msg then throws at
                // MsgId inside MsgResponse, and that catch logs it.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                // BeginInvoke queues MsgResponse on the form's thread and needs a window handle,
                // so messages that arrive without one are dropped.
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
                // Replies with any other id are ignored, and the form stays locked.
                if (msg.MsgId == (int)enMessageID.Today_Push)
                {
                    // The form is unlocked before any message box, so it is usable again even when
                    // the reply is an error.
                    SetControlEnable(true);
                    // The content is either an ErrMsg (shown as an error) or a DataSet (shown as
                    // the report); any other content leaves the grids empty from the clear done at
                    // search time.
                    ErrMsg entity = msg.Content as ErrMsg;
                    if (entity != null)
                    {
                        MessageBoxEx.Show(this, entity.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (msg.Content is DataSet)
                    {
                        ShowReport((DataSet)msg.Content);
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
            // Double-buffered painting for the form itself.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }
        #endregion
    }
}
