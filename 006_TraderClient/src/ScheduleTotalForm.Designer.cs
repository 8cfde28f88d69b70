using System;
namespace TraderClient
{
    partial class ScheduleTotalForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_detail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_schedule_accept = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_type = new System.Windows.Forms.Label();
            this.cbb_type = new System.Windows.Forms.ComboBox();
            this.l_ptype = new System.Windows.Forms.Label();
            this.t_dayscount = new System.Windows.Forms.TextBox();
            this.cbb_ptype = new System.Windows.Forms.ComboBox();
            this.l_dayscount = new System.Windows.Forms.Label();
            this.t_dayinterval = new System.Windows.Forms.TextBox();
            this.l_dayinterval = new System.Windows.Forms.Label();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.b_reset = new System.Windows.Forms.Button();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_status = new System.Windows.Forms.Label();
            this.cbb_status = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_detail,
            this.menuitem_schedule_accept,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(125, 70);
            this.menu_view.Opening += new System.ComponentModel.CancelEventHandler(this.menu_view_Opening);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_detail
            // 
            this.menuitem_detail.Name = "menuitem_detail";
            this.menuitem_detail.Size = new System.Drawing.Size(124, 22);
            this.menuitem_detail.Text = "查看明细";
            // 
            // menuitem_schedule_accept
            // 
            this.menuitem_schedule_accept.Name = "menuitem_schedule_accept";
            this.menuitem_schedule_accept.Size = new System.Drawing.Size(124, 22);
            this.menuitem_schedule_accept.Text = "排期摘牌";
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(124, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 57);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(1239, 467);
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
            this.view_main.Location = new System.Drawing.Point(0, 57);
            this.view_main.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            this.view_main.Size = new System.Drawing.Size(1239, 467);
            this.view_main.TabIndex = 4;
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_type);
            this.p_head.Controls.Add(this.cbb_type);
            this.p_head.Controls.Add(this.l_ptype);
            this.p_head.Controls.Add(this.t_dayscount);
            this.p_head.Controls.Add(this.cbb_ptype);
            this.p_head.Controls.Add(this.l_dayscount);
            this.p_head.Controls.Add(this.t_dayinterval);
            this.p_head.Controls.Add(this.l_dayinterval);
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.l_status);
            this.p_head.Controls.Add(this.cbb_status);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(1239, 57);
            this.p_head.TabIndex = 15;
            // 
            // l_type
            // 
            this.l_type.AutoSize = true;
            this.l_type.ForeColor = System.Drawing.Color.DimGray;
            this.l_type.Location = new System.Drawing.Point(335, 5);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(29, 12);
            this.l_type.TabIndex = 27;
            this.l_type.Text = "类型";
            // 
            // cbb_type
            // 
            this.cbb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_type.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_type.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_type.FormattingEnabled = true;
            this.cbb_type.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_type.Location = new System.Drawing.Point(369, 1);
            this.cbb_type.Name = "cbb_type";
            this.cbb_type.Size = new System.Drawing.Size(69, 20);
            this.cbb_type.TabIndex = 28;
            // 
            // l_ptype
            // 
            this.l_ptype.AutoSize = true;
            this.l_ptype.ForeColor = System.Drawing.Color.DimGray;
            this.l_ptype.Location = new System.Drawing.Point(334, 6);
            this.l_ptype.Name = "l_ptype";
            this.l_ptype.Size = new System.Drawing.Size(53, 12);
            this.l_ptype.TabIndex = 25;
            this.l_ptype.Text = "排期类型";
            this.l_ptype.Visible = false;
            // 
            // t_dayscount
            // 
            this.t_dayscount.Location = new System.Drawing.Point(272, 32);
            this.t_dayscount.Name = "t_dayscount";
            this.t_dayscount.Size = new System.Drawing.Size(100, 21);
            this.t_dayscount.TabIndex = 24;
            this.t_dayscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t__dayscount_KeyPress);
            // 
            // cbb_ptype
            // 
            this.cbb_ptype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_ptype.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_ptype.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_ptype.FormattingEnabled = true;
            this.cbb_ptype.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_ptype.Location = new System.Drawing.Point(393, 2);
            this.cbb_ptype.Name = "cbb_ptype";
            this.cbb_ptype.Size = new System.Drawing.Size(90, 20);
            this.cbb_ptype.TabIndex = 26;
            this.cbb_ptype.Visible = false;
            // 
            // l_dayscount
            // 
            this.l_dayscount.AutoSize = true;
            this.l_dayscount.ForeColor = System.Drawing.Color.DimGray;
            this.l_dayscount.Location = new System.Drawing.Point(189, 36);
            this.l_dayscount.Name = "l_dayscount";
            this.l_dayscount.Size = new System.Drawing.Size(77, 12);
            this.l_dayscount.TabIndex = 23;
            this.l_dayscount.Text = "履约日期数量";
            // 
            // t_dayinterval
            // 
            this.t_dayinterval.Location = new System.Drawing.Point(83, 31);
            this.t_dayinterval.Name = "t_dayinterval";
            this.t_dayinterval.Size = new System.Drawing.Size(100, 21);
            this.t_dayinterval.TabIndex = 22;
            this.t_dayinterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t__dayinterval_KeyPress);
            // 
            // l_dayinterval
            // 
            this.l_dayinterval.AutoSize = true;
            this.l_dayinterval.ForeColor = System.Drawing.Color.DimGray;
            this.l_dayinterval.Location = new System.Drawing.Point(3, 36);
            this.l_dayinterval.Name = "l_dayinterval";
            this.l_dayinterval.Size = new System.Drawing.Size(77, 12);
            this.l_dayinterval.TabIndex = 21;
            this.l_dayinterval.Text = "履约日期间隔";
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(391, 36);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(53, 12);
            this.l_begintime.TabIndex = 20;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(448, 32);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 18;
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(745, 7);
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
            this.cbb_contract.Location = new System.Drawing.Point(84, 3);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // l_status
            // 
            this.l_status.AutoSize = true;
            this.l_status.ForeColor = System.Drawing.Color.DimGray;
            this.l_status.Location = new System.Drawing.Point(201, 7);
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
            this.cbb_status.Location = new System.Drawing.Point(235, 3);
            this.cbb_status.Name = "cbb_status";
            this.cbb_status.Size = new System.Drawing.Size(69, 20);
            this.cbb_status.TabIndex = 6;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(677, 7);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(52, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // ScheduleTotalForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1239, 524);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "ScheduleTotalForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "排期单查询";
            this.Text = "排期单查询";
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.ToolStripMenuItem menuitem_schedule_accept;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cbb_contract;
        private System.Windows.Forms.Label l_status;
        private System.Windows.Forms.ComboBox cbb_status;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.TextBox t_dayscount;
        private System.Windows.Forms.Label l_dayscount;
        private System.Windows.Forms.TextBox t_dayinterval;
        private System.Windows.Forms.Label l_dayinterval;
        private System.Windows.Forms.ToolStripMenuItem menuitem_detail;
        private System.Windows.Forms.Label l_ptype;
        private System.Windows.Forms.ComboBox cbb_ptype;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.ComboBox cbb_type;
    }
}
