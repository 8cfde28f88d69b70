namespace TraderClient
{
    partial class WarnForm_Edit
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
            this.l_line_4 = new System.Windows.Forms.Label();
            this.cb_limittime = new System.Windows.Forms.ComboBox();
            this.l_lable_3 = new System.Windows.Forms.Label();
            this.nud_count = new System.Windows.Forms.NumericUpDown();
            this.l_line_3 = new System.Windows.Forms.Label();
            this.l_limit_1 = new System.Windows.Forms.Label();
            this.cb_sound = new System.Windows.Forms.ComboBox();
            this.l_limit_2 = new System.Windows.Forms.Label();
            this.l_lable_2 = new System.Windows.Forms.Label();
            this.dtp_effectivetime_end = new System.Windows.Forms.DateTimePicker();
            this.cb_music_notice = new System.Windows.Forms.CheckBox();
            this.l_effectivetime_begin = new System.Windows.Forms.Label();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.l_effectivetime_end = new System.Windows.Forms.Label();
            this.cb_form_notice = new System.Windows.Forms.CheckBox();
            this.dtp_effectivetime_begin = new System.Windows.Forms.DateTimePicker();
            this.l_value = new System.Windows.Forms.Label();
            this.l_lable_1 = new System.Windows.Forms.Label();
            this.l_condition = new System.Windows.Forms.Label();
            this.l_line_1 = new System.Windows.Forms.Label();
            this.l_content = new System.Windows.Forms.Label();
            this.tb_value = new System.Windows.Forms.TextBox();
            this.cb_condition = new System.Windows.Forms.ComboBox();
            this.cb_content = new System.Windows.Forms.ComboBox();
            this.p_tool = new System.Windows.Forms.Panel();
            this.b_save = new System.Windows.Forms.Button();
            this.b_cancle = new System.Windows.Forms.Button();
            this.cb_type = new System.Windows.Forms.ComboBox();
            this.l_type = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_count)).BeginInit();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.l_line_4);
            this.p_main.Controls.Add(this.cb_limittime);
            this.p_main.Controls.Add(this.l_lable_3);
            this.p_main.Controls.Add(this.nud_count);
            this.p_main.Controls.Add(this.l_line_3);
            this.p_main.Controls.Add(this.l_limit_1);
            this.p_main.Controls.Add(this.cb_sound);
            this.p_main.Controls.Add(this.l_limit_2);
            this.p_main.Controls.Add(this.l_lable_2);
            this.p_main.Controls.Add(this.dtp_effectivetime_end);
            this.p_main.Controls.Add(this.cb_music_notice);
            this.p_main.Controls.Add(this.l_effectivetime_begin);
            this.p_main.Controls.Add(this.l_line_2);
            this.p_main.Controls.Add(this.l_effectivetime_end);
            this.p_main.Controls.Add(this.cb_form_notice);
            this.p_main.Controls.Add(this.dtp_effectivetime_begin);
            this.p_main.Controls.Add(this.l_value);
            this.p_main.Controls.Add(this.l_lable_1);
            this.p_main.Controls.Add(this.l_condition);
            this.p_main.Controls.Add(this.l_line_1);
            this.p_main.Controls.Add(this.l_content);
            this.p_main.Controls.Add(this.tb_value);
            this.p_main.Controls.Add(this.cb_condition);
            this.p_main.Controls.Add(this.cb_content);
            this.p_main.Controls.Add(this.p_tool);
            this.p_main.Controls.Add(this.cb_type);
            this.p_main.Controls.Add(this.l_type);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(411, 407);
            this.p_main.TabIndex = 3;
            // 
            // l_line_4
            // 
            this.l_line_4.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_4.Location = new System.Drawing.Point(6, 360);
            this.l_line_4.Name = "l_line_4";
            this.l_line_4.Size = new System.Drawing.Size(400, 1);
            this.l_line_4.TabIndex = 20;
            // 
            // cb_limittime
            // 
            this.cb_limittime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_limittime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_limittime.FormattingEnabled = true;
            this.cb_limittime.Location = new System.Drawing.Point(60, 318);
            this.cb_limittime.Name = "cb_limittime";
            this.cb_limittime.Size = new System.Drawing.Size(92, 20);
            this.cb_limittime.TabIndex = 10;
            // 
            // l_lable_3
            // 
            this.l_lable_3.AutoSize = true;
            this.l_lable_3.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_3.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_3.Location = new System.Drawing.Point(11, 233);
            this.l_lable_3.Name = "l_lable_3";
            this.l_lable_3.Size = new System.Drawing.Size(53, 12);
            this.l_lable_3.TabIndex = 19;
            this.l_lable_3.Text = "约束设置";
            // 
            // nud_count
            // 
            this.nud_count.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_count.Location = new System.Drawing.Point(287, 317);
            this.nud_count.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_count.Name = "nud_count";
            this.nud_count.Size = new System.Drawing.Size(92, 21);
            this.nud_count.TabIndex = 11;
            this.nud_count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_count.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // l_line_3
            // 
            this.l_line_3.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_3.Location = new System.Drawing.Point(5, 239);
            this.l_line_3.Name = "l_line_3";
            this.l_line_3.Size = new System.Drawing.Size(400, 1);
            this.l_line_3.TabIndex = 18;
            // 
            // l_limit_1
            // 
            this.l_limit_1.AutoSize = true;
            this.l_limit_1.ForeColor = System.Drawing.Color.DimGray;
            this.l_limit_1.Location = new System.Drawing.Point(30, 321);
            this.l_limit_1.Name = "l_limit_1";
            this.l_limit_1.Size = new System.Drawing.Size(17, 12);
            this.l_limit_1.TabIndex = 9;
            this.l_limit_1.Text = "在";
            // 
            // cb_sound
            // 
            this.cb_sound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sound.Enabled = false;
            this.cb_sound.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_sound.FormattingEnabled = true;
            this.cb_sound.Location = new System.Drawing.Point(246, 182);
            this.cb_sound.Name = "cb_sound";
            this.cb_sound.Size = new System.Drawing.Size(133, 20);
            this.cb_sound.TabIndex = 7;
            // 
            // l_limit_2
            // 
            this.l_limit_2.AutoSize = true;
            this.l_limit_2.ForeColor = System.Drawing.Color.DimGray;
            this.l_limit_2.Location = new System.Drawing.Point(168, 321);
            this.l_limit_2.Name = "l_limit_2";
            this.l_limit_2.Size = new System.Drawing.Size(113, 12);
            this.l_limit_2.TabIndex = 11;
            this.l_limit_2.Text = "内最多重复预警次数";
            // 
            // l_lable_2
            // 
            this.l_lable_2.AutoSize = true;
            this.l_lable_2.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_2.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_2.Location = new System.Drawing.Point(8, 140);
            this.l_lable_2.Name = "l_lable_2";
            this.l_lable_2.Size = new System.Drawing.Size(53, 12);
            this.l_lable_2.TabIndex = 17;
            this.l_lable_2.Text = "预警设置";
            // 
            // dtp_effectivetime_end
            // 
            this.dtp_effectivetime_end.CustomFormat = "HH:mm:ss";
            this.dtp_effectivetime_end.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_effectivetime_end.Location = new System.Drawing.Point(246, 272);
            this.dtp_effectivetime_end.Name = "dtp_effectivetime_end";
            this.dtp_effectivetime_end.ShowUpDown = true;
            this.dtp_effectivetime_end.Size = new System.Drawing.Size(90, 21);
            this.dtp_effectivetime_end.TabIndex = 9;
            // 
            // cb_music_notice
            // 
            this.cb_music_notice.AutoSize = true;
            this.cb_music_notice.Location = new System.Drawing.Point(170, 184);
            this.cb_music_notice.Name = "cb_music_notice";
            this.cb_music_notice.Size = new System.Drawing.Size(72, 16);
            this.cb_music_notice.TabIndex = 6;
            this.cb_music_notice.Text = "声音提示";
            this.cb_music_notice.UseVisualStyleBackColor = true;
            this.cb_music_notice.CheckedChanged += new System.EventHandler(this.cb_music_notice_CheckedChanged);
            // 
            // l_effectivetime_begin
            // 
            this.l_effectivetime_begin.AutoSize = true;
            this.l_effectivetime_begin.ForeColor = System.Drawing.Color.DimGray;
            this.l_effectivetime_begin.Location = new System.Drawing.Point(30, 278);
            this.l_effectivetime_begin.Name = "l_effectivetime_begin";
            this.l_effectivetime_begin.Size = new System.Drawing.Size(53, 12);
            this.l_effectivetime_begin.TabIndex = 2;
            this.l_effectivetime_begin.Text = "有效时段";
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_2.Location = new System.Drawing.Point(6, 146);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(400, 1);
            this.l_line_2.TabIndex = 16;
            // 
            // l_effectivetime_end
            // 
            this.l_effectivetime_end.AutoSize = true;
            this.l_effectivetime_end.ForeColor = System.Drawing.Color.DimGray;
            this.l_effectivetime_end.Location = new System.Drawing.Point(208, 277);
            this.l_effectivetime_end.Name = "l_effectivetime_end";
            this.l_effectivetime_end.Size = new System.Drawing.Size(17, 12);
            this.l_effectivetime_end.TabIndex = 4;
            this.l_effectivetime_end.Text = "至";
            // 
            // cb_form_notice
            // 
            this.cb_form_notice.AutoSize = true;
            this.cb_form_notice.Location = new System.Drawing.Point(48, 184);
            this.cb_form_notice.Name = "cb_form_notice";
            this.cb_form_notice.Size = new System.Drawing.Size(72, 16);
            this.cb_form_notice.TabIndex = 5;
            this.cb_form_notice.Text = "窗口提示";
            this.cb_form_notice.UseVisualStyleBackColor = true;
            // 
            // dtp_effectivetime_begin
            // 
            this.dtp_effectivetime_begin.CustomFormat = "HH:mm:ss";
            this.dtp_effectivetime_begin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_effectivetime_begin.Location = new System.Drawing.Point(99, 271);
            this.dtp_effectivetime_begin.Name = "dtp_effectivetime_begin";
            this.dtp_effectivetime_begin.ShowUpDown = true;
            this.dtp_effectivetime_begin.Size = new System.Drawing.Size(93, 21);
            this.dtp_effectivetime_begin.TabIndex = 8;
            // 
            // l_value
            // 
            this.l_value.AutoSize = true;
            this.l_value.ForeColor = System.Drawing.Color.DimGray;
            this.l_value.Location = new System.Drawing.Point(314, 80);
            this.l_value.Name = "l_value";
            this.l_value.Size = new System.Drawing.Size(29, 12);
            this.l_value.TabIndex = 7;
            this.l_value.Text = "阈值";
            // 
            // l_lable_1
            // 
            this.l_lable_1.AutoSize = true;
            this.l_lable_1.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_1.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_1.Location = new System.Drawing.Point(11, 49);
            this.l_lable_1.Name = "l_lable_1";
            this.l_lable_1.Size = new System.Drawing.Size(53, 12);
            this.l_lable_1.TabIndex = 15;
            this.l_lable_1.Text = "条件设置";
            // 
            // l_condition
            // 
            this.l_condition.AutoSize = true;
            this.l_condition.ForeColor = System.Drawing.Color.DimGray;
            this.l_condition.Location = new System.Drawing.Point(208, 79);
            this.l_condition.Name = "l_condition";
            this.l_condition.Size = new System.Drawing.Size(29, 12);
            this.l_condition.TabIndex = 6;
            this.l_condition.Text = "条件";
            // 
            // l_line_1
            // 
            this.l_line_1.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_1.Location = new System.Drawing.Point(5, 55);
            this.l_line_1.Name = "l_line_1";
            this.l_line_1.Size = new System.Drawing.Size(400, 1);
            this.l_line_1.TabIndex = 14;
            // 
            // l_content
            // 
            this.l_content.AutoSize = true;
            this.l_content.ForeColor = System.Drawing.Color.DimGray;
            this.l_content.Location = new System.Drawing.Point(79, 79);
            this.l_content.Name = "l_content";
            this.l_content.Size = new System.Drawing.Size(41, 12);
            this.l_content.TabIndex = 5;
            this.l_content.Text = "预警项";
            // 
            // tb_value
            // 
            this.tb_value.Location = new System.Drawing.Point(277, 99);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new System.Drawing.Size(102, 21);
            this.tb_value.TabIndex = 4;
            this.tb_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_value_KeyPress);
            // 
            // cb_condition
            // 
            this.cb_condition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_condition.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_condition.FormattingEnabled = true;
            this.cb_condition.Location = new System.Drawing.Point(180, 99);
            this.cb_condition.Name = "cb_condition";
            this.cb_condition.Size = new System.Drawing.Size(91, 20);
            this.cb_condition.TabIndex = 3;
            // 
            // cb_content
            // 
            this.cb_content.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_content.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_content.FormattingEnabled = true;
            this.cb_content.Location = new System.Drawing.Point(32, 99);
            this.cb_content.Name = "cb_content";
            this.cb_content.Size = new System.Drawing.Size(142, 20);
            this.cb_content.TabIndex = 2;
            this.cb_content.SelectedIndexChanged += new System.EventHandler(this.cb_content_SelectedIndexChanged);
            // 
            // p_tool
            // 
            this.p_tool.Controls.Add(this.b_save);
            this.p_tool.Controls.Add(this.b_cancle);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_tool.Location = new System.Drawing.Point(0, 360);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(411, 47);
            this.p_tool.TabIndex = 6;
            // 
            // b_save
            // 
            this.b_save.Location = new System.Drawing.Point(93, 11);
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(70, 27);
            this.b_save.TabIndex = 12;
            this.b_save.Text = "保存";
            this.b_save.UseVisualStyleBackColor = true;
            this.b_save.Click += new System.EventHandler(this.b_save_Click);
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(232, 11);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 13;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // cb_type
            // 
            this.cb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_type.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_type.FormattingEnabled = true;
            this.cb_type.Location = new System.Drawing.Point(86, 15);
            this.cb_type.Name = "cb_type";
            this.cb_type.Size = new System.Drawing.Size(185, 20);
            this.cb_type.TabIndex = 1;
            this.cb_type.SelectedIndexChanged += new System.EventHandler(this.cb_type_SelectedIndexChanged);
            // 
            // l_type
            // 
            this.l_type.AutoSize = true;
            this.l_type.ForeColor = System.Drawing.Color.DimGray;
            this.l_type.Location = new System.Drawing.Point(30, 18);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(53, 12);
            this.l_type.TabIndex = 0;
            this.l_type.Text = "预警类型";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // WarnForm_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 407);
            this.Controls.Add(this.p_main);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarnForm_Edit";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预警设置";
            this.Load += new System.EventHandler(this.WarnForm_Edit_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarnForm_Edit_KeyPress);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_count)).EndInit();
            this.p_tool.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.Label l_effectivetime_begin;
        private System.Windows.Forms.ComboBox cb_type;
        private System.Windows.Forms.DateTimePicker dtp_effectivetime_end;
        private System.Windows.Forms.Label l_effectivetime_end;
        private System.Windows.Forms.DateTimePicker dtp_effectivetime_begin;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.Button b_save;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.TextBox tb_value;
        private System.Windows.Forms.ComboBox cb_condition;
        private System.Windows.Forms.ComboBox cb_content;
        private System.Windows.Forms.Label l_value;
        private System.Windows.Forms.Label l_condition;
        private System.Windows.Forms.Label l_content;
        private System.Windows.Forms.ComboBox cb_limittime;
        private System.Windows.Forms.Label l_limit_1;
        private System.Windows.Forms.CheckBox cb_music_notice;
        private System.Windows.Forms.CheckBox cb_form_notice;
        private System.Windows.Forms.Label l_limit_2;
        private System.Windows.Forms.NumericUpDown nud_count;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ComboBox cb_sound;
        private System.Windows.Forms.Label l_lable_1;
        private System.Windows.Forms.Label l_line_1;
        private System.Windows.Forms.Label l_line_4;
        private System.Windows.Forms.Label l_lable_3;
        private System.Windows.Forms.Label l_line_3;
        private System.Windows.Forms.Label l_lable_2;
        private System.Windows.Forms.Label l_line_2;
    }
}
