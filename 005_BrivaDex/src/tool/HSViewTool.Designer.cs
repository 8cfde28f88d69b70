namespace BrivaDex.tool
{
    partial class HSViewTool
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.b_first = new System.Windows.Forms.Button();
            this.b_pre = new System.Windows.Forms.Button();
            this.b_next = new System.Windows.Forms.Button();
            this.b_last = new System.Windows.Forms.Button();
            this.tb_gopage = new System.Windows.Forms.TextBox();
            this.l_pageinfo = new System.Windows.Forms.Label();
            this.b_go = new System.Windows.Forms.Button();
            this.l_totalrecorde = new System.Windows.Forms.Label();
            this.cb_pagecount = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // b_first
            // 
            this.b_first.AutoSize = true;
            this.b_first.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_first.FlatAppearance.BorderSize = 0;
            this.b_first.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_first.Location = new System.Drawing.Point(51, 0);
            this.b_first.Margin = new System.Windows.Forms.Padding(0);
            this.b_first.Name = "b_first";
            this.b_first.Size = new System.Drawing.Size(39, 20);
            this.b_first.TabIndex = 1;
            this.b_first.Text = "首页";
            this.b_first.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_first.UseVisualStyleBackColor = true;
            this.b_first.Click += new System.EventHandler(this.b_first_Click);
            // 
            // b_pre
            // 
            this.b_pre.AutoSize = true;
            this.b_pre.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_pre.FlatAppearance.BorderSize = 0;
            this.b_pre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_pre.Location = new System.Drawing.Point(90, 0);
            this.b_pre.Margin = new System.Windows.Forms.Padding(0);
            this.b_pre.Name = "b_pre";
            this.b_pre.Size = new System.Drawing.Size(51, 20);
            this.b_pre.TabIndex = 2;
            this.b_pre.Text = "前一页";
            this.b_pre.UseVisualStyleBackColor = true;
            this.b_pre.Click += new System.EventHandler(this.b_pre_Click);
            // 
            // b_next
            // 
            this.b_next.AutoSize = true;
            this.b_next.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_next.FlatAppearance.BorderSize = 0;
            this.b_next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_next.Location = new System.Drawing.Point(176, 0);
            this.b_next.Margin = new System.Windows.Forms.Padding(0);
            this.b_next.Name = "b_next";
            this.b_next.Size = new System.Drawing.Size(51, 20);
            this.b_next.TabIndex = 3;
            this.b_next.Text = "下一页";
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new System.EventHandler(this.b_next_Click);
            // 
            // b_last
            // 
            this.b_last.AutoSize = true;
            this.b_last.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_last.FlatAppearance.BorderSize = 0;
            this.b_last.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_last.Location = new System.Drawing.Point(227, 0);
            this.b_last.Margin = new System.Windows.Forms.Padding(0);
            this.b_last.Name = "b_last";
            this.b_last.Size = new System.Drawing.Size(39, 20);
            this.b_last.TabIndex = 4;
            this.b_last.Text = "尾页";
            this.b_last.UseVisualStyleBackColor = true;
            this.b_last.Click += new System.EventHandler(this.b_last_Click);
            // 
            // tb_gopage
            // 
            this.tb_gopage.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_gopage.Location = new System.Drawing.Point(266, 0);
            this.tb_gopage.Name = "tb_gopage";
            this.tb_gopage.Size = new System.Drawing.Size(43, 21);
            this.tb_gopage.TabIndex = 5;
            this.tb_gopage.Text = "1";
            this.tb_gopage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_gopage.TextChanged += new System.EventHandler(this.tb_gopage_TextChanged);
            // 
            // l_pageinfo
            // 
            this.l_pageinfo.AutoSize = true;
            this.l_pageinfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_pageinfo.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_pageinfo.Location = new System.Drawing.Point(141, 0);
            this.l_pageinfo.Margin = new System.Windows.Forms.Padding(0);
            this.l_pageinfo.Name = "l_pageinfo";
            this.l_pageinfo.Size = new System.Drawing.Size(35, 18);
            this.l_pageinfo.TabIndex = 4;
            this.l_pageinfo.Text = "0/0";
            this.l_pageinfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // b_go
            // 
            this.b_go.AutoSize = true;
            this.b_go.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_go.FlatAppearance.BorderSize = 0;
            this.b_go.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_go.Location = new System.Drawing.Point(309, 0);
            this.b_go.Margin = new System.Windows.Forms.Padding(0);
            this.b_go.Name = "b_go";
            this.b_go.Size = new System.Drawing.Size(39, 20);
            this.b_go.TabIndex = 6;
            this.b_go.Text = "跳转";
            this.b_go.UseVisualStyleBackColor = true;
            this.b_go.Click += new System.EventHandler(this.b_go_Click);
            // 
            // l_totalrecorde
            // 
            this.l_totalrecorde.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_totalrecorde.Location = new System.Drawing.Point(348, 0);
            this.l_totalrecorde.Name = "l_totalrecorde";
            this.l_totalrecorde.Size = new System.Drawing.Size(542, 20);
            this.l_totalrecorde.TabIndex = 10;
            this.l_totalrecorde.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_pagecount
            // 
            this.cb_pagecount.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_pagecount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_pagecount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_pagecount.FormattingEnabled = true;
            this.cb_pagecount.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100"});
            this.cb_pagecount.Location = new System.Drawing.Point(0, 0);
            this.cb_pagecount.Name = "cb_pagecount";
            this.cb_pagecount.Size = new System.Drawing.Size(51, 20);
            this.cb_pagecount.TabIndex = 0;
            this.cb_pagecount.SelectedIndexChanged += new System.EventHandler(this.cb_pagecount_SelectedIndexChanged);
            // 
            // HSViewTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.l_totalrecorde);
            this.Controls.Add(this.b_go);
            this.Controls.Add(this.tb_gopage);
            this.Controls.Add(this.b_last);
            this.Controls.Add(this.b_next);
            this.Controls.Add(this.l_pageinfo);
            this.Controls.Add(this.b_pre);
            this.Controls.Add(this.b_first);
            this.Controls.Add(this.cb_pagecount);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HSViewTool";
            this.Size = new System.Drawing.Size(903, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button b_first;
        private System.Windows.Forms.Button b_pre;
        private System.Windows.Forms.Button b_next;
        private System.Windows.Forms.Button b_last;
        private System.Windows.Forms.TextBox tb_gopage;
        private System.Windows.Forms.Label l_pageinfo;
        private System.Windows.Forms.Button b_go;
        public System.Windows.Forms.Label l_totalrecorde;
        private HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.ComboBox cb_pagecount;
    }
}
