namespace TraderClient
{
    partial class SystemSettingForm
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
            this.tc_main = new System.Windows.Forms.TabControl();
            this.tp_common = new System.Windows.Forms.TabPage();
            this.cb_autolock = new System.Windows.Forms.CheckBox();
            this.nud_locktime = new System.Windows.Forms.NumericUpDown();
            this.l_locktime = new System.Windows.Forms.Label();
            this.cb_autoswitchlink = new System.Windows.Forms.CheckBox();
            this.l_font = new System.Windows.Forms.Label();
            this.l_font_value = new System.Windows.Forms.Label();
            this.b_font = new System.Windows.Forms.Button();
            this.tp_order = new System.Windows.Forms.TabPage();
            this.cb_orderpreconfirm = new System.Windows.Forms.CheckBox();
            this.cb_orderbackconfirm = new System.Windows.Forms.CheckBox();
            this.tp_contract = new System.Windows.Forms.TabPage();
            this.l_contract = new System.Windows.Forms.Label();
            this.clb_contract = new System.Windows.Forms.CheckedListBox();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            this.tc_main.SuspendLayout();
            this.tp_common.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_locktime)).BeginInit();
            this.tp_order.SuspendLayout();
            this.tp_contract.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_main
            // 
            this.tc_main.Controls.Add(this.tp_common);
            this.tc_main.Controls.Add(this.tp_order);
            this.tc_main.Controls.Add(this.tp_contract);
            this.tc_main.Location = new System.Drawing.Point(10, 10);
            this.tc_main.Name = "tc_main";
            this.tc_main.Size = new System.Drawing.Size(380, 260);
            this.tc_main.TabIndex = 0;
            // 
            // tp_common
            // 
            this.tp_common.Controls.Add(this.cb_autolock);
            this.tp_common.Controls.Add(this.nud_locktime);
            this.tp_common.Controls.Add(this.l_locktime);
            this.tp_common.Controls.Add(this.cb_autoswitchlink);
            this.tp_common.Controls.Add(this.l_font);
            this.tp_common.Controls.Add(this.l_font_value);
            this.tp_common.Controls.Add(this.b_font);
            this.tp_common.Name = "tp_common";
            this.tp_common.Text = "常规设置";
            // 
            // cb_autolock
            // 
            this.cb_autolock.AutoSize = true;
            this.cb_autolock.Location = new System.Drawing.Point(20, 20);
            this.cb_autolock.Name = "cb_autolock";
            this.cb_autolock.Text = "无操作时自动锁定";
            this.cb_autolock.CheckedChanged += new System.EventHandler(this.cb_autolock_CheckedChanged);
            // 
            // nud_locktime
            // 
            this.nud_locktime.Location = new System.Drawing.Point(40, 48);
            this.nud_locktime.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.nud_locktime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_locktime.Name = "nud_locktime";
            this.nud_locktime.Size = new System.Drawing.Size(70, 21);
            this.nud_locktime.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // l_locktime
            // 
            this.l_locktime.AutoSize = true;
            this.l_locktime.Location = new System.Drawing.Point(116, 52);
            this.l_locktime.Name = "l_locktime";
            this.l_locktime.Text = "分钟后锁定";
            // 
            // cb_autoswitchlink
            // 
            this.cb_autoswitchlink.AutoSize = true;
            this.cb_autoswitchlink.Location = new System.Drawing.Point(20, 86);
            this.cb_autoswitchlink.Name = "cb_autoswitchlink";
            this.cb_autoswitchlink.Text = "连接断开时自动切换线路";
            // 
            // l_font
            // 
            this.l_font.AutoSize = true;
            this.l_font.Location = new System.Drawing.Point(20, 124);
            this.l_font.Name = "l_font";
            this.l_font.Text = "表格字体:";
            // 
            // l_font_value
            // 
            this.l_font_value.AutoSize = true;
            this.l_font_value.Location = new System.Drawing.Point(86, 124);
            this.l_font_value.Name = "l_font_value";
            // 
            // b_font
            // 
            this.b_font.Location = new System.Drawing.Point(86, 150);
            this.b_font.Name = "b_font";
            this.b_font.Size = new System.Drawing.Size(80, 25);
            this.b_font.Text = "选择字体";
            this.b_font.Click += new System.EventHandler(this.b_font_Click);
            // 
            // tp_order
            // 
            this.tp_order.Controls.Add(this.cb_orderpreconfirm);
            this.tp_order.Controls.Add(this.cb_orderbackconfirm);
            this.tp_order.Name = "tp_order";
            this.tp_order.Text = "下单设置";
            // 
            // cb_orderpreconfirm
            // 
            this.cb_orderpreconfirm.AutoSize = true;
            this.cb_orderpreconfirm.Location = new System.Drawing.Point(20, 20);
            this.cb_orderpreconfirm.Name = "cb_orderpreconfirm";
            this.cb_orderpreconfirm.Text = "下单前确认";
            // 
            // cb_orderbackconfirm
            // 
            this.cb_orderbackconfirm.AutoSize = true;
            this.cb_orderbackconfirm.Location = new System.Drawing.Point(20, 50);
            this.cb_orderbackconfirm.Name = "cb_orderbackconfirm";
            this.cb_orderbackconfirm.Text = "委托成功后提示";
            // 
            // tp_contract
            // 
            this.tp_contract.Controls.Add(this.l_contract);
            this.tp_contract.Controls.Add(this.clb_contract);
            this.tp_contract.Name = "tp_contract";
            this.tp_contract.Text = "商品显示";
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.Location = new System.Drawing.Point(10, 8);
            this.l_contract.Name = "l_contract";
            this.l_contract.Text = "勾选的商品在报价中显示:";
            // 
            // clb_contract
            // 
            this.clb_contract.CheckOnClick = true;
            this.clb_contract.Location = new System.Drawing.Point(10, 28);
            this.clb_contract.Name = "clb_contract";
            this.clb_contract.Size = new System.Drawing.Size(350, 196);
            // 
            // b_ok
            // 
            this.b_ok.Location = new System.Drawing.Point(210, 280);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(80, 27);
            this.b_ok.TabIndex = 1;
            this.b_ok.Text = "确定";
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(305, 280);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(80, 27);
            this.b_cancel.TabIndex = 2;
            this.b_cancel.Text = "取消";
            // 
            // SystemSettingForm
            // 
            this.AcceptButton = this.b_ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_cancel;
            this.ClientSize = new System.Drawing.Size(400, 318);
            this.Controls.Add(this.tc_main);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.b_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.SystemSettingForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemSettingForm_FormClosing);
            this.tc_main.ResumeLayout(false);
            this.tp_common.ResumeLayout(false);
            this.tp_common.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_locktime)).EndInit();
            this.tp_order.ResumeLayout(false);
            this.tp_order.PerformLayout();
            this.tp_contract.ResumeLayout(false);
            this.tp_contract.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tc_main;
        private System.Windows.Forms.TabPage tp_common;
        private System.Windows.Forms.CheckBox cb_autolock;
        private System.Windows.Forms.NumericUpDown nud_locktime;
        private System.Windows.Forms.Label l_locktime;
        private System.Windows.Forms.CheckBox cb_autoswitchlink;
        private System.Windows.Forms.Label l_font;
        private System.Windows.Forms.Label l_font_value;
        private System.Windows.Forms.Button b_font;
        private System.Windows.Forms.TabPage tp_order;
        private System.Windows.Forms.CheckBox cb_orderpreconfirm;
        private System.Windows.Forms.CheckBox cb_orderbackconfirm;
        private System.Windows.Forms.TabPage tp_contract;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.CheckedListBox clb_contract;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_cancel;
    }
}
