/*
 * Shows the logged-in trader's funds-flow records in a dockable grid and fetches them from the
 * message server on demand. Loading gives the form a per-window identity, connects its own
 * HSMessageClient, builds the grid columns in InitView, fills them once from an empty source in
 * InitViewData and then sends the query in RefreshCloseOrderData. Replies arrive through
 * Message_MessageReceived and are queued onto the UI thread into MsgResponse, which replaces
 * DataTable_Source, rebuilds the view with InitViewData and hides the spinner. The refresh button
 * and the grid's context menu send the same request again. Paint handlers number rows from the
 * bottom, colour amounts by sign and draw an icon in the corner header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using System.Drawing;
using System.Runtime.InteropServices;
using WebSocket4Net;
using Newtonsoft.Json;


namespace TraderClient
{
    public class FundsFlowForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        #region 成员变量
        /// <summary>
        /// Raw rows from the last server reply. The getter builds an empty eight-column string
        /// schema whenever the backing table is null or has no columns, so InitViewData can run
        /// before any reply and simply shows no rows. A received table that has columns is returned
        /// as it is.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {

                if ((m_dtDataTable != null) && (m_dtDataTable.Columns.Count > 0))
                {

                    return m_dtDataTable;

                }
                else
                {
                    //数据源
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwid);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_did);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwtype);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_amount);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_balance);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_rnno);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_desc);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_ortime);
                    return m_dtDataTable;

                }
            }
            set
            {
                // No schema check is made here. If the table has rows but lacks one of the
                // FundsFlow_ columns, InitViewData throws on its first row; its catch logs the
                // error and the grid keeps its previous data.
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// One client per form. It is connected in FundsFlowForm_Load and disposed on closing, or
        /// at once if loading fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();//会话通讯对象
        /// <summary>
        /// Filled in FundsFlowForm_Load. It becomes the client's Identity and the Sender of each
        /// request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template only: InitView defines its columns and InitViewData copies it for each
        /// rebuild, so this table itself never receives rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();//呈现数据表

        private DataTable m_dtDataTable = null;


        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        public FundsFlowForm()
        {
            InitializeComponent();
            SetLanguage();
            // SetFormStyle configures view_main, so it has to run after InitializeComponent has
            // created the grid.
            SetFormStyle();
        }

        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The client is not held in components, so Dispose(bool) does not release it; it is
            // released here instead.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 窗口加载处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FundsFlowForm_Load(object sender, EventArgs e)
        {

            try
            {

                // Reading Handle forces the window handle to exist. The identity joins the form's
                // ToString text with that handle, so two open instances get different identities.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;  //设置标识             
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // InitView must come first: InitViewData copies m_dtViewTable's schema, and before
                // InitView that table has no columns, so assigning row fields would throw.
                InitView();
                InitViewData();
                //刷新数据
                RefreshCloseOrderData(true);

            }
            catch (Exception ex)
            {
                // A failure while connecting or building the grid releases the client here rather
                // than waiting for the form to close.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 初始化view
        /// </summary>
        private void InitView()
        {

            try
            {

                //呈现数据源
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_did);  //代理标识
                // This is the only typed column. It compares 9 before 10 numerically, where the
                // other columns, which hold text, would compare "10" before "9".
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwid, typeof(long)); //流水号
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwtype);  //流水类型
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_amount); //变动资金
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_balance);//变后资金
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_rnno);  //关联单号
                
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_ortime); //交易时间
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_desc);  //备注说明

                // Binding here, while AutoGenerateColumns still has its default value, creates one
                // grid column per table column, named after it; all the Columns[...] lookups below
                // rely on those names.
                view_main.DataSource = m_dtViewTable;

                //列名显示设置
                view_main.Columns[MyKeys.FundsFlow_fwid].HeaderText = "流水号";
                view_main.Columns[MyKeys.FundsFlow_fwtype].HeaderText = "流水类型";
                view_main.Columns[MyKeys.FundsFlow_amount].HeaderText = "变动资金";
                view_main.Columns[MyKeys.FundsFlow_balance].HeaderText = "变后资金";
                view_main.Columns[MyKeys.FundsFlow_rnno].HeaderText = "关联单号";
                view_main.Columns[MyKeys.FundsFlow_desc].HeaderText = "备注";
                view_main.Columns[MyKeys.FundsFlow_ortime].HeaderText = "流水时间";

                //设置列宽
                view_main.Columns[MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_fwid].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_fwtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_fwtype].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_amount].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_amount].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_balance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_balance].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_rnno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_rnno].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_ortime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_ortime].MinimumWidth = 140;
                // Only the remark column takes leftover width. The others size to their displayed
                // cells but never shrink below their minimum widths.
                view_main.Columns[MyKeys.FundsFlow_desc].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.FundsFlow_desc].MinimumWidth = 140;

               //ID列为隐藏列
                view_main.Columns[MyKeys.FundsFlow_did].Visible = false;               

              

                view_main.Columns[MyKeys.FundsFlow_did].Tag = 0;//标识为数字列
                view_main.Columns[MyKeys.FundsFlow_fwid].Tag = 0;//标识为数字列
              


                // With programmatic mode, a header click does not reorder rows by itself; rows are
                // only reordered when code sorts the grid.
                view_main.Columns[MyKeys.FundsFlow_fwid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_fwtype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_amount].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_balance].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_rnno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_ortime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_desc].SortMode = DataGridViewColumnSortMode.Programmatic;

                //对齐方式
                view_main.Columns[MyKeys.FundsFlow_fwid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_fwtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_rnno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_ortime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The amount and balance columns hold formatted money text, so they are
                // right-aligned.
                view_main.Columns[MyKeys.FundsFlow_amount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.FundsFlow_balance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               
                
                //设置GridView显式列设定菜单项
                HSDataGridViewColumnSelector selector = new HSDataGridViewColumnSelector(view_main);

                //自动生成列开闭
                view_main.AutoGenerateColumns = false;
                // Auto-generation was switched off after the columns above were configured. Later
                // DataSource swaps in InitViewData therefore reuse these columns, matched by
                // column name, instead of regenerating them with default settings.
                GlobalFunc.KeepGridColumns(view_main);

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
                
            }

        }

        /// <summary>
        /// 数据列表
        /// </summary>
        private void InitViewData()
        {

            try
            {
               
                // Select("1=1") returns every row of the source as an array, taken once before the
                // loop.
                DataRow[] drs = DataTable_Source.Select("1=1");

               

                if (drs != null)
                {
                    // The new table takes the template's schema, including the long fwid column.
                    // Each rebuild therefore binds a fresh table instead of editing the bound one.
                    DataTable table_m = m_dtViewTable.Copy();
                    table_m.Rows.Clear();

                    foreach(DataRow dr in drs)
                    {

                        DataRow row = table_m.NewRow();
                        row[MyKeys.FundsFlow_did] = dr[MyKeys.FundsFlow_did];
                        // Source values are strings, and the long column converts them on
                        // assignment, for example "123" becomes 123. Text that is not a number
                        // throws, and the whole rebuild is abandoned in the catch.
                        row[MyKeys.FundsFlow_fwid] = dr[MyKeys.FundsFlow_fwid];                     
                        // n2 formats with group separators and two decimals in the current
                        // culture, for example 1234.5 becomes "1,234.50" and -20 becomes "-20.00".
                        // From here on the cell is text, which view_main_CellPainting parses back
                        // to choose a colour. DBNull throws in Convert.ToDecimal.
                        row[MyKeys.FundsFlow_amount] = Convert.ToDecimal(dr[MyKeys.FundsFlow_amount]).ToString("n2");
                        row[MyKeys.FundsFlow_balance] = Convert.ToDecimal(dr[MyKeys.FundsFlow_balance]).ToString("n2");  
                        row[MyKeys.FundsFlow_rnno] = dr[MyKeys.FundsFlow_rnno];
                                          
                        row[MyKeys.FundsFlow_desc] = dr[MyKeys.FundsFlow_desc];
                        row[MyKeys.FundsFlow_ortime] = dr[MyKeys.FundsFlow_ortime];
                        int fwtype = -1;
                        int.TryParse(dr[MyKeys.FundsFlow_fwtype].ToString(), out fwtype);
                        // The numeric type code is replaced by its display name from
                        // GlobalInfo.dir_FundsFlowType. A code missing from that dictionary is
                        // shown as the raw text received.
                        if (GlobalInfo.dir_FundsFlowType.ContainsKey(fwtype))
                        {
                            row[MyKeys.FundsFlow_fwtype] = GlobalInfo.dir_FundsFlowType[fwtype];
                        }
                        else
                        {
                            row[MyKeys.FundsFlow_fwtype] = dr[MyKeys.FundsFlow_fwtype].ToString() ;
                        }
                        
                        table_m.Rows.Add(row);
                    }

                    // The previous rows are discarded, not merged. The grid keeps its configured
                    // columns because auto-generation is off.
                    view_main.DataSource = table_m;

                }
                
            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
                
            } 

        }

        /// <summary>
        /// 刷新资金流水数据
        /// </summary>
        /// <param name="showwait">是否显示加载圈</param>
        private void RefreshCloseOrderData(bool showwait)
        {

            try
            {

                //向服务器请求交易账号代理商资金流水信息
                HSMessageStruct msg = new HSMessageStruct();
                // Sign carries the 11009 message ID and two more values through
                // GlobalInfo.g_MsgFormat. MsgResponse later branches on MsgId for the same enum
                // value.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enumMsgID.FundsFlow_trans_11009, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;  //此处填写发送方标识

                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> MsgPara = new Dictionary<string, object>();
                // The only request parameter is the did of the trader in the login info.
                MsgPara.Add(MyKeys.FundsFlow_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msg.Content = MsgPara;

                // No result is read here. The answer is handled when it arrives, through
                // Message_MessageReceived and then MsgResponse, which also hides the spinner shown
                // below.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);


                //加载圈显示
                if (showwait)
                {

                    // The spinner is shown only after the send, so a send that throws leaves it
                    // hidden. It is docked Fill above the grid in z-order and covers the rows
                    // until MsgResponse hides it.
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
                
            }
        }

        /// <summary>
        /// 右键菜单选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            try
            {

                // Only the refresh item is handled. The name is the one given to menuitem_refresh
                // in InitializeComponent.
                if (e.ClickedItem.Name.Equals(@"menuitem_refresh"))
                {

                    RefreshCloseOrderData(true);

                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                
            }

        }

        /// <summary>
        /// view_main鼠标右键点击的处理
        /// 右键点击显示菜单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {

            try
            {

                //重置鼠标箭头
                view_main.Cursor = Cursors.Arrow;

                //右键菜单
                if (e.Button == MouseButtons.Right)
                {

                    DataGridView.HitTestInfo info = this.view_main.HitTest(e.X, e.Y);

                    // Right-clicks on a column header or the corner cell clear the menu, so
                    // nothing pops up there. Anywhere else the refresh menu is attached. The
                    // choice is made on mouse down, before the menu for that click is shown.
                    if ((info.Type == DataGridViewHitTestType.ColumnHeader) || (info.Type == DataGridViewHitTestType.TopLeftHeader))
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
        /// view_main_RowPostPaint
        /// 设置view左边行头显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            try
            {

                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {

                    int iBr = 0;

                    // Rows are numbered in reverse: with RowCount 5, row index 0 shows "5" and
                    // index 4 shows "1".
                    iBr = view_main.RowCount - e.RowIndex;

                    string sIndex = iBr.ToString();

                    // The number is drawn into the row header, 10 px right and 5 px down from the
                    // row's top-left corner, in the column-header font.
                    e.Graphics.DrawString(sIndex, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
                
            }
        }








        #region 初始化
        /// <summary>
        /// 语言设置
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {

            //双缓冲
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer, true);

            // DataGridView.DoubleBuffered is not public, so it is set through reflection. The
            // SetStyle call above affects only the form, not the grid.
            typeof(DataGridView).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon(@"fico_fundsflow");

            // These skin colours and fonts overwrite the designer's grid settings, because this
            // runs after InitializeComponent.
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置view_main
        /// </summary>
        private void SetGridViewStytle()
        {

            //整体背景颜色
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;

            //交替行背景色
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            //网格线颜色
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            //行默认背景色
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            //行选中颜色
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            //显示字体
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            //列头不可调整大小
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // This also replaces the designer's AutoSize header height with a fixed height.
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 响应消息
        /// <summary>
        /// 响应通讯消息推送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {

            try
            {

                //Annex转换为HSMessageStruct类型
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                //此处信息处理修改界面，应使用invoke或BeginInvoke方式处理
                GlobalInfo.Del_MessageResponse del_msgrep = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke queues MsgResponse on the form's thread and returns without waiting.
                // Without a window handle, before creation or after destruction, the message is
                // dropped. If Annex is not an HSMessageStruct, msg is null; MsgResponse then
                // throws and logs the error.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_msgrep, msg);
                }

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
                
            }

        }

        /// <summary>
        /// 响应处理通讯消息函数
        /// 通讯的请求响应都在此处理
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {

            try
            {

                int iMsgID = msg.MsgId;
                // Only the funds-flow reply is handled; any other ID reaches default and is
                // ignored.
                switch (iMsgID)
                {

                    case (int)enumMsgID.FundsFlow_trans_11009:  //资金流水查询
                        {
                            // Messages with this ID that are not responses, or whose Content is
                            // not a DataTable, leave the grid unchanged, but the spinner is still
                            // hidden below.
                            if (msg.MsgType == enHSMessageType.Response)
                            {

                                DataTable dtFunds = msg.Content as DataTable;

                                if (dtFunds != null)
                                {
                                    // The source is replaced and the view is rebuilt from it.
                                    DataTable_Source = dtFunds;
                                    InitViewData();
                                   
                                }
                               
                                
                            }
                           
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;

                            break;
                        }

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

     

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            // Negative indexes mean header cells, which are painted normally.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Only the amount column is coloured; the balance column keeps the default colour.
            if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {

                decimal output = 0;

                // The cell holds the n2 text from InitViewData, for example "-1,234.50".
                // decimal.TryParse's default number style accepts the group separator, so this
                // parses to -1234.50 and paints green. Positive amounts paint red and zero paints
                // black, also in selected rows. e.Handled is not set, so the grid still paints the
                // cell with the adjusted style.
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out output))
                {
                    if (output < 0)
                    {

                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;

                    }
                    else if (output > 0)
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
        /// Does the same as the context-menu refresh: it sends a new query and shows the spinner.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            //刷新数据
            RefreshCloseOrderData(true);
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {

            try
            {

                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the icon in the corner header near its centre. With RowHeadersWidth
                    // 40, the left edge is at 40/2 - 9 = 11 px, and the icon is 3 px from the top.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
               

            }
            catch (Exception ex)
            {

                Program.g_HSLog.Write(ex);
              
            }

        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds designer components such as menu_view. Dispose(bool) releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DataGridView view_main;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private HSLoadingCircle ntLoadingCircle;
        private Panel p_head;
        private Button b_search;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer components; the message client is released in
            // FundsFlowForm_FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the 40 px p_head docks at the top, and view_main and ntLoadingCircle
        /// both fill the rest. ntLoadingCircle is added to Controls first, which puts it above the
        /// grid in z-order, so it covers the grid while visible. SetGridViewStytle later replaces
        /// several of the colours and styles set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_refresh = new ToolStripMenuItem();
            this.p_head = new Panel();
            this.b_search = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = Color.White;
            this.ntLoadingCircle.Color = Color.Red;
            this.ntLoadingCircle.Dock = DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new Point(0, 40);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new Size(679, 198);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 40);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(679, 198);
            this.view_main.TabIndex = 1;
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellPainting += new DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(101, 26);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(100, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // p_head
            // 
            this.p_head.BackColor = Color.WhiteSmoke;
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = DockStyle.Top;
            this.p_head.Location = new Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new Size(679, 40);
            this.p_head.TabIndex = 13;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = FlatStyle.Popup;
            this.b_search.Location = new Point(23, 7);
            this.b_search.Name = "b_search";
            this.b_search.Size = new Size(80, 27);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "刷新";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new EventHandler(this.b_search_Click);
            // 
            // FundsFlowForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(679, 238);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "FundsFlowForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "当前资金流水";
            this.Text = "当前资金流水";
            this.Load += new EventHandler(this.FundsFlowForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.FundsFlowForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
