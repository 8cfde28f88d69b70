/*
 * Shows an account's limit-order history for a chosen date range and can export it to CSV. Load
 * names the form's message client after its window handle, connects it, sets both date pickers to
 * yesterday and builds the empty grid schema. A search checks the range, sends one request with
 * the account id and dates, then locks the header and grid behind a spinning loading circle. The
 * reply is raised on the message client, posted to the UI thread and handled by MsgResponse, which
 * unlocks the controls and either rebuilds the grid through InitViewData or shows an error. Export
 * writes a copy of the bound table on an asynchronous delegate call and reports back on the UI
 * thread.
 */
using GarriRel.library;
using GarriRel.message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class LimitOrder_His_Form : WeifenLuo.WinFormsUI.Docking.DockContent, IMessageDeal, IFormSetting
    {

        #region 变量 消息
        /// <summary>
        /// Owned by this form. It is disposed in FormClosing and also in Load's catch block if
        /// setup fails.
        /// </summary>
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        /// <summary>
        /// Starts empty, so after Load it holds "_" followed by the decimal text of the window
        /// handle, e.g. "_132456". It is sent as Sender on every request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema-only template for the grid. Rows are only ever added to copies of it, so
        /// rebinding the grid to it shows an empty grid with the right columns.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw reply table from the server; null means no result is held.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// The getter never returns null. When the stored table is null or has no columns, it is
        /// replaced by a new empty table with 18 string columns. InitViewData then sees zero rows,
        /// so the grid empties and both totals show 0.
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
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_contractname);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderqty);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradeqty);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradeprice);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_fzmg);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_fzcharge);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderstatus);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderoperator);
                    m_dtDataTable.Columns.Add(MyKeys.LimitOrder_lttype);
                    return m_dtDataTable;
                }
                
            }
            // Accepts null. Search uses this to drop the old result, and a reply whose content is
            // not a DataTable also arrives here as null.
            set
            {
                m_dtDataTable = value;
            }
        }
        #endregion
        #region 变量 导出记录
        /// <summary>
        /// Passed as the time argument to the CSV exporter.
        /// </summary>
        private string m_szSearchTime = "";
        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();
        #endregion

        #region 委托，事件
        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reads view_main and p_head,
        /// which are created there.
        /// </summary>
        public LimitOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        /// <summary>
        /// Only the message client is released here. The form's other members are left alone.
        /// </summary>
        private void LimitOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        /// <summary>
        /// Runs once the window handle exists, which the identity needs. The handler is attached
        /// before Connect so no reply can come in before someone is listening. Any failure disposes
        /// the client and is logged, leaving the form with no connection.
        /// </summary>
        private void LimitOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                m_szIdentity = m_szIdentity + "_" + Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Both pickers start on yesterday, so the first search covers one day.
                // b_search_Click adds a day to the end date before sending.
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();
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
        #endregion

        #region 加载表格
        /// <summary>
        /// Defines the 19 display columns, binds them so the grid generates matching columns named
        /// after the table columns, then sets headers, widths, visibility, sorting and alignment by
        /// those names. Every index here must match a column added above, or the lookup throws and
        /// the rest of the setup is skipped and logged.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradeqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_unstandard_orderqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_unstandard_tradeqty);
                
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradeprice);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzmg);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzcharge);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderstatus);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderoperator);

                // The binding has to happen before the Columns[...] lookups below, because the
                // grid columns are generated from this table.
                view_main.DataSource = m_dtViewTable;
                // contractname and othername share a header, and so do the two pairs of quantity
                // columns. The hidden set below makes sure only one column of each pair shows.
                view_main.Columns[MyKeys.LimitOrder_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.LimitOrder_ordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.LimitOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.LimitOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.LimitOrder_ocflag].HeaderText = "委托类型";
                view_main.Columns[MyKeys.LimitOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.LimitOrder_orderqty].HeaderText = "委托数量";
                view_main.Columns[MyKeys.LimitOrder_tradeqty].HeaderText = "成交数量";
                view_main.Columns[MyKeys.LimitOrder_unstandard_orderqty].HeaderText = "委托数量";
                view_main.Columns[MyKeys.LimitOrder_unstandard_tradeqty].HeaderText = "成交数量";
                view_main.Columns[MyKeys.LimitOrder_orderprice].HeaderText = "委托价";
                view_main.Columns[MyKeys.LimitOrder_tradeprice].HeaderText = "成交均价";
                view_main.Columns[MyKeys.LimitOrder_fzmg].HeaderText = "冻结履约资金";
                view_main.Columns[MyKeys.LimitOrder_fzcharge].HeaderText = "冻结手续费";
                view_main.Columns[MyKeys.LimitOrder_orderstatus].HeaderText = "委托单状态";
                view_main.Columns[MyKeys.LimitOrder_ordertime].HeaderText = "委托时间"; 
                view_main.Columns[MyKeys.LimitOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.LimitOrder_lttype].HeaderText = "交易单类型";

                // Each column sizes to its visible cells but never goes below its minimum width.
                // The operator column alone uses Fill and takes the leftover width.
                view_main.Columns[MyKeys.LimitOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradedate].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.LimitOrder_ocflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ocflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.LimitOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.LimitOrder_orderqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_unstandard_orderqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_unstandard_orderqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_unstandard_tradeqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_unstandard_tradeqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_orderprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_fzmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_fzmg].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_ordertime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ordertime].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_lttype].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].MinimumWidth = 140;
                
                //隐藏列
                view_main.Columns[MyKeys.LimitOrder_contractid].Visible = false;
                // The hidden columns still carry data. InitViewData fills them, and the exporter's
                // title map includes the hidden quantity columns.
                view_main.Columns[MyKeys.LimitOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_orderqty].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractname].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_orderqty].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].Tag = 0;


                // With Programmatic sorting, clicking a header does not sort on its own. Only code
                // can start a sort.
                view_main.Columns[MyKeys.LimitOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ocflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_unstandard_orderqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_unstandard_tradeqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_fzmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ordertime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Text columns are centred. Quantities, prices, frozen amounts and the limit-type
                // column are right aligned.
                view_main.Columns[MyKeys.LimitOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ocflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_orderqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_unstandard_orderqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_unstandard_tradeqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_orderprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ordertime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GarriRel.tool.HSDataGridViewColumnSelector m_oColumnSelector = new GarriRel.tool.HSDataGridViewColumnSelector(view_main);
                // Turned off only after the columns exist and are set up, so later DataSource
                // swaps to tables with the same column names do not generate a new set of columns.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Turns each raw reply row into a display row. Numeric codes become text through the
        /// GlobalInfo lookup tables, and prices and quantities are formatted through the contract
        /// when it is known. It then binds the new table and writes the totals. Any exception, for
        /// example from a column missing in the reply, stops the whole rebuild and is only logged.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" is true for every row, so all source rows are returned in table
                // order. The default empty source gives an empty array.
                DataRow[] drCollection = DataTable_Source.Select("1=1");
                if (drCollection != null)
                {
                    decimal total1 = 0;
                    decimal total2 = 0;
                    // A fresh table is built each time instead of filling the bound one. The grid
                    // swaps tables in one step, and the template stays empty.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach (DataRow row in drCollection)
                    {
                        DataRow dr = dt.NewRow();
                        dr[MyKeys.LimitOrder_tradedate] = row[MyKeys.LimitOrder_tradedate];
                        dr[MyKeys.LimitOrder_othername] = row[MyKeys.LimitOrder_othername];
                        dr[MyKeys.LimitOrder_contractid] = row[MyKeys.LimitOrder_contractid];
                        dr[MyKeys.LimitOrder_ordernumber] = row[MyKeys.LimitOrder_ordernumber];
                        // Convert.ToDecimal throws on DBNull or non-numeric text, which stops the
                        // whole rebuild. "n2" gives two decimals with the culture's group
                        // separator, e.g. 1234.5 becomes "1,234.50".
                        dr[MyKeys.LimitOrder_fzmg] = Convert.ToDecimal(row[MyKeys.LimitOrder_fzmg]).ToString("n2");
                        dr[MyKeys.LimitOrder_fzcharge] = Convert.ToDecimal(row[MyKeys.LimitOrder_fzcharge]).ToString("n2");
                        dr[MyKeys.LimitOrder_ordertime] = row[MyKeys.LimitOrder_ordertime];
                        dr[MyKeys.LimitOrder_orderoperator] = row[MyKeys.LimitOrder_orderoperator];
                        // int.TryParse sets the out value to 0 on failure, so the starting value 1
                        // is lost for unparsable text. Only a parsed 6 that is present in the
                        // table replaces the operator text with the entry for key 5. Any other
                        // value keeps the source operator.
                        int optype = 1;
                        int.TryParse(row[MyKeys.LimitOrder_optype].ToString(), out optype);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(optype))
                        {
                            if (optype == 6)
                                dr[MyKeys.LimitOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                        }

                        // The type column is filled only when the reply table has it. Without it
                        // the display cell stays empty. If the parse fails, the value becomes 0,
                        // not -1.
                        if (row.Table.Columns.Contains(MyKeys.LimitOrder_lttype))
                        {
                            int lt_type = -1;
                            int.TryParse(row[MyKeys.LimitOrder_lttype].ToString(), out lt_type);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lt_type))
                                dr[MyKeys.LimitOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lt_type];
                            else
                                dr[MyKeys.LimitOrder_lttype] = row[MyKeys.LimitOrder_lttype];
                        }

                        // The open/close, buy/sell and status columns all follow one rule. A
                        // parsed code found in its table shows the text, and any other code shows
                        // the number itself. For example, "7" with no entry shows 7, and "x" shows
                        // 0.
                        int ocflagint = 1;
                        int.TryParse(row[MyKeys.LimitOrder_ocflag].ToString(), out ocflagint);
                        if (GlobalInfo.dir_OpenCloseType.ContainsKey(ocflagint))
                        {
                            dr[MyKeys.LimitOrder_ocflag] = GlobalInfo.dir_OpenCloseType[ocflagint];
                        }
                        else
                        {
                            dr[MyKeys.LimitOrder_ocflag] = ocflagint;
                        }
                        // bsflagint is also passed to FormatQtyByBuyOrSell below, so a bad
                        // buy/sell code changes how every quantity in the row is formatted.
                        int bsflagint = 1;
                        int.TryParse(row[MyKeys.LimitOrder_bsflag].ToString(), out bsflagint);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflagint))
                        {
                            dr[MyKeys.LimitOrder_bsflag] = GlobalInfo.dir_BSType[bsflagint];
                        }
                        else
                        {
                            dr[MyKeys.LimitOrder_bsflag] = bsflagint;
                        }
                        int orderstatusint = 1;
                        int.TryParse(row[MyKeys.LimitOrder_orderstatus].ToString(), out orderstatusint);
                        if (GlobalInfo.dir_LimitOrderStatus.ContainsKey(orderstatusint))
                        {
                            dr[MyKeys.LimitOrder_orderstatus] = GlobalInfo.dir_LimitOrderStatus[orderstatusint];
                        }
                        else
                        {
                            dr[MyKeys.LimitOrder_orderstatus] = orderstatusint;
                        }
                        // If the id fails to parse it becomes 0 and is looked up as 0. A null
                        // result sends the row to the raw-value branch.
                        int contractid = -1;
                        int.TryParse(row[MyKeys.LimitOrder_contractid].ToString(), out contractid);
                        ContractInfo conInfo = GlobalInfo.g_oContractList.GetLock(contractid);
                        if (conInfo != null)
                        {
                            // With a known contract, prices go through the contract's FormatPrice,
                            // and the extra quantity columns go through FormatUnStanardQty. Empty
                            // price or quantity text is treated as 0 before formatting.
                            dr[MyKeys.LimitOrder_contractname] = conInfo.m_szName;
                            decimal orderprice = 0;
                            decimal.TryParse(row[MyKeys.LimitOrder_orderprice].ToString(), out orderprice);
                            dr[MyKeys.LimitOrder_orderprice] = conInfo.FormatPrice(orderprice);
                            decimal tradeprice = 0;
                            decimal.TryParse(row[MyKeys.LimitOrder_tradeprice].ToString(), out tradeprice);
                            dr[MyKeys.LimitOrder_tradeprice] = conInfo.FormatPrice(tradeprice);
                            decimal orderqty = 0;
                            decimal.TryParse(row[MyKeys.LimitOrder_orderqty].ToString(), out orderqty);
                            dr[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, orderqty.ToString());
                            decimal tradeqty = 0;
                            decimal.TryParse(row[MyKeys.LimitOrder_tradeqty].ToString(), out tradeqty);
                            dr[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, tradeqty.ToString());
                            dr[MyKeys.LimitOrder_unstandard_orderqty] = conInfo.FormatUnStanardQty(orderqty);
                            dr[MyKeys.LimitOrder_unstandard_tradeqty] = conInfo.FormatUnStanardQty(tradeqty);
                        }
                        else
                        {
                            // Without a contract, the hidden name column gets the numeric id,
                            // prices are copied unformatted, and the extra quantity columns repeat
                            // the side-formatted standard quantities.
                            dr[MyKeys.LimitOrder_contractname] = contractid;

                            dr[MyKeys.LimitOrder_orderprice] = row[MyKeys.LimitOrder_orderprice];
                            dr[MyKeys.LimitOrder_tradeprice] = row[MyKeys.LimitOrder_tradeprice];
                            dr[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, row[MyKeys.LimitOrder_orderqty].ToString());
                            dr[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, row[MyKeys.LimitOrder_tradeqty].ToString());
                            dr[MyKeys.LimitOrder_unstandard_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, row[MyKeys.LimitOrder_orderqty].ToString());
                            dr[MyKeys.LimitOrder_unstandard_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflagint, row[MyKeys.LimitOrder_tradeqty].ToString());
                        }
                        dt.Rows.Add(dr);
                        // The totals add the raw source values, not the formatted cell text, so
                        // the buy/sell formatting of a row does not change them. Order quantities
                        // 10 and 5 give 15. Empty or non-numeric text counts as 0.
                        decimal rowqty = 0;
                        decimal.TryParse(row[MyKeys.LimitOrder_orderqty].ToString(), out rowqty);
                        total1 += rowqty;
                        decimal.TryParse(row[MyKeys.LimitOrder_tradeqty].ToString(), out rowqty);
                        total2 += rowqty;
                    }
                    // The previous display table is dropped here. The export reads whichever table
                    // is bound at the time of the click.
                    view_main.DataSource = dt;
                    // Shows the two sums built in the loop. For example, order totals 10 and 5
                    // with trade totals 8 and 0 show 15 and 8.
                    string totalstr = string.Format("汇总:  委托数量:{0}    成交数量:{1}", total1, total2);
                    l_total_desc.Text = totalstr;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion  

        #region 列表上的右键操作
        /// <summary>
        /// A right click on a column header or the top-left header cell clears the grid's context
        /// menu. Other clicks only reset the cursor.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo oHitTestInfo = view_main.HitTest(e.X, e.Y);
                    if (oHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || oHitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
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
        #region DataGridView RowHeader 编码
        /// <summary>
        /// Draws a 1-based row number in each row header, so row index 0 shows "1". It is placed 10
        /// pixels right and 5 down from the row's top-left corner. The brush is created and
        /// disposed for each row painted.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    index = (e.RowIndex + 1);
                    string sIndex = index.ToString();
                    e.Graphics.DrawString(sIndex, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion


        #region 消息返回
        /// <summary>
        /// Posts the reply to the UI thread with BeginInvoke, because MsgResponse touches controls.
        /// If the window handle does not exist yet or any more, the message is dropped. An Annex
        /// that is not an HSMessageStruct arrives as null and throws inside MsgResponse, where it
        /// is logged.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse oDeleage = MsgResponse;
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(oDeleage, msg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
        #region 消息处理
        /// <summary>
        /// Handles only the history reply and ignores every other message id. The controls are
        /// unlocked first, so a success and an error both leave the form usable again.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case IMessage.BIZCODE_11017_LIMIT_ORDER_GETHIS:
                        SetControlEnable(true);
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            // A Response whose content is not a DataTable stores null, which the
                            // getter turns into the empty default table, so the grid ends up
                            // empty.
                            DataTable_Source = msg.Content as DataTable;
                            InitViewData();
                        }
                        else
                        {
                            // This default text is shown whenever the error content is not an
                            // ErrMsg.
                            string msgstr = "查询失败,未知异常!";
                            ErrMsg error = msg.Content as ErrMsg;
                            if (error != null)
                            {
                                msgstr = error.FormatErrMessage;
                            }
                            MessageBoxEx.Show(this, msgstr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        #region 本地语言化
        /// <summary>
        /// Empty body. The constructor still calls it after SetFormStyle.
        /// </summary>
        public void SetLanguage()
        {
        }

        #endregion
        #region 设置窗体样式
        /// <summary>
        /// DoubleBuffered is a protected property of Control, so it is set through reflection on
        /// the grid and the header panel. Called from the constructor after InitializeComponent, so
        /// these settings and the skin override the designer values.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_head, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_limitorder_his");
            SetGridViewStytle();
        }
        /// <summary>
        /// Replaces the designer colours with the shared grid skin and font. It also switches
        /// header height from the designer's AutoSize to a fixed height.
        /// </summary>
        private void SetGridViewStytle()
        {
            //背景色
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            //行选中
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            //行字体
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //禁止调整表头高度
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            //Grid 单元格线条样式
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            //RowHeader样式
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 查询
        /// <summary>
        /// Checks the range, sends the request, then clears the old result. The reply is posted to
        /// this same UI thread, so it cannot be handled before this method returns.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date parts are compared, so the time of day stored in the pickers does
                // not matter.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The end may be up to 7 days after the begin. Begin on day 1 with end on day 8
                // passes, while end on day 9 is rejected.
                if (dtp_begintime.Value.Date.AddDays(7) < dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                HSMessageStruct MsgStruc = new HSMessageStruct();
                MsgStruc.Sign = string.Format(GlobalInfo.g_MsgFormat, IMessage.BIZCODE_11017_LIMIT_ORDER_GETHIS, IMessage.OPERATE_1_NORMAL, GlobalInfo.g_iMsgQuantity);//MsgId标识每一种功能号 每次请求数据的条数
                MsgStruc.Sender = m_szIdentity;//发送消息者
                MsgStruc.Receiver = Program.g_BizComm.ServiceIdentity;
                DateTime bt = dtp_begintime.Value;
                // The end is sent as the following day. For example, picking day 3 to day 5 sends
                // day 3 and day 6, and picking the same day twice sends that day and the next.
                DateTime et = dtp_endtime.Value.AddDays(1);
                Dictionary<string, object> dicjson = new Dictionary<string, object>();
                dicjson.Add(MyKeys.LimitOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dicjson.Add(MyKeys.LimitOrder_req_begintime_his, bt.ToString("yyyy-MM-dd"));//查询时间段开始位置
                dicjson.Add(MyKeys.LimitOrder_req_endtime_his, et.ToString("yyyy-MM-dd"));//查询时间段结束位置
                MsgStruc.Content = dicjson;
                m_oMessageClient.Notify(MsgStruc.Receiver, MsgStruc.oMessageDocument);
                // The controls are locked only after Notify has returned. If Notify throws, the
                // catch logs the error and the form stays usable with the old data.
                SetControlEnable(false);
                DataTable_Source = null;
                view_main.DataSource = m_dtViewTable;
                l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// false disables the header and grid and shows the spinning circle over the grid. true
        /// does the reverse. The circle is added to p_main before the grid, which places it in
        /// front. Focus goes to the grid either way.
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

        #region 视图部分绘制
        /// <summary>
        /// Draws the layout icon over the row header column when one is set. With the 40-pixel row
        /// header width this puts it at x = 40 / 2 - 9 = 11, y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                //画记录图标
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

        #region 将数据保存为CSV格式
        /// <summary>
        /// Does nothing when the bound table is missing or has no rows. The write runs through the
        /// delegate's BeginInvoke on a pool thread, using a copy of the table so a later search
        /// cannot change the data being written. The button stays disabled until
        /// ExportToExcel_CSV_End runs.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "csv file|*.csv";
                        saveFileDialog.FilterIndex = 0;
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            string filepath = saveFileDialog.FileName;
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle del = new del_ExportToExcle(ExportToExcel_CSV);
                            del.BeginInvoke(filepath, m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), del);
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
        /// Signature of the pool-thread export call. Its bool result is passed on to the completion
        /// delegate below.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        public delegate void del_ExportToExcle_Complete(bool result);
        /// <summary>
        /// Runs off the UI thread, so it must not touch controls. It passes 14
        /// column-name-to-header pairs to the exporter. Any exception is logged and reported as
        /// false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {
                Dictionary<string, string> dirTitle = new Dictionary<string, string>();
                dirTitle.Add(MyKeys.LimitOrder_tradedate, "结算日期");
                dirTitle.Add(MyKeys.LimitOrder_othername, "商品名称");
                dirTitle.Add(MyKeys.LimitOrder_ordernumber, "委托单号");
                dirTitle.Add(MyKeys.LimitOrder_ocflag, "委托类型");
                dirTitle.Add(MyKeys.LimitOrder_bsflag, "买/卖");
                dirTitle.Add(MyKeys.LimitOrder_orderqty, "委托数量");
                dirTitle.Add(MyKeys.LimitOrder_tradeqty, "成交数量");
                dirTitle.Add(MyKeys.LimitOrder_orderprice, "委托价");
                dirTitle.Add(MyKeys.LimitOrder_tradeprice, "成交均价");
                dirTitle.Add(MyKeys.LimitOrder_fzmg, "冻结履约资金");
                dirTitle.Add(MyKeys.LimitOrder_fzcharge, "冻结手续费");
                dirTitle.Add(MyKeys.LimitOrder_orderstatus, "委托单状态");
                dirTitle.Add(MyKeys.LimitOrder_ordertime, "委托时间");
                dirTitle.Add(MyKeys.LimitOrder_orderoperator, "操作人");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dirTitle);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }
        /// <summary>
        /// Runs on the pool thread when the write finishes. EndInvoke collects the result, and
        /// BeginInvoke moves the UI update back to the form's thread. If that post fails, the
        /// button stays disabled.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle del = (del_ExportToExcle)async.AsyncState;
            bool result = del.EndInvoke(async);
            try
            {
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), result);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread. It restores the button's enabled state and colour before showing
        /// the success or failure box.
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
        #endregion

    }
}
