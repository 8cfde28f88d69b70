/*
 * Shows the logged-in trader's warehouse receipts in a grid and lets the user filter them, refresh
 * them and open one receipt's detail dialog. On load the form registers a message client under its
 * own identity, builds the grid columns, binds an empty table, fills the commodity and warehouse
 * filters from global lists and sends a 13001 request built from the filter controls. The reply
 * arrives through Message_MessageReceived and is marshalled onto the UI thread. MsgResponse then
 * stores the returned table in DataTable_Source and rebuilds the displayed table with
 * InitViewData. A loading circle covers the grid from each request until a 13001 message comes
 * back. Search and the refresh menu send further requests; reset only restores the filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using GarriRel;
using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace TraderClient
{
    /// <summary>
    /// 仓单查询界面类
    /// </summary>
    public partial class WarehouseReceiptForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 消息对象
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 本对象消息标识
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// 用于界面显示的数据表
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 应答数据表
        /// </summary>
        DataTable m_dtDataTable = null;
        /// <summary>
        /// 应答数据表
        /// </summary>
        DataTable DataTable_Source
        {
            // Returns the cached reply table only when it has columns. A null table, or one with
            // no columns, is replaced by a new empty table with the fourteen reply columns, so
            // callers always get a table with a schema that has no rows before the first reply.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtunit);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_drcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_drname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtsd);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wght);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_diff);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_time);
                    return m_dtDataTable;
                }
            }
            // Stores the table as given, with no schema check; a table without columns is swapped
            // for the empty default on the next read.
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// 当前选中行
        /// </summary>
        public DataRow SelectedDataRow
        {
            get
            {
                // Returns the data row behind the first selected grid row, or null when nothing is
                // selected. MultiSelect is off and selection is by full row, so at most one row is
                // in play.
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    DataGridViewRow _dr = view_main.SelectedRows[0];
                    // The cast holds because the grid is bound to a DataTable, whose rows reach
                    // the grid as DataRowView items. The returned row belongs to the table bound
                    // in InitViewData, not to the reply table.
                    return ((DataRowView)_dr.DataBoundItem).Row;
                }
                else return null;
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WarehouseReceiptForm()
        {
            // InitializeComponent must run first, because both following calls work on view_main
            // and other controls it creates.
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }
        #endregion
        #region 初始化
        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {

        }
        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            //减少闪烁
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
            // DoubleBuffered is protected on DataGridView, so it is set through reflection to
            // reduce flicker while the grid repaints.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
            // Applies the shared grid skin after the form-level paint styles are set.
            SetGridViewStytle();
        }
        /// <summary>
        /// 设置view_main样式
        /// </summary>
        private void SetGridViewStytle()
        {
            // Colors and font come from the global skin and account settings and override the
            // values set in InitializeComponent, so grids styled this way look alike.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Turns off header height resizing, replacing the AutoSize mode set in
            // InitializeComponent.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        /// <summary>
        /// 消息接收事件
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct _msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse _delMsgResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle, so a message that arrives before the handle
                // exists is dropped.
                if (this.IsHandleCreated)
                {//在调用线程上，异步执行
                    // This handler runs on the message client's thread. BeginInvoke queues
                    // MsgResponse on the UI thread and returns at once, so controls are only
                    // touched on the thread that owns them.
                    this.BeginInvoke(_delMsgResponse, new object[] { _msg });
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 消息处理函数
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // Only the reply to the 13001 request sent by RefreshData is handled; other
                    // message ids fall through to default and are ignored.
                    case 13001:
                        {
                            // The grid is rebuilt only for a Response whose content is a
                            // DataTable. Any other message type or content leaves the current rows
                            // on screen.
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                DataTable _table = msg.Content as DataTable;
                                if (_table != null)
                                {
                                    // The reply table replaces the cached one, then InitViewData
                                    // copies its rows into a fresh display table.
                                    DataTable_Source = _table;
                                    InitViewData();
                                }
                            }
                            // The loading circle is hidden for every 13001 message, whether or not
                            // it carried data, so an empty reply still uncovers the grid.
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }

        /// <summary>
        /// 窗体加载时事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // The identity joins the form's string form with its window handle value. Two open
                // instances of this form therefore register under different identities, and each
                // reply goes to the one that asked.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);

                // The identity and the handler are set before Connect, and all of this runs before
                // RefreshData sends, so the reply has a receiver here.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // InitView must run before InitViewData. It creates the configured columns and
                // turns off column auto-generation, so later rebinding reuses them.
                InitView();
                InitViewData();
                InitContract();
                Initwarehouse();
                // Sends the first query with the filters that InitContract and Initwarehouse have
                // just set to their first entry, the -1 key.
                RefreshData(true);
            }
            catch (Exception ec)
            {
                // A failure during setup lands here, for example a duplicate id in a filter list
                // or a non-numeric warehouse id. The message client is disposed, so this form gets
                // no replies, but it stays open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 窗体关闭时
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Disposing the client on close stops replies from being delivered to a form that is
            // gone.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        #endregion
        /// <summary>
        /// 打印
        /// </summary>
        private void b_print_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedDataRow != null)
                {
                    // The receipt id is passed as the raw cell object, while the other five values
                    // are converted to strings for the detail dialog.
                    object _id = SelectedDataRow[MyKeys.WarehouseReceipt_res_rpid];
                    string _drcode = SelectedDataRow[MyKeys.WarehouseReceipt_res_drcode].ToString();
                    string _drname = SelectedDataRow[MyKeys.WarehouseReceipt_res_drname].ToString();
                    string _rpcode = SelectedDataRow[MyKeys.WarehouseReceipt_res_rpcode].ToString();
                    string _ctname = SelectedDataRow[MyKeys.WarehouseReceipt_res_ctname].ToString();
                    string _time = SelectedDataRow[MyKeys.WarehouseReceipt_res_time].ToString();
                    WarehouseReceiptDetailForm _form = new WarehouseReceiptDetailForm(_id, _drcode,_drname, _rpcode, _ctname ,_time);
                    // Opens modally, so this form waits until the detail dialog is closed.
                    _form.ShowDialog();
                }
                else
                {
                    // With no selected row the user gets a prompt instead of the dialog.
                    MessageBoxEx.Show(this, "请选择一条仓单记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 右键菜单单击事件触发操作
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are matched by Name, so a new context menu item needs its own branch here
                // to do anything.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshData(true);
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 鼠标按下时
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                // The menu is chosen on right mouse down, before the grid opens its context menu
                // for that click. Headers get no menu; rows and empty grid space get the refresh
                // menu.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo _hti = view_main.HitTest(e.X, e.Y);
                    // ColumnHeader and TopLeftHeader cover the header strip; the top-left cell
                    // also holds the layout icon drawn in view_main_Paint.
                    if (_hti.Type == DataGridViewHitTestType.ColumnHeader || _hti.Type == DataGridViewHitTestType.TopLeftHeader)
                    {//点击在列头上
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// Grid序号显示
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int _count = 0;
                    // Rows are numbered from the bottom. With 5 rows, index 0 shows 5 and index 4
                    // shows 1, so after the newest-first sort in InitViewData the oldest receipt
                    // is number 1.
                    _count = view_main.RowCount - e.RowIndex;
                    string strRowNumber = (_count).ToString();
                    // The number is drawn into the row header, 10 pixels right and 5 pixels down
                    // from the row's top-left corner, in the column header font.
                    e.Graphics.DrawString(strRowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 金额单元格颜色
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have a negative row or column index and are painted unchanged.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            else
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
                {
                    decimal _value = new decimal();
                    // Only a cell in a column named FundsFlow_amount whose text parses as a
                    // decimal is recolored; text that does not parse keeps the default colors.
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out _value))
                    {
                        // Negative values turn green, positive values red and zero black, for both
                        // normal and selected cells. For example, -3.5 shows green, 12 shows red
                        // and 0 shows black.
                        if (_value < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (_value > 0)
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
        /// 搜索
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            // Each search is a fresh request with the current filter values, and the spinner stays
            // shown until the reply comes.
            RefreshData(true);
        }
        /// <summary>
        /// 重置
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            // Reset only restores the filters to empty text and the first entry of each list. It
            // sends no request, so the grid keeps its rows until the next search.
            tb_receipt_code.Text = "";
            // The count check skips a list that was cleared because its global source was empty.
            if (cbb_contract.Items.Count > 0)
            {
                cbb_contract.SelectedIndex = 0;
            }
            if (cbb_whname.Items.Count > 0)
            {
                cbb_whname.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 绘制列设置图标
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The layout icon is drawn in the top-left header cell. With the 40 pixel row
                    // header width, x is 40 / 2 - 9 = 11, and y is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 显示仓单详细
        /// </summary>
        private void view_main_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicks on headers have a negative index and are ignored.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                else
                {
                    // A double-click on a cell reuses the print handler, which opens the detail
                    // dialog for the selected row.
                    b_print_Click(sender, new EventArgs());
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }

        /// <summary>
        /// 初始化合约下拉列表
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                // Key -1 is added first as the all entry. GetRequestContent treats index 0 as no
                // filter, so this entry must stay first.
                Dictionary<long, string> _dic = new Dictionary<long, string>();
                _dic.Add((long)-1, "全部");
                foreach (ContractInfo _info in GlobalInfo.g_oContractList)
                {
                    // Dictionary.Add throws on a repeated key. A duplicate contract id, or one
                    // equal to -1, therefore stops the fill, and the exception reaches OnLoad's
                    // catch.
                    _dic.Add(_info.m_lId, _info.m_szName);
                }
                BindingSource _bs = new BindingSource();
                // The BindingSource exposes the dictionary as KeyValuePair items. Value is shown,
                // and Key becomes SelectedValue, the id sent as the commodity filter.
                _bs.DataSource = _dic;
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = _bs;
                // Selects the all entry, so the first query has no commodity filter.
                if (_dic != null && _dic.Count > 0) cbb_contract.SelectedIndex = 0;
            }
            else
            {
                // With no contracts the list is left empty. SelectedIndex is then -1, so
                // GetRequestContent sends no commodity filter.
                cbb_contract.Items.Clear();
            }
        }
        /// <summary>
        /// 初始化仓库下拉列表
        /// </summary>
        private void Initwarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> _dic = new Dictionary<long, string>();
                _dic.Add(-1, "全部");
                foreach (DataRow _dr in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // The warehouse id is parsed as a long from its text. A blank or non-numeric
                    // id throws and ends the fill, and so does a duplicate id.
                    _dic.Add(long.Parse(_dr[MyKeys.WareHouse_whid].ToString()), _dr[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource _bs = new BindingSource();
                _bs.DataSource = _dic;
                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = _bs;
                if (_dic != null && _dic.Count > 0) cbb_whname.SelectedIndex = 0;
            }
            else
            {
                // As with the contract list, an empty source leaves an empty list and no warehouse
                // filter is sent.
                cbb_whname.Items.Clear();
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            try
            {
                // This table fixes the display columns and their order; InitViewData copies its
                // schema on each refresh.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtunit);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wghtsd);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wght);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_diff);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_qty);
                // Binding the empty table makes the grid generate one column per table column,
                // named after it, and the following lines configure those columns by name.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].HeaderText = "仓单号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].HeaderText = "仓单编号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].HeaderText = "单位标准重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].HeaderText = "标准总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].HeaderText = "实际总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].HeaderText = "溢短总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].HeaderText = "块数";
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].HeaderText = "入库时间";
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].HeaderText = "仓库名称";
                // Identifier and name columns size to their displayed cells with a 120 pixel
                // minimum. Weight columns use a 140 pixel minimum, and the last three columns fill
                // the remaining width.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].MinimumWidth = 140;
                // The id columns and the unit weight are hidden but kept in the table, so
                // SelectedDataRow can still read the receipt id for the detail dialog.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].Tag = 0;
                // Programmatic sort mode stops the grid from sorting itself on a header click, so
                // rows keep the order of the bound view.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                // Text columns are left-aligned, weight and quantity columns right-aligned, and
                // the entry time centered.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The column selector is attached only after all columns exist.
                HSDataGridViewColumnSelector _selector = new HSDataGridViewColumnSelector(view_main);
                // With auto-generation off, the tables bound later in InitViewData reuse these
                // configured columns instead of creating default ones. They are matched by data
                // property names, which equal the table column names.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter 1=1 is true for every row, so all reply rows are returned. The empty
                // default table yields none, and an empty grid is bound.
                DataRow[] _drs = DataTable_Source.Select("1=1");
                if (_drs != null)
                {
                    // Copy brings over the display schema, and clearing the rows makes each
                    // refresh start empty.
                    DataTable _dt = m_dtViewTable.Copy();
                    _dt.Rows.Clear();
                    foreach (DataRow _dr in _drs)
                    {
                        DataRow _newRow = _dt.NewRow();
                        _newRow[MyKeys.WarehouseReceipt_res_rpid] = _dr[MyKeys.WarehouseReceipt_res_rpid];
                        _newRow[MyKeys.WarehouseReceipt_res_rpcode] = _dr[MyKeys.WarehouseReceipt_res_rpcode];
                        _newRow[MyKeys.WarehouseReceipt_res_whid] = _dr[MyKeys.WarehouseReceipt_res_whid];
                        _newRow[MyKeys.WarehouseReceipt_res_whname] = _dr[MyKeys.WarehouseReceipt_res_whname];
                        _newRow[MyKeys.WarehouseReceipt_res_ctid] = _dr[MyKeys.WarehouseReceipt_res_ctid];
                        _newRow[MyKeys.WarehouseReceipt_res_ctname] = _dr[MyKeys.WarehouseReceipt_res_ctname];
                        _newRow[MyKeys.WarehouseReceipt_res_drcode] = _dr[MyKeys.WarehouseReceipt_res_drcode];
                        _newRow[MyKeys.WarehouseReceipt_res_drname] = _dr[MyKeys.WarehouseReceipt_res_drname];
                        _newRow[MyKeys.WarehouseReceipt_res_wghtunit] = _dr[MyKeys.WarehouseReceipt_res_wghtunit];
                        _newRow[MyKeys.WarehouseReceiptDetail_res_wghtsd] = _dr[MyKeys.WarehouseReceiptDetail_res_wghtsd];
                        _newRow[MyKeys.WarehouseReceiptDetail_res_wght] = _dr[MyKeys.WarehouseReceiptDetail_res_wght];
                        _newRow[MyKeys.WarehouseReceiptDetail_res_diff] = _dr[MyKeys.WarehouseReceiptDetail_res_diff];
                        _newRow[MyKeys.WarehouseReceipt_res_qty] = _dr[MyKeys.WarehouseReceipt_res_qty];
                        // The entry time is parsed from its text. A value that does not parse
                        // throws, the catch below logs it, and the rebind is skipped, so the grid
                        // keeps the table it was showing.
                        DateTime _dtTime = DateTime.Parse(_dr[MyKeys.WarehouseReceipt_res_time].ToString());
                        // Only the date is shown: a four-digit year, a two-digit month and a
                        // two-digit day, each followed by its Chinese unit character. The time of
                        // day is dropped.
                        _newRow[MyKeys.WarehouseReceipt_res_time] = _dtTime.ToString("yyyy年MM月dd日");
                        _dt.Rows.Add(_newRow);
                    }
                    // The time column holds text, so this sort compares strings. The fixed-width,
                    // zero-padded date makes string order match date order, which puts the newest
                    // receipts first.
                    _dt.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    // Binding the new table replaces the one shown before, and SelectedDataRow
                    // then reads rows from this table.
                    view_main.DataSource = _dt;
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
        /// <summary>
        /// 检索条件
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            // The trader id from the login info is always sent; the other filters are added only
            // when set.
            _dic.Add(MyKeys.WarehouseReceipt_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            // The emptiness check uses the raw text but the trimmed text is sent, so a code made
            // only of spaces sends an empty string.
            if (!string.IsNullOrEmpty(tb_receipt_code.Text))
            {
                _dic.Add(MyKeys.WarehouseReceipt_req_rpcode, tb_receipt_code.Text.Trim());
            }
            // Index 0 is the all entry and -1 means an empty list, so only a selection from index
            // 1 up adds the id. For example, commodity at index 0 and warehouse at index 2 send
            // did, whid, page and pagecount.
            if (cbb_contract.SelectedIndex > 0)
            {
                _dic.Add(MyKeys.WarehouseReceipt_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                _dic.Add(MyKeys.WarehouseReceipt_req_whid, cbb_whname.SelectedValue);
            }
            // Page 0 and a page count of 1000 are sent with every request, whatever the filters.
            _dic.Add(MyKeys.View_page, 0);
            _dic.Add(MyKeys.View_pagecount, 1000);
            return _dic;
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="showwait">是否显示等待界面</param>
        private void RefreshData(bool showwait)
        {
            try
            {
                HSMessageStruct _msg = new HSMessageStruct();
                // The sign is built from the global message format with id 13001, the value 1 and
                // the global message quantity; MsgResponse handles replies with the same id 13001.
                _msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13001, 1, GlobalInfo.g_iMsgQuantity);

                // Using the form's identity as sender lets the reply reach this form's message
                // client. The identity is empty until OnLoad sets it.
                _msg.Sender = m_szIdentity;
                _msg.Receiver = Program.g_BizComm.ServiceIdentity;

                _msg.Content = GetRequestContent();

                // The result is not returned here; it arrives later through
                // Message_MessageReceived and MsgResponse.
                m_oMessageClient.Notify(_msg.Receiver, _msg.oMessageDocument);
                
                // The spinner is the first control added to the form, so it sits on top of the
                // grid. It covers the grid until MsgResponse handles a 13001 message and stays
                // shown if none arrives.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ec)
            {
                Program.g_HSLog.Write(ec);
            }
        }
    }
}
