namespace TraderClient
{
    partial class AccountRegisterForm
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
            this.p_main = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tb_address = new System.Windows.Forms.TextBox();
            this.l_address = new System.Windows.Forms.Label();
            this.tb_email = new System.Windows.Forms.TextBox();
            this.l_email = new System.Windows.Forms.Label();
            this.tb_phone = new System.Windows.Forms.TextBox();
            this.l_phone = new System.Windows.Forms.Label();
            this.gb_1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pb_checkcode = new System.Windows.Forms.PictureBox();
            this.l_checkcode_des = new System.Windows.Forms.Label();
            this.tb_checkcode = new System.Windows.Forms.TextBox();
            this.l_password_des = new System.Windows.Forms.Label();
            this.l_account_des = new System.Windows.Forms.Label();
            this.l_checkinfo = new System.Windows.Forms.Label();
            this.ll_check = new System.Windows.Forms.LinkLabel();
            this.ll_refresh = new System.Windows.Forms.LinkLabel();
            this.gb_sex = new System.Windows.Forms.GroupBox();
            this.rb_women = new System.Windows.Forms.RadioButton();
            this.rb_man = new System.Windows.Forms.RadioButton();
            this.tb_password_re = new System.Windows.Forms.TextBox();
            this.l_password_re = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.l_password = new System.Windows.Forms.Label();
            this.tb_mobile = new System.Windows.Forms.TextBox();
            this.l_mobile = new System.Windows.Forms.Label();
            this.l_sex = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.l_name = new System.Windows.Forms.Label();
            this.tb_papers_number = new System.Windows.Forms.TextBox();
            this.l_certificate_number = new System.Windows.Forms.Label();
            this.cb_papers_type = new System.Windows.Forms.ComboBox();
            this.l_certificate_type = new System.Windows.Forms.Label();
            this.tb_account = new System.Windows.Forms.TextBox();
            this.tb_number = new System.Windows.Forms.TextBox();
            this.l_account = new System.Windows.Forms.Label();
            this.cb_group = new System.Windows.Forms.ComboBox();
            this.l_group = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timer_show = new System.Windows.Forms.Timer(this.components);
            this.p_main.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_checkcode)).BeginInit();
            this.gb_sex.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.groupBox1);
            this.p_main.Controls.Add(this.gb_1);
            this.p_main.Controls.Add(this.b_cancle);
            this.p_main.Controls.Add(this.b_ok);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(410, 447);
            this.p_main.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tb_address);
            this.groupBox1.Controls.Add(this.l_address);
            this.groupBox1.Controls.Add(this.tb_email);
            this.groupBox1.Controls.Add(this.l_email);
            this.groupBox1.Controls.Add(this.tb_phone);
            this.groupBox1.Controls.Add(this.l_phone);
            this.groupBox1.Location = new System.Drawing.Point(13, 284);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 123);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "可选项";
            // 
            // tb_address
            // 
            this.tb_address.Location = new System.Drawing.Point(68, 89);
            this.tb_address.MaxLength = 20;
            this.tb_address.Name = "tb_address";
            this.tb_address.Size = new System.Drawing.Size(300, 21);
            this.tb_address.TabIndex = 15;
            // 
            // l_address
            // 
            this.l_address.AutoSize = true;
            this.l_address.Location = new System.Drawing.Point(13, 92);
            this.l_address.Name = "l_address";
            this.l_address.Size = new System.Drawing.Size(53, 12);
            this.l_address.TabIndex = 21;
            this.l_address.Text = "通讯地址";
            // 
            // tb_email
            // 
            this.tb_email.Location = new System.Drawing.Point(68, 55);
            this.tb_email.MaxLength = 32;
            this.tb_email.Name = "tb_email";
            this.tb_email.Size = new System.Drawing.Size(300, 21);
            this.tb_email.TabIndex = 14;
            this.tb_email.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // l_email
            // 
            this.l_email.AutoSize = true;
            this.l_email.Location = new System.Drawing.Point(13, 58);
            this.l_email.Name = "l_email";
            this.l_email.Size = new System.Drawing.Size(53, 12);
            this.l_email.TabIndex = 19;
            this.l_email.Text = "电子邮箱";
            // 
            // tb_phone
            // 
            this.tb_phone.Location = new System.Drawing.Point(68, 22);
            this.tb_phone.MaxLength = 16;
            this.tb_phone.Name = "tb_phone";
            this.tb_phone.Size = new System.Drawing.Size(118, 21);
            this.tb_phone.TabIndex = 13;
            this.tb_phone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_account_KeyPress);
            // 
            // l_phone
            // 
            this.l_phone.AutoSize = true;
            this.l_phone.Location = new System.Drawing.Point(13, 27);
            this.l_phone.Name = "l_phone";
            this.l_phone.Size = new System.Drawing.Size(53, 12);
            this.l_phone.TabIndex = 17;
            this.l_phone.Text = "联系电话";
            // 
            // gb_1
            // 
            this.gb_1.Controls.Add(this.groupBox2);
            this.gb_1.Controls.Add(this.l_password_des);
            this.gb_1.Controls.Add(this.l_account_des);
            this.gb_1.Controls.Add(this.l_checkinfo);
            this.gb_1.Controls.Add(this.ll_check);
            this.gb_1.Controls.Add(this.ll_refresh);
            this.gb_1.Controls.Add(this.gb_sex);
            this.gb_1.Controls.Add(this.tb_password_re);
            this.gb_1.Controls.Add(this.l_password_re);
            this.gb_1.Controls.Add(this.tb_password);
            this.gb_1.Controls.Add(this.l_password);
            this.gb_1.Controls.Add(this.tb_mobile);
            this.gb_1.Controls.Add(this.l_mobile);
            this.gb_1.Controls.Add(this.l_sex);
            this.gb_1.Controls.Add(this.tb_name);
            this.gb_1.Controls.Add(this.l_name);
            this.gb_1.Controls.Add(this.tb_papers_number);
            this.gb_1.Controls.Add(this.l_certificate_number);
            this.gb_1.Controls.Add(this.cb_papers_type);
            this.gb_1.Controls.Add(this.l_certificate_type);
            this.gb_1.Controls.Add(this.tb_account);
            this.gb_1.Controls.Add(this.tb_number);
            this.gb_1.Controls.Add(this.l_account);
            this.gb_1.Controls.Add(this.cb_group);
            this.gb_1.Controls.Add(this.l_group);
            this.gb_1.Location = new System.Drawing.Point(10, 3);
            this.gb_1.Name = "gb_1";
            this.gb_1.Size = new System.Drawing.Size(389, 275);
            this.gb_1.TabIndex = 12;
            this.gb_1.TabStop = false;
            this.gb_1.Text = "必填项";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pb_checkcode);
            this.groupBox2.Controls.Add(this.l_checkcode_des);
            this.groupBox2.Controls.Add(this.tb_checkcode);
            this.groupBox2.Location = new System.Drawing.Point(255, 127);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(116, 95);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "验证码";
            // 
            // pb_checkcode
            // 
            this.pb_checkcode.BackColor = System.Drawing.Color.Transparent;
            this.pb_checkcode.Location = new System.Drawing.Point(23, 20);
            this.pb_checkcode.Name = "pb_checkcode";
            this.pb_checkcode.Size = new System.Drawing.Size(75, 35);
            this.pb_checkcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_checkcode.TabIndex = 28;
            this.pb_checkcode.TabStop = false;
            this.pb_checkcode.Click += new System.EventHandler(this.pb_checkcode_Click);
            // 
            // l_checkcode_des
            // 
            this.l_checkcode_des.BackColor = System.Drawing.Color.White;
            this.l_checkcode_des.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.l_checkcode_des.Location = new System.Drawing.Point(32, 66);
            this.l_checkcode_des.Name = "l_checkcode_des";
            this.l_checkcode_des.Size = new System.Drawing.Size(55, 12);
            this.l_checkcode_des.TabIndex = 30;
            this.l_checkcode_des.Text = "点击获取";
            this.l_checkcode_des.Click += new System.EventHandler(this.l_checkcode_des_Click);
            // 
            // tb_checkcode
            // 
            this.tb_checkcode.Location = new System.Drawing.Point(23, 62);
            this.tb_checkcode.MaxLength = 4;
            this.tb_checkcode.Name = "tb_checkcode";
            this.tb_checkcode.Size = new System.Drawing.Size(75, 21);
            this.tb_checkcode.TabIndex = 11;
            this.tb_checkcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_checkcode.Click += new System.EventHandler(this.tb_checkcode_Click);
            this.tb_checkcode.Enter += new System.EventHandler(this.tb_checkcode_Enter);
            // 
            // l_password_des
            // 
            this.l_password_des.BackColor = System.Drawing.Color.White;
            this.l_password_des.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.l_password_des.Location = new System.Drawing.Point(117, 98);
            this.l_password_des.Name = "l_password_des";
            this.l_password_des.Size = new System.Drawing.Size(67, 12);
            this.l_password_des.TabIndex = 27;
            this.l_password_des.Text = "6-16个字符";
            this.l_password_des.Click += new System.EventHandler(this.l_password_des_Click);
            // 
            // l_account_des
            // 
            this.l_account_des.BackColor = System.Drawing.Color.White;
            this.l_account_des.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.l_account_des.Location = new System.Drawing.Point(185, 64);
            this.l_account_des.Name = "l_account_des";
            this.l_account_des.Size = new System.Drawing.Size(55, 12);
            this.l_account_des.TabIndex = 26;
            this.l_account_des.Text = "12位数字";
            this.l_account_des.Click += new System.EventHandler(this.l_account_des_Click);
            // 
            // l_checkinfo
            // 
            this.l_checkinfo.AutoSize = true;
            this.l_checkinfo.ForeColor = System.Drawing.Color.Red;
            this.l_checkinfo.Location = new System.Drawing.Point(282, 62);
            this.l_checkinfo.Name = "l_checkinfo";
            this.l_checkinfo.Size = new System.Drawing.Size(0, 12);
            this.l_checkinfo.TabIndex = 25;
            this.l_checkinfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ll_check
            // 
            this.ll_check.AutoSize = true;
            this.ll_check.Location = new System.Drawing.Point(249, 64);
            this.ll_check.Name = "ll_check";
            this.ll_check.Size = new System.Drawing.Size(29, 12);
            this.ll_check.TabIndex = 0;
            this.ll_check.TabStop = true;
            this.ll_check.Text = "检测";
            this.ll_check.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_check_LinkClicked);
            // 
            // ll_refresh
            // 
            this.ll_refresh.AutoSize = true;
            this.ll_refresh.Location = new System.Drawing.Point(249, 30);
            this.ll_refresh.Name = "ll_refresh";
            this.ll_refresh.Size = new System.Drawing.Size(29, 12);
            this.ll_refresh.TabIndex = 0;
            this.ll_refresh.TabStop = true;
            this.ll_refresh.Text = "刷新";
            this.ll_refresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_refresh_LinkClicked);
            // 
            // gb_sex
            // 
            this.gb_sex.Controls.Add(this.rb_women);
            this.gb_sex.Controls.Add(this.rb_man);
            this.gb_sex.Location = new System.Drawing.Point(71, 123);
            this.gb_sex.Name = "gb_sex";
            this.gb_sex.Size = new System.Drawing.Size(174, 36);
            this.gb_sex.TabIndex = 5;
            this.gb_sex.TabStop = false;
            // 
            // rb_women
            // 
            this.rb_women.AutoSize = true;
            this.rb_women.Location = new System.Drawing.Point(104, 13);
            this.rb_women.Name = "rb_women";
            this.rb_women.Size = new System.Drawing.Size(35, 16);
            this.rb_women.TabIndex = 6;
            this.rb_women.Text = "女";
            this.rb_women.UseVisualStyleBackColor = true;
            // 
            // rb_man
            // 
            this.rb_man.AutoSize = true;
            this.rb_man.Checked = true;
            this.rb_man.Location = new System.Drawing.Point(35, 13);
            this.rb_man.Name = "rb_man";
            this.rb_man.Size = new System.Drawing.Size(35, 16);
            this.rb_man.TabIndex = 5;
            this.rb_man.TabStop = true;
            this.rb_man.Text = "男";
            this.rb_man.UseVisualStyleBackColor = true;
            // 
            // tb_password_re
            // 
            this.tb_password_re.Location = new System.Drawing.Point(254, 95);
            this.tb_password_re.MaxLength = 16;
            this.tb_password_re.Name = "tb_password_re";
            this.tb_password_re.PasswordChar = '*';
            this.tb_password_re.Size = new System.Drawing.Size(117, 21);
            this.tb_password_re.TabIndex = 4;
            this.tb_password_re.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // l_password_re
            // 
            this.l_password_re.AutoSize = true;
            this.l_password_re.Location = new System.Drawing.Point(196, 98);
            this.l_password_re.Name = "l_password_re";
            this.l_password_re.Size = new System.Drawing.Size(53, 12);
            this.l_password_re.TabIndex = 20;
            this.l_password_re.Text = "确认密码";
            // 
            // tb_password
            // 
            this.tb_password.Location = new System.Drawing.Point(71, 94);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(118, 21);
            this.tb_password.TabIndex = 3;
            this.tb_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // l_password
            // 
            this.l_password.AutoSize = true;
            this.l_password.Location = new System.Drawing.Point(16, 98);
            this.l_password.Name = "l_password";
            this.l_password.Size = new System.Drawing.Size(53, 12);
            this.l_password.TabIndex = 18;
            this.l_password.Text = "登录密码";
            // 
            // tb_mobile
            // 
            this.tb_mobile.Location = new System.Drawing.Point(254, 237);
            this.tb_mobile.MaxLength = 15;
            this.tb_mobile.Name = "tb_mobile";
            this.tb_mobile.Size = new System.Drawing.Size(117, 21);
            this.tb_mobile.TabIndex = 10;
            this.tb_mobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_account_KeyPress);
            // 
            // l_mobile
            // 
            this.l_mobile.AutoSize = true;
            this.l_mobile.Location = new System.Drawing.Point(196, 241);
            this.l_mobile.Name = "l_mobile";
            this.l_mobile.Size = new System.Drawing.Size(53, 12);
            this.l_mobile.TabIndex = 16;
            this.l_mobile.Text = "手机号码";
            // 
            // l_sex
            // 
            this.l_sex.AutoSize = true;
            this.l_sex.Location = new System.Drawing.Point(40, 137);
            this.l_sex.Name = "l_sex";
            this.l_sex.Size = new System.Drawing.Size(29, 12);
            this.l_sex.TabIndex = 13;
            this.l_sex.Text = "性别";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(71, 237);
            this.tb_name.MaxLength = 16;
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(118, 21);
            this.tb_name.TabIndex = 9;
            // 
            // l_name
            // 
            this.l_name.AutoSize = true;
            this.l_name.Location = new System.Drawing.Point(16, 241);
            this.l_name.Name = "l_name";
            this.l_name.Size = new System.Drawing.Size(53, 12);
            this.l_name.TabIndex = 11;
            this.l_name.Text = "真实姓名";
            // 
            // tb_papers_number
            // 
            this.tb_papers_number.Location = new System.Drawing.Point(71, 201);
            this.tb_papers_number.MaxLength = 32;
            this.tb_papers_number.Name = "tb_papers_number";
            this.tb_papers_number.Size = new System.Drawing.Size(174, 21);
            this.tb_papers_number.TabIndex = 8;
            this.tb_papers_number.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_papers_number_KeyPress);
            // 
            // l_certificate_number
            // 
            this.l_certificate_number.AutoSize = true;
            this.l_certificate_number.Location = new System.Drawing.Point(16, 206);
            this.l_certificate_number.Name = "l_certificate_number";
            this.l_certificate_number.Size = new System.Drawing.Size(53, 12);
            this.l_certificate_number.TabIndex = 9;
            this.l_certificate_number.Text = "证件号码";
            // 
            // cb_papers_type
            // 
            this.cb_papers_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_papers_type.FormattingEnabled = true;
            this.cb_papers_type.Location = new System.Drawing.Point(71, 169);
            this.cb_papers_type.Name = "cb_papers_type";
            this.cb_papers_type.Size = new System.Drawing.Size(174, 20);
            this.cb_papers_type.TabIndex = 7;
            // 
            // l_certificate_type
            // 
            this.l_certificate_type.AutoSize = true;
            this.l_certificate_type.Location = new System.Drawing.Point(16, 173);
            this.l_certificate_type.Name = "l_certificate_type";
            this.l_certificate_type.Size = new System.Drawing.Size(53, 12);
            this.l_certificate_type.TabIndex = 7;
            this.l_certificate_type.Text = "证件类型";
            // 
            // tb_account
            // 
            this.tb_account.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_account.Location = new System.Drawing.Point(106, 60);
            this.tb_account.MaxLength = 12;
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new System.Drawing.Size(139, 21);
            this.tb_account.TabIndex = 2;
            this.tb_account.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_account_KeyPress);
            // 
            // tb_number
            // 
            this.tb_number.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tb_number.ForeColor = System.Drawing.Color.Black;
            this.tb_number.Location = new System.Drawing.Point(71, 60);
            this.tb_number.Name = "tb_number";
            this.tb_number.ReadOnly = true;
            this.tb_number.Size = new System.Drawing.Size(33, 21);
            this.tb_number.TabIndex = 0;
            this.tb_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // l_account
            // 
            this.l_account.AutoSize = true;
            this.l_account.Location = new System.Drawing.Point(16, 65);
            this.l_account.Name = "l_account";
            this.l_account.Size = new System.Drawing.Size(53, 12);
            this.l_account.TabIndex = 4;
            this.l_account.Text = "登录账号";
            // 
            // cb_group
            // 
            this.cb_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_group.FormattingEnabled = true;
            this.cb_group.Location = new System.Drawing.Point(71, 27);
            this.cb_group.Name = "cb_group";
            this.cb_group.Size = new System.Drawing.Size(174, 20);
            this.cb_group.TabIndex = 1;
            // 
            // l_group
            // 
            this.l_group.AutoSize = true;
            this.l_group.Location = new System.Drawing.Point(16, 30);
            this.l_group.Name = "l_group";
            this.l_group.Size = new System.Drawing.Size(53, 12);
            this.l_group.TabIndex = 2;
            this.l_group.Text = "客户分组";
            // 
            // b_cancle
            // 
            this.b_cancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(327, 413);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 17;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.Location = new System.Drawing.Point(251, 413);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(70, 27);
            this.b_ok.TabIndex = 16;
            this.b_ok.Text = "注册";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timer_show
            // 
            this.timer_show.Tick += new System.EventHandler(this.timer_show_Tick);
            // 
            // AccountRegisterForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(410, 447);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 475);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(416, 475);
            this.Name = "AccountRegisterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模拟注册";
            this.Load += new System.EventHandler(this.AccountRegisterForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountRegisterForm_FormClosing);
            this.p_main.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_1.ResumeLayout(false);
            this.gb_1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_checkcode)).EndInit();
            this.gb_sex.ResumeLayout(false);
            this.gb_sex.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gb_1;
        private System.Windows.Forms.ComboBox cb_group;
        private System.Windows.Forms.Label l_group;
        private System.Windows.Forms.TextBox tb_account;
        private System.Windows.Forms.TextBox tb_number;
        private System.Windows.Forms.Label l_account;
        private System.Windows.Forms.Label l_certificate_type;
        private System.Windows.Forms.Label l_certificate_number;
        private System.Windows.Forms.ComboBox cb_papers_type;
        private System.Windows.Forms.TextBox tb_papers_number;
        private System.Windows.Forms.Label l_sex;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.Label l_name;
        private System.Windows.Forms.TextBox tb_mobile;
        private System.Windows.Forms.Label l_mobile;
        private System.Windows.Forms.RadioButton rb_women;
        private System.Windows.Forms.RadioButton rb_man;
        private System.Windows.Forms.TextBox tb_password_re;
        private System.Windows.Forms.Label l_password_re;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.Label l_password;
        private System.Windows.Forms.Label l_phone;
        private System.Windows.Forms.TextBox tb_phone;
        private System.Windows.Forms.TextBox tb_address;
        private System.Windows.Forms.Label l_address;
        private System.Windows.Forms.TextBox tb_email;
        private System.Windows.Forms.Label l_email;
        private System.Windows.Forms.GroupBox gb_sex;
        private System.Windows.Forms.LinkLabel ll_check;
        private System.Windows.Forms.LinkLabel ll_refresh;
        private System.Windows.Forms.Label l_checkinfo;
        private System.Windows.Forms.Label l_account_des;
        private System.Windows.Forms.Label l_password_des;
        private System.Windows.Forms.Timer timer_show;
        private System.Windows.Forms.PictureBox pb_checkcode;
        private System.Windows.Forms.Label l_checkcode_des;
        private System.Windows.Forms.TextBox tb_checkcode;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
