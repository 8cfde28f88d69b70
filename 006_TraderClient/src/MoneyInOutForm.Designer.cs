namespace TraderClient
{
    partial class MoneyInOutForm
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
            this.components = new System.ComponentModel.Container();
            this.p_tool = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.l_line_1 = new System.Windows.Forms.Label();
            this.l_money_notice = new System.Windows.Forms.Label();
            this.l_desc = new System.Windows.Forms.Label();
            this.rb_money_out = new System.Windows.Forms.RadioButton();
            this.rb_money_in = new System.Windows.Forms.RadioButton();
            this.pb_refresh = new System.Windows.Forms.PictureBox();
            this.b_reset = new System.Windows.Forms.Button();
            this.b_commit = new System.Windows.Forms.Button();
            this.l_bank_desc = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.l_password = new System.Windows.Forms.Label();
            this.tb_money = new System.Windows.Forms.TextBox();
            this.l_money = new System.Windows.Forms.Label();
            this.cb_bank = new System.Windows.Forms.ComboBox();
            this.l_bank = new System.Windows.Forms.Label();
            this.l_type = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_refresh)).BeginInit();
            this.SuspendLayout();
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_tool.Controls.Add(this.label1);
            this.p_tool.Controls.Add(this.l_line_1);
            this.p_tool.Controls.Add(this.l_money_notice);
            this.p_tool.Controls.Add(this.l_desc);
            this.p_tool.Controls.Add(this.rb_money_out);
            this.p_tool.Controls.Add(this.rb_money_in);
            this.p_tool.Controls.Add(this.pb_refresh);
            this.p_tool.Controls.Add(this.b_reset);
            this.p_tool.Controls.Add(this.b_commit);
            this.p_tool.Controls.Add(this.l_bank_desc);
            this.p_tool.Controls.Add(this.tb_password);
            this.p_tool.Controls.Add(this.l_password);
            this.p_tool.Controls.Add(this.tb_money);
            this.p_tool.Controls.Add(this.l_money);
            this.p_tool.Controls.Add(this.cb_bank);
            this.p_tool.Controls.Add(this.l_bank);
            this.p_tool.Controls.Add(this.l_type);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(363, 288);
            this.p_tool.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(36, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 1);
            this.label1.TabIndex = 17;
            // 
            // l_line_1
            // 
            this.l_line_1.BackColor = System.Drawing.Color.DimGray;
            this.l_line_1.Location = new System.Drawing.Point(35, 61);
            this.l_line_1.Name = "l_line_1";
            this.l_line_1.Size = new System.Drawing.Size(300, 1);
            this.l_line_1.TabIndex = 16;
            // 
            // l_money_notice
            // 
            this.l_money_notice.ForeColor = System.Drawing.Color.DimGray;
            this.l_money_notice.Location = new System.Drawing.Point(81, 140);
            this.l_money_notice.Name = "l_money_notice";
            this.l_money_notice.Size = new System.Drawing.Size(206, 39);
            this.l_money_notice.TabIndex = 10;
            this.l_money_notice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_desc
            // 
            this.l_desc.ForeColor = System.Drawing.Color.DimGray;
            this.l_desc.Location = new System.Drawing.Point(83, 213);
            this.l_desc.Name = "l_desc";
            this.l_desc.Size = new System.Drawing.Size(204, 22);
            this.l_desc.TabIndex = 15;
            this.l_desc.Text = "6~16个字符，仅使用数字";
            this.l_desc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rb_money_out
            // 
            this.rb_money_out.AutoSize = true;
            this.rb_money_out.Location = new System.Drawing.Point(202, 78);
            this.rb_money_out.Name = "rb_money_out";
            this.rb_money_out.Size = new System.Drawing.Size(47, 16);
            this.rb_money_out.TabIndex = 3;
            this.rb_money_out.Text = "出金";
            this.rb_money_out.UseVisualStyleBackColor = true;
            this.rb_money_out.CheckedChanged += new System.EventHandler(this.rb_money_out_CheckedChanged);
            // 
            // rb_money_in
            // 
            this.rb_money_in.AutoSize = true;
            this.rb_money_in.Checked = true;
            this.rb_money_in.Location = new System.Drawing.Point(139, 78);
            this.rb_money_in.Name = "rb_money_in";
            this.rb_money_in.Size = new System.Drawing.Size(47, 16);
            this.rb_money_in.TabIndex = 2;
            this.rb_money_in.TabStop = true;
            this.rb_money_in.Text = "入金";
            this.rb_money_in.UseVisualStyleBackColor = true;
            this.rb_money_in.CheckedChanged += new System.EventHandler(this.rb_money_in_CheckedChanged);
            // 
            // pb_refresh
            // 
            this.pb_refresh.Location = new System.Drawing.Point(266, 12);
            this.pb_refresh.Name = "pb_refresh";
            this.pb_refresh.Size = new System.Drawing.Size(22, 20);
            this.pb_refresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_refresh.TabIndex = 12;
            this.pb_refresh.TabStop = false;
            this.pb_refresh.Click += new System.EventHandler(this.pb_refresh_Click);
            // 
            // b_reset
            // 
            this.b_reset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_reset.Location = new System.Drawing.Point(202, 252);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(70, 27);
            this.b_reset.TabIndex = 7;
            this.b_reset.Text = "取消";
            this.b_reset.UseVisualStyleBackColor = true;
            // 
            // b_commit
            // 
            this.b_commit.Location = new System.Drawing.Point(108, 252);
            this.b_commit.Name = "b_commit";
            this.b_commit.Size = new System.Drawing.Size(70, 27);
            this.b_commit.TabIndex = 6;
            this.b_commit.Text = "确认";
            this.b_commit.UseVisualStyleBackColor = true;
            this.b_commit.Click += new System.EventHandler(this.b_commit_Click);
            // 
            // l_bank_desc
            // 
            this.l_bank_desc.ForeColor = System.Drawing.Color.DimGray;
            this.l_bank_desc.Location = new System.Drawing.Point(81, 40);
            this.l_bank_desc.Name = "l_bank_desc";
            this.l_bank_desc.Size = new System.Drawing.Size(208, 22);
            this.l_bank_desc.TabIndex = 8;
            this.l_bank_desc.Text = "操作时段 00:00:00-12:00:00";
            this.l_bank_desc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_password
            // 
            this.tb_password.Location = new System.Drawing.Point(135, 184);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(152, 21);
            this.tb_password.TabIndex = 5;
            this.tb_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // l_password
            // 
            this.l_password.AutoSize = true;
            this.l_password.ForeColor = System.Drawing.Color.DimGray;
            this.l_password.Location = new System.Drawing.Point(79, 188);
            this.l_password.Name = "l_password";
            this.l_password.Size = new System.Drawing.Size(53, 12);
            this.l_password.TabIndex = 6;
            this.l_password.Text = "资金密码";
            // 
            // tb_money
            // 
            this.tb_money.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_money.Location = new System.Drawing.Point(135, 112);
            this.tb_money.MaxLength = 13;
            this.tb_money.Name = "tb_money";
            this.tb_money.Size = new System.Drawing.Size(152, 25);
            this.tb_money.TabIndex = 4;
            this.tb_money.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_money.TextChanged += new System.EventHandler(this.tb_money_TextChanged);
            this.tb_money.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_money_KeyPress);
            // 
            // l_money
            // 
            this.l_money.AutoSize = true;
            this.l_money.ForeColor = System.Drawing.Color.DimGray;
            this.l_money.Location = new System.Drawing.Point(79, 116);
            this.l_money.Name = "l_money";
            this.l_money.Size = new System.Drawing.Size(53, 12);
            this.l_money.TabIndex = 4;
            this.l_money.Text = "转账金额";
            // 
            // cb_bank
            // 
            this.cb_bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_bank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_bank.FormattingEnabled = true;
            this.cb_bank.Location = new System.Drawing.Point(135, 12);
            this.cb_bank.Name = "cb_bank";
            this.cb_bank.Size = new System.Drawing.Size(130, 20);
            this.cb_bank.TabIndex = 1;
            this.cb_bank.SelectedIndexChanged += new System.EventHandler(this.cb_bank_SelectedIndexChanged);
            // 
            // l_bank
            // 
            this.l_bank.AutoSize = true;
            this.l_bank.ForeColor = System.Drawing.Color.DimGray;
            this.l_bank.Location = new System.Drawing.Point(79, 15);
            this.l_bank.Name = "l_bank";
            this.l_bank.Size = new System.Drawing.Size(53, 12);
            this.l_bank.TabIndex = 2;
            this.l_bank.Text = "转账银行";
            // 
            // l_type
            // 
            this.l_type.AutoSize = true;
            this.l_type.ForeColor = System.Drawing.Color.DimGray;
            this.l_type.Location = new System.Drawing.Point(79, 80);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(53, 12);
            this.l_type.TabIndex = 0;
            this.l_type.Text = "转账类型";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MoneyInOutForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(363, 288);
            this.Controls.Add(this.p_tool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoneyInOutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出入金";
            this.Load += new System.EventHandler(this.MoneyInOutForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MoneyInOutForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MoneyInOutForm_FormClosing);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_refresh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.ComboBox cb_bank;
        private System.Windows.Forms.Label l_bank;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.Label l_password;
        private System.Windows.Forms.TextBox tb_money;
        private System.Windows.Forms.Label l_money;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.Button b_commit;
        private System.Windows.Forms.Label l_bank_desc;
        private System.Windows.Forms.PictureBox pb_refresh;
        private System.Windows.Forms.RadioButton rb_money_out;
        private System.Windows.Forms.RadioButton rb_money_in;
        private System.Windows.Forms.Label l_desc;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_money_notice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label l_line_1;

    }
}
