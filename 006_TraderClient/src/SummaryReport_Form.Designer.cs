namespace TraderClient
{
    partial class SummaryReport_Form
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
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.b_search = new System.Windows.Forms.Button();
            this.tc_main = new System.Windows.Forms.TabControl();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_head.SuspendLayout();
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(800, 40);
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(28, 13);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Location = new System.Drawing.Point(87, 9);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 0;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(246, 13);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Text = "结束日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Location = new System.Drawing.Point(305, 9);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(124, 21);
            this.dtp_endtime.TabIndex = 1;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(470, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 27);
            this.b_search.TabIndex = 2;
            this.b_search.Text = "查询";
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // tc_main
            // 
            this.tc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_main.Name = "tc_main";
            this.tc_main.TabIndex = 3;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.Visible = false;
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.tc_main);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Name = "p_main";
            // 
            // SummaryReport_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "SummaryReport_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "汇总报表";
            this.Load += new System.EventHandler(this.SummaryReport_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SummaryReport_Form_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SummaryReport_Form_KeyDown);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.Label l_endtime;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.TabControl tc_main;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_main;
    }
}
