/*
 * Shows the status history of one delivery record in a read-only grid, fetched from a business
 * service over a message client. OnLoad connects the client under an identity built from the
 * form's handle, builds and styles the grid columns, fills the header labels and sends a request
 * tagged 0x4e25. The reply arrives on the client's event, is posted to the UI thread with
 * BeginInvoke, copied into the DataTable property, and InitViewData turns each row's status code
 * into text before rebinding the grid. The right-click Refresh item sends the same request again,
 * and closing the form disposes the client.
 */
namespace TraderClient
{
    using GarriRel.library;
    using GarriRel.message;
    using GarriRel.tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using TraderClient;

    public class Out_Storage_FlowForm : HSVistaForm, IFormSetting, IMessageDeal
    {
        private IContainer components;
        /// <summary>
        /// Lazily builds an empty six-column table whenever the backing field is null or has no
        /// columns. A table set with at least one column is returned as it stands. A columnless
        /// table is swapped for the default schema on the next read. Columns added by name are
        /// string-typed.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                if ((this.m_dtDataTable != null) && (this.m_dtDataTable.Columns.Count > 0))
                {
                    return this.m_dtDataTable;
                }
                this.m_dtDataTable = new DataTable();
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_id);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_delid);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_status);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_operate);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_time);
                this.m_dtDataTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_remarks);
                return this.m_dtDataTable;
            }
            set
            {
                this.m_dtDataTable = value;
            }
        }
        private DataGridView view_main;
        /// <summary>
        /// Its Identity and event handler are set in InitParams; RefreshData sends through it, and
        /// OnClosed disposes it.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until InitParams runs, and RefreshData puts it in the Sender field, so
        /// requests must not be sent before OnLoad has called InitParams.
        /// </summary>
        private string m_szIdentity = string.Empty;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private Panel p_content;
        private Panel p_top;
        private Label l_contractname_value;
        private Label l_contractname;
        private Label l_devid_value;
        private Label l_delid;
        /// <summary>
        /// Serves as the schema template for the grid; InitViewData copies it rather than filling
        /// it, so its own rows stay empty.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        private long m_deliveryid = -1L;
        private string m_deliverycode = string.Empty;
        private string m_contractname = string.Empty;
        private DataTable m_dtDataTable;

        /// <summary>
        /// Only stores the values; the labels are filled in InitSetting during OnLoad, and the
        /// request uses m_deliveryid.
        /// </summary>
        public Out_Storage_FlowForm(long deliveryid, string deliverycode, string contractname)
        {
            this.InitializeComponent();
            this.m_deliveryid = deliveryid;
            this.m_deliverycode = deliverycode;
            this.m_contractname = contractname;
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            this.RefreshData(true);
        }

        private void InitParams()
        {
            // Reading Handle creates the window handle if it does not exist yet, so this identity
            // is unique per form instance and is ready before Connect registers it.
            this.m_szIdentity = base.ToString() + "_" + base.Handle.ToString();
            this.m_oMessageClient.Identity = this.m_szIdentity;
            // The handler is attached before Connect.
            this.m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
            this.m_oMessageClient.Connect(HSMessageServer.ServerSite);
        }

        private void InitSetting()
        {
            this.l_devid_value.Text = this.m_deliverycode;
            this.l_contractname_value.Text = this.m_contractname;
        }

        /// <summary>
        /// Binds the empty template table so the grid generates one column per table column, then
        /// configures those columns by name. Id, delid and operate are hidden; every column uses
        /// programmatic sorting, so clicking a header does not reorder rows. Any failure is logged
        /// and the grid is left as far as it got.
        /// </summary>
        private void InitView()
        {
            try
            {
                this.m_dtViewTable = new DataTable();
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_status);
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_operate);
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_time);
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_remarks);
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_id);
                this.m_dtViewTable.Columns.Add(MyKeys.OutStorage_Dev_Flow_resp_delid);
                this.view_main.DataSource = this.m_dtViewTable;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_status].HeaderText = "状态";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].HeaderText = "操作人";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_time].HeaderText = "时间";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_remarks].HeaderText = "备注";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].HeaderText = "id";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].HeaderText = "交收单id";
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_status].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_time].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_remarks].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_remarks].MinimumWidth = 100;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].Visible = false;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].Tag = 0;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].Visible = false;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].Tag = 0;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].Visible = false;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].Tag = 0;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_remarks].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_operate].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_delid].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.OutStorage_Dev_Flow_resp_remarks].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                HSDataGridViewColumnSelector selector1 = new HSDataGridViewColumnSelector(this.view_main);
                // Turning auto-generation off after the first bind makes later rebinds in
                // InitViewData reuse these configured columns, matched by data property name,
                // instead of generating fresh unstyled ones.
                this.view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(this.view_main);
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        private void InitViewData()
        {
            try
            {
                // The expression compares two constants, so it matches every row; Select here
                // serves only to get the rows sorted by id descending.
                string str = string.Format("{0}='{1}'", 1, 1);
                // When the id column is string-typed, as in the default table, the sort is by
                // text: "9" comes before "10" in descending order.
                DataRow[] rowArray = this.DataTable.Select(str, string.Format("{0} desc", MyKeys.OutStorage_Dev_Flow_resp_id));
                if (rowArray != null)
                {
                    // Copying the template and clearing it gives a fresh table with the view
                    // schema, so each rebind starts from an empty table of the right shape.
                    DataTable dataTable = this.m_dtViewTable.Copy();
                    dataTable.Rows.Clear();
                    foreach (DataRow row in rowArray)
                    {
                        DataRow row1 = dataTable.NewRow();
                        int result = -1;
                        // If the text does not parse, TryParse sets result to 0, not to the -1 it
                        // started with; that value is then the key for the status text lookup.
                        int.TryParse(row[MyKeys.OutStorage_Dev_Flow_resp_status].ToString(), out result);
                        row1[MyKeys.OutStorage_Dev_Flow_resp_status] = result;
                        // If this index lookup throws, the catch below logs the error and the grid
                        // keeps its previous data source.
                        row1[MyKeys.OutStorage_Dev_Flow_resp_status] = GlobalInfo.dir_OutstorageStatus[result];
                        row1[MyKeys.OutStorage_Dev_Flow_resp_time] = row[MyKeys.OutStorage_Dev_Flow_resp_time];
                        // Remarks are copied only when the source table has that column. Id, delid
                        // and operate are never copied, so those hidden columns stay empty.
                        if (row.Table.Columns.Contains(MyKeys.OutStorage_Dev_Flow_resp_remarks))
                        {
                            row1[MyKeys.OutStorage_Dev_Flow_resp_remarks] = row[MyKeys.OutStorage_Dev_Flow_resp_remarks];
                        }
                        dataTable.Rows.Add(row1);
                    }
                    dataTable.DefaultView.Sort = string.Format("{0} desc", MyKeys.OutStorage_Dev_Flow_resp_id);
                    // Each reply replaces the grid's data source with a newly built table.
                    this.view_main.DataSource = dataTable;
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the header panel with the delivery code and product name labels above the grid.
        /// menu_view is not attached to the grid here; view_main_MouseDown assigns it on
        /// right-clicks over data cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            this.view_main = new DataGridView();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_refresh = new ToolStripMenuItem();
            this.p_content = new Panel();
            this.p_top = new Panel();
            this.l_contractname_value = new Label();
            this.l_contractname = new Label();
            this.l_devid_value = new Label();
            this.l_delid = new Label();
            ((ISupportInitialize) this.view_main).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_content.SuspendLayout();
            this.p_top.SuspendLayout();
            base.SuspendLayout();
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            style.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = style;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = style2;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.ControlText;
            style3.SelectionBackColor = SystemColors.HotTrack;
            style3.SelectionForeColor = SystemColors.ButtonHighlight;
            style3.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = style3;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 30);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = SystemColors.Control;
            style4.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style4.ForeColor = SystemColors.WindowText;
            style4.SelectionBackColor = SystemColors.Highlight;
            style4.SelectionForeColor = SystemColors.HighlightText;
            style4.WrapMode = DataGridViewTriState.True;
            this.view_main.RowHeadersDefaultCellStyle = style4;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            style5.SelectionBackColor = SystemColors.GradientActiveCaption;
            style5.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = style5;
            this.view_main.RowTemplate.Height = 0x17;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(0x18c, 0xbc);
            this.view_main.TabIndex = 12;
            this.view_main.CellMouseDown += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            this.menu_view.Items.AddRange(new ToolStripItem[] { this.menuitem_refresh });
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(0x65, 0x1a);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(100, 0x16);
            this.menuitem_refresh.Text = "刷新";
            this.p_content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.p_content.Controls.Add(this.view_main);
            this.p_content.Controls.Add(this.p_top);
            this.p_content.Location = new Point(2, 0x1b);
            this.p_content.Name = "p_content";
            this.p_content.Size = new Size(0x18c, 0xda);
            this.p_content.TabIndex = 13;
            this.p_top.Controls.Add(this.l_contractname_value);
            this.p_top.Controls.Add(this.l_contractname);
            this.p_top.Controls.Add(this.l_devid_value);
            this.p_top.Controls.Add(this.l_delid);
            this.p_top.Dock = DockStyle.Top;
            this.p_top.Location = new Point(0, 0);
            this.p_top.Name = "p_top";
            this.p_top.Size = new Size(0x18c, 30);
            this.p_top.TabIndex = 13;
            this.l_contractname_value.AutoSize = true;
            this.l_contractname_value.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.l_contractname_value.ForeColor = Color.Black;
            this.l_contractname_value.Location = new Point(0xec, 9);
            this.l_contractname_value.Name = "l_contractname_value";
            this.l_contractname_value.Size = new Size(0, 12);
            this.l_contractname_value.TabIndex = 0x34;
            this.l_contractname_value.TextAlign = ContentAlignment.MiddleLeft;
            this.l_contractname_value.UseMnemonic = false;
            this.l_contractname.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.l_contractname.ForeColor = Color.Black;
            this.l_contractname.Location = new Point(0xa5, 10);
            this.l_contractname.Name = "l_contractname";
            this.l_contractname.Size = new Size(0x41, 15);
            this.l_contractname.TabIndex = 0x33;
            this.l_contractname.Text = "商品名称";
            this.l_contractname.TextAlign = ContentAlignment.MiddleLeft;
            this.l_contractname.UseMnemonic = false;
            this.l_devid_value.AutoSize = true;
            this.l_devid_value.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.l_devid_value.ForeColor = Color.Black;
            this.l_devid_value.Location = new Point(0x43, 9);
            this.l_devid_value.Name = "l_devid_value";
            this.l_devid_value.Size = new Size(0, 12);
            this.l_devid_value.TabIndex = 50;
            this.l_devid_value.TextAlign = ContentAlignment.MiddleLeft;
            this.l_devid_value.UseMnemonic = false;
            this.l_delid.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.l_delid.ForeColor = Color.Black;
            this.l_delid.Location = new Point(6, 9);
            this.l_delid.Name = "l_delid";
            this.l_delid.Size = new Size(0x41, 15);
            this.l_delid.TabIndex = 0x31;
            this.l_delid.Text = "交收单号";
            this.l_delid.TextAlign = ContentAlignment.MiddleLeft;
            this.l_delid.UseMnemonic = false;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(400, 0xf7);
            base.Controls.Add(this.p_content);
            base.Name = "Out_Storage_FlowForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "交收状态详情";
            base.Controls.SetChildIndex(this.p_content, 0);
            ((ISupportInitialize) this.view_main).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_content.ResumeLayout(false);
            this.p_top.ResumeLayout(false);
            this.p_top.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Runs on the message client's thread, so the work is handed to MsgResponse on the UI
        /// thread. BeginInvoke queues it and returns without waiting. If the form has no handle,
        /// the message is dropped. A non-HSMessageStruct annex becomes null and fails inside
        /// MsgResponse, where it is caught.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct message = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse method = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                if (base.IsHandleCreated)
                {
                    base.BeginInvoke(method, new object[] { message });
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        /// <summary>
        /// Order matters: InitParams sets the identity RefreshData sends as, and InitView
        /// configures columns before any reply can rebind them. The request goes out last.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitParams();
            this.SetFormStyle();
            this.InitView();
            this.InitSetting();
            this.view_main.Select();
            this.RefreshData(true);
        }

        /// <summary>
        /// Runs after the base close handling; the null check keeps closing from throwing if the
        /// client is absent.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.m_oMessageClient != null)
                this.m_oMessageClient.Dispose();
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(this.menuitem_refresh))
            {
                this.RefreshData(true);
            }
        }

        /// <summary>
        /// Handles only 0x4e25 responses whose content is a DataTable; any other id, type or
        /// content is ignored. Exceptions are logged, so a bad message never reaches the caller.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 0x4e25:
                        if ((msg.MsgType == enHSMessageType.response) && (msg.Content is DataTable))
                        {
                            // The table is copied, so later changes to the message content do not
                            // show in this form's data.
                            this.DataTable = ((DataTable) msg.Content).Copy();
                            this.InitViewData();
                        }
                        break;
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        /// <summary>
        /// Builds one request: the Sign is formatted from the global message format with 0x4e25, 1
        /// and the global quantity. The content carries the logged-in trader's m_lDid and this
        /// form's delivery id. It is sent to the business service identity. Failures are only
        /// logged, so the grid keeps whatever it showed before.
        /// </summary>
        private void RefreshData(bool isshowwait)
        {
            try
            {
                HSMessageStruct message = new HSMessageStruct();
                message.Sign = string.Format(GlobalInfo.g_MsgFormat, 0x4e25, 1, GlobalInfo.g_iMsgQuantity);
                message.Sender = this.m_szIdentity;
                Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
                dictionary1.Add(MyKeys.OutStorage_Dev_Flow_req_id, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dictionary1.Add(MyKeys.OutStorage_Dev_Flow_req_delid, this.m_deliveryid);
                message.Content = dictionary1;
                message.Receiver = Program.g_BizComm.ServiceIdentity;
                this.m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        public void SetFormStyle()
        {
            // Double-buffers the form's own painting to reduce flicker.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is protected, so it is set through reflection; a null
            // property lookup would throw here.
            this.view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.view_main, true, null);
            base.Icon = Program.g_Picture.GetIcon("fico_openorder");
            base.VistaBackColor = GlobalInfo.g_cVistaFormColor;
            base.SetMinMaxHide();
            this.SetGridViewStytle();
        }

        /// <summary>
        /// Runs after InitializeComponent, so these skin colours, fonts and borders override the
        /// designer values. Header height resizing switches from AutoSize to DisableResizing.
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
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        public void SetLanguage()
        {
        }

        /// <summary>
        /// A right-click on a data row selects that row alone unless it is already selected, then
        /// moves the current cell there when one row is selected. A right-click on the row header
        /// gives ColumnIndex -1, so the Cells lookup throws and is logged.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if ((e.Button == MouseButtons.Right) && (e.RowIndex >= 0))
                {
                    if (!this.view_main.Rows[e.RowIndex].Selected)
                    {
                        this.view_main.ClearSelection();
                        this.view_main.Rows[e.RowIndex].Selected = true;
                    }
                    if (this.view_main.SelectedRows.Count == 1)
                    {
                        this.view_main.CurrentCell = this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        /// <summary>
        /// The context menu is attached only for right-clicks outside the column header and
        /// top-left corner, so header right-clicks show no Refresh menu.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    if (this.view_main.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else if (this.view_main.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        /// <summary>
        /// Draws the global layout icon in the top-left header cell when one is set: with the
        /// designer's 40-pixel row header width, it goes at x = 40 / 2 - 9 = 11, y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (this.view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }

        /// <summary>
        /// Numbers rows in reverse, in the header colour and column-header font, 10 and 5 pixels
        /// from the row's top-left corner. With 5 rows, the top row (index 0) shows 5 and the
        /// bottom row (index 4) shows 1.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int num1 = 0;
                    num1 = this.view_main.RowCount - e.RowIndex;
                    string str = num1.ToString();
                    e.Graphics.DrawString(str, this.view_main.ColumnHeadersDefaultCellStyle.Font, brush, (float) (e.RowBounds.Location.X + 10), (float) (e.RowBounds.Location.Y + 5));
                }
            }
            catch (Exception exception1)
            {
                Program.g_HSLog.Write(exception1);
            }
        }
    }
}
