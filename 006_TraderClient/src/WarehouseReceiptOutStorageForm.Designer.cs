namespace TraderClient {
    partial class WarehouseReceiptOutStorageForm {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.tb_lading_code = new System.Windows.Forms.TextBox();
            this.l_lading_code = new System.Windows.Forms.Label();
            this.b_reset = new System.Windows.Forms.Button();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_whname = new System.Windows.Forms.Label();
            this.cbb_whname = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            this.p_bar = new System.Windows.Forms.Panel();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.ntLoadingCircle_submit = new GarriRel.tool.HSLoadingCircle();
            this.b_logout = new System.Windows.Forms.Button();
            this.b_detail = new System.Windows.Forms.Button();
            this.b_new = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.l_dlbegintime = new System.Windows.Forms.Label();
            this.dtp_dlendtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_dlbegintime = new System.Windows.Forms.DateTimePicker();
            this.l_dlendtime = new System.Windows.Forms.Label();
            this.l_status = new System.Windows.Forms.Label();
            this.cbb_status = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            this.p_bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 77);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(999, 318);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 77);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(999, 318);
            this.view_main.TabIndex = 1;
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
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
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.cbb_status);
            this.p_head.Controls.Add(this.l_status);
            this.p_head.Controls.Add(this.l_dlbegintime);
            this.p_head.Controls.Add(this.dtp_dlendtime);
            this.p_head.Controls.Add(this.dtp_dlbegintime);
            this.p_head.Controls.Add(this.l_dlendtime);
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.tb_lading_code);
            this.p_head.Controls.Add(this.l_lading_code);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.l_whname);
            this.p_head.Controls.Add(this.cbb_whname);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(999, 50);
            this.p_head.TabIndex = 13;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(3, 29);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(77, 12);
            this.l_begintime.TabIndex = 20;
            this.l_begintime.Text = "申请开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(282, 27);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(103, 21);
            this.dtp_endtime.TabIndex = 19;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(84, 27);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(103, 21);
            this.dtp_begintime.TabIndex = 18;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(200, 29);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(77, 12);
            this.l_endtime.TabIndex = 17;
            this.l_endtime.Text = "申请结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb_lading_code
            // 
            this.tb_lading_code.Location = new System.Drawing.Point(84, 4);
            this.tb_lading_code.Name = "tb_lading_code";
            this.tb_lading_code.Size = new System.Drawing.Size(103, 21);
            this.tb_lading_code.TabIndex = 12;
            // 
            // l_lading_code
            // 
            this.l_lading_code.AutoSize = true;
            this.l_lading_code.ForeColor = System.Drawing.Color.DimGray;
            this.l_lading_code.Location = new System.Drawing.Point(3, 7);
            this.l_lading_code.Name = "l_lading_code";
            this.l_lading_code.Size = new System.Drawing.Size(53, 12);
            this.l_lading_code.TabIndex = 11;
            this.l_lading_code.Text = "提货单号";
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(882, 12);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(80, 19);
            this.b_reset.TabIndex = 10;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new System.EventHandler(this.b_reset_Click);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(200, 7);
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
            this.cbb_contract.Location = new System.Drawing.Point(282, 4);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(103, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // l_whname
            // 
            this.l_whname.AutoSize = true;
            this.l_whname.ForeColor = System.Drawing.Color.DimGray;
            this.l_whname.Location = new System.Drawing.Point(398, 7);
            this.l_whname.Name = "l_whname";
            this.l_whname.Size = new System.Drawing.Size(53, 12);
            this.l_whname.TabIndex = 5;
            this.l_whname.Text = "仓库名称";
            // 
            // cbb_whname
            // 
            this.cbb_whname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_whname.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_whname.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_whname.FormattingEnabled = true;
            this.cbb_whname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_whname.Location = new System.Drawing.Point(481, 4);
            this.cbb_whname.Name = "cbb_whname";
            this.cbb_whname.Size = new System.Drawing.Size(106, 20);
            this.cbb_whname.TabIndex = 6;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(785, 12);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // p_bar
            // 
            this.p_bar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_bar.Controls.Add(this.pb_status);
            this.p_bar.Controls.Add(this.l_errnotice);
            this.p_bar.Controls.Add(this.ntLoadingCircle_submit);
            this.p_bar.Controls.Add(this.b_logout);
            this.p_bar.Controls.Add(this.b_detail);
            this.p_bar.Controls.Add(this.b_new);
            this.p_bar.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_bar.Location = new System.Drawing.Point(0, 50);
            this.p_bar.Name = "p_bar";
            this.p_bar.Size = new System.Drawing.Size(999, 27);
            this.p_bar.TabIndex = 14;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(343, 3);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 17;
            this.pb_status.Visible = false;
            // 
            // l_errnotice
            // 
            this.l_errnotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(359, 2);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(457, 21);
            this.l_errnotice.TabIndex = 16;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ntLoadingCircle_submit
            // 
            this.ntLoadingCircle_submit.Active = false;
            this.ntLoadingCircle_submit.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle_submit.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle_submit.InnerCircleRadius = 5;
            this.ntLoadingCircle_submit.Location = new System.Drawing.Point(299, -1);
            this.ntLoadingCircle_submit.Name = "ntLoadingCircle_submit";
            this.ntLoadingCircle_submit.NumberSpoke = 12;
            this.ntLoadingCircle_submit.OuterCircleRadius = 11;
            this.ntLoadingCircle_submit.RotationSpeed = 100;
            this.ntLoadingCircle_submit.Size = new System.Drawing.Size(48, 25);
            this.ntLoadingCircle_submit.SpokeThickness = 2;
            this.ntLoadingCircle_submit.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle_submit.TabIndex = 15;
            this.ntLoadingCircle_submit.Visible = false;
            // 
            // b_logout
            // 
            this.b_logout.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_logout.Location = new System.Drawing.Point(207, 3);
            this.b_logout.Name = "b_logout";
            this.b_logout.Size = new System.Drawing.Size(80, 19);
            this.b_logout.TabIndex = 7;
            this.b_logout.Text = "注销";
            this.b_logout.UseVisualStyleBackColor = true;
            this.b_logout.Click += new System.EventHandler(this.b_logout_Click);
            // 
            // b_detail
            // 
            this.b_detail.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_detail.Location = new System.Drawing.Point(106, 3);
            this.b_detail.Name = "b_detail";
            this.b_detail.Size = new System.Drawing.Size(80, 19);
            this.b_detail.TabIndex = 6;
            this.b_detail.Text = "明细";
            this.b_detail.UseVisualStyleBackColor = true;
            this.b_detail.Click += new System.EventHandler(this.b_detail_Click);
            // 
            // b_new
            // 
            this.b_new.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_new.Location = new System.Drawing.Point(12, 3);
            this.b_new.Name = "b_new";
            this.b_new.Size = new System.Drawing.Size(80, 19);
            this.b_new.TabIndex = 5;
            this.b_new.Text = "新增";
            this.b_new.UseVisualStyleBackColor = true;
            this.b_new.Click += new System.EventHandler(this.b_new_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // l_dlbegintime
            // 
            this.l_dlbegintime.AutoSize = true;
            this.l_dlbegintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_dlbegintime.Location = new System.Drawing.Point(398, 29);
            this.l_dlbegintime.Name = "l_dlbegintime";
            this.l_dlbegintime.Size = new System.Drawing.Size(77, 12);
            this.l_dlbegintime.TabIndex = 24;
            this.l_dlbegintime.Text = "提货开始日期";
            this.l_dlbegintime.Visible = false;
            // 
            // dtp_dlendtime
            // 
            this.dtp_dlendtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_dlendtime.Location = new System.Drawing.Point(673, 27);
            this.dtp_dlendtime.Name = "dtp_dlendtime";
            this.dtp_dlendtime.Size = new System.Drawing.Size(106, 21);
            this.dtp_dlendtime.TabIndex = 23;
            this.dtp_dlendtime.Visible = false;
            // 
            // dtp_dlbegintime
            // 
            this.dtp_dlbegintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_dlbegintime.Location = new System.Drawing.Point(481, 27);
            this.dtp_dlbegintime.Name = "dtp_dlbegintime";
            this.dtp_dlbegintime.Size = new System.Drawing.Size(106, 21);
            this.dtp_dlbegintime.TabIndex = 22;
            this.dtp_dlbegintime.Visible = false;
            // 
            // l_dlendtime
            // 
            this.l_dlendtime.AutoSize = true;
            this.l_dlendtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_dlendtime.Location = new System.Drawing.Point(590, 29);
            this.l_dlendtime.Name = "l_dlendtime";
            this.l_dlendtime.Size = new System.Drawing.Size(77, 12);
            this.l_dlendtime.TabIndex = 21;
            this.l_dlendtime.Text = "提货结束日期";
            this.l_dlendtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_dlendtime.Visible = false;
            // 
            // l_status
            // 
            this.l_status.AutoSize = true;
            this.l_status.ForeColor = System.Drawing.Color.DimGray;
            this.l_status.Location = new System.Drawing.Point(593, 7);
            this.l_status.Name = "l_status";
            this.l_status.Size = new System.Drawing.Size(29, 12);
            this.l_status.TabIndex = 25;
            this.l_status.Text = "状态";
            // 
            // cbb_status
            // 
            this.cbb_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_status.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_status.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_status.FormattingEnabled = true;
            this.cbb_status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_status.Location = new System.Drawing.Point(673, 5);
            this.cbb_status.Name = "cbb_status";
            this.cbb_status.Size = new System.Drawing.Size(106, 20);
            this.cbb_status.TabIndex = 26;
            this.cbb_status.SelectedIndexChanged += new System.EventHandler(this.cbb_status_SelectedIndexChanged);
            // 
            // WarehouseReceiptOutStorageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(999, 395);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_bar);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "WarehouseReceiptOutStorageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "提货单查询";
            this.Text = "提货单查询";
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_bar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cbb_contract;
        private System.Windows.Forms.Label l_whname;
        private System.Windows.Forms.TextBox tb_lading_code;
        private System.Windows.Forms.Label l_lading_code;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.ComboBox cbb_whname;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Label l_endtime;
        private System.Windows.Forms.Panel p_bar;
        private System.Windows.Forms.Button b_logout;
        private System.Windows.Forms.Button b_detail;
        private System.Windows.Forms.Button b_new;
        private System.Windows.Forms.ProgressBar pb_status;
        private System.Windows.Forms.Label l_errnotice;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle_submit;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_dlbegintime;
        private System.Windows.Forms.DateTimePicker dtp_dlendtime;
        private System.Windows.Forms.DateTimePicker dtp_dlbegintime;
        private System.Windows.Forms.Label l_dlendtime;
        private System.Windows.Forms.ComboBox cbb_status;
        private System.Windows.Forms.Label l_status;

    }
}
