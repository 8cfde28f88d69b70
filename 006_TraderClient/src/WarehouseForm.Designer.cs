namespace TraderClient
{
    partial class WarehouseForm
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
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.p_head = new System.Windows.Forms.Panel();
            this.b_reset = new System.Windows.Forms.Button();
            this.ccb_warehouse = new System.Windows.Forms.ComboBox();
            this.l_warehouse = new System.Windows.Forms.Label();
            this.b_search = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = defaultCellStyle;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 24);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            rowsCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = rowsCellStyle;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(1093, 311);
            this.view_main.TabIndex = 12;
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 24);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(1093, 311);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 13;
            this.ntLoadingCircle.Visible = false;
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
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.ccb_warehouse);
            this.p_head.Controls.Add(this.l_warehouse);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(1093, 24);
            this.p_head.TabIndex = 14;
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(336, 1);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(49, 22);
            this.b_reset.TabIndex = 23;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new System.EventHandler(this.b_reset_Click);
            // 
            // ccb_warehouse
            // 
            this.ccb_warehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccb_warehouse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ccb_warehouse.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ccb_warehouse.FormattingEnabled = true;
            this.ccb_warehouse.Location = new System.Drawing.Point(85, 1);
            this.ccb_warehouse.Name = "ccb_warehouse";
            this.ccb_warehouse.Size = new System.Drawing.Size(121, 20);
            this.ccb_warehouse.TabIndex = 22;
            // 
            // l_warehouse
            // 
            this.l_warehouse.ForeColor = System.Drawing.Color.DimGray;
            this.l_warehouse.Location = new System.Drawing.Point(26, 6);
            this.l_warehouse.Name = "l_warehouse";
            this.l_warehouse.Size = new System.Drawing.Size(53, 12);
            this.l_warehouse.TabIndex = 21;
            this.l_warehouse.Text = "仓库名称";
            this.l_warehouse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(261, 1);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(49, 22);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // WarehouseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1093, 335);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.Name = "WarehouseForm";
            this.TabText = "仓库查询";
            this.Text = "仓库查询";
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.ComboBox ccb_warehouse;
        private System.Windows.Forms.Label l_warehouse;
        private System.Windows.Forms.Button b_search;
    }
}
