namespace TraderClient
{
    partial class Out_StorageProtocolForm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要求用户
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.p_content = new System.Windows.Forms.Panel();
            this.rt_protocol = new System.Windows.Forms.RichTextBox();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_notice = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.p_content.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_content
            // 
            this.p_content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_content.Controls.Add(this.rt_protocol);
            this.p_content.Controls.Add(this.p_bottom);
            this.p_content.Location = new System.Drawing.Point(1, 25);
            this.p_content.Name = "p_content";
            this.p_content.Size = new System.Drawing.Size(697, 406);
            this.p_content.TabIndex = 3;
            // 
            // rt_protocol
            // 
            this.rt_protocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rt_protocol.Location = new System.Drawing.Point(0, 0);
            this.rt_protocol.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.rt_protocol.Name = "rt_protocol";
            this.rt_protocol.ReadOnly = true;
            this.rt_protocol.Size = new System.Drawing.Size(697, 376);
            this.rt_protocol.TabIndex = 27;
            this.rt_protocol.Text = "";
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_notice);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_ok);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 376);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(697, 30);
            this.p_bottom.TabIndex = 3;
            // 
            // l_notice
            // 
            this.l_notice.AutoSize = true;
            this.l_notice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_notice.Location = new System.Drawing.Point(8, 9);
            this.l_notice.Name = "l_notice";
            this.l_notice.Size = new System.Drawing.Size(265, 12);
            this.l_notice.TabIndex = 10;
            this.l_notice.Text = "我已经认真阅读本协议内容，同意相关条款；";
            // 
            // b_cancle
            // 
            this.b_cancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(547, 3);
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
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_ok.Location = new System.Drawing.Point(622, 3);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(60, 23);
            this.b_ok.TabIndex = 1;
            this.b_ok.Text = "同意";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // Out_StorageProtocolForm
            // 
            this.AcceptButton = this.b_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(700, 432);
            this.Controls.Add(this.p_content);
            this.Name = "Out_StorageProtocolForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交收申请协议";
            this.Controls.SetChildIndex(this.p_content, 0);
            this.p_content.ResumeLayout(false);
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel p_content;
        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.Label l_notice;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.RichTextBox rt_protocol;

    }
}
