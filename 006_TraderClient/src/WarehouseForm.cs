/*
 * Asks a business service for warehouse records over a message client and shows the reply in a
 * read-only grid that can be filtered by a warehouse picked from a combo box. On load the form
 * connects the client, fills the combo from the global warehouse table, styles the grid, builds
 * its columns and sends the first request. Replies come in through the client's event and are
 * posted to the form's thread with BeginInvoke. For message id 20001 the reply table is copied
 * into the DataTable property, copied again into a fresh view table bound to the grid, and the
 * combo is refilled. While a request is pending the header panel is disabled, and the response
 * handler enables it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    public partial class WarehouseForm : DockContent, IFormSetting, IMessageDeal
    {
        #region 字段
        /// <summary>
        /// Backing field for DataTable; stays null until the property is first read or a reply is
        /// assigned.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// 仓库信息表
        /// </summary>
        private DataTable DataTable
        {
            // Builds an empty table with the ten warehouse columns whenever the field is null or
            // has no columns, and stores it in the field, so later reads return that same instance
            // until a reply replaces it.
            get
            {
                if (null != m_dtDataTable && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                #region 初始化表
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_id);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_code);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_name);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_contact);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_telephone);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_email);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_address);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_founder);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_createtime);
                m_dtDataTable.Columns.Add(MyKeys.WareHouse_remark);
                #endregion

                return m_dtDataTable;
            }
            // MsgResponse stores a copy of the reply table here without checking its schema, which
            // is why InitViewData tests optional columns with Contains.
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 消息客户端
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 消息客户端的唯一标识
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template built by InitView; InitViewData copies it on each refresh, so the grid
        /// gets a new table and this one never receives rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        #endregion
        /// <summary>
        /// Combo index saved by InitWarehouse just before it rebinds, so that the user's choice
        /// survives a refresh; -1 until the first capture.
        /// </summary>
        private int selectedindex = -1;
        #region 构造函数
        public WarehouseForm()
        {
            InitializeComponent();
        }
        #endregion
        #region 数据处理
        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParams()
        {
            // The window handle differs between open windows, so two instances of this form get
            // different identities; RefreshData sends this value as the Sender.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            //连接数据转发中心
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void InitWarehouse()
        {
            // If the global table is null, the combo is left without a data source and RefreshData
            // then sends no warehouse filter.
            if (GlobalInfo.g_dtWareHouse != null)
            {
                Dictionary<int, string> dicWareHouse = new Dictionary<int, string>();
                DataRow[] rows = GlobalInfo.g_dtWareHouse.Select();
                // "全部" is added first with key -1, so index 0 always means all warehouses;
                // b_reset_Click depends on this.
                dicWareHouse.Add(-1, "全部");
                foreach (DataRow row in rows)
                {
                    int whid_key = 0;
                    // Rows whose id does not parse as an int are skipped. A duplicate id, or an id
                    // of -1, makes Dictionary.Add throw, and since this method has no catch the
                    // exception goes to the caller.
                    if (Int32.TryParse(row[MyKeys.WareHouse_id].ToString(), out whid_key))
                    {
                        string whname_val = row[MyKeys.WareHouse_name].ToString();
                        dicWareHouse.Add(whid_key, whname_val);
                    }
                }
                if (dicWareHouse.Count > 0)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = dicWareHouse;
                    // Value is shown and Key becomes SelectedValue, which RefreshData sends as the
                    // warehouse filter.
                    ccb_warehouse.DisplayMember = "Value";
                    ccb_warehouse.ValueMember = "Key";
                    // The index is read before DataSource is reassigned because rebinding resets
                    // the selection. For example, if index 3 was chosen and the new list has three
                    // entries, 3 is not below 3, so the selection falls back to 0.
                    selectedindex = ccb_warehouse.SelectedIndex;
                    ccb_warehouse.DataSource = source;
                    if (selectedindex >= 0 && selectedindex < dicWareHouse.Count)
                    {
                        ccb_warehouse.SelectedIndex = selectedindex;
                    }
                    else
                    {
                        ccb_warehouse.SelectedIndex = 0;
                    }
                }
            }
        }
        #endregion

        #region 事件
        protected override void OnLoad(EventArgs e)
        {
            // The order matters: InitParams sets the identity and connection that RefreshData
            // uses, InitWarehouse gives the combo a SelectedValue for the filter, and InitView
            // creates the template that replies are copied into.
            base.OnLoad(e);
            InitParams();
            InitWarehouse();
            SetFormStyle();
            InitView();
            RefreshData(true);
        }
        #endregion

        #region 业务

        /// <summary>
        /// 加载数据
        /// </summary>
        private void RefreshData(bool isshowwait)
        {
            // Returns as soon as the request is sent; the data arrives later through
            // Message_MessageReceived and MsgResponse.
            try
            {
                HSMessageStruct req_data = new HSMessageStruct();

                #region 报文头
                // 20001 here must match the case in MsgResponse, which is where the reply is
                // handled.
                req_data.Sign = string.Format(GlobalInfo.g_MsgFormat, 20001, 1, GlobalInfo.g_iMsgQuantity);

                req_data.Sender = m_szIdentity;

                Dictionary<string, object> d_content = new Dictionary<string, object>();
                // SelectedValue is the int key, -1 for "全部". It is null when the combo has no data
                // source, and then the content carries no filter key.
                if (ccb_warehouse.SelectedValue != null)
                {
                    //仓库编号
                    d_content.Add(MyKeys.WareHouse_req_whid, ccb_warehouse.SelectedValue);
                }
                req_data.Content = d_content;

                req_data.Receiver = Program.g_BizComm.ServiceIdentity;
                #endregion

                //向服务器发送数据
                m_oMessageClient.Notify(req_data.Receiver, req_data.oMessageDocument);

                // Stays disabled until a 20001 reply arrives; if no reply arrives, the panel stays
                // locked. Every caller shown passes true, so the spinner is shown too.
                p_head.Enabled = false;
                if (isshowwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are only logged; if Notify throws, the panel and spinner lines after
                // it are skipped, so the header stays enabled.
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 界面
        /// <summary>
        /// 设置Grid皮肤
        /// </summary>
        private void SetGridViewStytle()
        {
            //表格背景色
            this.view_main.BackgroundColor =
                GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            //设置表格行奇偶行的背景色
            view_main.AlternatingRowsDefaultCellStyle.BackColor =
                GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            //线条颜色
            view_main.GridColor =
                GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            //一般行的背景色
            view_main.RowsDefaultCellStyle.BackColor =
                GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            //选中后行的背景色
            view_main.RowsDefaultCellStyle.SelectionBackColor =
                GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            //选中后行的前景色
            view_main.RowsDefaultCellStyle.SelectionForeColor =
                GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            //表格字体
            view_main.RowsDefaultCellStyle.Font =
                GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //禁止调整标题行高度
            view_main.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //标题边框样式
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            //表格行线样式
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            //表格边缘样式
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 设置Grid显示及属性
        /// </summary>
        private void InitView()
        {
            // Binding the ten-column template while AutoGenerateColumns is still true creates grid
            // columns named after the keys; every Columns[...] lookup below depends on those
            // names.
            try
            {
                #region 设置Grid显示属性
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_id);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_code);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_name);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_contact);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_telephone);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_email);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_address);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_founder);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_createtime);
                m_dtViewTable.Columns.Add(MyKeys.WareHouse_remark);

                view_main.DataSource = m_dtViewTable;

                #region 设置显示列
                view_main.Columns[MyKeys.WareHouse_id].HeaderText = "仓库编号";
                view_main.Columns[MyKeys.WareHouse_code].HeaderText = "仓库编码";
                view_main.Columns[MyKeys.WareHouse_name].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WareHouse_contact].HeaderText = "联系人";
                view_main.Columns[MyKeys.WareHouse_telephone].HeaderText = "联系电话";
                view_main.Columns[MyKeys.WareHouse_email].HeaderText = "电子邮件";
                view_main.Columns[MyKeys.WareHouse_address].HeaderText = "仓库地址";
                view_main.Columns[MyKeys.WareHouse_founder].HeaderText = "创建人";
                view_main.Columns[MyKeys.WareHouse_createtime].HeaderText = "创建时间";
                view_main.Columns[MyKeys.WareHouse_remark].HeaderText = "备注";

                view_main.Columns[MyKeys.WareHouse_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_id].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_code].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_code].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_name].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_contact].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_contact].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_telephone].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_telephone].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_email].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_email].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_address].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_address].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_founder].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_founder].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_createtime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_createtime].MinimumWidth = 100;

                view_main.Columns[MyKeys.WareHouse_remark].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WareHouse_remark].MinimumWidth = 100;

                #endregion

                // The id and founder columns are hidden but still filled, so their values stay in
                // the bound rows.
                view_main.Columns[MyKeys.WareHouse_id].Visible = false;
                view_main.Columns[MyKeys.WareHouse_founder].Visible = false;

                view_main.Columns[MyKeys.WareHouse_id].Tag = 0;
                view_main.Columns[MyKeys.WareHouse_founder].Tag = 0;
                //是否允许排序
                view_main.Columns[MyKeys.WareHouse_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_code].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_name].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_contact].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_telephone].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_email].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_address].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_founder].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_createtime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WareHouse_remark].SortMode = DataGridViewColumnSortMode.Programmatic;
                //设置列都是居中
                view_main.Columns[MyKeys.WareHouse_id].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_code].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_contact].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_telephone].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_email].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_address].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_founder].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_createtime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WareHouse_remark].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                new HSDataGridViewColumnSelector(view_main);

                #endregion
                // Turned off after the columns are configured, so that the later DataSource swaps
                // in InitViewData reuse these columns instead of generating new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 展示仓库信息
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Formats to 1='1', which names no column, so no column value limits which rows
                // Select returns.
                string filterExpression = string.Format("{0}='{1}'", 1, 1);

                // Reading the DataTable property here returns an empty ten-column table if no
                // reply has been stored yet, and then the grid is cleared.
                DataRow[] dr = DataTable.Select(filterExpression, MyKeys.WareHouse_code + " desc");
                if (null != dr)
                {
                    DataTable dt = new DataTable();
                    // Copying the template gives each refresh its own table, so rows already bound
                    // to the grid are never changed in place.
                    dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach (DataRow drTemp in dr)
                    {
                        DataRow drNew = dt.NewRow();

                        // Id, code, name, founder and create time are copied without a check, so a
                        // reply missing one of them throws here; the catch logs it and the grid
                        // keeps its previous data.
                        drNew[MyKeys.WareHouse_id] = drTemp[MyKeys.WareHouse_id];
                        drNew[MyKeys.WareHouse_code] = drTemp[MyKeys.WareHouse_code];

                        drNew[MyKeys.WareHouse_name] = drTemp[MyKeys.WareHouse_name];
                        // Columns that may be missing from the reply are copied only when present;
                        // otherwise the cell stays DBNull.
                        if (drTemp.Table.Columns.Contains(MyKeys.WareHouse_contact))
                        {
                            drNew[MyKeys.WareHouse_contact] = drTemp[MyKeys.WareHouse_contact];
                        }
                        if (drTemp.Table.Columns.Contains(MyKeys.WareHouse_telephone))
                        {
                            drNew[MyKeys.WareHouse_telephone] = drTemp[MyKeys.WareHouse_telephone];
                        }
                        if (drTemp.Table.Columns.Contains(MyKeys.WareHouse_email))
                        {
                            drNew[MyKeys.WareHouse_email] = drTemp[MyKeys.WareHouse_email];
                        }
                        if (drTemp.Table.Columns.Contains(MyKeys.WareHouse_address))
                        {
                            drNew[MyKeys.WareHouse_address] = drTemp[MyKeys.WareHouse_address];
                        }
                        drNew[MyKeys.WareHouse_founder] = drTemp[MyKeys.WareHouse_founder];
                        drNew[MyKeys.WareHouse_createtime] = drTemp[MyKeys.WareHouse_createtime];
                        if (drTemp.Table.Columns.Contains(MyKeys.WareHouse_remark))
                        {
                            drNew[MyKeys.WareHouse_remark] = drTemp[MyKeys.WareHouse_remark];
                        }

                        dt.Rows.Add(drNew);
                    }
                    // The grid shows the DefaultView, so this sort keeps rows ordered by code,
                    // descending.
                    dt.DefaultView.Sort = MyKeys.WareHouse_code + " desc";
                    this.view_main.DataSource = dt;
                }
            }
            catch (Exception spe)
            {
                Program.g_HSLog.Write(spe);
            }
        }

        #endregion

        #region 右键菜单
        /// <summary>
        /// 刷新
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu has only one item, and only that item triggers a refresh.
            if (e.ClickedItem.Equals(this.menuitem_refresh))
            {
                RefreshData(true);
            }
        }
        #endregion

        #region Grid
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A right press on an unselected row first selects only that row, so the context
                // menu acts on the row under the mouse.
                if (e.Button == MouseButtons.Right)
                {
                    //是右键
                    if (e.RowIndex >= 0)
                    {
                        //右击是行
                        //加上下面两句，左键选择多行之后，右键会跳到当前行
                        if (!this.view_main.Rows[e.RowIndex].Selected)
                        {
                            this.view_main.ClearSelection();
                            this.view_main.Rows[e.RowIndex].Selected = true;
                        }
                        if (this.view_main.SelectedRows.Count == 1)
                        {
                            // Moving CurrentCell makes the current row the same as the selected
                            // row.
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Grid的鼠标事件
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                // The strip is set again on every right press, so a press on a column header or
                // the top-left corner shows no refresh menu, and a press elsewhere shows it.
                if (MouseButtons.Right == e.Button)
                {
                    DataGridView.HitTestInfo info = this.view_main.HitTest(e.X, e.Y);
                    if (info.Type == DataGridViewHitTestType.ColumnHeader ||
                        info.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 绘制区域背景
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the layout icon in the top-left header corner. With RowHeadersWidth
                    // 40, x is 40/2 - 9 = 11 and y is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置序号列的值
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                //用这个对象的颜色画右下角的行号
                using (SolidBrush o = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int totalcount_int = 0;
                    // Rows are numbered in reverse: with 5 rows, index 0 shows 5 and the last row
                    // shows 1. The number is drawn at offset 10,5 inside the row header, and the
                    // brush is disposed on every paint.
                    totalcount_int = view_main.RowCount - e.RowIndex;
                    string strRowID = totalcount_int.ToString();
                    e.Graphics.DrawString(strRowID, view_main.ColumnHeadersDefaultCellStyle.Font, o, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 调色板按钮
        private void b_search_Click(object sender, EventArgs e)
        {
            RefreshData(true);
        }
        private void b_reset_Click(object sender, EventArgs e)
        {
            // Only selects "全部"; the grid is not queried again until the search button or the
            // refresh menu is used.
            if (ccb_warehouse.Items.Count > 0)
            {
                ccb_warehouse.SelectedIndex = 0;
            }
        }

        #endregion

        #region 实现 IFormSetting
        /// <summary>
        /// 设置窗体语言
        /// </summary>
        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // The form uses the protected SetStyle directly, while the grid's DoubleBuffered
            // property is non-public and is set through reflection.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            // The icon is loaded here, after the handle exists, rather than in the designer.
            Icon = Program.g_Picture.GetIcon("fico_warehouse");
            SetGridViewStytle();
        }

        #endregion

        #region 消息传递
        /// <summary>
        /// 消息接收处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // If Annex is not an HSMessageStruct, msg is null; MsgResponse then throws on
                // msg.MsgId, and its catch logs the exception.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                //界面消息响应
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke runs MsgResponse on the thread that owns the form's handle. A
                // message that arrives before the handle exists is dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, new object[] { msg });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 实现消息响应接口
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int msgid_int = msg.MsgId;
                // Only 20001 is handled; every other message id is ignored.
                switch (msgid_int)
                {
                    case 20001:
                        {
                            // The spinner stops and the panel is enabled before the type check, so
                            // a reply that is not a data table still unlocks the form.
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                            p_head.Enabled = true;

                            if (enHSMessageType.Data == msg.MsgType && msg.Content is DataTable)
                            {
                                // The reply is copied so the form does not share the table with
                                // the message object. InitWarehouse then reads the global table,
                                // not this reply, and keeps the selection through selectedindex.
                                DataTable = ((DataTable)msg.Content).Copy();
                                InitViewData();
                                InitWarehouse();
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion
    }
}
