namespace TraderClient
{
    partial class AboutForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_main = new System.Windows.Forms.Panel();
            this.ll_copyright = new System.Windows.Forms.LinkLabel();
            this.pb_logo = new System.Windows.Forms.PictureBox();
            this.gb_useright = new System.Windows.Forms.GroupBox();
            this.l_name = new System.Windows.Forms.Label();
            this.rtb_warn = new System.Windows.Forms.RichTextBox();
            this.b_cancle = new System.Windows.Forms.Button();
            this.p_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_logo)).BeginInit();
            this.gb_useright.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.ll_copyright);
            this.p_main.Controls.Add(this.pb_logo);
            this.p_main.Controls.Add(this.gb_useright);
            this.p_main.Controls.Add(this.rtb_warn);
            this.p_main.Controls.Add(this.b_cancle);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Font = new System.Drawing.Font("宋体", 9F);
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(465, 309);
            this.p_main.TabIndex = 15;
            // 
            // ll_copyright
            // 
            this.ll_copyright.AutoSize = true;
            this.ll_copyright.Location = new System.Drawing.Point(211, 29);
            this.ll_copyright.Name = "ll_copyright";
            this.ll_copyright.Size = new System.Drawing.Size(227, 12);
            this.ll_copyright.TabIndex = 8;
            this.ll_copyright.TabStop = true;
            this.ll_copyright.Text = "版权所有 (C) 示例信息科技有限公司";
            this.ll_copyright.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_copyright_LinkClicked);
            // 
            // pb_logo
            // 
            this.pb_logo.Image = ((System.Drawing.Image)(resources.GetObject("pb_logo.Image")));
            this.pb_logo.Location = new System.Drawing.Point(21, 29);
            this.pb_logo.Name = "pb_logo";
            this.pb_logo.Size = new System.Drawing.Size(164, 129);
            this.pb_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_logo.TabIndex = 7;
            this.pb_logo.TabStop = false;
            this.pb_logo.Click += new System.EventHandler(this.pb_logo_Click);
            // 
            // gb_useright
            // 
            this.gb_useright.Controls.Add(this.l_name);
            this.gb_useright.Location = new System.Drawing.Point(213, 70);
            this.gb_useright.Name = "gb_useright";
            this.gb_useright.Size = new System.Drawing.Size(182, 88);
            this.gb_useright.TabIndex = 6;
            this.gb_useright.TabStop = false;
            this.gb_useright.Text = "本软件使用权注册给：";
            // 
            // l_name
            // 
            this.l_name.AutoSize = true;
            this.l_name.Location = new System.Drawing.Point(8, 37);
            this.l_name.Name = "l_name";
            this.l_name.Size = new System.Drawing.Size(83, 12);
            this.l_name.TabIndex = 3;
            this.l_name.Text = "Administrator";
            // 
            // rtb_warn
            // 
            this.rtb_warn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtb_warn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_warn.HideSelection = false;
            this.rtb_warn.Location = new System.Drawing.Point(21, 187);
            this.rtb_warn.Name = "rtb_warn";
            this.rtb_warn.ReadOnly = true;
            this.rtb_warn.Size = new System.Drawing.Size(419, 60);
            this.rtb_warn.TabIndex = 5;
            this.rtb_warn.Text = "警告：本计算机程序受著作权法和国际条约保护。如未经授权而擅自复制或传播本程序（或其中任何部分），将受到严厉的民事及刑事制裁，并将在法律许可范围内受到最大程度的起诉。";
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(365, 269);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(80, 27);
            this.b_cancle.TabIndex = 0;
            this.b_cancle.Text = "确定";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(465, 309);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于本软件";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_logo)).EndInit();
            this.gb_useright.ResumeLayout(false);
            this.gb_useright.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Label l_name;
        private System.Windows.Forms.RichTextBox rtb_warn;
        private System.Windows.Forms.GroupBox gb_useright;
        private System.Windows.Forms.PictureBox pb_logo;
        private System.Windows.Forms.LinkLabel ll_copyright;
    }
}
