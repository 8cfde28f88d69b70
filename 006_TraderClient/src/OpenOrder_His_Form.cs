/*
 * Shows the historical open-order records of the logged-in trader for a chosen date range in a
 * dockable grid, with a summary line and a CSV export. On load the form connects its own message
 * client. The search button checks the dates and sends request 11018, and the reply comes back
 * through Message_MessageReceived, which hands it to MsgResponse on the UI thread. A successful
 * reply replaces DataTable_Source, and InitViewData builds a display table from it using the
 * column layout that InitView set once at load. Export copies the bound table, writes it on a
 * worker thread, and re-enables the button through a callback sent back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

using GarriRel.tool;
using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
    /// <summary>
    /// 订立单历史查询
    /// </summary>
    public partial class OpenOrder_His_Form : WeifenLuo.WinFormsUI.Docking.DockContent,IMessageDeal,IFormSetting
    {
        /// <summary>消息套接字</summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>身份标识</summary>
        private string m_szIdentity = string.Empty;

        /// <summary>数据表</summary>
        private DataTable DataTable_Source
        {
            get
            {
                // The getter returns the stored table only if it exists and has at least one
                // column. Otherwise it builds and stores a fresh empty table with the 16 raw
                // columns that InitViewData reads. So setting null, as a new search does, or
                // getting reply content that is not a DataTable, still gives a usable empty
                // source.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // Every column is an untyped string column. lttype is included here, but
                    // InitViewData still checks for it, because a server table stored through the
                    // setter may not have it.
                    m_dtDataTable = new DataTable();

                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_tradedate);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractname);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_qty);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openprice);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_charge);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_opentime);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_lttype);

                    return m_dtDataTable;
                }
            }
            // The setter stores the reference as given, including null; the getter later replaces
            // a null or column-less table.
            set { m_dtDataTable = value; }
        }

        /// <summary>显示数据表</summary>
        DataTable m_dtViewTable = new DataTable();

        /// <summary>数据表</summary>
        DataTable m_dtDataTable = null;

        /// <summary>查询时间</summary>
        private string m_szSearchTime = "";

        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();


        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public OpenOrder_His_Form()
        {
            // InitializeComponent must run first: SetFormStyle uses view_main and p_head, which
            // stay null until the designer code creates them.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 客户端关闭释放
        /// </summary>
        private void OpenOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the message client when the form closes; Load also disposes it when setup
            // fails.
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void OpenOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created, and its value makes the
                // identity distinct for each open form. This identity becomes the Sender of every
                // request, so replies are addressed back to this client.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so a message delivered right after
                // connecting still reaches Message_MessageReceived.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers default to yesterday, a one-day range that passes both checks in
                // b_search_Click.
                this.dtp_begintime.Value = DateTime.Now.AddDays(-1);
                this.dtp_endtime.Value = DateTime.Now.AddDays(-1);

                // InitView binds the empty display table, so the grid shows its columns before any
                // search.
                InitView();
            }
            catch (Exception ex)
            {
                // On a setup failure the client is disposed and the error is only logged; the form
                // itself stays open.
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始表格
        /// </summary>
        private void InitView()
        {
            try
            {
                // This is the display schema, and its column order is the grid's column order.
                // Unlike the raw source, it has unstandard_qty, a quantity formatted per contract.
                // It is the only table InitViewData copies to build its result.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_charge);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_orderoperator);

                // Binding while AutoGenerateColumns is still on makes the grid create one column
                // per table column, named after it, which all the lookups below rely on.
                this.view_main.DataSource = m_dtViewTable;

                // Both name columns get the header 商品名称 and both quantity columns get 订立数量.
                // contractname and qty are hidden below, so users see othername and
                // unstandard_qty.
                this.view_main.Columns[MyKeys.OpenOrder_tradedate].HeaderText = "结算日期";
                this.view_main.Columns[MyKeys.OpenOrder_contractname].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.OpenOrder_othername].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.OpenOrder_openordernumber].HeaderText = "订立单号";
                this.view_main.Columns[MyKeys.OpenOrder_limitordernumber].HeaderText = "委托单号";
                this.view_main.Columns[MyKeys.OpenOrder_holdordernumber].HeaderText = "持货单号";
                this.view_main.Columns[MyKeys.OpenOrder_bsflag].HeaderText = "买/卖";
                this.view_main.Columns[MyKeys.OpenOrder_qty].HeaderText = "订立数量";
                this.view_main.Columns[MyKeys.OpenOrder_unstandard_qty].HeaderText = "订立数量";
                this.view_main.Columns[MyKeys.OpenOrder_openprice].HeaderText = "订立价";
                this.view_main.Columns[MyKeys.OpenOrder_charge].HeaderText = "手续费";
                this.view_main.Columns[MyKeys.OpenOrder_operatetype].HeaderText = "成交类型";
                this.view_main.Columns[MyKeys.OpenOrder_opentime].HeaderText = "订立时间";
                this.view_main.Columns[MyKeys.OpenOrder_orderoperator].HeaderText = "操作人";
                this.view_main.Columns[MyKeys.OpenOrder_lttype].HeaderText = "交易单类型";

                // Columns size to their displayed cells but never below their minimum width;
                // orderoperator alone uses Fill and takes the remaining width.
                this.view_main.Columns[MyKeys.OpenOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_tradedate].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.OpenOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_othername].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.OpenOrder_openordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_openordernumber].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.OpenOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_limitordernumber].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.OpenOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_holdordernumber].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.OpenOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_bsflag].MinimumWidth = 60;
                this.view_main.Columns[MyKeys.OpenOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_qty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.OpenOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_unstandard_qty].MinimumWidth = 80;
                this.view_main.Columns[MyKeys.OpenOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_openprice].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OpenOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_charge].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OpenOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_operatetype].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OpenOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_opentime].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.OpenOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OpenOrder_lttype].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.OpenOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.view_main.Columns[MyKeys.OpenOrder_orderoperator].MinimumWidth = 140;

                // Hidden columns stay in the table: InitViewData still fills them, and the CSV
                // export reads qty from the bound table.
                this.view_main.Columns[MyKeys.OpenOrder_contractid].Visible = false;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].Visible = false;
                this.view_main.Columns[MyKeys.OpenOrder_qty].Visible = false;

                this.view_main.Columns[MyKeys.OpenOrder_tradedate].Tag = 0;
                this.view_main.Columns[MyKeys.OpenOrder_contractid].Tag = 0;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].Tag = 0;
                this.view_main.Columns[MyKeys.OpenOrder_qty].Tag = 0;

                // Programmatic sort mode means a header click does not sort by itself; any sorting
                // has to be started in code.
                this.view_main.Columns[MyKeys.OpenOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_openordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_limitordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OpenOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;
               
                // Numbers are right-aligned and text is centred. lttype is also right-aligned,
                // even though it holds a type name whenever a mapping exists.
                this.view_main.Columns[MyKeys.OpenOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_openordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_limitordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.OpenOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.OpenOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.OpenOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.OpenOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OpenOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The selector's constructor attaches it to view_main; the local variable is not
                // kept.
                HSDataGridViewColumnSelector dgvSelector = new HSDataGridViewColumnSelector(this.view_main);

                // This is turned off only after the columns exist, so later DataSource swaps to
                // InitViewData's table copies reuse these configured columns instead of generating
                // new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化表格数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" is true for every row, so this takes all source rows in table
                // order. Select returns an empty array when there are no rows, so an empty reply
                // still reaches the summary and shows 0 and 0.
                DataRow[] drs = DataTable_Source.Select("1=1");

                if (drs != null)
                {
                    decimal qty = 0;
                    decimal charge = 0;

                    // Copy followed by Clear gives a new table with the display schema. The grid's
                    // bound table is then swapped whole rather than edited row by row while it is
                    // shown.
                    DataTable dtbl = m_dtViewTable.Copy();
                    dtbl.Rows.Clear();

                    foreach (DataRow item in drs)
                    {
                        DataRow dr = dtbl.NewRow();
                        dr[MyKeys.OpenOrder_tradedate] = item[MyKeys.OpenOrder_tradedate];
                        dr[MyKeys.OpenOrder_contractid] = item[MyKeys.OpenOrder_contractid];
                        dr[MyKeys.OpenOrder_openordernumber] = item[MyKeys.OpenOrder_openordernumber];
                        dr[MyKeys.OpenOrder_limitordernumber] = item[MyKeys.OpenOrder_limitordernumber];
                        dr[MyKeys.OpenOrder_holdordernumber] = item[MyKeys.OpenOrder_holdordernumber];
                        dr[MyKeys.OpenOrder_opentime] = item[MyKeys.OpenOrder_opentime];
                        dr[MyKeys.OpenOrder_othername] = item[MyKeys.OpenOrder_othername];
                        dr[MyKeys.OpenOrder_orderoperator] = item[MyKeys.OpenOrder_orderoperator];

                        // On a failed parse TryParse sets the out value to 0, so a missing or
                        // non-numeric charge shows as 0.00. "n2" gives two decimals with the
                        // culture's group separators; for example, 1234.5 becomes 1,234.50 under
                        // an en-US culture.
                        decimal tmpcharge = 0;
                        decimal.TryParse(item[MyKeys.OpenOrder_charge].ToString(), out tmpcharge);
                        dr[MyKeys.OpenOrder_charge] = tmpcharge.ToString("n2");

                        // The source table can come straight from the server reply, so lttype is
                        // optional; without it the display cell stays empty.
                        if (item.Table.Columns.Contains(MyKeys.OpenOrder_lttype))
                        {
                            // The -1 start value does not survive a failed parse, because TryParse
                            // writes 0. Unparsable text is therefore looked up as type 0 and, if 0
                            // is unmapped, the raw text is shown.
                            int lttype = -1;
                            int.TryParse(item[MyKeys.OpenOrder_lttype].ToString(), out lttype);

                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                                dr[MyKeys.OpenOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lttype];
                            else
                                dr[MyKeys.OpenOrder_lttype] = item[MyKeys.OpenOrder_lttype];
                        }

                        // The same holds for operatetype here and bsflag below: a failed parse
                        // replaces the initial 1 with 0, so both the lookup and the fallback see
                        // 0. A parsed code with no mapping is shown as the number itself.
                        int operatetype = 1;
                        int.TryParse(item[MyKeys.OpenOrder_operatetype].ToString(), out operatetype);

                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(operatetype))
                        {
                            dr[MyKeys.OpenOrder_operatetype] = GlobalInfo.dir_OrderOperateType[operatetype];
                        }
                        else
                        {
                            dr[MyKeys.OpenOrder_operatetype] = operatetype;
                        }

                        int bsflag = 1;
                        int.TryParse(item[MyKeys.OpenOrder_bsflag].ToString(), out bsflag);

                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        {
                            dr[MyKeys.OpenOrder_bsflag] = GlobalInfo.dir_BSType[bsflag];
                        }
                        else
                        {
                            dr[MyKeys.OpenOrder_bsflag] = bsflag;
                        }
                        dr[MyKeys.OpenOrder_contractname] = item[MyKeys.OpenOrder_contractname];
                        dr[MyKeys.OpenOrder_openprice] = item[MyKeys.OpenOrder_openprice];
                        // The hidden qty column holds the quantity formatted according to the
                        // buy/sell flag; this is the value the CSV export writes.
                        dr[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, item[MyKeys.OpenOrder_qty].ToString());

                        // A failed parse gives contract id 0. When the contract list returns null
                        // for the id, unstandard_qty falls back to the same buy/sell formatting
                        // used for qty.
                        int pid = -1;
                        int.TryParse(item[MyKeys.OpenOrder_contractid].ToString(), out pid);
                        ContractInfo pContract = GlobalInfo.g_oContractList.GetLock(pid);
                        if (pContract!=null)
                        {
                            decimal outqty = 0;
                            decimal.TryParse(item[MyKeys.OpenOrder_qty].ToString(), out outqty);
                            // FormatUnStanardQty receives the raw parsed quantity, not the
                            // buy/sell-formatted text; for example, text "abc" reaches it as 0.
                            dr[MyKeys.OpenOrder_unstandard_qty] = pContract.FormatUnStanardQty(outqty);
                        }
                        else
                        {
                            dr[MyKeys.OpenOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, item[MyKeys.OpenOrder_qty].ToString());
                        }
                        

                        // As with the TryParse calls above, empty or non-numeric text counts as 0
                        // in the totals. Totals use the raw server values, not the rounded cells;
                        // for example, charges 1.255 and 2 show as 1.26 and 2.00 but total 3.255.
                        decimal rowqty = 0;
                        decimal.TryParse(item[MyKeys.OpenOrder_qty].ToString(), out rowqty);
                        qty += rowqty;
                        charge += tmpcharge;
                        dtbl.Rows.Add(dr);
                    }

                    // Binding the new table replaces the previous result at once, and with
                    // AutoGenerateColumns off the configured columns remain.
                    this.view_main.DataSource = dtbl;

                    // The totals use decimal's default formatting, so they are neither rounded nor
                    // grouped. For example, quantities 10 and 5.5 give 15.5, while each charge
                    // cell shows n2.
                    string desctext = string.Format("汇总:  订立数量:{0},  手续费:{1}", qty, charge);

                    this.l_total_desc.Text = desctext;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 订立单表格右键菜单
        /// <summary>
        /// 右键菜单
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the cursor on every mouse press, whatever the button.
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo HitTest = view_main.HitTest(e.X, e.Y);

                    // A right click on the column header row or the top-left corner removes the
                    // grid's context menu; clicks on cells leave the menu as it is.
                    if (HitTest.Type == DataGridViewHitTestType.ColumnHeader || HitTest.Type == DataGridViewHitTestType.TopLeftHeader)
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
        #endregion

        #region 订单表格  绘制行标题
        /// <summary>
        /// 订单表格  绘制行标题
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // After each row paints, draws a 1-based row number in the 40-pixel row header, 10
                // pixels right and 5 down from the row's top-left corner; row index 0 shows "1".
                // It uses the display index, so the numbers follow the rows' order on screen.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    index = e.RowIndex + 1;

                    string rowNumber = index.ToString();

                    e.Graphics.DrawString(rowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 自身消息处理
        /// <summary>
        /// 消息接收处理
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // If Annex is not an HSMessageStruct, msg is null and MsgResponse throws on MsgId,
                // which its own catch then logs.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse iMsgResponseDelegate = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // If the window handle does not exist yet, the message is dropped. BeginInvoke
                // returns at once, and replies are handled on the UI thread in arrival order,
                // after the current UI event has finished.
                if (IsHandleCreated) BeginInvoke(iMsgResponseDelegate, new object[] { msg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 自身的消息处理
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // 11018 is the same id b_search_Click puts into the request Sign; every other id
                // is ignored.
                int msgid = msg.MsgId;

                switch (msgid)
                {
                    case 11018:
                        {
                            // Controls are re-enabled for both success and failure before the
                            // result is handled, undoing the SetControlEnable(false) done by the
                            // search.
                            SetControlEnable(true);

                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                // Content that is not a DataTable stores null here; the
                                // DataTable_Source getter then yields an empty table, so the grid
                                // shows no rows and zero totals.
                                DataTable_Source = msg.Content as DataTable;

                                InitViewData();
                            }
                            else
                            {
                                // This text is used when the failure content is not an ErrMsg.
                                string msgerr = "查询失败,未知异常!";
                                ErrMsg entity = msg.Content as ErrMsg;

                                if (entity != null)
                                {
                                    msgerr = entity.FormatErrMessage;
                                }
                                MessageBoxEx.Show(this, msgerr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        #region 语言
        /// <summary>
        /// 语言
        /// </summary>
        public void SetLanguage()
        {

        }
        #endregion

        #region 窗体样式
        public void SetFormStyle()
        {
            // Double buffering reduces flicker during the custom row-number and icon painting.
            // DoubleBuffered is protected on Control, so reflection sets it on the grid and the
            // header panel.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_head, true, null);

            // Loads the icon by key from the program's picture store.
            this.Icon = Program.g_Picture.GetIcon("fico_openorder_his");

            // The skin is applied after InitializeComponent, so its colours override the
            // designer's grid colours.
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            // These global skin and font settings are read once, at construction; later changes to
            // those globals do not reach an open form through this method.
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Fixes the header height, replacing the designer's AutoSize setting.
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 查询
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indices are header cells, which have no value to colour.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Colours only the charge column by sign, for both normal and selected text: below
                // 0 green, above 0 red, exactly 0 black. The cell holds the "n2" text from
                // InitViewData. decimal.TryParse's default style accepts group separators, so text
                // formatted in the same culture, such as "1,234.50", still parses; text that does
                // not parse keeps the default colour.
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    decimal tmpvalue = 0;

                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out tmpvalue))
                    {
                        if (tmpvalue < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (tmpvalue > 0)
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

        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Compares dates only, so the time of day the pickers carry cannot reject a
                // same-day range.
                if (this.dtp_begintime.Value.Date > this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Allows at most 7 days between the two dates. For example, begin on the 1st with
                // end on the 8th passes (the 1st plus 7 is the 8th, which is not earlier), while
                // end on the 9th is rejected.
                if (this.dtp_begintime.Value.Date.AddDays(7) < this.dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                HSMessageStruct sendmessage = new HSMessageStruct();
                // The Sign is built from the global format with message id 11018, the value 1 and
                // the global message quantity; MsgResponse matches replies by that id.
                sendmessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 11018, 1, GlobalInfo.g_iMsgQuantity);
                sendmessage.Sender = m_szIdentity;
                sendmessage.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime pbegintime = this.dtp_begintime.Value;
                // Only the date part is sent, and the end date sent is the day after the one
                // picked. For example, begin and end both on the 5th send the 5th and the 6th.
                DateTime pendtime = this.dtp_endtime.Value.AddDays(1);

                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add(MyKeys.OpenOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.OpenOrder_req_begintime_his, pbegintime.ToString("yyyy-MM-dd"));
                content.Add(MyKeys.OpenOrder_req_endtime_his, pendtime.ToString("yyyy-MM-dd"));
                sendmessage.Content = content;

                // Notify only sends the request; the reply arrives later through
                // Message_MessageReceived. That handler posts to the UI thread with BeginInvoke,
                // so the resets below run before the reply is processed.
                m_oMessageClient.Notify(sendmessage.Receiver, sendmessage.oMessageDocument);

                // Disables the header and the grid and shows the spinner until MsgResponse
                // re-enables them.
                SetControlEnable(false);

                // Clearing the source and rebinding the empty display table wipes the previous
                // result. An error reply therefore leaves an empty grid with the summary label
                // reset.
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
        /// flag true restores input. false disables the header panel, including the search and
        /// export buttons, and the grid, while the loading circle spins over the result area.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            this.view_main.Enabled = flag;
            // Focus returns to the grid in both cases.
            this.view_main.Select();
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the layout icon in the top-left header cell, near the middle of the
                    // row header: with RowHeadersWidth 40, x is 40/2 - 9 = 11 and y is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 导出
        /// <summary>
        /// The signature matches ExportToExcel_CSV, so that method can be called asynchronously
        /// through BeginInvoke.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);

        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports whatever table is bound at this moment. While a new search is pending,
                // that is the empty display table, so the row check stops the export.
                DataTable dt = view_main.DataSource as DataTable;

                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "csv file|*.csv";
                        sfd.FilterIndex = 0;

                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            string filename = sfd.FileName;

                            // The button stays disabled and grey until ExportToExcel_CSV_End runs
                            // on the UI thread.
                            this.b_save_csv.Enabled = false;
                            this.b_save_csv.BackColor = System.Drawing.Color.Silver;

                            del_ExportToExcle dg = new del_ExportToExcle(ExportToExcel_CSV);

                            // Delegate BeginInvoke runs the export on a thread-pool thread. The
                            // table is copied first, so the worker never reads the table bound to
                            // the grid. The delegate is passed as AsyncState so the callback can
                            // call EndInvoke on it.
                            dg.BeginInvoke(filename, m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), dg);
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
        /// Runs on the worker thread and touches no controls. It logs any exception and returns
        /// false, so EndInvoke in the callback receives a result rather than the exception.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {
                // Lists 12 columns with their CSV headers. contractid, contractname, lttype and
                // unstandard_qty are not listed, and the listed qty is the hidden,
                // buy/sell-formatted column.
                Dictionary<string, string> directory_key_value = new Dictionary<string, string>();
                directory_key_value.Add(MyKeys.OpenOrder_tradedate, "结算日期");
                directory_key_value.Add(MyKeys.OpenOrder_othername, "商品名称");
                directory_key_value.Add(MyKeys.OpenOrder_openordernumber, "订立单号");
                directory_key_value.Add(MyKeys.OpenOrder_limitordernumber, "委托单号");
                directory_key_value.Add(MyKeys.OpenOrder_holdordernumber, "持货单号");
                directory_key_value.Add(MyKeys.OpenOrder_bsflag, "买/卖");
                directory_key_value.Add(MyKeys.OpenOrder_qty, "订立数量");
                directory_key_value.Add(MyKeys.OpenOrder_openprice, "订立价");
                directory_key_value.Add(MyKeys.OpenOrder_charge, "手续费");
                directory_key_value.Add(MyKeys.OpenOrder_operatetype, "成交类型");
                directory_key_value.Add(MyKeys.OpenOrder_opentime, "订立时间");
                directory_key_value.Add(MyKeys.OpenOrder_orderoperator, "操作人");

                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, directory_key_value);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            // Runs on the worker thread when the export finishes; EndInvoke returns
            // ExportToExcel_CSV's result.
            del_ExportToExcle caller = (del_ExportToExcle)async.AsyncState;
            bool ret = caller.EndInvoke(async);
            try
            {
                // Controls must be touched on the UI thread, so the result is posted with
                // BeginInvoke. If the form's handle no longer exists, this throws and is only
                // logged, and no message is shown.
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), ret);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Signature of ExportToExcel_CSV_End, used for the post from the callback.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        private void ExportToExcel_CSV_End(bool result)
        {
            // Restores the button disabled in b_save_csv_Click, then reports the result.
            this.b_save_csv.Enabled = true;
            this.b_save_csv.BackColor = System.Drawing.Color.WhiteSmoke;

            if (result)
            {
                MessageBoxEx.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
