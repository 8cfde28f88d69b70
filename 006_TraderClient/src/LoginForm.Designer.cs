namespace TraderClient
{
    partial class LoginForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.pb_customer_image = new System.Windows.Forms.PictureBox();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.pb_code = new System.Windows.Forms.PictureBox();
            this.l_change = new System.Windows.Forms.Label();
            this.b_login = new System.Windows.Forms.Button();
            this.b_cancle = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tb_checkcode = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.l_pass_word = new System.Windows.Forms.Label();
            this.l_checkcode = new System.Windows.Forms.Label();
            this.tb_account = new System.Windows.Forms.TextBox();
            this.l_account = new System.Windows.Forms.Label();
            this.l_notice = new System.Windows.Forms.Label();
            this.pb_setting = new System.Windows.Forms.PictureBox();
            this.pb_minimized = new System.Windows.Forms.PictureBox();
            this.pb_close = new System.Windows.Forms.PictureBox();
            this.hscb_service = new GarriRel.tool.HSCommbox();
            this.l_version = new System.Windows.Forms.Label();
            this.l_account_len = new System.Windows.Forms.Label();
            this.pb_help = new System.Windows.Forms.PictureBox();
            this.toolTip_notice = new System.Windows.Forms.ToolTip(this.components);
            this.ll_register = new System.Windows.Forms.LinkLabel();
            this.cb_password = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_customer_image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_code)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_minimized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_customer_image
            // 
            this.pb_customer_image.BackColor = System.Drawing.Color.Transparent;
            this.pb_customer_image.Location = new System.Drawing.Point(12, 15);
            this.pb_customer_image.Name = "pb_customer_image";
            this.pb_customer_image.Size = new System.Drawing.Size(290, 425);
            this.pb_customer_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_customer_image.TabIndex = 0;
            this.pb_customer_image.TabStop = false;
            this.pb_customer_image.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginForm_MouseDown);
            // 
            // tb_password
            // 
            this.tb_password.BackColor = System.Drawing.Color.LightGray;
            this.tb_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_password.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_password.Location = new System.Drawing.Point(355, 170);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(137, 29);
            this.tb_password.TabIndex = 2;
            this.tb_password.TextChanged += new System.EventHandler(this.tb_password_TextChanged);
            // 
            // pb_code
            // 
            this.pb_code.BackColor = System.Drawing.Color.Transparent;
            this.pb_code.Location = new System.Drawing.Point(451, 269);
            this.pb_code.Name = "pb_code";
            this.pb_code.Size = new System.Drawing.Size(75, 35);
            this.pb_code.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_code.TabIndex = 5;
            this.pb_code.TabStop = false;
            this.pb_code.Click += new System.EventHandler(this.pb_code_Click);
            // 
            // l_change
            // 
            this.l_change.AutoSize = true;
            this.l_change.BackColor = System.Drawing.Color.Transparent;
            this.l_change.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_change.Location = new System.Drawing.Point(530, 281);
            this.l_change.Name = "l_change";
            this.l_change.Size = new System.Drawing.Size(52, 15);
            this.l_change.TabIndex = 6;
            this.l_change.Text = "换一张";
            this.l_change.Click += new System.EventHandler(this.l_change_Click);
            // 
            // b_login
            // 
            this.b_login.BackColor = System.Drawing.Color.Transparent;
            this.b_login.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.b_login.FlatAppearance.BorderSize = 0;
            this.b_login.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.b_login.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_login.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.b_login.ForeColor = System.Drawing.Color.DimGray;
            this.b_login.Location = new System.Drawing.Point(320, 324);
            this.b_login.Margin = new System.Windows.Forms.Padding(0);
            this.b_login.Name = "b_login";
            this.b_login.Size = new System.Drawing.Size(122, 48);
            this.b_login.TabIndex = 5;
            this.b_login.Text = "登录";
            this.b_login.UseVisualStyleBackColor = true;
            this.b_login.Click += new System.EventHandler(this.b_login_Click);
            // 
            // b_cancle
            // 
            this.b_cancle.BackColor = System.Drawing.Color.Transparent;
            this.b_cancle.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.b_cancle.FlatAppearance.BorderSize = 0;
            this.b_cancle.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.b_cancle.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.b_cancle.ForeColor = System.Drawing.Color.DimGray;
            this.b_cancle.Location = new System.Drawing.Point(455, 324);
            this.b_cancle.Margin = new System.Windows.Forms.Padding(0);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(122, 48);
            this.b_cancle.TabIndex = 6;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.Click += new System.EventHandler(this.b_cancle_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.toolTip.ToolTipTitle = "提示";
            // 
            // tb_checkcode
            // 
            this.tb_checkcode.BackColor = System.Drawing.Color.LightGray;
            this.tb_checkcode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_checkcode.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_checkcode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tb_checkcode.Location = new System.Drawing.Point(324, 276);
            this.tb_checkcode.Name = "tb_checkcode";
            this.tb_checkcode.Size = new System.Drawing.Size(113, 29);
            this.tb_checkcode.TabIndex = 3;
            this.tb_checkcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_checkcode.TextChanged += new System.EventHandler(this.tb_checkcode_TextChanged);
            this.tb_checkcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_checkcode_KeyPress);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // l_pass_word
            // 
            this.l_pass_word.AutoSize = true;
            this.l_pass_word.BackColor = System.Drawing.Color.Transparent;
            this.l_pass_word.ForeColor = System.Drawing.Color.DimGray;
            this.l_pass_word.Location = new System.Drawing.Point(362, 177);
            this.l_pass_word.Name = "l_pass_word";
            this.l_pass_word.Size = new System.Drawing.Size(82, 15);
            this.l_pass_word.TabIndex = 109;
            this.l_pass_word.Text = "请输入密码";
            this.l_pass_word.Click += new System.EventHandler(this.l_pass_word_Click);
            // 
            // l_checkcode
            // 
            this.l_checkcode.AutoSize = true;
            this.l_checkcode.BackColor = System.Drawing.Color.Transparent;
            this.l_checkcode.ForeColor = System.Drawing.Color.DimGray;
            this.l_checkcode.Location = new System.Drawing.Point(330, 281);
            this.l_checkcode.Name = "l_checkcode";
            this.l_checkcode.Size = new System.Drawing.Size(97, 15);
            this.l_checkcode.TabIndex = 4;
            this.l_checkcode.Text = "请输入验证码";
            this.l_checkcode.Click += new System.EventHandler(this.l_checkcode_Click);
            // 
            // tb_account
            // 
            this.tb_account.BackColor = System.Drawing.Color.LightGray;
            this.tb_account.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_account.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_account.Location = new System.Drawing.Point(355, 116);
            this.tb_account.MaxLength = 15;
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new System.Drawing.Size(211, 29);
            this.tb_account.TabIndex = 1;
            this.tb_account.TextChanged += new System.EventHandler(this.tb_account_TextChanged);
            this.tb_account.Enter += new System.EventHandler(this.tb_account_Enter);
            // 
            // l_account
            // 
            this.l_account.AutoSize = true;
            this.l_account.BackColor = System.Drawing.Color.Transparent;
            this.l_account.ForeColor = System.Drawing.Color.DimGray;
            this.l_account.Location = new System.Drawing.Point(362, 121);
            this.l_account.Name = "l_account";
            this.l_account.Size = new System.Drawing.Size(82, 15);
            this.l_account.TabIndex = 112;
            this.l_account.Text = "请输入账号";
            this.l_account.Click += new System.EventHandler(this.l_account_Click);
            // 
            // l_notice
            // 
            this.l_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_notice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.l_notice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_notice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_notice.Location = new System.Drawing.Point(313, 380);
            this.l_notice.Name = "l_notice";
            this.l_notice.Size = new System.Drawing.Size(268, 22);
            this.l_notice.TabIndex = 101;
            this.l_notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_setting
            // 
            this.pb_setting.BackColor = System.Drawing.Color.Transparent;
            this.pb_setting.Location = new System.Drawing.Point(510, 20);
            this.pb_setting.Name = "pb_setting";
            this.pb_setting.Size = new System.Drawing.Size(20, 20);
            this.pb_setting.TabIndex = 113;
            this.pb_setting.TabStop = false;
            this.toolTip_notice.SetToolTip(this.pb_setting, "服务设置");
            this.pb_setting.Click += new System.EventHandler(this.pb_setting_Click);
            this.pb_setting.MouseEnter += new System.EventHandler(this.pb_setting_MouseEnter);
            this.pb_setting.MouseLeave += new System.EventHandler(this.pb_setting_MouseLeave);
            // 
            // pb_minimized
            // 
            this.pb_minimized.BackColor = System.Drawing.Color.Transparent;
            this.pb_minimized.Location = new System.Drawing.Point(535, 20);
            this.pb_minimized.Name = "pb_minimized";
            this.pb_minimized.Size = new System.Drawing.Size(20, 20);
            this.pb_minimized.TabIndex = 114;
            this.pb_minimized.TabStop = false;
            this.pb_minimized.Click += new System.EventHandler(this.pb_minimized_Click);
            this.pb_minimized.MouseEnter += new System.EventHandler(this.pb_minimized_MouseEnter);
            this.pb_minimized.MouseLeave += new System.EventHandler(this.pb_minimized_MouseLeave);
            // 
            // pb_close
            // 
            this.pb_close.BackColor = System.Drawing.Color.Transparent;
            this.pb_close.Location = new System.Drawing.Point(561, 20);
            this.pb_close.Name = "pb_close";
            this.pb_close.Size = new System.Drawing.Size(20, 20);
            this.pb_close.TabIndex = 115;
            this.pb_close.TabStop = false;
            this.pb_close.Click += new System.EventHandler(this.pb_close_Click);
            this.pb_close.MouseEnter += new System.EventHandler(this.pb_close_MouseEnter);
            this.pb_close.MouseLeave += new System.EventHandler(this.pb_close_MouseLeave);
            // 
            // hscb_service
            // 
            this.hscb_service.BackColor = System.Drawing.Color.LightGray;
            this.hscb_service.ContentFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hscb_service.ContentForeColor = System.Drawing.Color.Black;
            this.hscb_service.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hscb_service.Location = new System.Drawing.Point(355, 216);
            this.hscb_service.Margin = new System.Windows.Forms.Padding(4);
            this.hscb_service.Name = "hscb_service";
            this.hscb_service.SelectItem = ((System.Collections.Generic.KeyValuePair<string, string>)(resources.GetObject("hscb_service.SelectItem")));
            this.hscb_service.Size = new System.Drawing.Size(214, 38);
            this.hscb_service.TabIndex = 0;
            this.hscb_service.SelectedValueChanged += new GarriRel.tool.HSCommbox.del_SelectedValueChanged(this.hscb_service_SelectedValueChanged);
            // 
            // l_version
            // 
            this.l_version.AutoSize = true;
            this.l_version.BackColor = System.Drawing.Color.WhiteSmoke;
            this.l_version.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_version.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_version.Location = new System.Drawing.Point(420, 70);
            this.l_version.Name = "l_version";
            this.l_version.Size = new System.Drawing.Size(120, 25);
            this.l_version.TabIndex = 117;
            this.l_version.Text = "客户系统";
            this.l_version.Visible = false;
            this.l_version.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginForm_MouseDown);
            // 
            // l_account_len
            // 
            this.l_account_len.BackColor = System.Drawing.Color.Transparent;
            this.l_account_len.ForeColor = System.Drawing.Color.Gray;
            this.l_account_len.Location = new System.Drawing.Point(549, 132);
            this.l_account_len.Name = "l_account_len";
            this.l_account_len.Size = new System.Drawing.Size(20, 12);
            this.l_account_len.TabIndex = 118;
            this.l_account_len.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pb_help
            // 
            this.pb_help.BackColor = System.Drawing.Color.Transparent;
            this.pb_help.Location = new System.Drawing.Point(484, 20);
            this.pb_help.Name = "pb_help";
            this.pb_help.Size = new System.Drawing.Size(20, 20);
            this.pb_help.TabIndex = 119;
            this.pb_help.TabStop = false;
            this.toolTip_notice.SetToolTip(this.pb_help, "帮助");
            this.pb_help.Click += new System.EventHandler(this.pb_help_Click);
            this.pb_help.MouseEnter += new System.EventHandler(this.pb_help_MouseEnter);
            this.pb_help.MouseLeave += new System.EventHandler(this.pb_help_MouseLeave);
            // 
            // toolTip_notice
            // 
            this.toolTip_notice.AutoPopDelay = 5000;
            this.toolTip_notice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTip_notice.ForeColor = System.Drawing.Color.DimGray;
            this.toolTip_notice.InitialDelay = 500;
            this.toolTip_notice.ReshowDelay = 100;
            // 
            // ll_register
            // 
            this.ll_register.AutoSize = true;
            this.ll_register.Location = new System.Drawing.Point(525, 418);
            this.ll_register.Name = "ll_register";
            this.ll_register.Size = new System.Drawing.Size(67, 15);
            this.ll_register.TabIndex = 122;
            this.ll_register.TabStop = true;
            this.ll_register.Text = "模拟注册";
            this.toolTip_notice.SetToolTip(this.ll_register, "模拟盘账户注册");
            this.ll_register.Visible = false;
            this.ll_register.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_register_LinkClicked);
            // 
            // cb_password
            // 
            this.cb_password.AutoSize = true;
            this.cb_password.BackColor = System.Drawing.Color.Transparent;
            this.cb_password.Location = new System.Drawing.Point(499, 173);
            this.cb_password.Name = "cb_password";
            this.cb_password.Size = new System.Drawing.Size(89, 19);
            this.cb_password.TabIndex = 124;
            this.cb_password.Text = "记住密码";
            this.cb_password.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(333, 402);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(259, 31);
            this.label1.TabIndex = 125;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LoginForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(602, 450);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_password);
            this.Controls.Add(this.ll_register);
            this.Controls.Add(this.pb_help);
            this.Controls.Add(this.l_account_len);
            this.Controls.Add(this.l_version);
            this.Controls.Add(this.hscb_service);
            this.Controls.Add(this.pb_close);
            this.Controls.Add(this.pb_minimized);
            this.Controls.Add(this.pb_setting);
            this.Controls.Add(this.l_account);
            this.Controls.Add(this.tb_account);
            this.Controls.Add(this.l_checkcode);
            this.Controls.Add(this.l_notice);
            this.Controls.Add(this.l_pass_word);
            this.Controls.Add(this.pb_customer_image);
            this.Controls.Add(this.l_change);
            this.Controls.Add(this.b_cancle);
            this.Controls.Add(this.b_login);
            this.Controls.Add(this.pb_code);
            this.Controls.Add(this.tb_password);
            this.Controls.Add(this.tb_checkcode);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pb_customer_image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_code)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_minimized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pb_customer_image;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.PictureBox pb_code;
        private System.Windows.Forms.Label l_change;
        private System.Windows.Forms.Button b_login;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox tb_checkcode;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_pass_word;
        private System.Windows.Forms.Label l_checkcode;
        private System.Windows.Forms.TextBox tb_account;
        private System.Windows.Forms.Label l_account;
        private System.Windows.Forms.Label l_notice;
        private System.Windows.Forms.PictureBox pb_setting;
        private System.Windows.Forms.PictureBox pb_minimized;
        private System.Windows.Forms.PictureBox pb_close;
        private GarriRel.tool.HSCommbox hscb_service;
        private System.Windows.Forms.Label l_version;
        private System.Windows.Forms.Label l_account_len;
        private System.Windows.Forms.PictureBox pb_help;
        private System.Windows.Forms.ToolTip toolTip_notice;
        private System.Windows.Forms.LinkLabel ll_register;
        private System.Windows.Forms.CheckBox cb_password;
        private System.Windows.Forms.Label label1;
    }
}
