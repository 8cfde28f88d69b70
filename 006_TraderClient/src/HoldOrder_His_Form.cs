/*
 * Lets a trader look up historical hold orders for a date range and export them. On load the form
 * connects its message client, sets both date pickers to yesterday and builds an empty display
 * table, which fixes the grid's columns. The search button checks the range, sends a query
 * message, clears the grid and locks the header behind a loading spinner. The reply may arrive off
 * the UI thread and is marshalled back. A matching success reply becomes the raw source table,
 * which InitViewData turns into display rows with derived columns and a settlement profit/loss
 * total. Export copies the bound table, writes it to CSV on a background delegate, then re-enables
 * the button on the UI thread.
 */
using GarriRel;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class HoldOrder_His_Form : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {

        //消息客户端
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Filled in Load from the form's string form plus its window handle. It is both the
        /// message client's identity and the Sender of every query, so replies addressed to it come
        /// back to this form's client.
        /// </summary>
        private string m_szIdentity = string.Empty;

        //view表数据源格式-列-1
        private DataTable m_dtViewTable = new DataTable();

        //数据表
        private DataTable m_dtDataTable = null;

        //查询时间
        private string m_szSearchTime = "";

        //查询的日期
        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();

        /// <summary>
        /// Never returns null: if the field is null or has no columns, the getter builds and stores
        /// an empty table with the raw column names. Setting null after a search therefore makes
        /// the next read yield a fresh empty table.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // A table delivered by the server with at least one column is returned as is, so
                // its real column set comes from the reply, not from the list below.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // The rebuilt table has no rows, so InitViewData's per-row reads never run
                    // against it; an empty grid and a total of 0 result.
                    m_dtDataTable = new DataTable();

                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_tradedate);                   //结算日
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);             //持货单号
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractname);                //合约名称
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_othername);                   //商品名称
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractid);                  //合约ID

                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);                       //买/卖
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_qty);                          //持货数量
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_fzqty);                        //可调期数量
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_openprice);                    //订立价
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);                       //持货价
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_reckonprice);                    //结算价
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_opentime);                  //持货时间
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holddays);                  //持货天数
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_remaindays);                   //剩余调期天数
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_orderoperator);                //操作人
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_lttype);                 //交易单类型
                    return m_dtDataTable;
                }
            }
            // Stores whatever is given, null included; MsgResponse passes the result of an "as
            // DataTable" cast, so a non-table reply falls back to the empty table on the next
            // read.
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// InitializeComponent must come first, because SetFormStyle reaches view_main and p_head
        /// and would find them null otherwise.
        /// </summary>
        public HoldOrder_His_Form()
        {
            InitializeComponent();

            SetFormStyle();

            //绑定语言
            SetLanguage();

        }

        #region 加载界面数据

        /// <summary>
        /// 关闭界面时释放消息客户端资源
        /// </summary>
        private void HoldOrder_His_Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Releases the client connected in Load. The field is created by its initializer and
            // not cleared here.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Wires up messaging, then builds the empty grid. Any exception disposes the client and is
        /// logged, leaving the form without messaging.
        /// </summary>
        private void HoldOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist, which also makes
                // IsHandleCreated true for the BeginInvoke check in Message_MessageReceived.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                // Identity and handler are set before Connect, so the connection starts under this
                // form's identity with the receiver already attached.
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                //赋值开始时间和结束时间 -当前时间减去一天
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                // Both pickers start on yesterday, so the first search covers one day and passes
                // both range checks in b_search_Click.
                dtp_endtime.Value = DateTime.Now.AddDays(-1);

                // Must run before any data arrives: InitViewData copies the schema built there,
                // and the search button rebinds to it.
                InitView();         
            }
            catch (Exception ex)
            {
                // The client is disposed on any load failure, so a half-connected client is not
                // left receiving messages.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the display schema, binds it so the grid generates one column per table column,
        /// then configures each column by name. The schema adds derived columns the raw source
        /// lacks: view_bsflag, unstandard_qty, unstandard_fzqty and reckonpl. Column order here
        /// sets the initial grid order.
        /// </summary>
        private void InitView()
        {
            try
            {
                // A new table on each call. Any column added here must also be filled in
                // InitViewData, or it stays empty.
                m_dtViewTable = new DataTable();

                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);                  //合约ID
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_tradedate);                   //结算日
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);             //持货单号   
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);                //商品名称-合约名称
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_othername);                   //商品名称-中文名称
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);                      //买/卖对应数值
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttype);                      //持货类型：点价买卖、备用货厂、备用库点
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);                 //买/卖
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);                         //持货数量-标准手
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);                       //可调期数量-标准手
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_qty);              //持货数量
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_unstandard_fzqty);            //可调期数量
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);                   //订立价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);                   //持货价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_reckonprice);                 //结算价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_reckonpl);                    //结算盈亏
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holddays);                    //已持货/剩余天数
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_remaindays);                  //剩余调期天数                  
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_opentime);                    //持货时间
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_orderoperator);               //操作人

                // Binding with automatic column generation creates grid columns named after the
                // table columns, which every Columns[...] lookup below depends on. An unknown name
                // returns null, and the resulting exception is caught below, leaving the remaining
                // setup undone.
                view_main.DataSource = m_dtViewTable;

                // The contractname/othername pair and both quantity pairs share header text. In
                // each pair one column is hidden below, so the user sees the commodity name and
                // the non-standard quantities.
                view_main.Columns[MyKeys.HoldOrder_tradedate].HeaderText = "结算日期";           //结算日
                view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";        //合约名称
                view_main.Columns[MyKeys.HoldOrder_othername].HeaderText = "商品名称";           //挂牌商品名称
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].HeaderText = "持货单号";     //持货单号 
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";            // 显示买/卖

                view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";                  //持货数量-标准手
                view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";             //可调期数量-标准手
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].HeaderText = "持货数量";      //持货数量-非标手
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].HeaderText = "可调期数量";  //可调期数量-非标手
                view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立价";             //订立价
                view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货价";             //持货价
                view_main.Columns[MyKeys.HoldOrder_reckonprice].HeaderText = "结算价";            //结算价

                view_main.Columns[MyKeys.HoldOrder_reckonpl].HeaderText = "结算盈亏";            //结算盈亏
                view_main.Columns[MyKeys.HoldOrder_holddays].HeaderText = "持货/剩余(天数)";     //持货/剩余天数
                view_main.Columns[MyKeys.HoldOrder_remaindays].HeaderText = "剩余调期天数";       //剩余调期天数                  
                view_main.Columns[MyKeys.HoldOrder_opentime].HeaderText = "持货时间";            //持货时间
                view_main.Columns[MyKeys.HoldOrder_orderoperator].HeaderText = "操作人";         //操作人
                view_main.Columns[MyKeys.HoldOrder_lttype].HeaderText = "交易单类型";            //交易单类型


                // Each visible column sizes to its displayed cells but never below its minimum.
                // Only the operator column uses Fill and takes the leftover width.
                view_main.Columns[MyKeys.HoldOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_tradedate].MinimumWidth = 100;

                view_main.Columns[MyKeys.HoldOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_contractname].MinimumWidth = 80;

                view_main.Columns[MyKeys.HoldOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_othername].MinimumWidth = 140;

                view_main.Columns[MyKeys.HoldOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].MinimumWidth = 150;

                view_main.Columns[MyKeys.HoldOrder_view_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].MinimumWidth = 60;

                view_main.Columns[MyKeys.HoldOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_qty].MinimumWidth = 80;

                view_main.Columns[MyKeys.HoldOrder_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_fzqty].MinimumWidth = 80;

                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].MinimumWidth = 80;

                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].MinimumWidth = 80;

                view_main.Columns[MyKeys.HoldOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_openprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.HoldOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.HoldOrder_reckonprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_reckonprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.HoldOrder_reckonpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_reckonpl].MinimumWidth = 120;

                view_main.Columns[MyKeys.HoldOrder_holddays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holddays].MinimumWidth = 120;

                view_main.Columns[MyKeys.HoldOrder_remaindays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_remaindays].MinimumWidth = 120;

                view_main.Columns[MyKeys.HoldOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_opentime].MinimumWidth = 140;

                view_main.Columns[MyKeys.HoldOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_lttype].MinimumWidth = 140;

                view_main.Columns[MyKeys.HoldOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].MinimumWidth = 140;

                // Hidden columns stay in the bound table, so their values remain available to
                // painting and to the copy that export takes.
                view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;          //合约ID
                view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;              //买/卖对应数值
                view_main.Columns[MyKeys.HoldOrder_contractname].Visible = false;        //商品名称
                view_main.Columns[MyKeys.HoldOrder_remaindays].Visible = false;          //剩余调期天数 
                view_main.Columns[MyKeys.HoldOrder_qty].Visible = false;                 //持货数量-标准手
                view_main.Columns[MyKeys.HoldOrder_fzqty].Visible = false;               //可调期数量-标准手

                // Tag 0 marks the settlement date column and the hidden columns; no code in this
                // form reads the Tag.
                view_main.Columns[MyKeys.HoldOrder_tradedate].Tag = 0;          //结算日
                view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;        //合约ID
                view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;            //买/卖对应数值
                view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;      //商品名称
                view_main.Columns[MyKeys.HoldOrder_remaindays].Tag = 0;        //剩余调期天数 
                view_main.Columns[MyKeys.HoldOrder_qty].Tag = 0;               //持货数量-标准手
                view_main.Columns[MyKeys.HoldOrder_fzqty].Tag = 0;             //可调期数量-标准手                

                // Programmatic mode stops header clicks from sorting automatically while still
                // reserving space for the sort glyph.
                view_main.Columns[MyKeys.HoldOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;              //结算日
                view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;           //合约商品名称排序                
                view_main.Columns[MyKeys.HoldOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;              //挂牌商品名称
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;        //持货单号 
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;            // 显示买/卖

                view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;                     //持货数量-标准手
                view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;                   //可调期数量-标准手
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;          //持货数量-非标手
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;        //可调期数量-非标手
                view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;               //订立价
                view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;               //持货价
                view_main.Columns[MyKeys.HoldOrder_reckonprice].SortMode = DataGridViewColumnSortMode.Programmatic;              //结算价

                view_main.Columns[MyKeys.HoldOrder_reckonpl].SortMode = DataGridViewColumnSortMode.Programmatic;                 //结算盈亏
                view_main.Columns[MyKeys.HoldOrder_holddays].SortMode = DataGridViewColumnSortMode.Programmatic;                 //持货/剩余天数                  
                view_main.Columns[MyKeys.HoldOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;                 //持货时间
                view_main.Columns[MyKeys.HoldOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;            //操作人
                view_main.Columns[MyKeys.HoldOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;                  //交易单类型

                //设置列的内容居中 
                view_main.Columns[MyKeys.HoldOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                       //结算日
                view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                    //合约商品名称
                view_main.Columns[MyKeys.HoldOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                       //挂牌商品名称
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                 //持货单号 
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                     // 显示买/卖

                //别的列 居右
                view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                                 //持货数量
                view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                               //可调期数量
                view_main.Columns[MyKeys.HoldOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                      //持货数量
                view_main.Columns[MyKeys.HoldOrder_unstandard_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                    //可调期数量
                view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                           //订立价
                view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                           //持货价
                view_main.Columns[MyKeys.HoldOrder_reckonprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                          //结算价
                view_main.Columns[MyKeys.HoldOrder_reckonpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                             //结算盈亏
                view_main.Columns[MyKeys.HoldOrder_holddays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                           //持货/剩余天数                  
                view_main.Columns[MyKeys.HoldOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;                      //操作人
                view_main.Columns[MyKeys.HoldOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                    //交易单类型

                // The selector is given the grid at construction; the local reference is not kept.
                HSDataGridViewColumnSelector m_oMYDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);
                // Turned off only after the first binding has generated and configured the
                // columns. Later DataSource swaps in InitViewData and the search button then reuse
                // these columns and settings instead of regenerating them.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                // A failure anywhere above is only logged; columns configured before the failing
                // line keep their settings.
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// 根据结果数据源，格式化成指定的表格 
        /// </summary>
        private void InitViewData()
        {
            // Select("1=1") returns every row as an array. With no rows, the loop is skipped, an
            // empty table is bound and the label shows a total of 0.
            try
            {
                DataRow[] row = DataTable_Source.Select("1=1");                        //数据源所有行

                if (row != null)
                {
                    // Sums the parsed decimal values, not the formatted strings, so grouping
                    // separators never enter the arithmetic.
                    decimal deTotal_reckonpl = 0;                                           //结算盈亏汇总
                    // A fresh copy of the display schema on each call keeps m_dtViewTable itself
                    // empty, so the search button can rebind it as a blank placeholder.
                    DataTable dataTable = m_dtViewTable.Copy();                             //显示表
                    dataTable.Rows.Clear();
                    foreach (DataRow row1 in row)
                    {

                        DataRow newrow = dataTable.NewRow();

                        newrow[MyKeys.HoldOrder_tradedate] = row1[MyKeys.HoldOrder_tradedate];                               //结算日
                        newrow[MyKeys.HoldOrder_contractid] = row1[MyKeys.HoldOrder_contractid];                             //合约ID
                        newrow[MyKeys.HoldOrder_holdordernumber] = row1[MyKeys.HoldOrder_holdordernumber];                   //持货单号                       
                        newrow[MyKeys.HoldOrder_opentime] = row1[MyKeys.HoldOrder_opentime];                                 //持货时间
                        newrow[MyKeys.HoldOrder_othername] = row1[MyKeys.HoldOrder_othername];                               //商品名称

                        //（持货/剩余天数）
                        newrow[MyKeys.HoldOrder_holddays] = string.Format("{0}/{1}", row1[MyKeys.HoldOrder_holddays], row1[MyKeys.HoldOrder_remaindays]);

                        // The column just above shows held and remaining days as one string, e.g.
                        // 3 and 12 give "3/12". The raw remaining days are kept in their own
                        // hidden column.
                        newrow[MyKeys.HoldOrder_remaindays] = row1[MyKeys.HoldOrder_remaindays];                             //剩余调期天数
                        newrow[MyKeys.HoldOrder_orderoperator] = row1[MyKeys.HoldOrder_orderoperator];                       //操作人                        

                        //结算盈亏                        
                        decimal reckonpl = 0;
                        // TryParse sets the output to 0 on failure, so an empty or non-numeric
                        // value (DBNull gives "") counts as 0. The "n2" format groups and rounds,
                        // e.g. 1234.5 shows as "1,234.50"; CellPainting parses that string back to
                        // color the cell.
                        decimal.TryParse(row1[MyKeys.HoldOrder_reckonpl].ToString(), out reckonpl);
                        newrow[MyKeys.HoldOrder_reckonpl] = reckonpl.ToString("n2");

                        //订单类型                     
                        if (row1.Table.Columns.Contains(MyKeys.HoldOrder_lttype))
                        {
                            // The -1 start value is overwritten by TryParse, so an unparseable
                            // type becomes key 0. A key found in dir_TraderLimiteType shows its
                            // mapped text; otherwise the raw value is copied.
                            int TypeValue = -1;                                                               //临时变量 保存交易单类型值
                            int.TryParse(row1[MyKeys.HoldOrder_lttype].ToString(), out TypeValue);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(TypeValue))
                                newrow[MyKeys.HoldOrder_lttype] = GlobalInfo.dir_TraderLimiteType[TypeValue];
                            else
                                newrow[MyKeys.HoldOrder_lttype] = row1[MyKeys.HoldOrder_lttype];
                        }

                        //买卖标识保存
                        newrow[MyKeys.HoldOrder_bsflag] = row1[MyKeys.HoldOrder_bsflag].ToString();
                        // As with the type, the initial 1 is replaced by 0 when parsing fails. The
                        // parsed flag is reused below for quantity formatting, so a bad flag
                        // affects both the side label and the quantities.
                        int bsflag = 1;
                        int.TryParse(row1[MyKeys.HoldOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        {
                            // A known flag shows its label from dir_BSType.
                            newrow[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[bsflag];
                        }
                        else
                        {
                            // An unknown flag shows the number itself, e.g. 0 after a failed
                            // parse.
                            newrow[MyKeys.HoldOrder_view_bsflag] = bsflag;
                        }

                        //商品名称                       
                        newrow[MyKeys.HoldOrder_contractname] = row1[MyKeys.HoldOrder_contractname];

                        newrow[MyKeys.HoldOrder_openprice] = row1[MyKeys.HoldOrder_openprice];                               //订立价
                        newrow[MyKeys.HoldOrder_holdprice] = row1[MyKeys.HoldOrder_holdprice];                               //持货价
                        newrow[MyKeys.HoldOrder_reckonprice] = row1[MyKeys.HoldOrder_reckonprice];                           //结算价

                        //持货数量-标准手
                        decimal qty = 0;
                        // A missing or non-numeric quantity becomes 0.
                        decimal.TryParse(row1[MyKeys.HoldOrder_qty].ToString(), out qty);

                        //可调期数量-标准手
                        decimal fzqty = 0;
                        // Parsed the same way. The displayed "adjustable" amounts are derived from
                        // the difference below, not shown directly.
                        decimal.TryParse(row1[MyKeys.HoldOrder_fzqty].ToString(), out fzqty);

                        // Both standard-lot columns are formatted by side. The adjustable column
                        // receives qty minus fzqty, e.g. qty 10 and fzqty 4 give 6.
                        newrow[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, qty.ToString());                     //持货数量-标准手
                        // Hidden in the grid, but exported under the adjustable-quantity header.
                        newrow[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, (qty - fzqty).ToString());        //可调期数量-标准手

                        // Becomes 0 if the source value does not parse; the lookup below then uses
                        // 0.
                        int contractid = -1;                  //合约ID
                        int.TryParse(row1[MyKeys.CloseOrder_contractid].ToString(), out contractid);

                        //持货数量-非标手
                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(contractid);

                        // With contract info, both non-standard columns use the contract's own
                        // formatting of the standard quantities. Otherwise they fall back to plain
                        // decimal strings, e.g. "10" and "6".
                        if (oContractInfo != null)
                        {
                            newrow[MyKeys.HoldOrder_unstandard_qty] = oContractInfo.FormatUnStanardQty(qty);
                            //可调期数量-非标手
                            newrow[MyKeys.HoldOrder_unstandard_fzqty] = oContractInfo.FormatUnStanardQty(qty - fzqty);
                        }
                        else
                        {
                            newrow[MyKeys.HoldOrder_unstandard_qty] = qty.ToString();

                            newrow[MyKeys.HoldOrder_unstandard_fzqty] = (qty - fzqty).ToString();
                        }

                        // Accumulates the value already parsed for the row, so rows whose P/L
                        // failed to parse add 0.
                        deTotal_reckonpl += reckonpl;

                        dataTable.Rows.Add(newrow);
                    }

                    //绑定数据源
                    view_main.DataSource = dataTable;

                    // Uses the decimal's default ToString with no grouping or fixed decimals, e.g.
                    // 1234.5 and -200 give "1034.5".
                    string desc = string.Format("汇总:  结算盈亏:{0}", deTotal_reckonpl);

                    l_total_desc.Text = desc;
                }
            }
            catch (Exception ex)
            {
                // An exception partway through the rows aborts before binding, so the grid keeps
                // the empty placeholder bound at search time and the label keeps its reset text.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 右键 显示上下文菜单
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            // Every mouse press resets the grid cursor to the arrow.
            try
            {
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo info = view_main.HitTest(e.X, e.Y);
                    // A right-click on a column header or the top-left corner clears the grid's
                    // context menu, so no menu opens there. Right-clicks elsewhere leave it as it
                    // is.
                    if (info.Type == DataGridViewHitTestType.ColumnHeader || info.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header cells have index -1 and are skipped.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    //给结算类型涨跌上色
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_reckonpl))
                    {
                        decimal reckonpl = 0;
                        // The displayed P/L string, e.g. "1,234.50", parses back to its value. A
                        // DBNull cell gives "", which fails to parse, and the cell keeps its
                        // default color.
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out reckonpl))
                        {
                            // Negative is green, positive red and zero black. The selection fore
                            // color is set too, so the color stays the same when the row is
                            // selected.
                            if (reckonpl < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (reckonpl > 0)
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
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_openprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_holdprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_reckonprice))
                    {
                        decimal doubletemp = 0;
                        // A price equal to zero, such as "0" or "0.00", has its cell value
                        // replaced by GlobalInfo.g_szPriceBlankFlag. Because the grid is bound,
                        // the write goes through to the underlying DataTable row.
                        if (decimal.TryParse(e.Value.ToString(), out doubletemp))
                        {
                            if (doubletemp.Equals(0))
                            {
                                view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = GlobalInfo.g_szPriceBlankFlag;
                            }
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
        /// 行头 自定义绘制行序号
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush uses the row header's fore color and is disposed after drawing.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int i = 0;
                    // The row index is 0-based, so the first row shows "1". The text is drawn 10
                    // pixels right of and 5 pixels below the row's top-left corner, using the
                    // column-header font.
                    i = e.RowIndex + 1;
                    string lineNo = i.ToString();
                    e.Graphics.DrawString(lineNo, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion
        #region 语言绑定和皮肤绑定
        /// <summary>
        /// 绑定语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 绑定皮肤
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering reduces flicker on repaint. DoubleBuffered is a protected property,
            // so reflection with NonPublic|Instance is needed to turn it on for the grid and the
            // header panel.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.view_main, true, null);
            typeof(Panel).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_head, true, null);

            // The icon is fetched from the shared picture store by its key.
            this.Icon = Program.g_Picture.GetIcon("fico_holdorder_his");
            // Applied after the designer styles, so the skin's colors and font override them.
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置表格式皮肤
        /// </summary>
        private void SetGridViewStytle()
        {
            // All colors come from the global grid skin, so every grid sharing that skin looks the
            // same.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            // The row font comes from the account's local settings rather than the designer's
            // font.
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Replaces the designer's AutoSize header height with a fixed one.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion
        #region 消息处理
        /// <summary>
        /// May be raised off the UI thread, so it only hands the message to MsgResponse through
        /// BeginInvoke. A non-HSMessageStruct annex arrives there as null, where reading MsgId
        /// throws and is logged.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {

                // 显示指定请求数据
                HSMessageStruct oMessageStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // Without a window handle, BeginInvoke cannot marshal, so the message is dropped.
                if (this.IsHandleCreated)
                {
                    // Queues the call without waiting, so the client's thread is not blocked by UI
                    // work.
                    this.BeginInvoke(del, new object[] { oMessageStruct });
                }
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
                int nMsgId = msg.MsgId;

                // Replies with other ids are ignored and leave the controls as they are.
                if (nMsgId != (int)enHSBCMessageID.BC_QRY_HISTORYHOLDMARKET)
                {
                    return;
                }

                //请求返回
                SetControlEnable(true);

                // On failure the server's formatted error text is shown if one came back,
                // otherwise a generic message. The grid stays at the blank placeholder set when
                // the search was sent.
                if (msg.MsgType != enHSMessageType.Confirm)                                   //失败
                {
                    string szTip = "查询失败,未知异常!";
                    ErrMsg err = msg.Content as ErrMsg;
                    if (err != null)
                    {
                        szTip = err.FormatErrMessage;
                    }


                    MessageBoxEx.Show(this, szTip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (msg.MsgType == enHSMessageType.Confirm)                                 //成功
                {
                    // A content that is not a DataTable stores null, and the getter then supplies
                    // an empty table.
                    DataTable_Source = msg.Content as DataTable;
                    InitViewData();                                                         //根据结果数据源，格式化成指定的表格 
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// 查询
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {

                // Only the date parts are compared, so times picked on the same day never trip
                // this check.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Allows ends up to seven days after the start. A start on day 1 and an end on day
                // 8 pass because day 1 plus 7 is not earlier than day 8; an end on day 9 is
                // rejected.
                if (dtp_begintime.Value.Date.AddDays(7) < dtp_endtime.Value.Date)
                {
                    MessageBoxEx.Show(this, "查询时间段不能大于7天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                HSMessageStruct oMessageStruct = new HSMessageStruct();

                //构建数据格式
                oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enHSBCMessageID.BC_QRY_HISTORYHOLDMARKET, 1, GlobalInfo.g_iMsgQuantity);
                // Setting the sender to this form's identity lets the reply reach this form's
                // client.
                oMessageStruct.Sender = m_szIdentity;
                oMessageStruct.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime date_begintime = dtp_begintime.Value;
                // The request end is one day after the chosen end, e.g. begin and end both on day
                // 2 send day 2 to day 3. Only the date part is sent.
                DateTime date_endtime = dtp_endtime.Value.AddDays(1);

                Dictionary<string, object> DicReqRealHold = new Dictionary<string, object>();

                // The trader's id comes from the login info.
                DicReqRealHold.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                DicReqRealHold.Add(MyKeys.HoldOrder_req_begintime_his, date_begintime.ToString(@"yyyy-MM-dd"));
                DicReqRealHold.Add(MyKeys.HoldOrder_req_endtime_his, date_endtime.ToString(@"yyyy-MM-dd"));

                oMessageStruct.Content = DicReqRealHold;

                // The controls are disabled only after this send. If sending throws, the form
                // stays enabled and the old results stay visible.
                m_oMessageClient.Notify(oMessageStruct.Receiver, oMessageStruct.oMessageDocument);

                // Locks the header and grid until MsgResponse re-enables them.
                SetControlEnable(false);
                //清空控件显示
                DataTable_Source = null;
                // Clearing the source and rebinding the empty display schema blanks the grid while
                // the reply is pending. The total label is reset with it.
                view_main.DataSource = m_dtViewTable;

                l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Both states are driven from one flag. False disables the header panel (pickers and both
        /// buttons) and the grid, and shows and starts the spinner docked over the grid; true
        /// reverses that. Focus is moved to the grid either way.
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
        #region 导出Excle

        /// <summary>
        /// Draws the global layout icon in the top-left header cell. With the 40-pixel row header
        /// width, x is 40 / 2 - 9 = 11 and y is 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Before any search the bound table is the empty placeholder, so there are no rows
                // to export and the click does nothing.
                DataTable dt = view_main.DataSource as DataTable;

                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        //设置文件类型
                        sfd.Filter = @"csv file|*.csv";

                        //设置默认文件类型显示顺序
                        sfd.FilterIndex = 0;

                        //点了保存按钮进入
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            //获得文件路径
                            string localFilePath = sfd.FileName.ToString();
                            // The button stays disabled and silver until ExportToExcel_CSV_End
                            // runs, which prevents a second export from overlapping.
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle del = ExportToExcel_CSV;
                            // The delegate's BeginInvoke runs the export on a thread-pool thread.
                            // It works on a copy of the bound table, so later UI changes such as a
                            // new search or a cell repaint do not touch the data being written.
                            // The delegate itself is passed as state so the callback can call
                            // EndInvoke on it.
                            del.BeginInvoke(localFilePath, m_szSearchTime, dt.Copy(), ExportToExcel_CSV_CallBack, del);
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
        /// 定义的导出方法，用于异步时候 调用
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);

        /// <summary>
        /// Runs on the worker thread, so it touches no controls. Any exception is logged and
        /// reported as false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool r = false;
            try
            {
                // Pairs 13 column names with header text. It includes the standard-lot quantity
                // columns the grid hides and leaves out the non-standard quantities and the order
                // type that the grid shows.
                Dictionary<string, string> colum = new Dictionary<string, string>();
                colum.Add(MyKeys.HoldOrder_tradedate, "结算日期");
                colum.Add(MyKeys.HoldOrder_othername, "商品名称");
                colum.Add(MyKeys.HoldOrder_holdordernumber, "持货单号");
                colum.Add(MyKeys.HoldOrder_view_bsflag, "买/卖");
                colum.Add(MyKeys.HoldOrder_qty, "持货数量");
                colum.Add(MyKeys.HoldOrder_fzqty, "可调期数量");
                colum.Add(MyKeys.HoldOrder_openprice, "订立价");
                colum.Add(MyKeys.HoldOrder_holdprice, "持货价");
                colum.Add(MyKeys.HoldOrder_reckonprice, "结算价");
                colum.Add(MyKeys.HoldOrder_reckonpl, "结算盈亏");
                colum.Add(MyKeys.HoldOrder_holddays, "已持货/剩余调期(天数)");
                colum.Add(MyKeys.HoldOrder_opentime, "持货时间");
                colum.Add(MyKeys.HoldOrder_orderoperator, "操作人");

                r = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, colum);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            return r;
        }

        /// <summary>
        /// 异步 回调方法
        /// </summary>
        /// <param name="async"></param>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            // Runs on the worker thread. AsyncState is the delegate passed to BeginInvoke, and
            // EndInvoke returns the export's bool.
            del_ExportToExcle resultDel = (del_ExportToExcle)async.AsyncState;
            bool r = resultDel.EndInvoke(async);
            try
            {
                // Marshals the result to the UI thread, since the button and message box must be
                // updated there.
                this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { r });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 定义的异步回调，完成之后 的更新界面 方法
        /// </summary>
        /// <param name="result"></param>
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Re-enables the export button whether the export succeeded or failed, then reports the
        /// result.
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
