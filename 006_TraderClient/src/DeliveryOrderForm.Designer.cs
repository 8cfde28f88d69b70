namespace TraderClient
{
    partial class DeliveryOrderForm
    {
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.b_reset = new System.Windows.Forms.Button();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_status = new System.Windows.Forms.Label();
            this.cbb_status = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new GarriRel.tool.DataGridViewEx();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(101, 26);
            this.menu_view.Opening += new System.ComponentModel.CancelEventHandler(this.menu_view_Opening);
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
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.l_status);
            this.p_head.Controls.Add(this.cbb_status);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(1097, 28);
            this.p_head.TabIndex = 14;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(341, 7);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(53, 12);
            this.l_begintime.TabIndex = 20;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(587, 3);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(110, 21);
            this.dtp_endtime.TabIndex = 19;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(398, 3);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 18;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(528, 7);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(53, 12);
            this.l_endtime.TabIndex = 17;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(780, 4);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(47, 19);
            this.b_reset.TabIndex = 10;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new System.EventHandler(this.b_reset_Click);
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
            this.cbb_contract.Location = new System.Drawing.Point(57, 3);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // l_status
            // 
            this.l_status.AutoSize = true;
            this.l_status.ForeColor = System.Drawing.Color.DimGray;
            this.l_status.Location = new System.Drawing.Point(174, 7);
            this.l_status.Name = "l_status";
            this.l_status.Size = new System.Drawing.Size(29, 12);
            this.l_status.TabIndex = 5;
            this.l_status.Text = "状态";
            // 
            // cbb_status
            // 
            this.cbb_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_status.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_status.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_status.FormattingEnabled = true;
            this.cbb_status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_status.Location = new System.Drawing.Point(212, 3);
            this.cbb_status.Name = "cbb_status";
            this.cbb_status.Size = new System.Drawing.Size(110, 20);
            this.cbb_status.TabIndex = 6;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(712, 4);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(52, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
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
            this.ntLoadingCircle.Size = new System.Drawing.Size(1097, 456);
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
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 28);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(1097, 456);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // DeliveryOrderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1097, 484);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.KeyPreview = true;
            this.Name = "DeliveryOrderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "交收单";
            this.Text = "交收单";
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private GarriRel.tool.DataGridViewEx view_main;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cbb_contract;
        private System.Windows.Forms.Label l_status;
        private System.Windows.Forms.ComboBox cbb_status;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        private System.Windows.Forms.Label l_endtime;
    }
}
