/*
 * Keeps a read-only grid of the logged-in trader's 调期单 records in step with a message service. On
 * load it connects a message client, subscribes to three push keys, builds the display schema and
 * sends a query with message id 11003 to the business service. Replies arrive on the client's
 * event and are marshalled to the UI thread by BeginInvoke. A reply table becomes the raw source,
 * and InitViewData rebuilds a fresh display table from it using the operate-type, buy/sell and
 * contract lookups. Pushes with ids 7, 8 and 12 trigger a quiet re-query. Grid handlers add row
 * numbers, profit/loss colouring, a header icon and a one-item refresh menu.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using TraderClient;
using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;
using Newtonsoft.Json;


using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using WeifenLuo.WinFormsUI.Docking;
using StockChart;
using TorlaNia;
using System.Reflection;

using Microsoft.Win32;

namespace TraderClient
{
    public partial class CloseOrderForm : DockContent, IFormSetting, IMessageDeal
    {
        #region -- 成员 --
        /// <summary>
        /// One message client per form instance. Load gives it its identity and connects it, and it
        /// is disposed on FormClosing, or in Load's catch if setup fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until Load builds it. RefreshCloseOrderData sends it as Sender, so a request
        /// sent before Load would carry an empty sender.
        /// </summary>
        private string m_szIdentity=string.Empty;
        #endregion

        #region ---- 数据 ----



        /// <summary>
        /// Display table whose column order sets the grid's column order. InitView replaces this
        /// placeholder, and InitViewData copies its schema for every rebuild, so InitView must run
        /// first.
        /// </summary>
        System.Data.DataTable m_dtViewTable=new System.Data.DataTable();

        /// <summary>
        /// Raw rows as returned by the service. It is null until the first 11003 reply and is only
        /// read through DataTable_Source.
        /// </summary>
        private System.Data.DataTable m_dtDataTable = null;
        private System.Data.DataTable DataTable_Source
        {
            // Returns the stored table only when it exists and has at least one column. Otherwise
            // it stores and returns a new empty table with the 19 columns below. Before any reply,
            // InitViewData therefore sees zero rows and binds an empty grid instead of failing on
            // null.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new System.Data.DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_limitordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_holdordernumber);

                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_bsflag);

                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_qty);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_openprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_holdprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closeprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closepl);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_charge);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_deferred);

                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_opentime);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closetime);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_operatetype);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_orderoperator);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_remark);
                    return m_dtDataTable;
                }
            }
            set
            {
                // Stores the reply table by reference with no schema check. InitViewData later
                // reads columns by name, so a reply missing one of them throws there and the grid
                // keeps its previous table.
                m_dtDataTable = value;
            }
        }

        #endregion

        public CloseOrderForm()
        {
            // InitializeComponent must come first, because SetFormStyle reaches view_main through
            // reflection and skin settings, and that control is only created here.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void CloseOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client here means no further replies or pushes reach MsgResponse after
            // the form starts closing.
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private void CloseOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed. The identity is this form's
                // text plus its handle value, which gives each open instance a distinct identity,
                // and IsHandleCreated is then true for later BeginInvoke calls.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect and before any request is sent, so the
                // reply to the first query always has a subscriber.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //门市协议订阅
                string szSubKey = string.Format(GlobalInfo.g_MsgFormat_Post, 7, 7);
                // The first format argument of each key, 7, 8 and 12, matches the push message ids
                // handled in MsgResponse. The second argument is 7 for all three keys.
                m_oMessageClient.Subscibe(szSubKey);

                szSubKey = string.Format(GlobalInfo.g_MsgFormat_Post, 8, 7);
                m_oMessageClient.Subscibe(szSubKey);

                szSubKey = string.Format(GlobalInfo.g_MsgFormat_Post, 12, 7);
                m_oMessageClient.Subscibe(szSubKey);

                // The order matters. InitView builds the schema and binds it, InitViewData copies
                // that schema to show whatever source rows exist, and only then is the query sent,
                // whose reply rebuilds the rows again.
                InitView();
                InitViewData();
                RefreshCloseOrderData(true);
            }
            catch (Exception ex)
            {
                // Any setup failure leaves the form without a live client. The grid may be partly
                // configured, and no query has been sent if the failure came before the last call.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();

                Program.g_HSLog.Write(ex);
            }
        }
        private void InitView()
        {
            try
            {
                m_dtViewTable = new System.Data.DataTable();
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_bsflag);

                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_unstandard_qty);

                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_holdprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closeprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closepl);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_charge);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_deferred);

                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closetime);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_orderoperator);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_remark);

                // Binding with AutoGenerateColumns still at its default creates one grid column
                // per table column, each named after it. Every name-indexed lookup below depends
                // on this. A missing name throws and skips all later setup in this method.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.CloseOrder_contractname].HeaderText = "商品名称";
                // This gives othername the same header as contractname. contractname is hidden
                // below, so users see a single column with this header.
                view_main.Columns[MyKeys.CloseOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].HeaderText = "调期单号";
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.CloseOrder_bsflag].HeaderText = "买/卖";

                view_main.Columns[MyKeys.CloseOrder_qty].HeaderText = "调期数量";
                // This gives unstandard_qty the same header as qty. Only unstandard_qty stays
                // visible, because qty is hidden below.
                view_main.Columns[MyKeys.CloseOrder_unstandard_qty].HeaderText = "调期数量";

                view_main.Columns[MyKeys.CloseOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.CloseOrder_holdprice].HeaderText = "持货价";
                view_main.Columns[MyKeys.CloseOrder_closeprice].HeaderText = "调期价";

                view_main.Columns[MyKeys.CloseOrder_closepl].HeaderText = "调期盈亏";
                view_main.Columns[MyKeys.CloseOrder_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.CloseOrder_deferred].HeaderText = "调期费";

                view_main.Columns[MyKeys.CloseOrder_operatetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.CloseOrder_opentime].HeaderText = "订立时间";
                view_main.Columns[MyKeys.CloseOrder_closetime].HeaderText = "调期时间";
                view_main.Columns[MyKeys.CloseOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.CloseOrder_remark].HeaderText = "备注";


                // DisplayedCells sizes each column to its visible content and never goes below the
                // MinimumWidth that follows it.
                view_main.Columns[MyKeys.CloseOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.CloseOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_bsflag].MinimumWidth = 80;

                view_main.Columns[MyKeys.CloseOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.CloseOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_unstandard_qty].MinimumWidth = 80;

                view_main.Columns[MyKeys.CloseOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_holdprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closeprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.CloseOrder_closepl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closepl].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_charge].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_deferred].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_deferred].MinimumWidth = 100;

                view_main.Columns[MyKeys.CloseOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_operatetype].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_opentime].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_closetime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closetime].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].MinimumWidth = 140;
                // remark is the only Fill column, so it takes whatever width is left after the
                // sized columns.
                view_main.Columns[MyKeys.CloseOrder_remark].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.CloseOrder_remark].MinimumWidth = 140;

                // These three columns still hold data for each row but are not shown.
                view_main.Columns[MyKeys.CloseOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_qty].Visible=false;

                view_main.Columns[MyKeys.CloseOrder_closeordernumber].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractname].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_qty].Tag = 0;

                // Programmatic sort mode stops a header click from sorting automatically, so row
                // order stays as built unless code sorts the grid.
                view_main.Columns[MyKeys.CloseOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.CloseOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.CloseOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.CloseOrder_closepl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_deferred].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.CloseOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closetime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_remark].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Text, number and time columns are centred, while quantities and money values are
                // right-aligned.
                view_main.Columns[MyKeys.CloseOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[MyKeys.CloseOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[MyKeys.CloseOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                view_main.Columns[MyKeys.CloseOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                view_main.Columns[MyKeys.CloseOrder_closepl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_deferred].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                view_main.Columns[MyKeys.CloseOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_closetime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_remark].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                HSDataGridViewColumnSelector sele = new HSDataGridViewColumnSelector(view_main);
                // Turning auto-generation off after the first bind keeps these configured columns
                // when InitViewData later assigns new tables with the same column names. Headers,
                // widths, visibility and alignment survive each refresh.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" is true for every row, so this is every row of the source in
                // table order.
                DataRow[] rows = this.DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    // Copy brings over the schema, and Clear drops any copied rows. Rows are built
                    // in this separate table and bound only at the end, so an exception midway
                    // leaves the grid showing its previous data.
                    System.Data.DataTable oVirtualDT = m_dtViewTable.Copy();
                    oVirtualDT.Rows.Clear();
                    int iNum = 1;
                    foreach (DataRow row in rows)
                    {
                        
                        DataRow vrow = oVirtualDT.NewRow();
                        vrow[MyKeys.CloseOrder_contractid] = row[MyKeys.CloseOrder_contractid];

                        vrow[MyKeys.CloseOrder_limitordernumber] = row[MyKeys.CloseOrder_limitordernumber];
                        vrow[MyKeys.CloseOrder_closeordernumber] = row[MyKeys.CloseOrder_closeordernumber];
                        vrow[MyKeys.CloseOrder_holdordernumber] = row[MyKeys.CloseOrder_holdordernumber];

                        vrow[MyKeys.CloseOrder_othername] = row[MyKeys.CloseOrder_othername];

                        // n2 gives two decimals with group separators for the current culture, for
                        // example 1234.5 becomes "1,234.50" under an en-US style culture.
                        // Convert.ToDecimal throws on text that doesn't parse, which aborts the
                        // whole rebuild.
                        vrow[MyKeys.CloseOrder_closepl] = Convert.ToDecimal(row[MyKeys.CloseOrder_closepl]).ToString("n2");
                        vrow[MyKeys.CloseOrder_charge] = Convert.ToDecimal(row[MyKeys.CloseOrder_charge]).ToString("n2");
                        vrow[MyKeys.CloseOrder_deferred] = Convert.ToDecimal(row[MyKeys.CloseOrder_deferred]).ToString("n2");

                        vrow[MyKeys.CloseOrder_opentime] = row[MyKeys.CloseOrder_opentime];
                        vrow[MyKeys.CloseOrder_closetime] = row[MyKeys.CloseOrder_closetime];
                        vrow[MyKeys.CloseOrder_orderoperator] = row[MyKeys.CloseOrder_orderoperator];

                        int iOpt=1;
                        // If parsing fails, TryParse sets iOpt to 0, so the initial 1 never
                        // survives. The lookup below then uses key 0.
                        int.TryParse(row[MyKeys.CloseOrder_operatetype].ToString(),out iOpt);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(iOpt))
                        {
                            vrow[MyKeys.CloseOrder_operatetype] = GlobalInfo.dir_OrderOperateType[iOpt];
                            // For code 6 the operator column is overwritten with the dictionary
                            // text for key 5. That key must exist, or the lookup throws and the
                            // rebuild is abandoned.
                            if(iOpt==6)
                                vrow[MyKeys.CloseOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                        }
                        else
                        {
                            // A code the dictionary does not know is shown as its raw number,
                            // which is 0 when parsing failed.
                            vrow[MyKeys.CloseOrder_operatetype] = iOpt;
                        }

                        int iBS = 1;
                        // The parsed flag, or 0 on failure, is used both for the display text and
                        // for FormatQtyByBuyOrSell below.
                        int.TryParse(row[MyKeys.CloseOrder_bsflag].ToString(), out iBS);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBS))
                        {
                            vrow[MyKeys.CloseOrder_bsflag] = GlobalInfo.dir_BSType[iBS];
                        }
                        else
                        {
                            vrow[MyKeys.CloseOrder_bsflag] = iBS;
                        }


                        int iContractid = -1;
                        int.TryParse(row[MyKeys.CloseOrder_contractid].ToString(), out iContractid);
                        // If no contract is found for the parsed id, the else branch shows raw
                        // values. An id that fails to parse becomes 0, not the initial -1.
                        ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(iContractid);
                        if (oContract != null)
                        {
                            vrow[MyKeys.CloseOrder_contractname] = oContract.m_szName;
                            decimal dOpenPrice=0m;
                            decimal.TryParse(row[MyKeys.CloseOrder_openprice].ToString(), out dOpenPrice);
                            // Contract-specific formatting is applied to each price. A price that
                            // fails to parse is formatted as 0.
                            vrow[MyKeys.CloseOrder_openprice] = oContract.FormatPrice(dOpenPrice);

                            decimal dHoldPrice = 0m;
                            decimal.TryParse(row[MyKeys.CloseOrder_holdprice].ToString(), out dHoldPrice);
                            vrow[MyKeys.CloseOrder_holdprice] = oContract.FormatPrice(dHoldPrice);

                            decimal dclosePrice = 0m;
                            decimal.TryParse(row[MyKeys.CloseOrder_closeprice].ToString(), out dclosePrice);
                            vrow[MyKeys.CloseOrder_closeprice] = oContract.FormatPrice(dclosePrice);

                            // This compares the raw text, so only a close price stored exactly as
                            // "0" gets this remark. A value such as "0.00" is formatted as a zero
                            // price but gets no remark.
                            if (row[MyKeys.CloseOrder_closeprice].ToString() == "0") 
                            {
                                vrow[MyKeys.CloseOrder_remark] = "钱货两讫"; 
                            }

                            decimal dQty = 0m;
                            decimal.TryParse(row[MyKeys.CloseOrder_qty].ToString(), out dQty);
                            // The hidden qty column gets the side-adjusted standard quantity,
                            // while the visible unstandard_qty column gets the contract's
                            // unstandard formatting of the same parsed number.
                            vrow[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, oContract.FormatQty(dQty));
                            vrow[MyKeys.CloseOrder_unstandard_qty] = oContract.FormatUnStanardQty(dQty);
                        }
                        else
                        {
                            // Without contract data, the hidden name column holds the numeric id
                            // and prices are copied unformatted. Both quantity columns receive the
                            // same side-adjusted raw text.
                            vrow[MyKeys.CloseOrder_contractname] = iContractid;
                            vrow[MyKeys.CloseOrder_openprice] = row[MyKeys.CloseOrder_openprice];
                            vrow[MyKeys.CloseOrder_holdprice] = row[MyKeys.CloseOrder_holdprice];
                            vrow[MyKeys.CloseOrder_closeprice] = row[MyKeys.CloseOrder_closeprice];
                            vrow[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, row[MyKeys.CloseOrder_qty].ToString());
                            vrow[MyKeys.CloseOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, row[MyKeys.CloseOrder_qty].ToString());
                        }

                        oVirtualDT.Rows.Add(vrow);
                        iNum++;
                    }
                    // Assigning the new table swaps all rows at once, and the existing columns
                    // rebind by name because auto-generation is off.
                    view_main.DataSource = oVirtualDT;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #region 请求回报
        /// <summary>
        /// Sends the query asynchronously and returns at once. The result arrives later through
        /// Message_MessageReceived and is handled in MsgResponse case 11003. Only showwait decides
        /// whether the loading spinner is shown.
        /// </summary>
        private void RefreshCloseOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct hsMessage = new HSMessageStruct();
                // The sign is built from message id 11003, the value 1 and the global message
                // counter, using the shared format string.
                hsMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 11003, 1, GlobalInfo.g_iMsgQuantity);
                hsMessage.Sender = m_szIdentity;
                hsMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                // The request is scoped to the logged-in trader's id. The reply table holds
                // whatever rows the service returns for it.
                content.Add(MyKeys.CloseOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                hsMessage.Content = content;
                m_oMessageClient.Notify(hsMessage.Receiver, hsMessage.oMessageDocument);
                // The spinner is turned on only after Notify returns, so a send that throws never
                // shows it. It stays until any 11003 message reaches MsgResponse.
                if (showwait) { ntLoadingCircle.Visible = true; ntLoadingCircle.Active = true; }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The menu has one item, and it is matched by control name. A click on it
                // re-queries with the spinner.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshCloseOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The cursor is reset on every mouse press, whichever button is used.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hit = view_main.HitTest(e.X, e.Y);
                    // A right-click on a column header or on the top-left corner detaches the
                    // menu, so it does not open there. A right-click anywhere else re-attaches it,
                    // and the grid then shows it for that click.
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader || hit.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush is created and disposed once per painted row, using the row-header
                // text colour.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int num = 0;
                    // Numbering counts down from the bottom. With 5 rows, row index 0 shows 5 and
                    // index 4 shows 1.
                    num = view_main.RowCount - e.RowIndex;
                    string szRowNum = num.ToString();
                    // The number is drawn over the row header, 10 pixels right of and 5 pixels
                    // below the row's top-left corner, in the column-header font.
                    e.Graphics.DrawString(szRowNum, view_main.ColumnHeadersDefaultCellStyle.Font, b, (float)(e.RowBounds.Location.X + 10), (float)(e.RowBounds.Location.Y + 5));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }
        #region ------------interface------------
        #region ----IFormSetting----
        public void SetLanguage()
        {
        }
        public void SetFormStyle()
        {
            // Double buffering on the form and the grid cuts flicker during the frequent refresh
            // repaints.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected member of Control, so it is set through reflection. If
            // the property cannot be found, GetProperty returns null and this line throws inside
            // the constructor.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);

            // The form icon is taken from the shared picture store by key.
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");
            SetGridViewStytle();
        }
        private void SetGridViewStytle()
        {
            // These skin colours and the account's grid font replace the designer's styles.
            // Because this runs once in the constructor, later changes to the skin are not picked
            // up by an open form.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // This overrides the designer's AutoSize mode, so the header height stays fixed.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion
        #region ----IMessageDeal----
        /// <summary>
        /// Raised by the message client for every message on its subscriptions and replies. The
        /// work is handed to MsgResponse, which touches controls, through BeginInvoke so it runs on
        /// the form's UI thread.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // If Annex is not an HSMessageStruct, msg is null. MsgResponse then throws on
                // MsgId and logs the error.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse response = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Without a window handle, BeginInvoke cannot post, so messages arriving before
                // the handle exists, or after it is destroyed, are dropped.
                if (this.IsHandleCreated)
                    this.BeginInvoke(response, new object[] { msg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread through BeginInvoke and dispatches on the message id. Only id
        /// 11003 replaces data; ids 7, 8 and 12 just trigger a re-query without the spinner. Any
        /// other id is ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 11003://调期单查询
                        if (msg.MsgType == enHSMessageType.RESPONSE)
                        {
                            // Content must already be a DataTable. Anything else leaves the source
                            // and grid unchanged, though the spinner is still cleared below.
                            System.Data.DataTable _datatable = msg.Content as System.Data.DataTable;
                            if (_datatable != null)
                            {
                                DataTable_Source = _datatable;
                                InitViewData();
                            }
                        }
                        // This runs for every 11003 message, response or not, so one with a
                        // different type also hides the spinner.
                        ntLoadingCircle.Visible = false; ntLoadingCircle.Active = false;
                        break;
                    case 7://委托成交推送
                        if (msg.MsgType == enHSMessageType.NOTIFY)
                        {
                            LimitOrderTradeInfo _limitordertradeinfo = msg.Content as LimitOrderTradeInfo;
                            if(_limitordertradeinfo!=null)
                            {
                                // Only trade pushes with open/close flag 2 start a re-query. Other
                                // flags are ignored.
                                if (_limitordertradeinfo.m_iOpenCloseFlag == 2)
                                {
                                    RefreshCloseOrderData(false);
                                }
                            }
                        }
                        break;
                    case 8://持货变动推送
                    case 12://取消持货回报推送
                        if (msg.MsgType == enHSMessageType.NOTIFY)
                        {
                            // Both push types cause the same quiet re-query, and nothing from the
                            // push content is used.
                            RefreshCloseOrderData(false);
                        }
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
        /// Colours the profit/loss column from its formatted text, which InitViewData produced with
        /// n2.
        /// </summary>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have index -1 and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal dpl = 0m;
                // decimal.TryParse accepts the group separators and sign added by n2, so
                // "-1,234.50" parses to -1234.50 under an en-US style culture. An empty or
                // unparsable value keeps the default colours.
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dpl))
                {
                    // Negative values are green, positive values red and zero black. The selection
                    // colour is set to match so the text keeps its colour when the row is
                    // selected.
                    if (dpl < 0m) { e.CellStyle.ForeColor = Color.Green; e.CellStyle.SelectionForeColor = Color.Green; }
                    else if (dpl > 0m) { e.CellStyle.ForeColor = Color.Red; e.CellStyle.SelectionForeColor = Color.Red; }
                    else { e.CellStyle.ForeColor = Color.Black; e.CellStyle.SelectionForeColor = Color.Black; }
                }
            }
        }
        /// <summary>
        /// Draws the shared layout icon over the grid's top-left header corner after each grid
        /// paint, when that icon is set.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The x offset centres a roughly 18-pixel icon on the row header. With the
                    // designer's width of 40 it is 40 / 2 - 9 = 11, and the top is 3 pixels down.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

    }
}
