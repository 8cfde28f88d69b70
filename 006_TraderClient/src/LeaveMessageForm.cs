/*
 * Shows leave messages in a dockable grid. On load it opens a message client, subscribes to pushes
 * for message 24 and requests the current list with message 11035. Replies reach
 * Message_MessageReceived, are moved to the UI thread with BeginInvoke and are dispatched by
 * MsgResponse. A 11035 reply replaces the whole list, and a 24 push adds rows to it. Full
 * seven-column records live in the DataTable property, while the grid is bound to a narrower copy
 * holding only id, time, title and content. The context menu and double-click open a detail dialog
 * or a compose dialog, or send the request again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.tool;
using System.Reflection;
using GarriRel;
namespace TraderClient
{
    /// <summary>
    /// 系统消息
    /// </summary>
    public class LeaveMessageForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Backing store for the DataTable property; it holds the full records including the ak
        /// columns, and a 11035 reply replaces it as a whole.
        /// </summary>
        private DataTable m_dtDataTable;
        private IContainer components;
        private Panel panel1;
        private HSLoadingCircle ntLoadingCircle;
        private DataGridView view_main;
        private ToolStripMenuItem menuitem_message;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private ToolStripMenuItem menuitem_look;

        /// <summary>
        /// Lazily builds the seven-column schema whenever the field is null or has no columns. A
        /// reply table set here with zero columns is therefore discarded on the next read and
        /// replaced by an empty table with the full schema.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }

                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_id);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_aktitle);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_akcontent);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_aktime);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_artitle);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_arcontent);
                m_dtDataTable.Columns.Add(MyKeys.LeaveMessage_artime);
                return m_dtDataTable;
            }
            set { m_dtDataTable = value; }
        }

        /// <summary>
        /// Created with the form; disposed on closing, or early if Load fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Filled in Load and sent as the Sender of each request in RefreshData.
        /// </summary>
        private string m_szIdentity = String.Empty;

        /// <summary>
        /// Schema template for the grid: id typed as long, the other three untyped. InitViewData
        /// copies its schema, but its own rows stay empty.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reaches view_main through
        /// reflection and would fail on a null grid.
        /// </summary>
        public LeaveMessageForm()
        {
            InitializeComponent();
            this.SetFormStyle();
            this.SetLanguage();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void LeaveMessageForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Combines the form's ToString text with its window handle. Reading Handle forces
                // the handle to exist, which gives each open window its own value.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                this.m_oMessageClient.Identity = this.m_szIdentity;
                this.m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
                // Connect comes before Subscibe and before the Notify in RefreshData, which both
                // go through this client.
                this.m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The 24 here is the message id that MsgResponse treats as a push.
                String szRepMsgCond = String.Format(GlobalInfo.g_MsgFormat_Post, 24, 7);
                this.m_oMessageClient.Subscibe(new object[] { szRepMsgCond });

                // The grid columns are set up before the request goes out, so the reply has
                // configured columns to bind into.
                InitView();

                RefreshData(true);
            }
            catch (Exception ex)
            {
                // On any failure the client is released and the remaining load steps are skipped.
                if (this.m_oMessageClient != null)
                {
                    this.m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 释放消息客户端
        /// </summary>
        private void LeaveMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the message client when the form closes; the designer components are
            // released separately in Dispose.
            if (this.m_oMessageClient != null)
            {
                this.m_oMessageClient.Dispose();
            }
        }
        private void InitView()
        {
            try
            {
                // Binding the template while AutoGenerateColumns is still on creates one grid
                // column per key. The Columns[...] lookups below depend on that, so the DataSource
                // must be set first.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.LeaveMessage_id, typeof(long));
                m_dtViewTable.Columns.Add(MyKeys.LeaveMessage_artime);
                m_dtViewTable.Columns.Add(MyKeys.LeaveMessage_artitle);
                m_dtViewTable.Columns.Add(MyKeys.LeaveMessage_arcontent);
                this.view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.LeaveMessage_artime].HeaderText = "时间";
                view_main.Columns[MyKeys.LeaveMessage_artitle].HeaderText = "主题";
                view_main.Columns[MyKeys.LeaveMessage_arcontent].HeaderText = "内容";

                view_main.Columns[MyKeys.LeaveMessage_artime].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.LeaveMessage_artime].Width = 140;
                view_main.Columns[MyKeys.LeaveMessage_artitle].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.LeaveMessage_artitle].Width = 240;
                view_main.Columns[MyKeys.LeaveMessage_arcontent].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.LeaveMessage_arcontent].MinimumWidth = 240;

                // The id stays in the grid hidden, so each row still carries its key.
                view_main.Columns[MyKeys.LeaveMessage_id].Visible = false;
                view_main.Columns[MyKeys.LeaveMessage_id].Tag = 0;
                view_main.Columns[MyKeys.LeaveMessage_artime].Tag = 0;
                // Programmatic sort mode means header clicks do not reorder rows by themselves.
                view_main.Columns[MyKeys.LeaveMessage_artime].SortMode=DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LeaveMessage_artitle].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LeaveMessage_arcontent].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.LeaveMessage_artime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LeaveMessage_artitle].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[MyKeys.LeaveMessage_arcontent].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Freezing keeps the time column in view during horizontal scrolling.
                view_main.Columns[MyKeys.LeaveMessage_artime].Frozen = true;

                HSDataGridViewColumnSelector columnSelector = new HSDataGridViewColumnSelector(view_main);

                // Turned off only after the columns exist, so the later DataSource swaps in
                // InitViewData and UpdateViewData keep these configured columns instead of
                // regenerating them.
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
                // The filter "1=1" matches every row, sorted by time descending. The time column
                // is untyped, so the ordering is a string comparison and only works when every
                // time shares one fixed-width text format.
                DataRow[] rows=DataTable.Select("1=1",String.Format("{0} desc",MyKeys.LeaveMessage_artime));
                if (rows != null)
                {
                    // Copy plus Clear yields an empty table with the template's schema, including
                    // the long id column.
                    DataTable m_dt = m_dtViewTable.Copy();
                    m_dt.Rows.Clear();

                    DataRow dr;
                    foreach (DataRow row in rows)
                    {
                        dr = m_dt.NewRow(); //创建新行
                        // Only four of the seven columns reach the grid; the ak fields stay in the
                        // full table.
                        dr[MyKeys.LeaveMessage_id] = row[MyKeys.LeaveMessage_id];
                        dr[MyKeys.LeaveMessage_artitle] = row[MyKeys.LeaveMessage_artitle];
                        dr[MyKeys.LeaveMessage_arcontent] = row[MyKeys.LeaveMessage_arcontent];
                        dr[MyKeys.LeaveMessage_artime] = row[MyKeys.LeaveMessage_artime];
                        //加入表中
                        m_dt.Rows.Add(dr);
                    }
                    // The view sort makes the grid show newest first, whatever order the rows were
                    // added in.
                    m_dt.DefaultView.Sort = String.Format("{0} desc", MyKeys.LeaveMessage_artime);
                    this.view_main.DataSource = m_dt;
                } 
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Handles pushed rows: each one is appended to the full table and also inserted at the top
        /// of a copy of the grid's bound table, which is then rebound.
        /// </summary>
        private void UpdateViewData(DataTable data)
        {
            try
            {
                // If the grid is not bound to a DataTable, for example because InitView failed,
                // the push is dropped.
                DataTable m_dt = this.view_main.DataSource as DataTable;
                if (m_dt != null)
                {
                    // Edits a copy and rebinds it rather than changing the bound table in place.
                    m_dt = m_dt.Copy();

                    DataRow dr;        
                    foreach (DataRow row in data.Rows)
                    {
                        //填充列表DataTable
                        dr = DataTable.NewRow(); //创建新行
                        // Nothing compares ids, so a pushed row whose id already exists is added a
                        // second time.
                        dr[MyKeys.LeaveMessage_id] = row[MyKeys.LeaveMessage_id];
                        dr[MyKeys.LeaveMessage_aktitle] = row[MyKeys.LeaveMessage_aktitle];
                        dr[MyKeys.LeaveMessage_akcontent] = row[MyKeys.LeaveMessage_akcontent];
                        dr[MyKeys.LeaveMessage_aktime] = row[MyKeys.LeaveMessage_aktime];
                        dr[MyKeys.LeaveMessage_artitle] = row[MyKeys.LeaveMessage_artitle];
                        dr[MyKeys.LeaveMessage_arcontent] = row[MyKeys.LeaveMessage_arcontent];
                        dr[MyKeys.LeaveMessage_artime] = row[MyKeys.LeaveMessage_artime];
                        //加入表中
                        DataTable.Rows.Add(dr);

                        // Inserting at index 0 reverses the push order: for incoming rows A then
                        // B, the copy ends up with B, A above the older rows.
                        dr = m_dt.NewRow(); //创建新行
                        dr[MyKeys.LeaveMessage_id] = row[MyKeys.LeaveMessage_id];
                        dr[MyKeys.LeaveMessage_artitle] = row[MyKeys.LeaveMessage_artitle];
                        dr[MyKeys.LeaveMessage_arcontent] = row[MyKeys.LeaveMessage_arcontent];
                        dr[MyKeys.LeaveMessage_artime] = row[MyKeys.LeaveMessage_artime];
                        //加入表中
                        m_dt.Rows.InsertAt(dr, 0);
                    }
                    this.view_main.DataSource = m_dt;
                       
                    // Rebinding resets the selection. The last grid row is selected, which fires
                    // SelectionChanged and enables the look item.
                    if (view_main.Rows.Count > 0)
                    {
                        view_main.ClearSelection();
                        view_main.Rows[view_main.Rows.Count - 1].Selected = true;
                    }
                } 
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Sends the list request: message 11035 with the trader uid and a count of 50. The reply
        /// arrives asynchronously in MsgResponse, which fills the grid and hides the spinner.
        /// </summary>
        private void RefreshData(Boolean showwait)
        {
            try
            {
                HSMessageStruct request = new HSMessageStruct();
                request.Sign = String.Format(GlobalInfo.g_MsgFormat, 11035, 1, GlobalInfo.g_iMsgQuantity);
                request.Sender = this.m_szIdentity;
                request.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<String, Object> content = new Dictionary<String, Object>();
                content.Add(MyKeys.LeaveMessage_req_uid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid);
                content.Add(MyKeys.LeaveMessage_req_count, 50);
                request.Content = content;

                this.m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);

                // The spinner fills the panel and sits in front of the grid until a 11035 reply
                // comes back.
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
        /// <summary>
        /// 设置界面风格
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on double buffering for the form. DataGridView's DoubleBuffered property is
            // non-public, so it is set through reflection to reduce flicker when rows are rebound.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_leavemessage");
            this.SetGridViewStytle();
        }
        /// <summary>
        /// Copies the global grid skin colours and cell font over the designer's values, so the
        /// grid matches the other grids that use that skin.
        /// </summary>
        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // DisplayedCells sizes the height of visible rows only, which keeps large lists cheap
            // to lay out.
            this.view_main.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;

            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        /// <summary>
        /// Can run on whichever thread the client raises events on; BeginInvoke queues MsgResponse
        /// onto the UI thread. If the form has no handle yet or any more, the message is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct response = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse messageResponse = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(messageResponse, new object[] { response });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Dispatches on the message id. Ids other than 24 and 11035 are ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                DataTable table;
                switch (msg.MsgId)
                {
                    case 24:
                        // A push is applied only when it is a ResponsePush and carries a
                        // DataTable.
                        if (msg.MsgType == enHSMessageType.ResponsePush)
                        {
                            table = msg.Content as DataTable;
                            if (table != null)
                            {
                                UpdateViewData(table);
                            }
                        }
                          
                        break;
                    case 11035:
                        if (msg.MsgType == enHSMessageType.ResponseFixed)
                        {
                            table = msg.Content as DataTable;
                            if (table != null)
                            {
                                // Replaces the full record set through the property setter, then
                                // rebuilds the grid from it.
                                DataTable = table;
                                InitViewData();
                            }
                        }

                        // The spinner is hidden for any 11035 reply, even one that is not
                        // ResponseFixed or carries no table.
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void view_main_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the global layout icon at a fixed offset of (10,3) on each grid repaint.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, 10, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Routes by item Name, so these strings must match the Name values set in
        /// InitializeComponent.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    this.RefreshData(true);
                }
                else if (e.ClickedItem.Name.Equals("menuitem_message"))
                {
                    // Compose dialog, shown modally without an owner; the list is not refreshed
                    // afterwards.
                    LeaveMessage_EditForm leaveMessageFm = new LeaveMessage_EditForm();
                    leaveMessageFm.ShowDialog();
                }
                else if (e.ClickedItem.Name.Equals("menuitem_look"))
                {
                    // MultiSelect is off, so SelectedRows[0] is the only selected row.
                    if (view_main.SelectedRows.Count <= 0)
                    {
                        return;
                    }
                    LeaveMessage_ShowForm leaveMessageFm = new LeaveMessage_ShowForm();
                    // Cells from a DataTable hold DBNull for empty values, which ToString turns
                    // into an empty string.
                    leaveMessageFm.m_szTitle = view_main.SelectedRows[0].Cells[MyKeys.LeaveMessage_artitle].Value.ToString();
                    leaveMessageFm.m_szDate = view_main.SelectedRows[0].Cells[MyKeys.LeaveMessage_artime].Value.ToString();
                    leaveMessageFm.m_szContent = view_main.SelectedRows[0].Cells[MyKeys.LeaveMessage_arcontent].Value.ToString();
                    leaveMessageFm.ShowDialog(this);
                }             
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Ignores header clicks (RowIndex -1), and also any cell whose ColumnIndex is 0.
                if (e.RowIndex < 0 || e.ColumnIndex <= 0)
                {
                    return;
                }
                LeaveMessage_ShowForm leaveMessageFm = new LeaveMessage_ShowForm();
                leaveMessageFm.m_szTitle = view_main.Rows[e.RowIndex].Cells[MyKeys.LeaveMessage_artitle].Value.ToString();
                leaveMessageFm.m_szDate = view_main.Rows[e.RowIndex].Cells[MyKeys.LeaveMessage_artime].Value.ToString();
                leaveMessageFm.m_szContent = view_main.Rows[e.RowIndex].Cells[MyKeys.LeaveMessage_arcontent].Value.ToString();
                leaveMessageFm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// The look item is enabled only while a row is selected; its check mark is cleared on each
        /// change.
        /// </summary>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            this.menuitem_look.Checked = false;
            this.menuitem_look.Enabled = false;
            if(view_main.SelectedRows.Count>0)
            {
                this.menuitem_look.Enabled = true;
            }
        }

        /// <summary>
        /// Releases the designer components, which include the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 holds the spinner and the grid, both docked to fill it. The spinner is added
        /// first, so it sits in front of the grid when it is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_message = new ToolStripMenuItem();
            this.menuitem_look = new ToolStripMenuItem();
            this.menuitem_refresh = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.view_main).BeginInit();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.ntLoadingCircle);
            this.panel1.Controls.Add(this.view_main);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(510, 352);
            this.panel1.TabIndex = 9;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.Color = Color.Red;
            this.ntLoadingCircle.Dock = DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new Size(510, 352);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 2;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.HotTrack;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 0);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(510, 352);
            this.view_main.TabIndex = 1;
            this.view_main.CellDoubleClick += new DataGridViewCellEventHandler(this.view_main_CellDoubleClick);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            this.view_main.SelectionChanged += new EventHandler(this.view_main_SelectionChanged);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new ToolStripItem[] {
            this.menuitem_message,
            this.menuitem_look,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(153, 92);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_message
            // 
            this.menuitem_message.Name = "menuitem_message";
            this.menuitem_message.Size = new Size(152, 22);
            this.menuitem_message.Text = "在线咨询";
            // 
            // menuitem_look
            // 
            this.menuitem_look.Enabled = false;
            this.menuitem_look.Name = "menuitem_look";
            this.menuitem_look.Size = new Size(152, 22);
            this.menuitem_look.Text = "查看";
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(152, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // LeaveMessageForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(510, 352);
            this.CloseButton = false;
            this.Controls.Add(this.panel1);
            this.DockAreas = ((DockAreas)((((DockAreas.DockLeft | DockAreas.DockRight)
                        | DockAreas.DockTop)
                        | DockAreas.DockBottom)
                        | DockAreas.Document));
            this.Name = "LeaveMessageForm";
            this.TabText = "系统消息";
            this.Text = "系统消息";
            this.Load += new EventHandler(this.LeaveMessageForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.LeaveMessageForm_FormClosing);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.view_main).EndInit();
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
