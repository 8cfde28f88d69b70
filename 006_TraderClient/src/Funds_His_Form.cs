/*
 * Shows a trader's historical fund records for a chosen date range in a dockable grid, with a
 * totals line and CSV export. On load the form connects a message client. The search button checks
 * the date range, sends request 11015 and locks the controls. The reply arrives through
 * Message_MessageReceived and is passed to the UI thread as MsgResponse, which unlocks the
 * controls, stores the returned DataTable as DataTable_Source and calls InitViewData to rebuild
 * the grid from formatted copies of its rows. Export copies the bound table and writes it on a
 * background delegate, then reports back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel;
using GarriRel.message;
using GarriRel.tool;
using System.Reflection;
using GarriRel.library;
using WeifenLuo.WinFormsUI.Docking;

namespace TraderClient
{
    /**
     *@brief : 历史资金
    */
    public partial class Funds_His_Form : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Client for the request/reply messages. It is connected in Funds_His_Form_Load, sends
        /// search requests in b_search_Click, and is disposed when loading fails or the form
        /// closes.
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        /// <summary>
        /// Sender identity put on outgoing requests. Funds_His_Form_Load sets it before connecting,
        /// so replies addressed to this form can reach it.
        /// </summary>
        private string m_szIdentity = String.Empty;
        /// <summary>
        /// Empty table that fixes the grid's column set and display order. InitView builds it and
        /// InitViewData copies its schema for each refresh; b_search_Click rebinds it to clear the
        /// grid.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Backing field for DataTable_Source, which holds the raw rows from the last reply. When
        /// it is null or has no columns, the getter replaces it with a new empty table that has the
        /// fund columns, so reading the property never gives null.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// Passed as the time argument to the CSV writer on export.
        /// </summary>
        private string m_szSearchTime = "";

        //内部定义一个委托, 主要是异步处理 
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);

        /// <summary>
        /// Signature of ExportToExcel_CSV_End, used to marshal the export result back to the UI
        /// thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();
        #region 构造函数
        /// <summary>
        /// InitializeComponent has to run first, because SetFormStyle reaches into view_main and
        /// p_head, which only exist after it.
        /// </summary>
        public Funds_His_Form()
        {
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }

        /// <summary>
        /// Releases the message client so this form stops receiving replies once it closes.
        /// </summary>
        private void Funds_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        #endregion

        #region 窗体载入
        /// <summary>
        /// Connects to the message service and sets up the grid. Both date pickers default to the
        /// day before today.
        /// </summary>
        private void Funds_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created. Adding it to the identity
                // keeps two open instances of this form from sharing an address.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so no reply can arrive before a handler
                // is in place.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();

            }
            catch (Exception ex)
            {
                // On any failure the client is disposed and the form stays without a connection.
                // The exception is only logged.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 历史记录Grid控件初始化
        /// <summary>
        /// Builds m_dtViewTable and binds it to view_main. The bind is what generates the grid
        /// columns, and every lookup below finds a column by its data column name.
        /// </summary>
        private void InitView()
        {
            try
            {
                //设置显示源 
                m_dtViewTable = new DataTable();

                // Column order here is the on-screen order. It differs from the order in
                // DataTable_Source, so rows are copied field by field in InitViewData rather than
                // by position.
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_did);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_yesbalance);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_todayblance);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_credit);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_fmg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_umg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_fzmg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_freezecharge);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_charge);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_closepl);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_reckonpl);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_deferred);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_amountin);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_amountout);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_atlock);


                // AutoGenerateColumns is still on at this point, so this bind creates one grid
                // column per table column, named after the key.
                this.view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.TraderFunds_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.TraderFunds_fmg].HeaderText = "可用履约资金";
                view_main.Columns[MyKeys.TraderFunds_umg].HeaderText = "占用履约资金";
                view_main.Columns[MyKeys.TraderFunds_fzmg].HeaderText = "冻结履约资金";
                view_main.Columns[MyKeys.TraderFunds_freezecharge].HeaderText = "冻结手续费";
                view_main.Columns[MyKeys.TraderFunds_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.TraderFunds_closepl].HeaderText = "调期盈亏";
                view_main.Columns[MyKeys.TraderFunds_reckonpl].HeaderText = "结算盈亏";
                view_main.Columns[MyKeys.TraderFunds_deferred].HeaderText = "调期费";
                view_main.Columns[MyKeys.TraderFunds_yesbalance].HeaderText = "期初资产";
                view_main.Columns[MyKeys.TraderFunds_todayblance].HeaderText = "期末资产";
                view_main.Columns[MyKeys.TraderFunds_credit].HeaderText = "期末实际资产";
                view_main.Columns[MyKeys.TraderFunds_atlock].HeaderText = "在途资金";
                view_main.Columns[MyKeys.TraderFunds_amountin].HeaderText = "入金总计";
                view_main.Columns[MyKeys.TraderFunds_amountout].HeaderText = "出金总计";
                //设置显示源 

                this.view_main.Columns[MyKeys.TraderFunds_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                // Each data column sizes to its visible cells but never goes below 100 pixels.
                this.view_main.Columns[MyKeys.TraderFunds_tradedate].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_fmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_fmg].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_umg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_umg].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_fzmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_fzmg].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_freezecharge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_freezecharge].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_charge].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_closepl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_closepl].MinimumWidth = 100;


                this.view_main.Columns[MyKeys.TraderFunds_reckonpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_reckonpl].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_deferred].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_deferred].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_yesbalance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_yesbalance].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_todayblance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_todayblance].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_credit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_credit].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_amountin].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_amountin].MinimumWidth = 100;

                this.view_main.Columns[MyKeys.TraderFunds_amountout].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.TraderFunds_amountout].MinimumWidth = 100;

                //最后一列自适应
                this.view_main.Columns[MyKeys.TraderFunds_atlock].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Fill makes this last column take whatever width the others leave. It still keeps
                // the same 100 pixel minimum.
                this.view_main.Columns[MyKeys.TraderFunds_atlock].MinimumWidth = 100;


                //隐藏
                this.view_main.Columns[MyKeys.TraderFunds_did].Visible = false;
                // The id column stays in the table so it is carried through copies and exports,
                // but it is hidden from the user.
                this.view_main.Columns[MyKeys.TraderFunds_did].Tag = 0;

                this.view_main.Columns[MyKeys.TraderFunds_tradedate].Tag = 0;
                // With Programmatic mode a header click does not sort by itself. Sorting only
                // happens if code asks for it.
                this.view_main.Columns[MyKeys.TraderFunds_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;

                this.view_main.Columns[MyKeys.TraderFunds_fmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_umg].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_fzmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_freezecharge].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_closepl].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_reckonpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_deferred].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_yesbalance].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_todayblance].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_amountin].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_amountout].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_credit].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.TraderFunds_atlock].SortMode = DataGridViewColumnSortMode.Programmatic;

                // The date is centred and all amount columns are right-aligned, so numbers line up
                // by their last digit.
                this.view_main.Columns[MyKeys.TraderFunds_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.TraderFunds_fmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_umg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_fzmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_freezecharge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_closepl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_reckonpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_deferred].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_yesbalance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_todayblance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_amountin].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_amountout].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_credit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.TraderFunds_atlock].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // The selector is created with the grid as its argument.
                HSDataGridViewColumnSelector oHSDataGridViewColumnSelector = new HSDataGridViewColumnSelector(this.view_main);
                // Turned off only after the columns exist. Later DataSource swaps to tables with
                // the same column names then reuse these configured columns instead of
                // regenerating them.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 根据文本框的值重新刷新显示UI
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select("1=1") returns every row as an array, which is empty when there is no
                // data. Because the getter rebuilds an empty table when the source is null, the
                // grid is then rebound to an empty copy.
                DataRow[] dr = DataTable_Source.Select("1=1");
                if (dr != null)
                {
                    // Copying the view table gives the on-screen schema. Clearing it leaves a
                    // fresh empty table to fill, and m_dtViewTable itself is never changed.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();

                    // decimal.MinValue marks "not yet set", so only the first row's opening
                    // balance is captured below.
                    decimal last_settle_balance = decimal.MinValue;
                    decimal today_balance = 0;
                    decimal today_credit = 0;

                    decimal charge_total = 0;
                    decimal closepl_total = 0;
                    decimal reckonpl_total = 0;
                    decimal deferred_total = 0;
                    decimal amountin_total = 0;
                    decimal amountout_total = 0;
                    // Each source row becomes one display row whose amounts are stored as strings
                    // with two decimals and group separators. For example, 1234.5 becomes
                    // "1,234.50" under a culture that groups with commas.
                    foreach (DataRow tmp in dr)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow[MyKeys.TraderFunds_tradedate] = tmp[MyKeys.TraderFunds_tradedate];
                        newRow[MyKeys.TraderFunds_did] = tmp[MyKeys.TraderFunds_did];
                        // Convert.ToDecimal throws on text that is not a number. The whole refresh
                        // then stops in the catch and the grid keeps its previous source.
                        newRow[MyKeys.TraderFunds_fmg] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_fmg]).ToString("n2");
                        newRow[MyKeys.TraderFunds_umg] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_umg]).ToString("n2");
                        newRow[MyKeys.TraderFunds_fzmg] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_fzmg]).ToString("n2");
                        newRow[MyKeys.TraderFunds_freezecharge] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_freezecharge]).ToString("n2");
                        newRow[MyKeys.TraderFunds_charge] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_charge]).ToString("n2");
                        newRow[MyKeys.TraderFunds_closepl] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_closepl]).ToString("n2");
                        newRow[MyKeys.TraderFunds_reckonpl] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_reckonpl]).ToString("n2");
                        newRow[MyKeys.TraderFunds_deferred] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_deferred]).ToString("n2");
                        newRow[MyKeys.TraderFunds_amountin] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_amountin]).ToString("n2");
                        newRow[MyKeys.TraderFunds_amountout] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_amountout]).ToString("n2");
                        newRow[MyKeys.TraderFunds_atlock] = Convert.ToDecimal(tmp[MyKeys.TraderFunds_atlock]).ToString("n2");

                        today_balance = Convert.ToDecimal(tmp[MyKeys.TraderFunds_todayblance]);
                        newRow[MyKeys.TraderFunds_todayblance] = today_balance.ToString("n2");

                        decimal credit = Convert.ToDecimal(tmp[MyKeys.TraderFunds_credit]);
                        // The displayed credit column is the closing balance minus the raw credit
                        // value, not the credit itself. For example, a closing balance of 10000
                        // and a credit of 2000 show as "8,000.00".
                        today_credit = today_balance - credit;
                        newRow[MyKeys.TraderFunds_credit] = today_credit.ToString("n2");

                        decimal today_blance_tmp = Convert.ToDecimal(tmp[MyKeys.TraderFunds_yesbalance]);
                        newRow[MyKeys.TraderFunds_yesbalance] = today_blance_tmp.ToString("n2");
                        if (last_settle_balance == decimal.MinValue)
                        {
                            last_settle_balance = today_blance_tmp;
                        }

                        //手工合计
                        charge_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_charge]);
                        closepl_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_closepl]);
                        reckonpl_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_reckonpl]);
                        deferred_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_deferred]);
                        amountin_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_amountin]);
                        amountout_total += Convert.ToDecimal(tmp[MyKeys.TraderFunds_amountout]);

                        dt.Rows.Add(newRow);
                    }
                    // Binding the filled copy replaces the previous source. With
                    // AutoGenerateColumns off, the existing column setup stays in place.
                    this.view_main.DataSource = dt;


                    // The totals use the default decimal formatting without two-decimal rounding.
                    // For example, charges of 12.5 and 3.25 show as "15.75".
                    string total_desc = string.Format("汇总:  手续费:{0},  调期盈亏:{1}   结算盈亏:{2}   调期费:{3}   入金总计:{4}   出金总计:{5}",
                        charge_total, closepl_total, reckonpl_total, deferred_total, amountin_total, amountout_total);
                    l_total_desc.Text = total_desc;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// A right-click on a column header or on the top-left corner cell clears the grid's
        /// context menu. Clicks elsewhere leave it unchanged.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo info = this.view_main.HitTest(e.X, e.Y);
                    if (info.Type == DataGridViewHitTestType.ColumnHeader || info.Type == DataGridViewHitTestType.TopLeftHeader)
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
        #endregion

        #region view_main样式
        /// <summary>
        /// Writes a 1-based row number into each row header, so row index 0 shows "1". The text is
        /// drawn 10 pixels right and 5 pixels down from the row's top-left corner.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                //序号
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int i = 0;
                    i = e.RowIndex + 1;
                    string strText = i.ToString();
                    e.Graphics.DrawString(strText, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 窗体外观

        /**
       *@brief : 窗体语言设置
      */
        public void SetLanguage()
        {

        }
        /**
         *@brief : 设置窗体的显示风格皮肤
        */
        public void SetFormStyle()
        {
            // Sets double-buffered painting on the form itself to reduce flicker during repaints.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with NonPublic instance binding on the grid and the header panel.
            this.view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.view_main, true, null);
            this.p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.p_head, true, null);


            // Loads the form icon by key from the shared picture store, then applies the grid
            // skin.
            this.Icon = Program.g_Picture.GetIcon("fico_funds_his");
            SetGridViewStytle();
        }

        /**
        *@brief : 设置GridView的显示风格
        */
        private void SetGridViewStytle()
        {
            // Copies colours and the cell font from the shared skin settings, so this grid matches
            // the others.
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Replaces the designer's AutoSize header height with a fixed height the user cannot
            // resize.
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 监控消息
        /// <summary>
        /// Only hands the message to the UI thread through BeginInvoke, where MsgResponse does the
        /// work. If the window handle does not exist yet, the message is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The cast yields null when the annex is not an HSMessageStruct. MsgResponse then
                // fails on msg.MsgId, and its catch logs the exception.
                HSMessageStruct oMessage = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del_MessageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated == true)
                {
                    this.BeginInvoke(del_MessageResponse, oMessage);
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Message ids other than 11015 are ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int msgsign = msg.MsgId;
                switch (msgsign)
                {
                    case 11015://历史资金
                        {
                            // Controls are unlocked whether the query succeeded or failed, which
                            // ends the lock set by b_search_Click.
                            SetControlEnable(true);
                            if (msg.MsgType == enHSMessageType.NOTICE)
                            {
                                // A NOTICE reply carries the result table. If Content is not a
                                // DataTable, the cast gives null, the getter supplies an empty
                                // table, and the grid shows no rows.
                                DataTable_Source = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                // This default text is shown only when the failed reply has no
                                // ErrMsg.
                                string descMsg = "查询失败,未知异常!";
                                ErrMsg errMsg = msg.Content as ErrMsg;
                                if (errMsg != null)
                                {
                                    descMsg = errMsg.FormatErrMessage;
                                }
                                MessageBoxEx.Show(this, descMsg,
                                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // Other message ids fall through without touching the controls.
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 设置列表绘制方法
        /// <summary>
        /// 设置字体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have a negative row or column index and are skipped. Only the two
            // profit/loss columns get coloured.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_closepl)
                    || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_reckonpl))
                {
                    decimal value = 0;
                    // The cell holds formatted text such as "-1,234.50". decimal.TryParse accepts
                    // group separators, so the parse succeeds. An empty value fails the parse and
                    // leaves the default colour.
                    if (decimal.TryParse(this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                    {
                        // Negative values are drawn green, positive values red and zero black. The
                        // selected colour is set too, so the meaning stays visible on a
                        // highlighted row.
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
        #endregion

        #region 工具栏按钮

        #region 查询数据
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_search_Click(object sender, EventArgs e)
        {
            // Checks the picked range, sends the query, then locks the form until MsgResponse
            // handles the reply.
            try
            {
                //操作控制
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!",
                                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The range may span up to eight calendar days counting both ends. Beginning on
                // day 1 and ending on day 8 passes, because 1 + 7 = 8 is not less than 8, while
                // ending on day 9 is refused.
                if (dtp_begintime.Value.Date.AddDays(7) < dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!",
                                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                HSMessageStruct msg = new HSMessageStruct();
                // 11015 is the same id that MsgResponse switches on, so the reply gets routed back
                // to this form's handler.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11015, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime begintime = dtp_begintime.Value;
                // The end date sent is the day after the picked end date. Both dates go out as
                // yyyy-MM-dd text, so the time of day is dropped.
                DateTime endTime = dtp_endtime.Value.AddDays(1);
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add(MyKeys.TraderFunds_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dic.Add(MyKeys.TraderFunds_req_begintime_his, begintime.ToString("yyyy-MM-dd"));
                dic.Add(MyKeys.TraderFunds_req_endtime_his, endTime.ToString("yyyy-MM-dd"));
                msg.Content = dic;
                // If Notify throws, the catch logs it and the steps below do not run, so the
                // controls stay enabled and the old data stays on screen.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                // Disables the header panel and the grid and shows the spinner until the 11015
                // reply arrives.
                SetControlEnable(false);

                //清空原有数据
                DataTable_Source = null;
                // Nulling the source makes the getter rebuild an empty table. Rebinding the empty
                // view table and resetting the totals label clears the previous result while the
                // query is pending.
                this.view_main.DataSource = m_dtViewTable;
                l_total_desc.Text = "汇总";

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 导出到CSV
        /// <summary>
        /// 导出CSV
        /// </summary>
        /// <param name="data">DataGridView中的数据源</param>
        /// <returns></returns>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            // Runs on a background thread through del_ExportToExcle. It maps each column key to
            // its header text and returns false if the writer throws.
            bool result = false;
            try
            {
                // Only keys listed here get a header. The hidden id column is not in this map.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add(MyKeys.TraderFunds_tradedate, "结算日期");
                dic.Add(MyKeys.TraderFunds_fmg, "可用履约资金");
                dic.Add(MyKeys.TraderFunds_umg, "占用履约资金");
                dic.Add(MyKeys.TraderFunds_fzmg, "冻结履约资金");
                dic.Add(MyKeys.TraderFunds_freezecharge, "冻结手续费");
                dic.Add(MyKeys.TraderFunds_charge, "手续费");
                dic.Add(MyKeys.TraderFunds_closepl, "调期盈亏");
                dic.Add(MyKeys.TraderFunds_reckonpl, "结算盈亏");
                dic.Add(MyKeys.TraderFunds_deferred, "调期费");
                dic.Add(MyKeys.TraderFunds_yesbalance, "期初资产");
                dic.Add(MyKeys.TraderFunds_todayblance, "期末资产");
                dic.Add(MyKeys.TraderFunds_credit, "实际资产");
                dic.Add(MyKeys.TraderFunds_atlock, "在途资金");
                dic.Add(MyKeys.TraderFunds_amountin, "入金总计");
                dic.Add(MyKeys.TraderFunds_amountout, "出金总计");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dic);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        /// <summary>
        /// Completes the background export. EndInvoke must be called on the same delegate instance,
        /// which is why b_save_csv_Click passes that instance as the async state.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle del_ExportToExcle = (del_ExportToExcle)async.AsyncState;
            // EndInvoke sits outside the try, so an exception thrown from the export delegate
            // surfaces here and is not logged.
            bool result = del_ExportToExcle.EndInvoke(async);
            try
            {
                if (this.IsHandleCreated == true)
                {
                    // Moves the result to the UI thread, because ExportToExcel_CSV_End touches
                    // controls. If the form's handle is gone, the result is never shown.
                    BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), result);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Re-enables the export button and restores its colour after the background export, then
        /// reports the result.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = Color.WhiteSmoke;
            if (result == true)
            {
                MessageBoxEx.Show(this, "导出成功!",
                                          "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "导出失败!",
                                          "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passing false disables the header panel and grid and shows a spinning loader. Passing
        /// true reverses this. Focus goes back to the grid either way.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            view_main.Select();
        }
        #endregion

        #endregion

        #region 绘制背景图片
        /// <summary>
        /// Draws the shared layout icon in the top-left header area when one is set. With the
        /// default row header width of 40, x = 40 / 2 - 9 = 11.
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
        #endregion

        #region 工具栏按钮
        /// <summary>
        /// Exports what the grid currently shows, meaning the formatted display table, not the raw
        /// reply. Nothing happens when no rows are bound.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = this.view_main.DataSource as DataTable;
                if (dt == null || dt.Rows.Count == 0)
                {
                    return;
                }

                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    fileDialog.Filter = "csv file|*.csv";
                    fileDialog.FilterIndex = 0;

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string saveFileName = fileDialog.FileName;
                        // The button stays disabled until ExportToExcel_CSV_End runs, which blocks
                        // a second export while one is writing.
                        b_save_csv.Enabled = false;
                        b_save_csv.BackColor = Color.Silver;

                        del_ExportToExcle myexport = new del_ExportToExcle(ExportToExcel_CSV);
                        // The table is copied so the background writer never reads the table a new
                        // search may rebind. The delegate itself is passed as the state for
                        // EndInvoke in the callback.
                        myexport.BeginInvoke(saveFileName, m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), myexport);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
    }
}
