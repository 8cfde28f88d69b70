namespace TraderClient
{
    partial class NoticeMsgHisForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoticeMsgHisForm));
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_tool = new System.Windows.Forms.Panel();
            this.b_search = new System.Windows.Forms.Button();
            this.dtp_date = new System.Windows.Forms.DateTimePicker();
            this.l_date = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_main.SuspendLayout();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeColumns = false;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.BackgroundColor = System.Drawing.SystemColors.Window;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 40);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersVisible = false;
            this.view_main.RowHeadersWidth = 20;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(759, 387);
            this.view_main.TabIndex = 0;
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.SystemColors.Control;
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Controls.Add(this.p_tool);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(759, 427);
            this.p_main.TabIndex = 2;
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_tool.Controls.Add(this.b_search);
            this.p_tool.Controls.Add(this.dtp_date);
            this.p_tool.Controls.Add(this.l_date);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Margin = new System.Windows.Forms.Padding(0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(759, 40);
            this.p_tool.TabIndex = 1;
            // 
            // b_search
            // 
            this.b_search.Location = new System.Drawing.Point(224, 8);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(70, 27);
            this.b_search.TabIndex = 2;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // dtp_date
            // 
            this.dtp_date.CustomFormat = "yyyy-MM-dd";
            this.dtp_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_date.Location = new System.Drawing.Point(93, 9);
            this.dtp_date.Name = "dtp_date";
            this.dtp_date.Size = new System.Drawing.Size(102, 21);
            this.dtp_date.TabIndex = 1;
            // 
            // l_date
            // 
            this.l_date.AutoSize = true;
            this.l_date.ForeColor = System.Drawing.Color.DimGray;
            this.l_date.Location = new System.Drawing.Point(35, 13);
            this.l_date.Name = "l_date";
            this.l_date.Size = new System.Drawing.Size(53, 12);
            this.l_date.TabIndex = 0;
            this.l_date.Text = "选择日期";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // NoticeMsgHisForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(759, 427);
            this.Controls.Add(this.p_main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "NoticeMsgHisForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通知消息历史记录";
            this.Load += new System.EventHandler(this.NoticeMsgHisForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NoticeMsgHisForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoticeMsgHisForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.DateTimePicker dtp_date;
        private System.Windows.Forms.Label l_date;
        private System.Windows.Forms.Timer timer;
    }
}
