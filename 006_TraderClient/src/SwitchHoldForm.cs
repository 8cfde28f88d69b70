/*
 * Shows a dockable grid of the logged-in trader's switch-hold orders, fetched from the business
 * service over HSMessageClient. On load the form builds a per-window identity and subscribes to
 * order-item, cancel and hold-order posts. It then builds the grid columns and the contract
 * filter, and sends a query. Replies arrive on the messaging thread; Message_MessageReceived
 * passes them to the UI thread and MsgResponse handles them. The raw reply is kept in
 * DataTable_Source, and InitViewData derives the shown rows from it by filtering on contract and
 * turning codes into text, so changing the filter needs no new request. Relevant posts trigger a
 * silent re-query, and the result goes through the same path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarriRel.library;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    ///   /// 调期单
    /// </summary>
    public class SwitchHoldForm: DockContent,IFormSetting,IMessageDeal
    {

        #region -----变量定义------
        /// <summary>
        /// 信息传递类
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 通讯标识串
        /// </summary>
        private string m_szIdentity = String.Empty;

        /// <summary>
        /// 界面表
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 列控制
        /// </summary>
        private ContextMenuStrip menu_view;
        /// <summary>
        /// 菜单项刷新
        /// </summary>
        private ToolStripMenuItem menuitem_refresh;
        /// <summary>
        /// 等待控件
        /// </summary>
        private HSLoadingCircle ntLoadingCircle;
        /// <summary>
        /// 数据表格
        /// </summary>
        private DataGridView view_main;
        /// <summary>
        /// 头部面板
        /// </summary>
        private Panel p_head;
        /// <summary>
        /// 商品名称标签
        /// </summary>
        private Label l_contract;
        /// <summary>
        /// 商品选择
        /// </summary>
        private ComboBox cbb_contract;
        /// <summary>
        /// 数据表
        /// </summary>
        private DataTable m_dtDataTable = null;

        /// <summary>
        /// 数据表
        /// </summary>
        private DataTable DataTable_Source
        {
            // Never returns null. If no table has been set, or the set table has no columns, it
            // creates an empty table with the sixteen raw reply columns. This lets the contract
            // filter in InitViewData run against a valid schema before the first reply. These
            // columns include reminddays but none of the text columns that InitView adds for
            // display.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // The new table is stored in the field, so later reads reuse it until
                    // MsgResponse assigns a reply table.
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_did);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_rcid);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_orno);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_hdno);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_cdno);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_price);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_holddays);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_reminddays);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_deferred);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_time);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_oetype);
                    m_dtDataTable.Columns.Add(MyKeys.SwitchHold_res_oracc);
                    return m_dtDataTable;
                }
            }
            set
            {
                // Stores the reply table as given, with no copy and no schema check. A null or
                // column-less value makes the next read rebuild the empty default.
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SwitchHoldForm()
        {
            // InitializeComponent must run first because SetFormStyle reaches view_main through
            // reflection and would fail on a null grid.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="e">传递参数</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base closing logic runs first, and only then is the message client released.
            base.OnClosing(e);
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="e">传递参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Form.ToString gives the type name and caption, and the handle number makes the
                // identity distinct per open window. Reading Handle also forces the window handle
                // to exist, so IsHandleCreated is already true when messages start arriving.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so any message delivered once connected
                // reaches Message_MessageReceived.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                string sign = String.Empty;
                // Each sign combines a message type with the OrderItem subtype through the post
                // format. The three subscriptions are exactly the posts that MsgResponse answers
                // with a refresh: order items, cancellations and hold-order changes.
                sign = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSBizCommMsgType.OrderItem, (int)HSBizCommMsgSubType.OrderItem);
                m_oMessageClient.Subscibe(sign);
                sign = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSBizCommMsgType.OrderInfo_Cancel, (int)HSBizCommMsgSubType.OrderItem);
                m_oMessageClient.Subscibe(sign);
                sign = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSBizCommMsgType.HoldOrderInfo, (int)HSBizCommMsgSubType.OrderItem);
                m_oMessageClient.Subscibe(sign);
              

                // Order matters here. InitView creates the grid columns, InitContract fills the
                // filter and selects index 0, and InitViewData reads both. The first
                // RefreshSwitchOrderData(true) then shows the spinner until the SwitchHoldInfo
                // reply arrives.
                InitView();
                InitContract(); //商品名称
                InitViewData();
                RefreshSwitchOrderData(true);
            }
            catch (Exception ex)
            {
                // A failure at any step releases the message client and is logged. The steps after
                // the failing one are skipped, so the grid may have no columns, no filter or no
                // data.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        #region 画面数据处理

        /// <summary>
        /// 初始化商品
        /// </summary>
        private void InitContract()
        {
            // If no contracts are loaded, the combo is only cleared and no SelectedIndexChanged
            // handler is attached. SelectedIndex then stays at -1, so InitViewData always shows
            // every row.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> iList = new Dictionary<long, string>();
                // Key -1 is added first, so index 0 means "no filter". InitViewData relies on this
                // by filtering only when SelectedIndex is above 0. Dictionary.Add throws on a
                // repeated contract id, and that exception ends OnLoad's setup in its catch.
                iList.Add(-1, "全部");
                foreach (ContractInfo cinfo in GlobalInfo.g_oContractList)
                {
                    iList.Add(cinfo.m_lId, cinfo.m_szName);
                }
                BindingSource bindingtype = new BindingSource();
                bindingtype.DataSource = iList;
                // Binding through a BindingSource lets DisplayMember and ValueMember use the Value
                // and Key properties of each KeyValuePair. SelectedValue therefore yields the
                // contract id as a long.
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bindingtype;
                if (iList != null && iList.Count > 0)
                    cbb_contract.SelectedIndex = 0;

                // The handler is attached only after the list is bound and index 0 is selected.
                // Filling the combo therefore does not call InitViewData before OnLoad's own call.
                cbb_contract.SelectedIndexChanged += new EventHandler(cbb_contract_SelectedIndexChanged);
            }
            else
            {
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitView()
        {
            try
            {
                // The view schema is the raw reply schema without reminddays, which is merged into
                // holddays. It adds three text columns: bsflagstr, oetypestr and unstandard_qty.
                // InitViewData copies this table to get an empty table with the same columns.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_did);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_rcid);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_orno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_hdno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_cdno);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_bsflagstr);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_price);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_holddays);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_deferred);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_time);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oetype);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oetypestr);
                m_dtViewTable.Columns.Add(MyKeys.SwitchHold_res_oracc);

                // Binding this table makes the grid generate one column per table column, named by
                // its key. Every following Columns[...] lookup by MyKeys name depends on this; a
                // key the table lacks returns null and throws into the catch below.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.SwitchHold_res_did].HeaderText = "交易商id";
                view_main.Columns[MyKeys.SwitchHold_res_rcid].HeaderText = "结算会员id";
                view_main.Columns[MyKeys.SwitchHold_res_orno].HeaderText = "委托单号";
                view_main.Columns[MyKeys.SwitchHold_res_hdno].HeaderText = "持仓单号";
                view_main.Columns[MyKeys.SwitchHold_res_cdno].HeaderText = "平仓单号";
                view_main.Columns[MyKeys.SwitchHold_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.SwitchHold_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].HeaderText = "买/卖";
                view_main.Columns[MyKeys.SwitchHold_res_qty].HeaderText = "调期数量";
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].HeaderText = "调期数量";
                view_main.Columns[MyKeys.SwitchHold_res_price].HeaderText = "调期价";
                view_main.Columns[MyKeys.SwitchHold_res_holddays].HeaderText = " 持货/剩余(天数)";
                view_main.Columns[MyKeys.SwitchHold_res_deferred].HeaderText = "手续费";
                view_main.Columns[MyKeys.SwitchHold_res_time].HeaderText = "履约日期";
                view_main.Columns[MyKeys.SwitchHold_res_oetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].HeaderText = "成交类型";
                view_main.Columns[MyKeys.SwitchHold_res_oracc].HeaderText = "操作人";

                //设置宽度
                view_main.Columns[MyKeys.SwitchHold_res_did].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                // Each column sizes to its displayed cells but never goes below the given minimum
                // width in pixels.
                view_main.Columns[MyKeys.SwitchHold_res_did].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].MinimumWidth = 140;
                view_main.Columns[MyKeys.SwitchHold_res_orno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_orno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].MinimumWidth = 150;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].MinimumWidth = 80;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_price].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_price].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_holddays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_holddays].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_time].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].MinimumWidth = 100;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].MinimumWidth = 140;

                //隐藏列
                view_main.Columns[MyKeys.SwitchHold_res_did].Visible = false;
                // The ids, raw buy/sell flag, raw entry type, raw quantity, fee and close-order
                // number stay in the table but are hidden. The readable bsflagstr, oetypestr and
                // unstandard_qty columns are shown in their place.
                view_main.Columns[MyKeys.SwitchHold_res_rcid].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_qty].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].Visible = false;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].Visible = false;

                //隐藏列标记
                view_main.Columns[MyKeys.SwitchHold_res_did].Tag = 0;
                // The same eight hidden columns get Tag 0. No code in this form reads these tags.
                view_main.Columns[MyKeys.SwitchHold_res_rcid].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_qty].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].Tag = 0;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].Tag = 0;

                // With Programmatic mode, a header click does not sort a column by itself. The row
                // order comes from the descending time sort that InitViewData puts on the bound
                // view.
                view_main.Columns[MyKeys.SwitchHold_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_orno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_price].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_holddays].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Id, name and text columns align left. Quantities, price, days and fee align
                // right, and the date is centred.
                view_main.Columns[MyKeys.SwitchHold_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_rcid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_orno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_hdno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_cdno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_bsflagstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_price].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_holddays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_deferred].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.SwitchHold_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.SwitchHold_res_oetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_oetypestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.SwitchHold_res_oracc].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                //设置过滤条件
                HSDataGridViewColumnSelector selector = new HSDataGridViewColumnSelector(view_main);
                // Auto-generation is turned off once the columns are configured. The later
                // DataSource swaps in InitViewData therefore do not generate a fresh set of
                // columns with default headers.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (Exception ex)
            {
                // Any failure, such as a column key missing from the table, is logged and leaves
                // the remaining column settings unapplied.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 更新界面数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                string szWhere = "";
                // Index 0 is the all-contracts entry added in InitContract, and -1 means the combo
                // has no items. In both cases every row is shown.
                if (cbb_contract.SelectedIndex > 0)
                {
                    // Builds a DataTable.Select expression that compares the contract id column
                    // with the selected key. For example, a selected key of 1001 gives the ctid
                    // column name followed by "=1001".
                    szWhere = MyKeys.SwitchHold_res_ctid + "=" + cbb_contract.SelectedValue.ToString();
                }
                else
                {
                    // "1=1" is true for every row, so Select returns the whole source table.
                    szWhere = "1=1";
                }

                // Filtering runs on the stored reply rather than a new request, so a change of
                // contract shows at once. Before the first reply, the source is the empty default
                // table and no rows are produced.
                DataRow[] rows = DataTable_Source.Select(szWhere);
                if (rows != null)
                {
                    // Copying and then clearing the rows gives an empty table with the view
                    // schema. Building a new table on each call means the grid is rebound as a
                    // whole rather than edited row by row.
                    DataTable dttemp = m_dtViewTable.Copy();
                    dttemp.Rows.Clear();
                    int index = 1;
                    foreach (DataRow row in rows)
                    {
                        DataRow r = dttemp.NewRow();
                        r[MyKeys.SwitchHold_res_did] = row[MyKeys.SwitchHold_res_did];
                        r[MyKeys.SwitchHold_res_rcid] = row[MyKeys.SwitchHold_res_rcid];
                        r[MyKeys.SwitchHold_res_orno] = row[MyKeys.SwitchHold_res_orno];
                        r[MyKeys.SwitchHold_res_hdno] = row[MyKeys.SwitchHold_res_hdno];
                        r[MyKeys.SwitchHold_res_cdno] = row[MyKeys.SwitchHold_res_cdno];
                        r[MyKeys.SwitchHold_res_ctid] = row[MyKeys.SwitchHold_res_ctid];
                        r[MyKeys.SwitchHold_res_ctname] = row[MyKeys.SwitchHold_res_ctname];

                        r[MyKeys.SwitchHold_res_qty] = row[MyKeys.SwitchHold_res_qty];
                        r[MyKeys.SwitchHold_res_price] = row[MyKeys.SwitchHold_res_price];
                        //剩余天数
                        if (row.Table.Columns.Contains(MyKeys.SwitchHold_res_holddays) &&
                            row.Table.Columns.Contains(MyKeys.SwitchHold_res_reminddays))
                        {
                            // Held and remaining days are shown together; for example, 12 and 3
                            // become "12/3". int.TryParse writes 0 when parsing fails, so an empty
                            // cell shows as 0. If the reply lacks either column, the cell stays
                            // empty.
                            int iholddays = 0;
                            int ireminddays = 0;
                            int.TryParse(row[MyKeys.SwitchHold_res_holddays].ToString(), out iholddays);
                            int.TryParse(row[MyKeys.SwitchHold_res_reminddays].ToString(), out ireminddays);
                            r[MyKeys.SwitchHold_res_holddays] = string.Format("{0}/{1}", iholddays, ireminddays);
                        }


                        r[MyKeys.SwitchHold_res_time] = row[MyKeys.SwitchHold_res_time];
                        //委托方式
                        r[MyKeys.SwitchHold_res_oetype] = row[MyKeys.SwitchHold_res_oetype];
                        r[MyKeys.SwitchHold_res_oracc] = row[MyKeys.SwitchHold_res_oracc];
                        r[MyKeys.SwitchHold_res_deferred] = row[MyKeys.SwitchHold_res_deferred];

                        // int.TryParse sets its out value to 0 when parsing fails. An unparsable
                        // code is therefore looked up as 0 and does not keep this initial value.
                        int ioetype = (int)enumOrderEntruteType.Platform;
                        int.TryParse(row[MyKeys.SwitchHold_res_oetype].ToString(), out ioetype);
                        // Known entry-type codes are replaced by their text from
                        // dir_OrderOperateType. An unknown code is shown as its number.
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(ioetype))
                        {
                            r[MyKeys.SwitchHold_res_oetypestr] = GlobalInfo.dir_OrderOperateType[ioetype];
                        }
                        else
                        {
                            r[MyKeys.SwitchHold_res_oetypestr] = ioetype;
                        }

                        //买卖类型
                        int ibstype = (int)enumBSType.Buy;
                        // As with the entry type, int.TryParse writes 0 on failure, so the initial
                        // Buy value only stands when parsing succeeds.
                        int.TryParse(row[MyKeys.SwitchHold_res_bsflag].ToString(), out ibstype);
                        // Known buy/sell codes become their text from dir_BSType. Any other code
                        // is shown as its number.
                        if (GlobalInfo.dir_BSType.ContainsKey(ibstype))
                        {
                            r[MyKeys.SwitchHold_res_bsflagstr] = GlobalInfo.dir_BSType[ibstype];
                        }
                        else
                        {
                            r[MyKeys.SwitchHold_res_bsflagstr] = ibstype;
                        }

                        int icid = -1;
                        // The contract id is read from the column named by
                        // MyKeys.HoldOrder_contractid. If the reply table has no such column, the
                        // indexer throws, and the catch below abandons the whole rebuild, leaving
                        // the grid as it was.
                        int.TryParse(row[MyKeys.HoldOrder_contractid].ToString(), out icid);
                        // GetLock returns the contract with this id, or null if the id is unknown,
                        // including the -1 or 0 left when parsing fails.
                        ContractInfo item = GlobalInfo.g_oContractList.GetLock(icid);
                        if (item != null)
                        {
                            decimal dqty = 0;
                            decimal.TryParse(row[MyKeys.SwitchHold_res_qty].ToString(), out dqty);

                            // When the contract is known, its FormatUnStanardQty formats the
                            // quantity; otherwise the raw quantity value is copied across
                            // unchanged.
                            r[MyKeys.SwitchHold_res_unstandard_qty] = item.FormatUnStanardQty(dqty);
                        }
                        else
                        {
                            r[MyKeys.SwitchHold_res_unstandard_qty] = row[MyKeys.SwitchHold_res_qty];
                        }

                        dttemp.Rows.Add(r);
                        index++;
                    }


                    // Rows are shown newest first through the view's sort on the time column. All
                    // columns in the view schema are strings, so the order follows the text of the
                    // dates.
                    dttemp.DefaultView.Sort = string.Format("{0} desc", MyKeys.SwitchHold_res_time);

                    // Rebinding to the new table replaces all rows at once. m_dtViewTable itself
                    // stays an empty schema template for the next call.
                    view_main.DataSource = dttemp;

                }
            }
            catch (Exception ex)
            {
                // An exception on any row abandons the rebuild, so the grid keeps its previous
                // rows.
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 刷新调期单
        /// </summary>
        /// <param name="showwait">是否显示等待</param>
        private void RefreshSwitchOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct send_sign = new HSMessageStruct();
                // The sign combines the switch-hold message type, the request subtype and
                // g_iMsgQuantity. Sender carries this form's identity, so the reply comes back to
                // this client, where MsgResponse handles it under SwitchHoldInfo.
                send_sign.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)HSBizCommMsgType.SwitchHoldInfo, (int)HSBizCommMsgSubType.Req, GlobalInfo.g_iMsgQuantity);
                send_sign.Sender = this.m_szIdentity;
                send_sign.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> hash = new Dictionary<string, object>();
                // The query is limited to the logged-in trader's id.
                hash.Add(MyKeys.SwitchHold_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                hash.Add(MyKeys.SwitchHold_req_tpflag, 1); //1表示查询所有调期单
                send_sign.Content = hash;

                // Notify only sends the request. The table arrives later through
                // Message_MessageReceived, and MsgResponse hides the spinner when it does.
                m_oMessageClient.Notify(send_sign.Receiver, send_sign.oMessageDocument);
                // Refreshes triggered by posts pass false, so the fill-docked spinner does not
                // cover the grid. The first load and the menu item pass true.
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {

        }

        #endregion

        #region ----界面样式处理---

        /// <summary>
        /// 设置界面样式
        /// </summary>
        public void SetFormStyle()
        {
            // User painting with double buffering reduces flicker when the form itself repaints.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
             System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
             System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            Type gridviewtype = this.view_main.GetType();
            // DoubleBuffered is a protected property of Control, so it is switched on for this
            // plain DataGridView through reflection with NonPublic.
            PropertyInfo pi = gridviewtype.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.view_main, true, null);

            // The window icon is taken from the shared picture store by its key.
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");
            this.SetGridViewStytle();
        }

        /// <summary>
        /// 设置列表样式
        /// </summary>
        private void SetGridViewStytle()
        {
            // Colours and font come from the global grid skin and the local settings, and they
            // replace the designer values. Because the constructor reaches this through
            // SetFormStyle, these globals are read when the form is created.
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

        #region -----消息传递处理-----
        /// <summary>
        /// 信息到达事件
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="GarriRel.message.MessageEventArgs"/> instance containing the event data.</param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // This runs on the message client's thread. The as-cast gives null for an annex of
                // another type, and MsgResponse then throws on msg.MsgId and logs the error.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse meg = new GlobalInfo.Del_MessageResponse(MsgResponse);
                //必须保证句柄存在后,才能异步消息过来,否则backgroud线程调用会报错
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse on the UI thread and returns at once, so grid
                    // work never blocks the messaging thread. A message that arrives while
                    // IsHandleCreated is false is dropped, not kept for later.
                    BeginInvoke(meg, msg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 返回消息
        /// </summary>
        /// <param name="msg">消息结构</param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Dispatch is by message id. The message type then separates replies to this
                // form's own request (Response) from broadcast notices (Post).
                switch (msg.MsgId)
                {
                    case (int)HSBizCommMsgType.SwitchHoldInfo:
                        {
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                DataTable dt = msg.Content as DataTable;
                                if (dt != null)
                                {
                                    DataTable_Source = dt; //要放在newview之前，保证DataTable中有数据.保存过的有数据
                                    InitViewData();
                                }
                            }

                            // The spinner is hidden for any SwitchHoldInfo message, even when its
                            // content is not a DataTable. In that case the previous rows stay on
                            // screen.
                            this.ntLoadingCircle.Visible = false;
                            this.ntLoadingCircle.Active = false;

                            break;
                        }
                    case (int)HSBizCommMsgType.OrderItem: //撤单返回
                        {
                            if (msg.MsgType == enHSMessageType.Post)
                            {
                                LimitOrderTradeInfo zinfo = msg.Content as LimitOrderTradeInfo;

                                // Only order items whose open/close flag is Close cause a
                                // re-query. Other content and opening orders are ignored.
                                if (zinfo != null)
                                {
                                    if (zinfo.m_iOpenCloseFlag == (int)enumOpenCloseType.Close) //调期是平仓单
                                    {
                                        RefreshSwitchOrderData(false);
                                    }
                                }
                            }
                            break;
                        }
                    case (int)HSBizCommMsgType.OrderInfo_Cancel:
                    case (int)HSBizCommMsgType.HoldOrderInfo:
                        {
                            // Both post types re-query without the spinner. Messages of these ids
                            // that are not posts are ignored.
                            if (msg.MsgType == enHSMessageType.Post)
                            {
                                //刷新调期单
                                RefreshSwitchOrderData(false);
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // An error in one message is logged and does not affect the handling of later
                // messages.
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion


        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">传递参数</param>
        private void cbb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-filters the stored reply only; no request goes to the service.
            InitViewData();
        }
        /// <summary>
        /// 菜单处理
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are matched by name. The menu holds only the refresh item, which
                // re-queries and shows the spinner.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshSwitchOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 表格单击
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {

            try
            {
                view_main.Cursor = Cursors.Arrow;
                // The menu is chosen on mouse down, before the grid opens its context menu for the
                // right click. Column headers and the top-left header get no menu; cells, row
                // headers and empty space get the refresh menu.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hit = view_main.HitTest(e.X, e.Y);
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader ||
                        hit.Type == DataGridViewHitTestType.TopLeftHeader)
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
        /// <summary>
        /// 单元格格式转换 改变行号
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int someValue = 0;// 这个someValue是自己定义的变量
                    // Numbers run backwards. With 5 rows, row index 0 is labelled 5 and index 4 is
                    // labelled 1, so under the newest-first sort the oldest record carries number
                    // 1.
                    someValue = view_main.RowCount - e.RowIndex;
                    string rowNumber = someValue.ToString();
                    // The number is drawn 10 px right of and 5 px below the row's top-left corner,
                    // over the row header. It uses the column-header font and the row-header text
                    // colour.
                    e.Graphics.DrawString(rowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10,
                    e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 格式化表格数据
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    // Only cells in a column named CloseOrder_closepl are coloured: negative
                    // values green, positive red and zero black. Text that does not parse as a
                    // number keeps the normal style.
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl)) //平盈亏
                    {
                        decimal dtempvalue = 0;
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dtempvalue))
                        {
                            if (dtempvalue < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (dtempvalue > 0)
                            {
                                e.CellStyle.ForeColor = Color.Red;
                                e.CellStyle.SelectionForeColor = Color.Red;
                            }
                            else
                            {
                                e.CellStyle.ForeColor = Color.Black; ;
                                e.CellStyle.SelectionForeColor = Color.Black;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 绘画表格
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the layout icon in the top-left header cell. With the designer's row
                // header width of 40, the icon's x position is 40 / 2 - 9 = 11 and its y position
                // is 3.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut,
                        (view_main.RowHeadersWidth / 2 - 9), 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Disposes the designer's components container, which owns menu_view, before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. ntLoadingCircle is added first, so it sits in front of the grid and
        /// covers it when made visible. p_head, added last, is docked first and takes the top 28
        /// px, and the two fill-docked controls share the rest. HideOnClose keeps the form object
        /// alive when it is closed from the dock panel, and CloseButton false removes its close
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(101, 26);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(100, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 28);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(530, 298);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 5;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 28);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(530, 298);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(530, 28);
            this.p_head.TabIndex = 17;
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(2, 7);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(53, 12);
            this.l_contract.TabIndex = 7;
            this.l_contract.Text = "商品名称";
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(61, 3);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // SwitchHoldForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(530, 326);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "SwitchHoldForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "调期单";
            this.Text = "调期单";
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
