namespace TraderClient
{
    public partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ts_status = new System.Windows.Forms.ToolStrip();
            this.tss_5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_name = new System.Windows.Forms.ToolStripLabel();
            this.tsl_name_value = new System.Windows.Forms.ToolStripLabel();
            this.tss_3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_curbalance = new System.Windows.Forms.ToolStripLabel();
            this.tsl_curbalance_value = new System.Windows.Forms.ToolStripLabel();
            this.tsl_floatpl = new System.Windows.Forms.ToolStripLabel();
            this.tsl_floatpl_value = new System.Windows.Forms.ToolStripLabel();
            this.tsl_risk = new System.Windows.Forms.ToolStripLabel();
            this.tsl_risk_value = new System.Windows.Forms.ToolStripLabel();
            this.timer_show = new System.Windows.Forms.Timer(this.components);
            this.panel_status = new System.Windows.Forms.Panel();
            this.ts_status1 = new System.Windows.Forms.ToolStrip();
            this.tsl_marketstatus = new System.Windows.Forms.ToolStripLabel();
            this.tss_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_connect_info = new System.Windows.Forms.ToolStripButton();
            this.tss_4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_noticemsg_info = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_time = new System.Windows.Forms.ToolStripLabel();
            this.tsl_servicetime_value = new System.Windows.Forms.ToolStripLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pb_help = new System.Windows.Forms.PictureBox();
            this.pb_about_tool = new System.Windows.Forms.PictureBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.dockPanel_main = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.timer_reconnect = new System.Windows.Forms.Timer(this.components);
            this.timer_servertime = new System.Windows.Forms.Timer(this.components);
            this.menu_notify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_close = new System.Windows.Forms.ToolStripMenuItem();
            this.p_lock = new System.Windows.Forms.Panel();
            this.p_lock_picture = new System.Windows.Forms.Panel();
            this.l_pass_word = new System.Windows.Forms.Label();
            this.b_login = new System.Windows.Forms.Button();
            this.l_notice = new System.Windows.Forms.Label();
            this.l_lock_notice = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.cms_service = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsddb_his_query = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_his_funds = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_limitorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_tradeorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_holdorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_closeorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_fundsflow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cur_fundsflow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_summary_report = new System.Windows.Forms.ToolStripButton();
            this.tsb_bulletin = new System.Windows.Forms.ToolStripButton();
            this.tsb_moneyinout = new System.Windows.Forms.ToolStripButton();
            this.tsb_modify_pw = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_calc = new System.Windows.Forms.ToolStripButton();
            this.tsddb_layout = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_layout_default = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_layout_save = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_lock = new System.Windows.Forms.ToolStripButton();
            this.tsb_about = new System.Windows.Forms.ToolStripButton();
            this.tsb_systemsetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_login_out = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_tool = new System.Windows.Forms.ToolStrip();
            this.tsddb_goods = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_warehousereceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceiptflow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceipt_deliver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceipt_cancle_deliver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_schedule_search = new System.Windows.Forms.ToolStripButton();
            this.tsb_switchorder = new System.Windows.Forms.ToolStripButton();
            this.tsb_delivery_search = new System.Windows.Forms.ToolStripButton();
            this.ts_status.SuspendLayout();
            this.panel_status.SuspendLayout();
            this.ts_status1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_about_tool)).BeginInit();
            this.menu_notify.SuspendLayout();
            this.p_lock.SuspendLayout();
            this.p_lock_picture.SuspendLayout();
            this.toolStrip_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts_status
            // 
            this.ts_status.BackColor = System.Drawing.Color.Gainsboro;
            this.ts_status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts_status.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_status.ImageScalingSize = new System.Drawing.Size(40, 18);
            this.ts_status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tss_5,
            this.tsl_name,
            this.tsl_name_value,
            this.tss_3,
            this.tsl_curbalance,
            this.tsl_curbalance_value,
            this.tsl_floatpl,
            this.tsl_floatpl_value,
            this.tsl_risk,
            this.tsl_risk_value});
            this.ts_status.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ts_status.Location = new System.Drawing.Point(0, 0);
            this.ts_status.Name = "ts_status";
            this.ts_status.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_status.Size = new System.Drawing.Size(754, 20);
            this.ts_status.TabIndex = 6;
            this.ts_status.Text = "toolStrip1";
            this.ts_status.Paint += new System.Windows.Forms.PaintEventHandler(this.ts_status_Paint);
            // 
            // tss_5
            // 
            this.tss_5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tss_5.Name = "tss_5";
            this.tss_5.Size = new System.Drawing.Size(6, 20);
            this.tss_5.Visible = false;
            // 
            // tsl_name
            // 
            this.tsl_name.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_name.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_name.Name = "tsl_name";
            this.tsl_name.Size = new System.Drawing.Size(54, 16);
            this.tsl_name.Text = "账户名";
            // 
            // tsl_name_value
            // 
            this.tsl_name_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_name_value.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.tsl_name_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_name_value.Name = "tsl_name_value";
            this.tsl_name_value.Size = new System.Drawing.Size(43, 16);
            this.tsl_name_value.Text = "NULL";
            this.tsl_name_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsl_name_value.ToolTipText = "账户名";
            // 
            // tss_3
            // 
            this.tss_3.Name = "tss_3";
            this.tss_3.Size = new System.Drawing.Size(6, 20);
            // 
            // tsl_curbalance
            // 
            this.tsl_curbalance.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_curbalance.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_curbalance.Name = "tsl_curbalance";
            this.tsl_curbalance.Size = new System.Drawing.Size(69, 16);
            this.tsl_curbalance.Text = "当前资产";
            // 
            // tsl_curbalance_value
            // 
            this.tsl_curbalance_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_curbalance_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_curbalance_value.Name = "tsl_curbalance_value";
            this.tsl_curbalance_value.Size = new System.Drawing.Size(25, 16);
            this.tsl_curbalance_value.Text = "--";
            this.tsl_curbalance_value.ToolTipText = "当前资产";
            // 
            // tsl_floatpl
            // 
            this.tsl_floatpl.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_floatpl.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_floatpl.Name = "tsl_floatpl";
            this.tsl_floatpl.Size = new System.Drawing.Size(69, 16);
            this.tsl_floatpl.Text = "浮动盈亏";
            // 
            // tsl_floatpl_value
            // 
            this.tsl_floatpl_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_floatpl_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_floatpl_value.Name = "tsl_floatpl_value";
            this.tsl_floatpl_value.Size = new System.Drawing.Size(25, 16);
            this.tsl_floatpl_value.Text = "--";
            this.tsl_floatpl_value.ToolTipText = "浮动盈亏";
            // 
            // tsl_risk
            // 
            this.tsl_risk.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_risk.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_risk.Name = "tsl_risk";
            this.tsl_risk.Size = new System.Drawing.Size(84, 16);
            this.tsl_risk.Text = "风险覆盖率";
            // 
            // tsl_risk_value
            // 
            this.tsl_risk_value.BackColor = System.Drawing.Color.Gainsboro;
            this.tsl_risk_value.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Bold);
            this.tsl_risk_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_risk_value.Name = "tsl_risk_value";
            this.tsl_risk_value.Size = new System.Drawing.Size(23, 16);
            this.tsl_risk_value.Text = "--";
            this.tsl_risk_value.ToolTipText = "风险覆盖率";
            // 
            // timer_show
            // 
            this.timer_show.Interval = 1;
            this.timer_show.Tick += new System.EventHandler(this.timer_show_Tick);
            // 
            // panel_status
            // 
            this.panel_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_status.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_status.Controls.Add(this.ts_status);
            this.panel_status.Controls.Add(this.ts_status1);
            this.panel_status.Location = new System.Drawing.Point(2, 658);
            this.panel_status.Margin = new System.Windows.Forms.Padding(0);
            this.panel_status.Name = "panel_status";
            this.panel_status.Size = new System.Drawing.Size(987, 20);
            this.panel_status.TabIndex = 9;
            // 
            // ts_status1
            // 
            this.ts_status1.BackColor = System.Drawing.Color.Gainsboro;
            this.ts_status1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ts_status1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_status1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ts_status1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsl_marketstatus,
            this.tss_2,
            this.tsb_connect_info,
            this.tss_4,
            this.tsb_noticemsg_info,
            this.toolStripSeparator1,
            this.tsl_time,
            this.tsl_servicetime_value});
            this.ts_status1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ts_status1.Location = new System.Drawing.Point(754, 0);
            this.ts_status1.Name = "ts_status1";
            this.ts_status1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_status1.Size = new System.Drawing.Size(233, 20);
            this.ts_status1.TabIndex = 10;
            this.ts_status1.Text = "toolStrip1";
            this.ts_status1.Paint += new System.Windows.Forms.PaintEventHandler(this.ts_status1_Paint);
            // 
            // tsl_marketstatus
            // 
            this.tsl_marketstatus.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_marketstatus.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_marketstatus.Name = "tsl_marketstatus";
            this.tsl_marketstatus.Size = new System.Drawing.Size(21, 20);
            this.tsl_marketstatus.Text = "--";
            this.tsl_marketstatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsl_marketstatus.ToolTipText = "市场状态";
            // 
            // tss_2
            // 
            this.tss_2.Name = "tss_2";
            this.tss_2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsb_connect_info
            // 
            this.tsb_connect_info.BackColor = System.Drawing.Color.Transparent;
            this.tsb_connect_info.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_connect_info.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_connect_info.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_connect_info.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tsb_connect_info.Name = "tsb_connect_info";
            this.tsb_connect_info.Size = new System.Drawing.Size(23, 4);
            this.tsb_connect_info.ToolTipText = "服务连接状态";
            this.tsb_connect_info.Click += new System.EventHandler(this.tsb_connect_info_Click);
            // 
            // tss_4
            // 
            this.tss_4.Name = "tss_4";
            this.tss_4.Size = new System.Drawing.Size(6, 23);
            // 
            // tsb_noticemsg_info
            // 
            this.tsb_noticemsg_info.AutoSize = false;
            this.tsb_noticemsg_info.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_noticemsg_info.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_noticemsg_info.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_noticemsg_info.Name = "tsb_noticemsg_info";
            this.tsb_noticemsg_info.Size = new System.Drawing.Size(40, 18);
            this.tsb_noticemsg_info.ToolTipText = "服务通知信息";
            this.tsb_noticemsg_info.Click += new System.EventHandler(this.tsb_noticemsg_info_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tsl_time
            // 
            this.tsl_time.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_time.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_time.Name = "tsl_time";
            this.tsl_time.Size = new System.Drawing.Size(69, 20);
            this.tsl_time.Text = "服务时间";
            this.tsl_time.Visible = false;
            // 
            // tsl_servicetime_value
            // 
            this.tsl_servicetime_value.AutoSize = false;
            this.tsl_servicetime_value.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_servicetime_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_servicetime_value.Name = "tsl_servicetime_value";
            this.tsl_servicetime_value.Size = new System.Drawing.Size(130, 17);
            this.tsl_servicetime_value.Text = "--";
            this.tsl_servicetime_value.ToolTipText = "交易服务时间";
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTip.ForeColor = System.Drawing.Color.DimGray;
            // 
            // pb_help
            // 
            this.pb_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_help.BackColor = System.Drawing.Color.Transparent;
            this.pb_help.Location = new System.Drawing.Point(856, 0);
            this.pb_help.Name = "pb_help";
            this.pb_help.Size = new System.Drawing.Size(26, 16);
            this.pb_help.TabIndex = 120;
            this.pb_help.TabStop = false;
            this.toolTip.SetToolTip(this.pb_help, "帮助");
            this.pb_help.Visible = false;
            this.pb_help.Click += new System.EventHandler(this.pb_help_Click);
            this.pb_help.MouseEnter += new System.EventHandler(this.pb_help_MouseEnter);
            this.pb_help.MouseLeave += new System.EventHandler(this.pb_help_MouseLeave);
            this.pb_help.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_help_MouseMove);
            // 
            // pb_about_tool
            // 
            this.pb_about_tool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_about_tool.BackColor = System.Drawing.Color.Transparent;
            this.pb_about_tool.Location = new System.Drawing.Point(830, 0);
            this.pb_about_tool.Name = "pb_about_tool";
            this.pb_about_tool.Size = new System.Drawing.Size(26, 16);
            this.pb_about_tool.TabIndex = 127;
            this.pb_about_tool.TabStop = false;
            this.toolTip.SetToolTip(this.pb_about_tool, "关于本软件");
            this.pb_about_tool.Click += new System.EventHandler(this.pb_about_tool_Click);
            this.pb_about_tool.MouseEnter += new System.EventHandler(this.pb_about_tool_MouseEnter);
            this.pb_about_tool.MouseLeave += new System.EventHandler(this.pb_about_tool_MouseLeave);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "示例现货挂牌系统";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // dockPanel_main
            // 
            this.dockPanel_main.ActiveAutoHideContent = null;
            this.dockPanel_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dockPanel_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dockPanel_main.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel_main.Location = new System.Drawing.Point(2, 54);
            this.dockPanel_main.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel_main.Name = "dockPanel_main";
            this.dockPanel_main.ShowDocumentIcon = true;
            this.dockPanel_main.Size = new System.Drawing.Size(987, 604);
            this.dockPanel_main.TabIndex = 0;
            // 
            // timer_reconnect
            // 
            this.timer_reconnect.Interval = 1000;
            this.timer_reconnect.Tick += new System.EventHandler(this.timer_reconnect_Tick);
            // 
            // timer_servertime
            // 
            this.timer_servertime.Interval = 1000;
            this.timer_servertime.Tick += new System.EventHandler(this.timer_servertime_Tick);
            // 
            // menu_notify
            // 
            this.menu_notify.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menu_notify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_close});
            this.menu_notify.Name = "menu_view";
            this.menu_notify.Size = new System.Drawing.Size(109, 28);
            this.menu_notify.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_notify_ItemClicked);
            // 
            // menuitem_close
            // 
            this.menuitem_close.Name = "menuitem_close";
            this.menuitem_close.Size = new System.Drawing.Size(108, 24);
            this.menuitem_close.Text = "退出";
            // 
            // p_lock
            // 
            this.p_lock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_lock.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_lock.Controls.Add(this.p_lock_picture);
            this.p_lock.Location = new System.Drawing.Point(2, 54);
            this.p_lock.Name = "p_lock";
            this.p_lock.Size = new System.Drawing.Size(987, 604);
            this.p_lock.TabIndex = 122;
            this.p_lock.Visible = false;
            this.p_lock.SizeChanged += new System.EventHandler(this.p_lock_SizeChanged);
            // 
            // p_lock_picture
            // 
            this.p_lock_picture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("p_lock_picture.BackgroundImage")));
            this.p_lock_picture.Controls.Add(this.l_pass_word);
            this.p_lock_picture.Controls.Add(this.b_login);
            this.p_lock_picture.Controls.Add(this.l_notice);
            this.p_lock_picture.Controls.Add(this.l_lock_notice);
            this.p_lock_picture.Controls.Add(this.tb_password);
            this.p_lock_picture.Location = new System.Drawing.Point(43, 48);
            this.p_lock_picture.Name = "p_lock_picture";
            this.p_lock_picture.Size = new System.Drawing.Size(909, 467);
            this.p_lock_picture.TabIndex = 118;
            // 
            // l_pass_word
            // 
            this.l_pass_word.AutoSize = true;
            this.l_pass_word.BackColor = System.Drawing.Color.Transparent;
            this.l_pass_word.ForeColor = System.Drawing.Color.DimGray;
            this.l_pass_word.Location = new System.Drawing.Point(388, 210);
            this.l_pass_word.Name = "l_pass_word";
            this.l_pass_word.Size = new System.Drawing.Size(112, 15);
            this.l_pass_word.TabIndex = 114;
            this.l_pass_word.Text = "请输入登录密码";
            this.l_pass_word.Click += new System.EventHandler(this.l_pass_word_Click);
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
            this.b_login.Location = new System.Drawing.Point(408, 256);
            this.b_login.Margin = new System.Windows.Forms.Padding(0);
            this.b_login.Name = "b_login";
            this.b_login.Size = new System.Drawing.Size(122, 48);
            this.b_login.TabIndex = 3;
            this.b_login.Text = "解除锁定";
            this.b_login.UseVisualStyleBackColor = true;
            this.b_login.Click += new System.EventHandler(this.b_login_Click);
            // 
            // l_notice
            // 
            this.l_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_notice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.l_notice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_notice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_notice.Location = new System.Drawing.Point(343, 368);
            this.l_notice.Name = "l_notice";
            this.l_notice.Size = new System.Drawing.Size(268, 22);
            this.l_notice.TabIndex = 117;
            this.l_notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_lock_notice
            // 
            this.l_lock_notice.AutoSize = true;
            this.l_lock_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_lock_notice.ForeColor = System.Drawing.Color.Maroon;
            this.l_lock_notice.Location = new System.Drawing.Point(608, 210);
            this.l_lock_notice.Name = "l_lock_notice";
            this.l_lock_notice.Size = new System.Drawing.Size(0, 15);
            this.l_lock_notice.TabIndex = 116;
            // 
            // tb_password
            // 
            this.tb_password.BackColor = System.Drawing.Color.LightGray;
            this.tb_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_password.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_password.Location = new System.Drawing.Point(381, 205);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(205, 29);
            this.tb_password.TabIndex = 2;
            this.tb_password.TextChanged += new System.EventHandler(this.tb_password_TextChanged);
            this.tb_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // cms_service
            // 
            this.cms_service.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms_service.Name = "cms_server";
            this.cms_service.Size = new System.Drawing.Size(61, 4);
            this.cms_service.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cms_service_ItemClicked);
            // 
            // tsddb_his_query
            // 
            this.tsddb_his_query.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_his_funds,
            this.tsmi_his_limitorder,
            this.tsmi_his_tradeorder,
            this.tsmi_his_holdorder,
            this.tsmi_his_closeorder,
            this.tsmi_his_fundsflow,
            this.tsmi_cur_fundsflow});
            this.tsddb_his_query.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_his_query.Image")));
            this.tsddb_his_query.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_his_query.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.tsddb_his_query.Name = "tsddb_his_query";
            this.tsddb_his_query.Size = new System.Drawing.Size(108, 27);
            this.tsddb_his_query.Text = "历史查询";
            this.tsddb_his_query.ToolTipText = "历史查询";
            this.tsddb_his_query.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_his_query_DropDownItemClicked);
            // 
            // tsmi_his_funds
            // 
            this.tsmi_his_funds.Name = "tsmi_his_funds";
            this.tsmi_his_funds.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_funds.Tag = "Funds_His_Form";
            this.tsmi_his_funds.Text = "历史资金";
            // 
            // tsmi_his_limitorder
            // 
            this.tsmi_his_limitorder.Name = "tsmi_his_limitorder";
            this.tsmi_his_limitorder.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_limitorder.Tag = "LimitOrder_His_Form";
            this.tsmi_his_limitorder.Text = "历史委托单";
            // 
            // tsmi_his_tradeorder
            // 
            this.tsmi_his_tradeorder.Name = "tsmi_his_tradeorder";
            this.tsmi_his_tradeorder.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_tradeorder.Tag = "OpenOrder_His_Form";
            this.tsmi_his_tradeorder.Text = "历史订立单";
            // 
            // tsmi_his_holdorder
            // 
            this.tsmi_his_holdorder.Name = "tsmi_his_holdorder";
            this.tsmi_his_holdorder.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_holdorder.Tag = "HoldOrder_His_Form";
            this.tsmi_his_holdorder.Text = "历史持货单";
            // 
            // tsmi_his_closeorder
            // 
            this.tsmi_his_closeorder.Name = "tsmi_his_closeorder";
            this.tsmi_his_closeorder.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_closeorder.Tag = "CloseOrder_His_Form";
            this.tsmi_his_closeorder.Text = "历史调期单";
            // 
            // tsmi_his_fundsflow
            // 
            this.tsmi_his_fundsflow.Name = "tsmi_his_fundsflow";
            this.tsmi_his_fundsflow.Size = new System.Drawing.Size(170, 26);
            this.tsmi_his_fundsflow.Tag = "FundsFlow_His_Form";
            this.tsmi_his_fundsflow.Text = "历史资金流水";
            // 
            // tsmi_cur_fundsflow
            // 
            this.tsmi_cur_fundsflow.Name = "tsmi_cur_fundsflow";
            this.tsmi_cur_fundsflow.Size = new System.Drawing.Size(170, 26);
            this.tsmi_cur_fundsflow.Tag = "FundsFlowForm";
            this.tsmi_cur_fundsflow.Text = "当前资金流水";
            // 
            // tsb_summary_report
            // 
            this.tsb_summary_report.Image = ((System.Drawing.Image)(resources.GetObject("tsb_summary_report.Image")));
            this.tsb_summary_report.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_summary_report.Name = "tsb_summary_report";
            this.tsb_summary_report.Size = new System.Drawing.Size(98, 27);
            this.tsb_summary_report.Tag = "SummaryReport_Form";
            this.tsb_summary_report.Text = "汇总报表";
            this.tsb_summary_report.ToolTipText = "汇总报表";
            // 
            // tsb_bulletin
            // 
            this.tsb_bulletin.Image = ((System.Drawing.Image)(resources.GetObject("tsb_bulletin.Image")));
            this.tsb_bulletin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_bulletin.Name = "tsb_bulletin";
            this.tsb_bulletin.Size = new System.Drawing.Size(68, 27);
            this.tsb_bulletin.Tag = "";
            this.tsb_bulletin.Text = "公告";
            // 
            // tsb_moneyinout
            // 
            this.tsb_moneyinout.Image = ((System.Drawing.Image)(resources.GetObject("tsb_moneyinout.Image")));
            this.tsb_moneyinout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_moneyinout.Name = "tsb_moneyinout";
            this.tsb_moneyinout.Size = new System.Drawing.Size(83, 27);
            this.tsb_moneyinout.Tag = "";
            this.tsb_moneyinout.Text = "出入金";
            // 
            // tsb_modify_pw
            // 
            this.tsb_modify_pw.Image = ((System.Drawing.Image)(resources.GetObject("tsb_modify_pw.Image")));
            this.tsb_modify_pw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_modify_pw.Name = "tsb_modify_pw";
            this.tsb_modify_pw.Size = new System.Drawing.Size(98, 27);
            this.tsb_modify_pw.Tag = "";
            this.tsb_modify_pw.Text = "修改密码";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // tsb_calc
            // 
            this.tsb_calc.Image = ((System.Drawing.Image)(resources.GetObject("tsb_calc.Image")));
            this.tsb_calc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_calc.Name = "tsb_calc";
            this.tsb_calc.Size = new System.Drawing.Size(83, 27);
            this.tsb_calc.Tag = "";
            this.tsb_calc.Text = "计算器";
            // 
            // tsddb_layout
            // 
            this.tsddb_layout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_layout_default,
            this.tsmi_layout_save});
            this.tsddb_layout.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_layout.Image")));
            this.tsddb_layout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_layout.Name = "tsddb_layout";
            this.tsddb_layout.Size = new System.Drawing.Size(108, 27);
            this.tsddb_layout.Text = "布局设置";
            this.tsddb_layout.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_layout_DropDownItemClicked);
            // 
            // tsmi_layout_default
            // 
            this.tsmi_layout_default.Name = "tsmi_layout_default";
            this.tsmi_layout_default.Size = new System.Drawing.Size(170, 26);
            this.tsmi_layout_default.Text = "恢复默认布局";
            // 
            // tsmi_layout_save
            // 
            this.tsmi_layout_save.Name = "tsmi_layout_save";
            this.tsmi_layout_save.Size = new System.Drawing.Size(170, 26);
            this.tsmi_layout_save.Text = "保存当前布局";
            // 
            // tsb_lock
            // 
            this.tsb_lock.Image = ((System.Drawing.Image)(resources.GetObject("tsb_lock.Image")));
            this.tsb_lock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_lock.Name = "tsb_lock";
            this.tsb_lock.Size = new System.Drawing.Size(68, 27);
            this.tsb_lock.Tag = "";
            this.tsb_lock.Text = "锁定";
            // 
            // tsb_about
            // 
            this.tsb_about.Image = ((System.Drawing.Image)(resources.GetObject("tsb_about.Image")));
            this.tsb_about.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_about.Name = "tsb_about";
            this.tsb_about.Size = new System.Drawing.Size(98, 27);
            this.tsb_about.Tag = "";
            this.tsb_about.Text = "联系我们";
            this.tsb_about.Visible = false;
            // 
            // tsb_systemsetting
            // 
            this.tsb_systemsetting.Image = ((System.Drawing.Image)(resources.GetObject("tsb_systemsetting.Image")));
            this.tsb_systemsetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_systemsetting.Name = "tsb_systemsetting";
            this.tsb_systemsetting.Size = new System.Drawing.Size(98, 27);
            this.tsb_systemsetting.Tag = "";
            this.tsb_systemsetting.Text = "系统设置";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // tsb_login_out
            // 
            this.tsb_login_out.Image = ((System.Drawing.Image)(resources.GetObject("tsb_login_out.Image")));
            this.tsb_login_out.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_login_out.Name = "tsb_login_out";
            this.tsb_login_out.Size = new System.Drawing.Size(68, 29);
            this.tsb_login_out.Tag = "";
            this.tsb_login_out.Text = "退出";
            // 
            // toolStrip_tool
            // 
            this.toolStrip_tool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip_tool.AutoSize = false;
            this.toolStrip_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip_tool.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_tool.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip_tool.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip_tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_tool.ImageScalingSize = new System.Drawing.Size(27, 25);
            this.toolStrip_tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddb_his_query,
            this.tsddb_goods,
            this.tsb_summary_report,
            this.tsb_bulletin,
            this.tsb_moneyinout,
            this.tsb_modify_pw,
            this.toolStripSeparator2,
            this.tsb_schedule_search,
            this.tsb_switchorder,
            this.tsb_delivery_search,
            this.tsb_calc,
            this.tsddb_layout,
            this.tsb_lock,
            this.tsb_about,
            this.tsb_systemsetting,
            this.toolStripSeparator3,
            this.tsb_login_out});
            this.toolStrip_tool.Location = new System.Drawing.Point(-1, 24);
            this.toolStrip_tool.Name = "toolStrip_tool";
            this.toolStrip_tool.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip_tool.Size = new System.Drawing.Size(993, 30);
            this.toolStrip_tool.TabIndex = 3;
            this.toolStrip_tool.Text = "tool";
            this.toolStrip_tool.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_tool_ItemClicked);
            this.toolStrip_tool.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip_tool_Paint);
            this.toolStrip_tool.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStrip_tool_MouseDown);
            // 
            // tsddb_goods
            // 
            this.tsddb_goods.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_warehousereceipt,
            this.tsmi_warehousereceiptflow,
            this.tsmi_warehousereceipt_deliver,
            this.tsmi_warehousereceipt_cancle_deliver});
            this.tsddb_goods.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_goods.Image")));
            this.tsddb_goods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_goods.Name = "tsddb_goods";
            this.tsddb_goods.Size = new System.Drawing.Size(108, 27);
            this.tsddb_goods.Text = "仓单管理";
            this.tsddb_goods.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_goods_DropDownItemClicked);
            // 
            // tsmi_warehousereceipt
            // 
            this.tsmi_warehousereceipt.Name = "tsmi_warehousereceipt";
            this.tsmi_warehousereceipt.Size = new System.Drawing.Size(200, 26);
            this.tsmi_warehousereceipt.Tag = "WarehouseReceiptForm";
            this.tsmi_warehousereceipt.Text = "仓单查询";
            // 
            // tsmi_warehousereceiptflow
            // 
            this.tsmi_warehousereceiptflow.Name = "tsmi_warehousereceiptflow";
            this.tsmi_warehousereceiptflow.Size = new System.Drawing.Size(200, 26);
            this.tsmi_warehousereceiptflow.Tag = "WarehouseReceiptFlowForm";
            this.tsmi_warehousereceiptflow.Text = "仓单流水";
            this.tsmi_warehousereceiptflow.Visible = false;
            // 
            // tsmi_warehousereceipt_deliver
            // 
            this.tsmi_warehousereceipt_deliver.Name = "tsmi_warehousereceipt_deliver";
            this.tsmi_warehousereceipt_deliver.Size = new System.Drawing.Size(200, 26);
            this.tsmi_warehousereceipt_deliver.Tag = "WarehouseReceiptOutStorageForm";
            this.tsmi_warehousereceipt_deliver.Text = "提货单查询";
            // 
            // tsmi_warehousereceipt_cancle_deliver
            // 
            this.tsmi_warehousereceipt_cancle_deliver.Name = "tsmi_warehousereceipt_cancle_deliver";
            this.tsmi_warehousereceipt_cancle_deliver.Size = new System.Drawing.Size(200, 26);
            this.tsmi_warehousereceipt_cancle_deliver.Tag = "WarehouseReceiptOutStorageCancleForm";
            this.tsmi_warehousereceipt_cancle_deliver.Text = "已注销提货单查询";
            // 
            // tsb_schedule_search
            // 
            this.tsb_schedule_search.Image = ((System.Drawing.Image)(resources.GetObject("tsb_schedule_search.Image")));
            this.tsb_schedule_search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_schedule_search.Name = "tsb_schedule_search";
            this.tsb_schedule_search.Size = new System.Drawing.Size(113, 27);
            this.tsb_schedule_search.Tag = "ScheduleTotalForm";
            this.tsb_schedule_search.Text = "排期单查询";
            this.tsb_schedule_search.Visible = false;
            // 
            // tsb_switchorder
            // 
            this.tsb_switchorder.Image = ((System.Drawing.Image)(resources.GetObject("tsb_switchorder.Image")));
            this.tsb_switchorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_switchorder.Name = "tsb_switchorder";
            this.tsb_switchorder.Size = new System.Drawing.Size(113, 27);
            this.tsb_switchorder.Tag = "MemberSwitchForm";
            this.tsb_switchorder.Text = "调换单查询";
            this.tsb_switchorder.Visible = false;
            // 
            // tsb_delivery_search
            // 
            this.tsb_delivery_search.Image = ((System.Drawing.Image)(resources.GetObject("tsb_delivery_search.Image")));
            this.tsb_delivery_search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_delivery_search.Name = "tsb_delivery_search";
            this.tsb_delivery_search.Size = new System.Drawing.Size(113, 27);
            this.tsb_delivery_search.Tag = "DeliveryOrderForm";
            this.tsb_delivery_search.Text = "交收单查询";
            this.tsb_delivery_search.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(991, 680);
            this.Controls.Add(this.pb_about_tool);
            this.Controls.Add(this.p_lock);
            this.Controls.Add(this.pb_help);
            this.Controls.Add(this.toolStrip_tool);
            this.Controls.Add(this.panel_status);
            this.Controls.Add(this.dockPanel_main);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(991, 626);
            this.Name = "MainForm";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例现货挂牌系统";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.dockPanel_main, 0);
            this.Controls.SetChildIndex(this.panel_status, 0);
            this.Controls.SetChildIndex(this.toolStrip_tool, 0);
            this.Controls.SetChildIndex(this.pb_help, 0);
            this.Controls.SetChildIndex(this.p_lock, 0);
            this.Controls.SetChildIndex(this.pb_about_tool, 0);
            this.ts_status.ResumeLayout(false);
            this.ts_status.PerformLayout();
            this.panel_status.ResumeLayout(false);
            this.panel_status.PerformLayout();
            this.ts_status1.ResumeLayout(false);
            this.ts_status1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_about_tool)).EndInit();
            this.menu_notify.ResumeLayout(false);
            this.p_lock.ResumeLayout(false);
            this.p_lock_picture.ResumeLayout(false);
            this.p_lock_picture.PerformLayout();
            this.toolStrip_tool.ResumeLayout(false);
            this.toolStrip_tool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip ts_status;
        private System.Windows.Forms.ToolStripLabel tsl_name;
        private System.Windows.Forms.ToolStripLabel tsl_name_value;
        private System.Windows.Forms.ToolStripSeparator tss_3;
        private System.Windows.Forms.Timer timer_show;
        private System.Windows.Forms.Panel panel_status;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStrip ts_status1;
        private System.Windows.Forms.ToolStripLabel tsl_time;
        private System.Windows.Forms.ToolStripLabel tsl_servicetime_value;
        private System.Windows.Forms.ToolStripSeparator tss_5;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel_main;
        private System.Windows.Forms.Timer timer_reconnect;
        private System.Windows.Forms.Timer timer_servertime;
        private System.Windows.Forms.ContextMenuStrip menu_notify;
        private System.Windows.Forms.ToolStripMenuItem menuitem_close;
        private System.Windows.Forms.PictureBox pb_help;
        private System.Windows.Forms.Panel p_lock;
        private System.Windows.Forms.Panel p_lock_picture;
        private System.Windows.Forms.Label l_pass_word;
        private System.Windows.Forms.Button b_login;
        private System.Windows.Forms.Label l_notice;
        private System.Windows.Forms.Label l_lock_notice;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.ToolStripSeparator tss_2;
        private System.Windows.Forms.ToolStripButton tsb_noticemsg_info;
        private System.Windows.Forms.ToolStripButton tsb_connect_info;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsl_curbalance;
        private System.Windows.Forms.ToolStripLabel tsl_curbalance_value;
        private System.Windows.Forms.ToolStripLabel tsl_risk;
        private System.Windows.Forms.ToolStripLabel tsl_risk_value;
        private System.Windows.Forms.ToolStripLabel tsl_marketstatus;
        private System.Windows.Forms.ToolStripSeparator tss_4;
        private System.Windows.Forms.ContextMenuStrip cms_service;
        private System.Windows.Forms.PictureBox pb_about_tool;
        private System.Windows.Forms.ToolStripLabel tsl_floatpl;
        private System.Windows.Forms.ToolStripLabel tsl_floatpl_value;
        private System.Windows.Forms.ToolStripDropDownButton tsddb_his_query;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_funds;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_limitorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_tradeorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_holdorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_closeorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_fundsflow;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cur_fundsflow;
        private System.Windows.Forms.ToolStripButton tsb_summary_report;
        private System.Windows.Forms.ToolStripButton tsb_bulletin;
        private System.Windows.Forms.ToolStripButton tsb_moneyinout;
        private System.Windows.Forms.ToolStripButton tsb_modify_pw;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsb_calc;
        private System.Windows.Forms.ToolStripDropDownButton tsddb_layout;
        private System.Windows.Forms.ToolStripMenuItem tsmi_layout_default;
        private System.Windows.Forms.ToolStripMenuItem tsmi_layout_save;
        private System.Windows.Forms.ToolStripButton tsb_lock;
        private System.Windows.Forms.ToolStripButton tsb_about;
        private System.Windows.Forms.ToolStripButton tsb_systemsetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsb_login_out;
        private System.Windows.Forms.ToolStrip toolStrip_tool;
        private System.Windows.Forms.ToolStripDropDownButton tsddb_goods;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceiptflow;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt_deliver;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt_cancle_deliver;
        private System.Windows.Forms.ToolStripButton tsb_delivery_search;
        private System.Windows.Forms.ToolStripButton tsb_schedule_search;
        private System.Windows.Forms.ToolStripButton tsb_switchorder;
    }
}
