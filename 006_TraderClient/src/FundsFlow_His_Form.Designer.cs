namespace TraderClient
{
    partial class FundsFlow_His_Form
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.b_save_csv = new System.Windows.Forms.Button();
            this.b_search = new System.Windows.Forms.Button();
            this.p_main = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_head.SuspendLayout();
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(829, 225);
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
            this.view_main.Location = new System.Drawing.Point(0, 0);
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
            this.view_main.Size = new System.Drawing.Size(829, 225);
            this.view_main.TabIndex = 1;
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.b_save_csv);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(829, 40);
            this.p_head.TabIndex = 10;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(28, 9);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(53, 12);
            this.l_begintime.TabIndex = 16;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(305, 9);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(124, 21);
            this.dtp_endtime.TabIndex = 15;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(87, 9);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 14;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(246, 9);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(53, 12);
            this.l_endtime.TabIndex = 13;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // b_save_csv
            // 
            this.b_save_csv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_save_csv.Location = new System.Drawing.Point(617, 6);
            this.b_save_csv.Name = "b_save_csv";
            this.b_save_csv.Size = new System.Drawing.Size(80, 27);
            this.b_save_csv.TabIndex = 9;
            this.b_save_csv.Text = "导出";
            this.b_save_csv.UseVisualStyleBackColor = true;
            this.b_save_csv.Click += new System.EventHandler(this.b_save_csv_Click);
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(515, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 27);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(829, 225);
            this.p_main.TabIndex = 11;
            // 
            // FundsFlow_His_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(829, 265);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "FundsFlow_His_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "历史资金流水";
            this.Text = "历史资金流水";
            this.Load += new System.EventHandler(this.FundsFlow_His_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FundsFlow_His_Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Button b_save_csv;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Label l_endtime;
    }
}
