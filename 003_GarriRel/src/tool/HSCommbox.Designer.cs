namespace GarriRel.tool
{
    partial class HSCommbox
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.l_content = new System.Windows.Forms.Label();
            this.b_drapdown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // l_content
            // 
            this.l_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_content.Location = new System.Drawing.Point(0, 0);
            this.l_content.Margin = new System.Windows.Forms.Padding(0);
            this.l_content.Name = "l_content";
            this.l_content.Size = new System.Drawing.Size(144, 32);
            this.l_content.TabIndex = 0;
            this.l_content.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_content.TextChanged += new System.EventHandler(this.l_content_TextChanged);
            // 
            // b_drapdown
            // 
            this.b_drapdown.BackColor = System.Drawing.Color.Transparent;
            this.b_drapdown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_drapdown.Dock = System.Windows.Forms.DockStyle.Right;
            this.b_drapdown.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.b_drapdown.FlatAppearance.BorderSize = 0;
            this.b_drapdown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_drapdown.Location = new System.Drawing.Point(144, 0);
            this.b_drapdown.Margin = new System.Windows.Forms.Padding(0);
            this.b_drapdown.Name = "b_drapdown";
            this.b_drapdown.Size = new System.Drawing.Size(25, 32);
            this.b_drapdown.TabIndex = 1;
            this.b_drapdown.UseVisualStyleBackColor = true;
            this.b_drapdown.Click += new System.EventHandler(this.b_drapdown_Click);
            // 
            // HSCommbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.l_content);
            this.Controls.Add(this.b_drapdown);
            this.Name = "HSCommbox";
            this.Size = new System.Drawing.Size(169, 32);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label l_content;
        private System.Windows.Forms.Button b_drapdown;
    }
}
