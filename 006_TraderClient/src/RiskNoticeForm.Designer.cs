namespace TraderClient
{
    partial class RiskNoticeForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.wb_url = new System.Windows.Forms.WebBrowser();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_notice = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.wb_url);
            this.panel1.Controls.Add(this.p_bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(754, 650);
            this.panel1.TabIndex = 3;
            // 
            // wb_url
            // 
            this.wb_url.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_url.IsWebBrowserContextMenuEnabled = false;
            this.wb_url.Location = new System.Drawing.Point(0, 0);
            this.wb_url.Name = "wb_url";
            this.wb_url.Size = new System.Drawing.Size(754, 610);
            this.wb_url.TabIndex = 3;
            this.wb_url.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_notice);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_ok);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 610);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(754, 40);
            this.p_bottom.TabIndex = 2;
            // 
            // l_notice
            // 
            this.l_notice.AutoSize = true;
            this.l_notice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_notice.Location = new System.Drawing.Point(8, 14);
            this.l_notice.Name = "l_notice";
            this.l_notice.Size = new System.Drawing.Size(585, 12);
            this.l_notice.TabIndex = 10;
            this.l_notice.Text = "本人已细阅此页上之风险揭示说明,并承认明白其内容. 本人同意承担风险揭示说明内所指的各种风险";
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(604, 9);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(60, 23);
            this.b_cancle.TabIndex = 2;
            this.b_cancle.Text = "拒绝";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(682, 9);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(60, 23);
            this.b_ok.TabIndex = 1;
            this.b_ok.Text = "同意";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // RiskNoticeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(754, 650);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RiskNoticeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "风险揭示";
            this.Load += new System.EventHandler(this.RiskNoticeForm_Load);
            this.panel1.ResumeLayout(false);
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_notice;
        private System.Windows.Forms.WebBrowser wb_url;
    }
}
