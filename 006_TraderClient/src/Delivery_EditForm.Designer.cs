namespace TraderClient
{
    partial class Delivery_EditForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_show = new System.Windows.Forms.Timer(this.components);
            this.p_main = new System.Windows.Forms.Panel();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.rtb_descript = new System.Windows.Forms.RichTextBox();
            this.l_descript = new System.Windows.Forms.Label();
            this.tb_phone = new System.Windows.Forms.TextBox();
            this.l_phone = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.l_name = new System.Windows.Forms.Label();
            this.tb_city = new System.Windows.Forms.TextBox();
            this.l_city = new System.Windows.Forms.Label();
            this.l_count_value = new System.Windows.Forms.Label();
            this.l_count = new System.Windows.Forms.Label();
            this.l_contract_value = new System.Windows.Forms.Label();
            this.l_contract = new System.Windows.Forms.Label();
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_show
            // 
            this.timer_show.Tick += new System.EventHandler(this.timer_show_Tick);
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.b_cancle);
            this.p_main.Controls.Add(this.b_ok);
            this.p_main.Controls.Add(this.rtb_descript);
            this.p_main.Controls.Add(this.l_descript);
            this.p_main.Controls.Add(this.tb_phone);
            this.p_main.Controls.Add(this.l_phone);
            this.p_main.Controls.Add(this.tb_name);
            this.p_main.Controls.Add(this.l_name);
            this.p_main.Controls.Add(this.tb_city);
            this.p_main.Controls.Add(this.l_city);
            this.p_main.Controls.Add(this.l_count_value);
            this.p_main.Controls.Add(this.l_count);
            this.p_main.Controls.Add(this.l_contract_value);
            this.p_main.Controls.Add(this.l_contract);
            this.p_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.p_main.Location = new System.Drawing.Point(2, 27);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(290, 311);
            this.p_main.TabIndex = 3;
            // 
            // b_cancle
            // 
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Location = new System.Drawing.Point(168, 279);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(75, 25);
            this.b_cancle.TabIndex = 13;
            this.b_cancle.Text = "取消";
            this.b_cancle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // b_ok
            // 
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Location = new System.Drawing.Point(55, 279);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 25);
            this.b_ok.TabIndex = 12;
            this.b_ok.Text = "提交";
            this.b_ok.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // rtb_descript
            // 
            this.rtb_descript.Location = new System.Drawing.Point(88, 172);
            this.rtb_descript.MaxLength = 100;
            this.rtb_descript.Name = "rtb_descript";
            this.rtb_descript.Size = new System.Drawing.Size(177, 84);
            this.rtb_descript.TabIndex = 11;
            this.rtb_descript.Text = "";
            // 
            // l_descript
            // 
            this.l_descript.AutoSize = true;
            this.l_descript.Location = new System.Drawing.Point(23, 172);
            this.l_descript.Name = "l_descript";
            this.l_descript.Size = new System.Drawing.Size(29, 12);
            this.l_descript.TabIndex = 10;
            this.l_descript.Text = "备注";
            // 
            // tb_phone
            // 
            this.tb_phone.Location = new System.Drawing.Point(88, 138);
            this.tb_phone.MaxLength = 20;
            this.tb_phone.Name = "tb_phone";
            this.tb_phone.Size = new System.Drawing.Size(133, 21);
            this.tb_phone.TabIndex = 9;
            // 
            // l_phone
            // 
            this.l_phone.AutoSize = true;
            this.l_phone.Location = new System.Drawing.Point(23, 141);
            this.l_phone.Name = "l_phone";
            this.l_phone.Size = new System.Drawing.Size(53, 12);
            this.l_phone.TabIndex = 8;
            this.l_phone.Text = "联系电话";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(88, 104);
            this.tb_name.MaxLength = 20;
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(133, 21);
            this.tb_name.TabIndex = 7;
            // 
            // l_name
            // 
            this.l_name.AutoSize = true;
            this.l_name.Location = new System.Drawing.Point(23, 107);
            this.l_name.Name = "l_name";
            this.l_name.Size = new System.Drawing.Size(41, 12);
            this.l_name.TabIndex = 6;
            this.l_name.Text = "联系人";
            // 
            // tb_city
            // 
            this.tb_city.Location = new System.Drawing.Point(88, 71);
            this.tb_city.MaxLength = 20;
            this.tb_city.Name = "tb_city";
            this.tb_city.Size = new System.Drawing.Size(133, 21);
            this.tb_city.TabIndex = 5;
            // 
            // l_city
            // 
            this.l_city.AutoSize = true;
            this.l_city.Location = new System.Drawing.Point(23, 74);
            this.l_city.Name = "l_city";
            this.l_city.Size = new System.Drawing.Size(29, 12);
            this.l_city.TabIndex = 4;
            this.l_city.Text = "城市";
            // 
            // l_count_value
            // 
            this.l_count_value.AutoSize = true;
            this.l_count_value.Location = new System.Drawing.Point(86, 44);
            this.l_count_value.Name = "l_count_value";
            this.l_count_value.Size = new System.Drawing.Size(0, 12);
            this.l_count_value.TabIndex = 3;
            // 
            // l_count
            // 
            this.l_count.AutoSize = true;
            this.l_count.Location = new System.Drawing.Point(23, 44);
            this.l_count.Name = "l_count";
            this.l_count.Size = new System.Drawing.Size(29, 12);
            this.l_count.TabIndex = 2;
            this.l_count.Text = "数量";
            // 
            // l_contract_value
            // 
            this.l_contract_value.AutoSize = true;
            this.l_contract_value.Location = new System.Drawing.Point(86, 14);
            this.l_contract_value.Name = "l_contract_value";
            this.l_contract_value.Size = new System.Drawing.Size(0, 12);
            this.l_contract_value.TabIndex = 1;
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.Location = new System.Drawing.Point(23, 14);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(29, 12);
            this.l_contract.TabIndex = 0;
            this.l_contract.Text = "商品";
            // 
            // Delivery_EditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(294, 341);
            this.Controls.Add(this.p_main);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(294, 341);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(294, 341);
            this.Name = "Delivery_EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "现货平仓";
            this.Load += new System.EventHandler(this.Delivery_EditForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Delivery_EditForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Delivery_EditForm_FormClosing);
            this.Controls.SetChildIndex(this.p_main, 0);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer_show;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Label l_count_value;
        private System.Windows.Forms.Label l_count;
        private System.Windows.Forms.Label l_contract_value;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.TextBox tb_city;
        private System.Windows.Forms.Label l_city;
        private System.Windows.Forms.Label l_name;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.RichTextBox rtb_descript;
        private System.Windows.Forms.Label l_descript;
        private System.Windows.Forms.TextBox tb_phone;
        private System.Windows.Forms.Label l_phone;
        private System.Windows.Forms.TextBox tb_name;

    }
}
