namespace TraderClient
{
    partial class QuoteListFiltrateForm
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
            this.CheckedListBox_Filtrate = new System.Windows.Forms.CheckedListBox();
            this.button_Confirm = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.checkBox_all = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckedListBox_Filtrate
            // 
            this.CheckedListBox_Filtrate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CheckedListBox_Filtrate.Font = new System.Drawing.Font("宋体", 12F);
            this.CheckedListBox_Filtrate.FormattingEnabled = true;
            this.CheckedListBox_Filtrate.Location = new System.Drawing.Point(9, 28);
            this.CheckedListBox_Filtrate.Name = "CheckedListBox_Filtrate";
            this.CheckedListBox_Filtrate.Size = new System.Drawing.Size(240, 294);
            this.CheckedListBox_Filtrate.TabIndex = 0;
            // 
            // button_Confirm
            // 
            this.button_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Confirm.Location = new System.Drawing.Point(102, 328);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new System.Drawing.Size(70, 28);
            this.button_Confirm.TabIndex = 1;
            this.button_Confirm.Text = "确定";
            this.button_Confirm.UseVisualStyleBackColor = true;
            this.button_Confirm.Click += new System.EventHandler(this.button_Confirm_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Location = new System.Drawing.Point(184, 328);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(70, 28);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // checkBox_all
            // 
            this.checkBox_all.AutoSize = true;
            this.checkBox_all.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox_all.Location = new System.Drawing.Point(10, 5);
            this.checkBox_all.Name = "checkBox_all";
            this.checkBox_all.Size = new System.Drawing.Size(59, 20);
            this.checkBox_all.TabIndex = 3;
            this.checkBox_all.Text = "全选";
            this.checkBox_all.UseVisualStyleBackColor = true;
            this.checkBox_all.CheckedChanged += new System.EventHandler(this.checkBox_all_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.button_Confirm);
            this.panel1.Controls.Add(this.CheckedListBox_Filtrate);
            this.panel1.Controls.Add(this.button_cancel);
            this.panel1.Controls.Add(this.checkBox_all);
            this.panel1.Location = new System.Drawing.Point(3, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(258, 370);
            this.panel1.TabIndex = 4;
            // 
            // QuoteListFiltrateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.ClientSize = new System.Drawing.Size(264, 401);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "QuoteListFiltrateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品筛选";
            this.Load += new System.EventHandler(this.QuoteListFiltrateForm_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckedListBox CheckedListBox_Filtrate;
        private System.Windows.Forms.Button button_Confirm;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.CheckBox checkBox_all;
        private System.Windows.Forms.Panel panel1;
    }
}
