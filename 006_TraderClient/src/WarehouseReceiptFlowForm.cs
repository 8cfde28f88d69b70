/*
 * Shows a trader's warehouse receipt flow records in a dockable grid, filtered by receipt code,
 * commodity and warehouse. On load the form connects a message client, builds the grid columns,
 * fills the two filter combo boxes and sends a query; the search button and the Refresh menu item
 * send the same query again. Replies arrive on the message client's thread and are marshalled to
 * the UI thread, where the returned table replaces the data source. Each row is then copied into a
 * table with the view's schema, which adds a text column for the operation type, and bound to the
 * grid. The loading circle is shown when a query is sent and hidden when a reply for this message
 * id arrives.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// 仓单流水查询
    /// </summary>
    public partial class WarehouseReceiptFlowForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        #region 变量
        /// <summary>
        /// 数据源
        /// </summary>
        private DataTable DataTable_Source
        {
            // Builds the schema lazily: when no table has been set yet, or the one set has no
            // columns, a fresh empty table with the twelve response columns is created.
            // InitViewData can therefore select from it before any reply has arrived and simply
            // get zero rows.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // The empty table is stored in the field, so later reads return this same
                    // instance until the setter replaces it.
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_rpcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ope);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_time);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_descn);

                    return m_dtDataTable;
                }
            }
            set
            {
                // MsgResponse assigns the server's table here as it is, without checking its
                // columns; InitViewData later reads each response column by name from its rows.
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 消息组件
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 标识码
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 视图数据
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 数据
        /// </summary>
        private DataTable m_dtDataTable = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle and the grid styling it calls
        /// use view_main and the other designer controls.
        /// </summary>
        public WarehouseReceiptFlowForm()
        {
            InitializeComponent();
            //设置语言环境
            SetLanguage();
            //设置Form界面样式
            SetFormStyle();
        }
        #endregion

        #region IFormSetting 成员
        /// <summary>
        /// 设置语言环境
        /// </summary>
        public void SetLanguage()
        {
        }
        /// <summary>
        /// 设置Form界面样式
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering for the form itself. The grid's own DoubleBuffered property is not
            // public, so the next line sets it through reflection to cut flicker when the grid
            // repaints.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
            //设置列表样式
            SetGridViewStytle();
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridViewStytle()
        {
            //背景色
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            //奇数行颜色
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            // The colours from the global grid skin override the ones set in the designer, so the
            // skin wins at run time.
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            // Row cell font comes from the account's local settings; header text keeps the
            // designer's font.
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //表头高度不可调整
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Header height resizing is disabled here, replacing the designer's AutoSize mode, so
            // header height no longer follows the header text.
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 成员函数
        #region 消息处理回调
        /// <summary>
        /// 收到服务器响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // Runs on the message client's thread, not the UI thread, so it must not touch
            // controls directly.
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                // Wraps MsgResponse in the global response delegate type so BeginInvoke can run it
                // on the UI thread with the message as argument.
                GlobalInfo.Del_MessageResponse RefreshViewData = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    // Messages that arrive before the window handle exists are dropped, since
                    // BeginInvoke would need that handle. The call queues the work and returns
                    // without waiting.
                    this.BeginInvoke(RefreshViewData, msg);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        /// <summary>
        /// 收到服务器响应
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only replies for the warehouse receipt flow message id are handled; replies with
                // any other id leave the loading circle as it is.
                int msgid = msg.MsgId;
                switch (msgid)
                {
                    case (int)GlobalInfo.enMsgMainID.dt_WarehouseReceiptFlow:
                        // The circle is hidden further down even when the message is not a
                        // response, or its content is not a DataTable, so a failed or odd reply
                        // still ends the wait.
                        if (msg.MsgType == enHSMessageType.res)
                        {
                            System.Data.DataTable dt = msg.Content as System.Data.DataTable;
                            if (dt != null)
                            {
                                // Replaces the whole data source and rebuilds the view; rows
                                // already shown are dropped, never merged.
                                this.DataTable_Source = dt;
                                this.InitViewData();
                            }
                        }
                        //隐藏等待
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                }
            }
            catch (Exception err)
            {
                // Errors are only logged; the grid keeps whatever it last showed.
                Program.g_HSLog.Write(err);
            }
        }

        #endregion
        /// <summary>
        /// 窗口关闭时处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭消息通道
            if (m_oMessageClient != null)
            {
                // Closing the form disposes the message client, so later replies for this form's
                // identity are not received.
                m_oMessageClient.Dispose();
            }
        }
        /// <summary>
        /// 加载后处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FundsFlowForm_Load(object sender, EventArgs e)
        {
            try
            {
                //建立消息通道
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
                // The handler is attached before Connect, so a reply cannot arrive before
                // something is listening.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //初始化视图
                InitView();
                //表格显示数据绑定
                InitViewData();
                // 初始化商品
                InitContract();
                // 初始化仓库
                Initwarehouse();
                // The combo boxes must be filled before this call, because GetRequestContent reads
                // their selected index and value to build the filter.
                RefreshData(true);
            }
            catch (Exception err)
            {
                // An exception in any of the steps above, for example from a duplicate id in the
                // combo box setup, disposes the message client, so the form can no longer send or
                // receive messages.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// 右键菜单执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The item is found by its Name rather than by reference; renaming
                // menuitem_refresh in the designer would stop this case from matching.
                switch (e.ClickedItem.Name)
                {
                    case "menuitem_refresh"://刷新
                        RefreshData(true);
                        break;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// 鼠标按下处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the cursor on every mouse press, whichever button is used.
                this.view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = this.view_main.HitTest(e.X, e.Y);
                    // A right click on a column header or on the top-left header cell detaches the
                    // context menu, so Refresh is not offered there. Any other spot, including
                    // empty grid area and row headers, attaches menu_view.
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        // The menu is shown after the mouse press is handled, so the value set
                        // here decides whether it appears for this same click.
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// 表格行数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush takes its colour from the row header style but is disposed after each
                // row, so a new brush is made every time a row is painted.
                using (SolidBrush drawBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int nValue = 0;
                    //记录
                    nValue = view_main.RowCount - e.RowIndex;
                    string strRowNumber = nValue.ToString();
                    // The number is drawn with the header font, 10 pixels in from the left edge of
                    // the row and 5 down, inside the 40 pixel row header.
                    e.Graphics.DrawString(strRowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, drawBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        /// <summary>
        ///  单元格显示格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //无效行
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                // Header cells have row index or column index below zero and keep their default
                // look.
                return;
            }
            //构造样式
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal value = 0;
                // Value.ToString() is called without a null check; a cell whose text does not
                // parse as a decimal keeps its normal colour.
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                {
                    // Negative amounts are green, positive ones red and zero black. For example
                    // "-12.5" gives green and "3" gives red. The selection colour is set to match,
                    // so the colour stays the same when the row is selected.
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
        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_search_Click(object sender, EventArgs e)
        {
            // Searching is the same as a refresh: it sends a new query with the filters currently
            // entered and shows the loading circle.
            this.RefreshData(true);
        }
        /// <summary>
        /// 重置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_reset_Click(object sender, EventArgs e)
        {
            // Only clears the filters; it does not query again. The button is hidden in the
            // designer.
            tb_receipt_code.Text = "";
            if (cbb_contract.Items.Count > 0)
            {
                // Index 0 is the "全部" entry added first in InitContract and Initwarehouse, which
                // GetRequestContent treats as no filter.
                cbb_contract.SelectedIndex = 0;
            }
            if (cbb_whname.Items.Count > 0)
            {
                cbb_whname.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 表格重绘处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the global layout icon in the top-left header cell. With the
                    // designer's row header width of 40 the icon's left edge is at 40 / 2 - 9 = 11
                    // pixels and its top at 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, this.view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        #endregion
        #region 私有函数

        /// <summary>
        /// Fills the commodity filter from the global contract list, with "全部" under key -1 first.
        /// There is no try block here, so an exception from Dictionary.Add on a duplicate id goes
        /// up to the Load handler.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                // Entries are enumerated in insertion order here, so "全部" stays at index 0 and the
                // contracts follow in list order.
                Dictionary<long, string> dicCarrier = new Dictionary<long, string>();
                dicCarrier.Add(-1, "全部");
                foreach (ContractInfo pContractInfo in GlobalInfo.g_oContractList)
                {
                    dicCarrier.Add(pContractInfo.m_lId, pContractInfo.m_szName);
                }
                BindingSource pBindingSource = new BindingSource();
                pBindingSource.DataSource = dicCarrier;
                // DisplayMember and ValueMember name the Key and Value of each dictionary entry,
                // so SelectedValue returns the long id that GetRequestContent sends.
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = pBindingSource;
                // The dictionary holds at least the "全部" entry at this point, so the first item is
                // selected.
                if (dicCarrier != null && dicCarrier.Count > 0)
                    cbb_contract.SelectedIndex = 0;
            }
            else
            {
                // With an empty list the box is left with no items, so SelectedIndex stays -1 and
                // no commodity filter is sent.
                cbb_contract.Items.Clear();
            }
        }
        /// <summary>
        /// Same pattern as InitContract, filled from the global warehouse table. long.Parse throws
        /// on a warehouse id that is not numeric, and Dictionary.Add throws on a duplicate id;
        /// either one goes up to the Load handler.
        /// </summary>
        private void Initwarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> dicCarrier = new Dictionary<long, string>();
                dicCarrier.Add(-1, "全部");
                foreach (DataRow row in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // The warehouse id and name are read through the MyKeys.WareHouse column
                    // names, not the flow response columns.
                    dicCarrier.Add(long.Parse(row[MyKeys.WareHouse_whid].ToString()), row[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource pBindingSource = new BindingSource();
                pBindingSource.DataSource = dicCarrier;
                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = pBindingSource;
                if (dicCarrier != null && dicCarrier.Count > 0)
                    cbb_whname.SelectedIndex = 0;
            }
            else
            {
                cbb_whname.Items.Clear();
            }
        }
        /// <summary>
        /// 初始化视图
        /// </summary>
        private void InitView()
        {
            try
            {
                // The view schema has thirteen columns, one more than the source: the operation
                // type text column, which InitViewData fills from the numeric type.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_rpcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ope);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_descn);

                //列表控件
                this.view_main.DataSource = m_dtViewTable;

                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].HeaderText = "仓单编号";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].HeaderText = "仓库id";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].HeaderText = "仓库名称";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].HeaderText = "商品id";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].HeaderText = "块数";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].HeaderText = "交易商编号";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].HeaderText = "交易商名称";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].HeaderText = "操作人";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].HeaderText = "操作类型";
                // Both the numeric and the text operation type columns get the same header; only
                // the text one is visible.
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].HeaderText = "操作类型";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].HeaderText = "操作时间";
                this.view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].HeaderText = "备注";
                //宽度
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].MinimumWidth = 140;

                // The time column fills the remaining width, while the others size to their
                // displayed cells, with a minimum width of 120 or 140 pixels.
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].MinimumWidth = 140;
                //隐藏列
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].Visible = false;

                //标记列
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].Tag = 0;

                //不允许用户对列进行排序
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].SortMode = DataGridViewColumnSortMode.Programmatic;
                //对齐
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //控制列
                HSDataGridViewColumnSelector pHSDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);
                //不可自动生成列
                this.view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(this.view_main);
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }
        /// <summary>
        /// 初始化视图数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The "1=1" filter matches every row, so this returns all source rows as an array;
                // with no reply yet the array is empty.
                DataRow[] rows = this.DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    //克隆一个空表
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();

                    for (int i = 0; i < rows.Length; i++)
                    {
                        //加入新行
                        DataRow row = rows[i];
                        DataRow dr = dt.NewRow();
                        dr[MyKeys.WarehouseReceiptFlow_res_rpcode] = row[MyKeys.WarehouseReceiptFlow_res_rpcode];
                        dr[MyKeys.WarehouseReceiptFlow_res_whid] = row[MyKeys.WarehouseReceiptFlow_res_whid];
                        dr[MyKeys.WarehouseReceiptFlow_res_whname] = row[MyKeys.WarehouseReceiptFlow_res_whname];
                        dr[MyKeys.WarehouseReceiptFlow_res_ctid] = row[MyKeys.WarehouseReceiptFlow_res_ctid];
                        dr[MyKeys.WarehouseReceiptFlow_res_ctname] = row[MyKeys.WarehouseReceiptFlow_res_ctname];
                        dr[MyKeys.WarehouseReceiptFlow_res_qty] = row[MyKeys.WarehouseReceiptFlow_res_qty];
                        dr[MyKeys.WarehouseReceiptFlow_res_drcode] = row[MyKeys.WarehouseReceiptFlow_res_drcode];
                        dr[MyKeys.WarehouseReceiptFlow_res_drname] = row[MyKeys.WarehouseReceiptFlow_res_drname];
                        dr[MyKeys.WarehouseReceiptFlow_res_ope] = row[MyKeys.WarehouseReceiptFlow_res_ope];
                        dr[MyKeys.WarehouseReceiptFlow_res_opetype] = row[MyKeys.WarehouseReceiptFlow_res_opetype];
                        int imember = -1;
                        // A type that does not parse leaves imember at 0. Only values above 0 are
                        // looked up, so 0, negative or non-numeric types leave the text column
                        // empty. For example "2" gives index 2 in the global operation type
                        // dictionary, which must contain that key.
                        int.TryParse(row[MyKeys.WarehouseReceiptFlow_res_opetype].ToString(), out imember);
                        if (imember > 0)
                        {
                            dr[MyKeys.WarehouseReceiptFlow_res_opetype_str] = GlobalInfo.dir_WarehouseReceiptFlow[imember];
                        }
                        dr[MyKeys.WarehouseReceiptFlow_res_time] = row[MyKeys.WarehouseReceiptFlow_res_time];
                        dr[MyKeys.WarehouseReceiptFlow_res_descn] = row[MyKeys.WarehouseReceiptFlow_res_descn];

                        dt.Rows.Add(dr);
                    }
                    // Sorts descending by the column named by MyKeys.WarehouseReceipt_res_time,
                    // through the table's default view, which the grid then shows.
                    dt.DefaultView.Sort = string.Format("{0} {1} ", MyKeys.WarehouseReceipt_res_time, "desc");
                    // Binding a new table each time replaces the previous rows as a whole;
                    // m_dtViewTable itself is never filled and only serves as the schema.
                    view_main.DataSource = dt;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// 请求内容
        /// </summary>

        private Dictionary<string, object> GetRequestContent()
        {
            // The trader id from the login info is always sent; the other filters are added only
            // when they are set.
            Dictionary<string, object> DictSend = new Dictionary<string, object>();
            DictSend.Add(MyKeys.WarehouseReceipt_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            // Checks the untrimmed text, so text made only of spaces passes and is sent as an
            // empty string after Trim.
            if (!string.IsNullOrEmpty(tb_receipt_code.Text))
            {
                DictSend.Add(MyKeys.WarehouseReceipt_req_rpcode, tb_receipt_code.Text.Trim());
            }
            // Index 0 is "全部", so only a real commodity selection adds its id; an empty box has
            // index -1 and adds nothing.
            if (cbb_contract.SelectedIndex > 0)
            {
                DictSend.Add(MyKeys.WarehouseReceipt_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                DictSend.Add(MyKeys.WarehouseReceipt_req_whid, cbb_whname.SelectedValue);
            }
            // Always asks for page 0 with a page size of 1000, so at most that many rows can come
            // back in one query.
            DictSend.Add(MyKeys.View_page, 0);
            DictSend.Add(MyKeys.View_pagecount, 1000);
            return DictSend;
        }
        /// <summary>
        /// 查询仓单流水
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                HSMessageStruct msgStruct = new HSMessageStruct();
                // The sign is built from the global message format, the flow message id, the value
                // 1 and the global message quantity; MsgResponse matches replies against the same
                // message id.
                msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)GlobalInfo.enMsgMainID.dt_WarehouseReceiptFlow, 1, GlobalInfo.g_iMsgQuantity);
                msgStruct.Sender = m_szIdentity;
                // The sender identity set in the Load handler lets the service address its reply
                // back to this form's message client.
                msgStruct.Receiver = Program.g_BizComm.ServiceIdentity;
                msgStruct.Content = GetRequestContent();
                // Sends without waiting; the result arrives later through Message_MessageReceived
                // and MsgResponse.
                m_oMessageClient.Notify(msgStruct.Receiver, msgStruct.oMessageDocument);
                // The circle is shown after the send; if Notify throws, the catch below runs and
                // no wait is shown.
                if (showwait)
                {
                    //显示等待
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        #endregion

    }
}
