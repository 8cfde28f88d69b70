namespace TraderClient
{
    partial class QuoteListForm
    {
        /// <summary>
        /// 设计器必需的变量。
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_sj_open_buy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_open_sell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_sj_close_buy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_close_sell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.fluctuat = new System.Windows.Forms.DataGridViewImageColumn();
            this.menuitem_chart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_sj_open_buy,
            this.menuitem_sj_open_sell,
            this.toolStripSeparator2,
            this.menuitem_sj_close_buy,
            this.menuitem_sj_close_sell,
            this.toolStripSeparator1,
            this.menuitem_chart,
            this.toolStripSeparator3,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(153, 176);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_open_buy
            // 
            this.menuitem_sj_open_buy.Name = "menuitem_sj_open_buy";
            this.menuitem_sj_open_buy.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_open_buy.Text = "委托订立买入";
            // 
            // menuitem_sj_open_sell
            // 
            this.menuitem_sj_open_sell.Name = "menuitem_sj_open_sell";
            this.menuitem_sj_open_sell.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_open_sell.Text = "委托订立卖出";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // menuitem_sj_close_buy
            // 
            this.menuitem_sj_close_buy.Name = "menuitem_sj_close_buy";
            this.menuitem_sj_close_buy.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_close_buy.Text = "委托调期买入";
            // 
            // menuitem_sj_close_sell
            // 
            this.menuitem_sj_close_sell.Name = "menuitem_sj_close_sell";
            this.menuitem_sj_close_sell.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_close_sell.Text = "委托调期卖出";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(152, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.Black;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fluctuat});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.view_main.Location = new System.Drawing.Point(0, 0);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersVisible = false;
            this.view_main.RowHeadersWidth = 20;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.view_main.RowTemplate.Height = 30;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(444, 231);
            this.view_main.TabIndex = 1;
            this.view_main.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDoubleClick);
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseMove);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.view_main_ColumnDisplayIndexChanged);
            this.view_main.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.view_main_RowPrePaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // fluctuat
            // 
            this.fluctuat.HeaderText = "涨跌";
            this.fluctuat.Name = "fluctuat";
            this.fluctuat.ReadOnly = true;
            this.fluctuat.Width = 35;
            // 
            // menuitem_chart
            // 
            this.menuitem_chart.Name = "menuitem_chart";
            this.menuitem_chart.Size = new System.Drawing.Size(152, 22);
            this.menuitem_chart.Text = "图表";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // QuoteListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(444, 231);
            this.CloseButton = false;
            this.Controls.Add(this.view_main);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "QuoteListForm";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Unknown;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "市场报价";
            this.Text = "市场报价";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuoteListForm_FormClosing);
            this.Load += new System.EventHandler(this.QuoteListForm_Load);
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_open_buy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_close_buy;
        private System.Windows.Forms.DataGridViewImageColumn fluctuat;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_open_sell;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_close_sell;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuitem_chart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
