namespace TraderClient
{
    partial class ModifyPassWordForm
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
            this.components = new System.ComponentModel.Container();
            this.p_main = new System.Windows.Forms.Panel();
            this.l_desc = new System.Windows.Forms.Label();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.l_line_1 = new System.Windows.Forms.Label();
            this.rb_money_pw = new System.Windows.Forms.RadioButton();
            this.rb_phone_pw = new System.Windows.Forms.RadioButton();
            this.rb_trade_pw = new System.Windows.Forms.RadioButton();
            this.tb_re_new_pw = new System.Windows.Forms.TextBox();
            this.tb_new_pw = new System.Windows.Forms.TextBox();
            this.tb_old_pw = new System.Windows.Forms.TextBox();
            this.l_oldpassword = new System.Windows.Forms.Label();
            this.l_re_newpassword = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.l_newpassword = new System.Windows.Forms.Label();
            this.b_submit = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.l_desc);
            this.p_main.Controls.Add(this.l_line_2);
            this.p_main.Controls.Add(this.l_line_1);
            this.p_main.Controls.Add(this.rb_money_pw);
            this.p_main.Controls.Add(this.rb_phone_pw);
            this.p_main.Controls.Add(this.rb_trade_pw);
            this.p_main.Controls.Add(this.tb_re_new_pw);
            this.p_main.Controls.Add(this.tb_new_pw);
            this.p_main.Controls.Add(this.tb_old_pw);
            this.p_main.Controls.Add(this.l_oldpassword);
            this.p_main.Controls.Add(this.l_re_newpassword);
            this.p_main.Controls.Add(this.b_cancle);
            this.p_main.Controls.Add(this.l_newpassword);
            this.p_main.Controls.Add(this.b_submit);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(372, 259);
            this.p_main.TabIndex = 3;
            // 
            // l_desc
            // 
            this.l_desc.AutoSize = true;
            this.l_desc.ForeColor = System.Drawing.Color.DimGray;
            this.l_desc.Location = new System.Drawing.Point(139, 156);
            this.l_desc.Name = "l_desc";
            this.l_desc.Size = new System.Drawing.Size(137, 12);
            this.l_desc.TabIndex = 12;
            this.l_desc.Text = "6~16个字符，区分大小写";
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(45, 179);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(276, 1);
            this.l_line_2.TabIndex = 10;
            // 
            // l_line_1
            // 
            this.l_line_1.BackColor = System.Drawing.Color.DimGray;
            this.l_line_1.Location = new System.Drawing.Point(45, 43);
            this.l_line_1.Name = "l_line_1";
            this.l_line_1.Size = new System.Drawing.Size(276, 1);
            this.l_line_1.TabIndex = 9;
            // 
            // rb_money_pw
            // 
            this.rb_money_pw.AutoSize = true;
            this.rb_money_pw.Location = new System.Drawing.Point(227, 13);
            this.rb_money_pw.Name = "rb_money_pw";
            this.rb_money_pw.Size = new System.Drawing.Size(71, 16);
            this.rb_money_pw.TabIndex = 3;
            this.rb_money_pw.Text = "资金密码";
            this.rb_money_pw.UseVisualStyleBackColor = true;
            this.rb_money_pw.CheckedChanged += new System.EventHandler(this.rb_money_pw_CheckedChanged);
            // 
            // rb_phone_pw
            // 
            this.rb_phone_pw.AutoSize = true;
            this.rb_phone_pw.Location = new System.Drawing.Point(152, 13);
            this.rb_phone_pw.Name = "rb_phone_pw";
            this.rb_phone_pw.Size = new System.Drawing.Size(71, 16);
            this.rb_phone_pw.TabIndex = 2;
            this.rb_phone_pw.Text = "电话密码";
            this.rb_phone_pw.UseVisualStyleBackColor = true;
            this.rb_phone_pw.Visible = false;
            this.rb_phone_pw.CheckedChanged += new System.EventHandler(this.rb_phone_pw_CheckedChanged);
            // 
            // rb_trade_pw
            // 
            this.rb_trade_pw.AutoSize = true;
            this.rb_trade_pw.Checked = true;
            this.rb_trade_pw.Location = new System.Drawing.Point(80, 13);
            this.rb_trade_pw.Name = "rb_trade_pw";
            this.rb_trade_pw.Size = new System.Drawing.Size(71, 16);
            this.rb_trade_pw.TabIndex = 1;
            this.rb_trade_pw.TabStop = true;
            this.rb_trade_pw.Text = "登录密码";
            this.rb_trade_pw.UseVisualStyleBackColor = true;
            this.rb_trade_pw.CheckedChanged += new System.EventHandler(this.rb_trade_pw_CheckedChanged);
            // 
            // tb_re_new_pw
            // 
            this.tb_re_new_pw.Location = new System.Drawing.Point(132, 126);
            this.tb_re_new_pw.MaxLength = 16;
            this.tb_re_new_pw.Name = "tb_re_new_pw";
            this.tb_re_new_pw.PasswordChar = '*';
            this.tb_re_new_pw.Size = new System.Drawing.Size(157, 21);
            this.tb_re_new_pw.TabIndex = 6;
            this.tb_re_new_pw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_old_pw_KeyPress);
            // 
            // tb_new_pw
            // 
            this.tb_new_pw.Location = new System.Drawing.Point(132, 91);
            this.tb_new_pw.MaxLength = 16;
            this.tb_new_pw.Name = "tb_new_pw";
            this.tb_new_pw.PasswordChar = '*';
            this.tb_new_pw.Size = new System.Drawing.Size(157, 21);
            this.tb_new_pw.TabIndex = 5;
            this.tb_new_pw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_old_pw_KeyPress);
            // 
            // tb_old_pw
            // 
            this.tb_old_pw.Location = new System.Drawing.Point(132, 57);
            this.tb_old_pw.MaxLength = 16;
            this.tb_old_pw.Name = "tb_old_pw";
            this.tb_old_pw.PasswordChar = '*';
            this.tb_old_pw.Size = new System.Drawing.Size(157, 21);
            this.tb_old_pw.TabIndex = 4;
            this.tb_old_pw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_old_pw_KeyPress);
            // 
            // l_oldpassword
            // 
            this.l_oldpassword.AutoSize = true;
            this.l_oldpassword.ForeColor = System.Drawing.Color.DimGray;
            this.l_oldpassword.Location = new System.Drawing.Point(88, 61);
            this.l_oldpassword.Name = "l_oldpassword";
            this.l_oldpassword.Size = new System.Drawing.Size(41, 12);
            this.l_oldpassword.TabIndex = 0;
            this.l_oldpassword.Text = "旧密码";
            // 
            // l_re_newpassword
            // 
            this.l_re_newpassword.AutoSize = true;
            this.l_re_newpassword.ForeColor = System.Drawing.Color.DimGray;
            this.l_re_newpassword.Location = new System.Drawing.Point(64, 130);
            this.l_re_newpassword.Name = "l_re_newpassword";
            this.l_re_newpassword.Size = new System.Drawing.Size(65, 12);
            this.l_re_newpassword.TabIndex = 2;
            this.l_re_newpassword.Text = "确认新密码";
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(207, 205);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(80, 27);
            this.b_cancle.TabIndex = 8;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // l_newpassword
            // 
            this.l_newpassword.AutoSize = true;
            this.l_newpassword.ForeColor = System.Drawing.Color.DimGray;
            this.l_newpassword.Location = new System.Drawing.Point(88, 95);
            this.l_newpassword.Name = "l_newpassword";
            this.l_newpassword.Size = new System.Drawing.Size(41, 12);
            this.l_newpassword.TabIndex = 1;
            this.l_newpassword.Text = "新密码";
            // 
            // b_submit
            // 
            this.b_submit.Location = new System.Drawing.Point(92, 205);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(80, 27);
            this.b_submit.TabIndex = 7;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ModifyPassWordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 259);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyPassWordForm";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.ModifyPassWordForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModifyPassWordForm_KeyPress);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Label l_oldpassword;
        private System.Windows.Forms.Label l_re_newpassword;
        private System.Windows.Forms.Label l_newpassword;
        private System.Windows.Forms.TextBox tb_re_new_pw;
        private System.Windows.Forms.TextBox tb_new_pw;
        private System.Windows.Forms.TextBox tb_old_pw;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_submit;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.RadioButton rb_money_pw;
        private System.Windows.Forms.RadioButton rb_phone_pw;
        private System.Windows.Forms.RadioButton rb_trade_pw;
        private System.Windows.Forms.Label l_line_2;
        private System.Windows.Forms.Label l_line_1;
        private System.Windows.Forms.Label l_desc;
    }
}
