using System.Windows.Forms;

namespace TraderClient
{
    partial class Order_Edit_New_Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Dispose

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

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_head = new System.Windows.Forms.Panel();
            this.cb_traderival = new System.Windows.Forms.ComboBox();
            this.l_traderival = new System.Windows.Forms.Label();
            this.cb_ordertype = new System.Windows.Forms.ComboBox();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_type = new System.Windows.Forms.Label();
            this.l_contract = new System.Windows.Forms.Label();
            this.l_qtydescript = new System.Windows.Forms.Label();
            this.panel_sj_open = new System.Windows.Forms.Panel();
            this.nud_sj_open_pointqty = new System.Windows.Forms.NumericUpDown();
            this.panel_sj_open_SellBuy = new System.Windows.Forms.Panel();
            this.b__sj_open_Sell = new System.Windows.Forms.Button();
            this.b__sj_open_Buy = new System.Windows.Forms.Button();
            this.panel_sj_open_Info = new System.Windows.Forms.Panel();
            this.rb_sj_open_sell = new System.Windows.Forms.RadioButton();
            this.rb_sj_open_buy = new System.Windows.Forms.RadioButton();
            this.l_sj_open_sell = new System.Windows.Forms.Label();
            this.l_sj_open_buy = new System.Windows.Forms.Label();
            this.l_sj_open_zhiying_price = new System.Windows.Forms.Label();
            this.l_sj_open_zhisun_price = new System.Windows.Forms.Label();
            this.l_sj_open_zhiying_condition = new System.Windows.Forms.Label();
            this.l_sj_open_zhisun_condition = new System.Windows.Forms.Label();
            this.cb_sj_open_zhiying = new System.Windows.Forms.CheckBox();
            this.cb_sj_open_zhisun = new System.Windows.Forms.CheckBox();
            this.nud_sj_open_zhiying = new System.Windows.Forms.NumericUpDown();
            this.nud_sj_open_zhisun = new System.Windows.Forms.NumericUpDown();
            this.l_sj_open_margin = new System.Windows.Forms.Label();
            this.cb_sj_open_point = new System.Windows.Forms.CheckBox();
            this.l_qty = new System.Windows.Forms.Label();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.cb_orderconfirm = new System.Windows.Forms.CheckBox();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel_sj_close = new System.Windows.Forms.Panel();
            this.panel_sj_SellBuy = new System.Windows.Forms.Panel();
            this.b_sj_Sell = new System.Windows.Forms.Button();
            this.b_sj_Buy = new System.Windows.Forms.Button();
            this.panel_sj_close_Info = new System.Windows.Forms.Panel();
            this.rb_sj_close_buy = new System.Windows.Forms.RadioButton();
            this.rb_sj_close_sell = new System.Windows.Forms.RadioButton();
            this.l_sj_close_sell = new System.Windows.Forms.Label();
            this.l_sj_close_buy = new System.Windows.Forms.Label();
            this.nup_fanshou_qty = new System.Windows.Forms.NumericUpDown();
            this.nud_sj_backhand = new System.Windows.Forms.CheckBox();
            this.nud_sj_close_pointqty = new System.Windows.Forms.NumericUpDown();
            this.cb_sj_close_point = new System.Windows.Forms.CheckBox();
            this.panel_qty = new System.Windows.Forms.Panel();
            this.b_max_sell = new System.Windows.Forms.Button();
            this.l_buy_sell_Msg = new System.Windows.Forms.Label();
            this.b_max_buy = new System.Windows.Forms.Button();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.panel_xj_open = new System.Windows.Forms.Panel();
            this.rb_xj_open_sell = new System.Windows.Forms.RadioButton();
            this.rb_xj_open_buy = new System.Windows.Forms.RadioButton();
            this.nud_xj_open_limitprice = new System.Windows.Forms.NumericUpDown();
            this.b_xj_open_Buy = new System.Windows.Forms.Button();
            this.nud_xj_open_zhiying = new System.Windows.Forms.NumericUpDown();
            this.panel_xj_open_Info = new System.Windows.Forms.Panel();
            this.l_xj_open_sell = new System.Windows.Forms.Label();
            this.l_xj_open_buy = new System.Windows.Forms.Label();
            this.l_xj_open_margin = new System.Windows.Forms.Label();
            this.l_limitprice_notice = new System.Windows.Forms.Label();
            this.cb_xj_open_zhiying = new System.Windows.Forms.CheckBox();
            this.cb_xj_open_zhisun = new System.Windows.Forms.CheckBox();
            this.l_xj_open_zhiying = new System.Windows.Forms.Label();
            this.l_xj_open_zhisun = new System.Windows.Forms.Label();
            this.l_xj_open_condition_zhiying = new System.Windows.Forms.Label();
            this.l_xj_open_condition_zhisun = new System.Windows.Forms.Label();
            this.nud_xj_open_zhisun = new System.Windows.Forms.NumericUpDown();
            this.sc_main = new System.Windows.Forms.SplitContainer();
            this.qtc_tick = new TraderClient.QuoteTickControl();
            this.gb_ordertype = new System.Windows.Forms.GroupBox();
            this.panel_result_msg = new System.Windows.Forms.Panel();
            this.b_comfirm = new System.Windows.Forms.Button();
            this.l_result_msg = new System.Windows.Forms.Label();
            this.panel_head.SuspendLayout();
            this.panel_sj_open.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_pointqty)).BeginInit();
            this.panel_sj_open_SellBuy.SuspendLayout();
            this.panel_sj_open_Info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_zhiying)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_zhisun)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.panel_sj_close.SuspendLayout();
            this.panel_sj_SellBuy.SuspendLayout();
            this.panel_sj_close_Info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_fanshou_qty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_close_pointqty)).BeginInit();
            this.panel_qty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            this.panel_xj_open.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_limitprice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_zhiying)).BeginInit();
            this.panel_xj_open_Info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_zhisun)).BeginInit();
            this.sc_main.Panel1.SuspendLayout();
            this.sc_main.Panel2.SuspendLayout();
            this.sc_main.SuspendLayout();
            this.gb_ordertype.SuspendLayout();
            this.panel_result_msg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_head
            // 
            this.panel_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_head.Controls.Add(this.cb_traderival);
            this.panel_head.Controls.Add(this.l_traderival);
            this.panel_head.Controls.Add(this.cb_ordertype);
            this.panel_head.Controls.Add(this.cb_contract);
            this.panel_head.Controls.Add(this.l_type);
            this.panel_head.Controls.Add(this.l_contract);
            this.panel_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_head.Location = new System.Drawing.Point(5, 5);
            this.panel_head.Name = "panel_head";
            this.panel_head.Size = new System.Drawing.Size(333, 82);
            this.panel_head.TabIndex = 0;
            // 
            // cb_traderival
            // 
            this.cb_traderival.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_traderival.Location = new System.Drawing.Point(65, 34);
            this.cb_traderival.Name = "cb_traderival";
            this.cb_traderival.Size = new System.Drawing.Size(257, 20);
            this.cb_traderival.TabIndex = 3;
            this.cb_traderival.Visible = false;
            this.cb_traderival.SelectedIndexChanged += new System.EventHandler(this.cb_traderival_SelectedIndexChanged);
            // 
            // l_traderival
            // 
            this.l_traderival.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_traderival.ForeColor = System.Drawing.Color.Black;
            this.l_traderival.Location = new System.Drawing.Point(5, 33);
            this.l_traderival.Name = "l_traderival";
            this.l_traderival.Size = new System.Drawing.Size(58, 22);
            this.l_traderival.TabIndex = 9;
            this.l_traderival.Text = "接单会员";
            this.l_traderival.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_traderival.Visible = false;
            // 
            // cb_ordertype
            // 
            this.cb_ordertype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ordertype.Location = new System.Drawing.Point(66, 13);
            this.cb_ordertype.Name = "cb_ordertype";
            this.cb_ordertype.Size = new System.Drawing.Size(256, 20);
            this.cb_ordertype.TabIndex = 1;
            this.cb_ordertype.SelectedIndexChanged += new System.EventHandler(this.cb_ordertype_SelectedIndexChanged);
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.Location = new System.Drawing.Point(66, 49);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(133, 20);
            this.cb_contract.TabIndex = 2;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_type
            // 
            this.l_type.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_type.ForeColor = System.Drawing.Color.Black;
            this.l_type.Location = new System.Drawing.Point(5, 11);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(58, 22);
            this.l_type.TabIndex = 0;
            this.l_type.Text = "单据类型";
            this.l_type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_contract
            // 
            this.l_contract.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contract.ForeColor = System.Drawing.Color.Black;
            this.l_contract.Location = new System.Drawing.Point(5, 48);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(58, 22);
            this.l_contract.TabIndex = 1;
            this.l_contract.Text = "商品名称";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_qtydescript
            // 
            this.l_qtydescript.BackColor = System.Drawing.Color.Transparent;
            this.l_qtydescript.ForeColor = System.Drawing.Color.Black;
            this.l_qtydescript.Location = new System.Drawing.Point(177, 26);
            this.l_qtydescript.Name = "l_qtydescript";
            this.l_qtydescript.Size = new System.Drawing.Size(147, 18);
            this.l_qtydescript.TabIndex = 9;
            this.l_qtydescript.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_qtydescript.Visible = false;
            // 
            // panel_sj_open
            // 
            this.panel_sj_open.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_sj_open.Controls.Add(this.nud_sj_open_pointqty);
            this.panel_sj_open.Controls.Add(this.panel_sj_open_SellBuy);
            this.panel_sj_open.Controls.Add(this.panel_sj_open_Info);
            this.panel_sj_open.Controls.Add(this.l_sj_open_zhiying_price);
            this.panel_sj_open.Controls.Add(this.l_sj_open_zhisun_price);
            this.panel_sj_open.Controls.Add(this.l_sj_open_zhiying_condition);
            this.panel_sj_open.Controls.Add(this.l_sj_open_zhisun_condition);
            this.panel_sj_open.Controls.Add(this.cb_sj_open_zhiying);
            this.panel_sj_open.Controls.Add(this.cb_sj_open_zhisun);
            this.panel_sj_open.Controls.Add(this.nud_sj_open_zhiying);
            this.panel_sj_open.Controls.Add(this.nud_sj_open_zhisun);
            this.panel_sj_open.Controls.Add(this.l_sj_open_margin);
            this.panel_sj_open.Controls.Add(this.cb_sj_open_point);
            this.panel_sj_open.Location = new System.Drawing.Point(3, 17);
            this.panel_sj_open.Name = "panel_sj_open";
            this.panel_sj_open.Size = new System.Drawing.Size(325, 212);
            this.panel_sj_open.TabIndex = 1;
            // 
            // nud_sj_open_pointqty
            // 
            this.nud_sj_open_pointqty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_sj_open_pointqty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_sj_open_pointqty.Location = new System.Drawing.Point(226, 179);
            this.nud_sj_open_pointqty.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_sj_open_pointqty.Name = "nud_sj_open_pointqty";
            this.nud_sj_open_pointqty.Size = new System.Drawing.Size(90, 30);
            this.nud_sj_open_pointqty.TabIndex = 8;
            this.nud_sj_open_pointqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_sj_open_pointqty.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // panel_sj_open_SellBuy
            // 
            this.panel_sj_open_SellBuy.Controls.Add(this.b__sj_open_Sell);
            this.panel_sj_open_SellBuy.Controls.Add(this.b__sj_open_Buy);
            this.panel_sj_open_SellBuy.Location = new System.Drawing.Point(8, 63);
            this.panel_sj_open_SellBuy.Name = "panel_sj_open_SellBuy";
            this.panel_sj_open_SellBuy.Size = new System.Drawing.Size(308, 35);
            this.panel_sj_open_SellBuy.TabIndex = 32;
            // 
            // b__sj_open_Sell
            // 
            this.b__sj_open_Sell.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.b__sj_open_Sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.b__sj_open_Sell.Location = new System.Drawing.Point(0, 0);
            this.b__sj_open_Sell.Name = "b__sj_open_Sell";
            this.b__sj_open_Sell.Size = new System.Drawing.Size(150, 35);
            this.b__sj_open_Sell.TabIndex = 20;
            this.b__sj_open_Sell.Text = "卖";
            this.b__sj_open_Sell.UseVisualStyleBackColor = false;
            this.b__sj_open_Sell.Click += new System.EventHandler(this.b__sj_open_Sell_Click);
            // 
            // b__sj_open_Buy
            // 
            this.b__sj_open_Buy.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.b__sj_open_Buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.b__sj_open_Buy.Location = new System.Drawing.Point(158, 0);
            this.b__sj_open_Buy.Name = "b__sj_open_Buy";
            this.b__sj_open_Buy.Size = new System.Drawing.Size(150, 35);
            this.b__sj_open_Buy.TabIndex = 19;
            this.b__sj_open_Buy.Text = "买";
            this.b__sj_open_Buy.UseVisualStyleBackColor = false;
            this.b__sj_open_Buy.Click += new System.EventHandler(this.b__sj_open_Buy_Click);
            // 
            // panel_sj_open_Info
            // 
            this.panel_sj_open_Info.Controls.Add(this.rb_sj_open_sell);
            this.panel_sj_open_Info.Controls.Add(this.rb_sj_open_buy);
            this.panel_sj_open_Info.Controls.Add(this.l_sj_open_sell);
            this.panel_sj_open_Info.Controls.Add(this.l_sj_open_buy);
            this.panel_sj_open_Info.Location = new System.Drawing.Point(18, 5);
            this.panel_sj_open_Info.Name = "panel_sj_open_Info";
            this.panel_sj_open_Info.Size = new System.Drawing.Size(301, 53);
            this.panel_sj_open_Info.TabIndex = 31;
            // 
            // rb_sj_open_sell
            // 
            this.rb_sj_open_sell.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_open_sell.Location = new System.Drawing.Point(34, 21);
            this.rb_sj_open_sell.Name = "rb_sj_open_sell";
            this.rb_sj_open_sell.Size = new System.Drawing.Size(64, 20);
            this.rb_sj_open_sell.TabIndex = 5;
            this.rb_sj_open_sell.TabStop = true;
            this.rb_sj_open_sell.Text = "卖出";
            this.rb_sj_open_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_open_sell.UseVisualStyleBackColor = true;
            this.rb_sj_open_sell.Visible = false;
            this.rb_sj_open_sell.CheckedChanged += new System.EventHandler(this.rb_sj_open_ask_CheckedChanged);
            // 
            // rb_sj_open_buy
            // 
            this.rb_sj_open_buy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_open_buy.Location = new System.Drawing.Point(209, 21);
            this.rb_sj_open_buy.Name = "rb_sj_open_buy";
            this.rb_sj_open_buy.Size = new System.Drawing.Size(64, 20);
            this.rb_sj_open_buy.TabIndex = 6;
            this.rb_sj_open_buy.Text = "买入";
            this.rb_sj_open_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_open_buy.UseVisualStyleBackColor = true;
            this.rb_sj_open_buy.Visible = false;
            this.rb_sj_open_buy.CheckedChanged += new System.EventHandler(this.rb_sj_open_bid_CheckedChanged);
            // 
            // l_sj_open_sell
            // 
            this.l_sj_open_sell.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_open_sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_sj_open_sell.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_open_sell.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_open_sell.Location = new System.Drawing.Point(0, 0);
            this.l_sj_open_sell.Name = "l_sj_open_sell";
            this.l_sj_open_sell.Size = new System.Drawing.Size(150, 53);
            this.l_sj_open_sell.TabIndex = 11;
            this.l_sj_open_sell.Text = "0.00";
            this.l_sj_open_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sj_open_sell.Click += new System.EventHandler(this.l_sj_open_ask_Click);
            // 
            // l_sj_open_buy
            // 
            this.l_sj_open_buy.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_open_buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.l_sj_open_buy.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_open_buy.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_open_buy.Location = new System.Drawing.Point(151, 0);
            this.l_sj_open_buy.Name = "l_sj_open_buy";
            this.l_sj_open_buy.Size = new System.Drawing.Size(150, 53);
            this.l_sj_open_buy.TabIndex = 10;
            this.l_sj_open_buy.Text = "0.00";
            this.l_sj_open_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sj_open_buy.Click += new System.EventHandler(this.l_sj_open_bid_Click);
            // 
            // l_sj_open_zhiying_price
            // 
            this.l_sj_open_zhiying_price.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.l_sj_open_zhiying_price.Location = new System.Drawing.Point(191, 157);
            this.l_sj_open_zhiying_price.Name = "l_sj_open_zhiying_price";
            this.l_sj_open_zhiying_price.Size = new System.Drawing.Size(132, 23);
            this.l_sj_open_zhiying_price.TabIndex = 30;
            this.l_sj_open_zhiying_price.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_sj_open_zhiying_price.Visible = false;
            // 
            // l_sj_open_zhisun_price
            // 
            this.l_sj_open_zhisun_price.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.l_sj_open_zhisun_price.Location = new System.Drawing.Point(191, 129);
            this.l_sj_open_zhisun_price.Name = "l_sj_open_zhisun_price";
            this.l_sj_open_zhisun_price.Size = new System.Drawing.Size(132, 23);
            this.l_sj_open_zhisun_price.TabIndex = 29;
            this.l_sj_open_zhisun_price.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_sj_open_zhisun_price.Visible = false;
            // 
            // l_sj_open_zhiying_condition
            // 
            this.l_sj_open_zhiying_condition.Location = new System.Drawing.Point(140, 157);
            this.l_sj_open_zhiying_condition.Name = "l_sj_open_zhiying_condition";
            this.l_sj_open_zhiying_condition.Size = new System.Drawing.Size(173, 23);
            this.l_sj_open_zhiying_condition.TabIndex = 28;
            this.l_sj_open_zhiying_condition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_sj_open_zhisun_condition
            // 
            this.l_sj_open_zhisun_condition.Location = new System.Drawing.Point(140, 128);
            this.l_sj_open_zhisun_condition.Name = "l_sj_open_zhisun_condition";
            this.l_sj_open_zhisun_condition.Size = new System.Drawing.Size(173, 23);
            this.l_sj_open_zhisun_condition.TabIndex = 27;
            this.l_sj_open_zhisun_condition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_sj_open_zhiying
            // 
            this.cb_sj_open_zhiying.AutoSize = true;
            this.cb_sj_open_zhiying.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_sj_open_zhiying.ForeColor = System.Drawing.Color.Red;
            this.cb_sj_open_zhiying.Location = new System.Drawing.Point(15, 160);
            this.cb_sj_open_zhiying.Name = "cb_sj_open_zhiying";
            this.cb_sj_open_zhiying.Size = new System.Drawing.Size(50, 16);
            this.cb_sj_open_zhiying.TabIndex = 25;
            this.cb_sj_open_zhiying.Text = "止盈";
            this.cb_sj_open_zhiying.UseVisualStyleBackColor = true;
            this.cb_sj_open_zhiying.CheckedChanged += new System.EventHandler(this.cb_sj_open_zhiying_CheckedChanged);
            // 
            // cb_sj_open_zhisun
            // 
            this.cb_sj_open_zhisun.AutoSize = true;
            this.cb_sj_open_zhisun.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_sj_open_zhisun.ForeColor = System.Drawing.Color.Green;
            this.cb_sj_open_zhisun.Location = new System.Drawing.Point(15, 131);
            this.cb_sj_open_zhisun.Name = "cb_sj_open_zhisun";
            this.cb_sj_open_zhisun.Size = new System.Drawing.Size(50, 16);
            this.cb_sj_open_zhisun.TabIndex = 23;
            this.cb_sj_open_zhisun.Text = "止损";
            this.cb_sj_open_zhisun.UseVisualStyleBackColor = true;
            this.cb_sj_open_zhisun.CheckedChanged += new System.EventHandler(this.cb_sj_open_zhisun_CheckedChanged);
            // 
            // nud_sj_open_zhiying
            // 
            this.nud_sj_open_zhiying.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_sj_open_zhiying.Enabled = false;
            this.nud_sj_open_zhiying.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.nud_sj_open_zhiying.Location = new System.Drawing.Point(67, 156);
            this.nud_sj_open_zhiying.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nud_sj_open_zhiying.Name = "nud_sj_open_zhiying";
            this.nud_sj_open_zhiying.Size = new System.Drawing.Size(71, 24);
            this.nud_sj_open_zhiying.TabIndex = 26;
            this.nud_sj_open_zhiying.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_sj_open_zhiying.ValueChanged += new System.EventHandler(this.nud_sj_open_zhiying_ValueChanged);
            this.nud_sj_open_zhiying.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_sj_open_zhiying_KeyUp);
            // 
            // nud_sj_open_zhisun
            // 
            this.nud_sj_open_zhisun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_sj_open_zhisun.Enabled = false;
            this.nud_sj_open_zhisun.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.nud_sj_open_zhisun.Location = new System.Drawing.Point(67, 128);
            this.nud_sj_open_zhisun.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nud_sj_open_zhisun.Name = "nud_sj_open_zhisun";
            this.nud_sj_open_zhisun.Size = new System.Drawing.Size(71, 24);
            this.nud_sj_open_zhisun.TabIndex = 24;
            this.nud_sj_open_zhisun.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_sj_open_zhisun.ValueChanged += new System.EventHandler(this.nud_sj_open_zhisun_ValueChanged);
            this.nud_sj_open_zhisun.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_sj_open_zhisun_KeyUp);
            // 
            // l_sj_open_margin
            // 
            this.l_sj_open_margin.ForeColor = System.Drawing.Color.Red;
            this.l_sj_open_margin.Location = new System.Drawing.Point(20, 102);
            this.l_sj_open_margin.Name = "l_sj_open_margin";
            this.l_sj_open_margin.Size = new System.Drawing.Size(299, 23);
            this.l_sj_open_margin.TabIndex = 22;
            this.l_sj_open_margin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_sj_open_point
            // 
            this.cb_sj_open_point.AutoSize = true;
            this.cb_sj_open_point.Checked = true;
            this.cb_sj_open_point.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sj_open_point.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cb_sj_open_point.Location = new System.Drawing.Point(16, 187);
            this.cb_sj_open_point.Name = "cb_sj_open_point";
            this.cb_sj_open_point.Size = new System.Drawing.Size(192, 16);
            this.cb_sj_open_point.TabIndex = 7;
            this.cb_sj_open_point.Text = "允许成交价和委托价的最大点差";
            this.cb_sj_open_point.UseVisualStyleBackColor = true;
            this.cb_sj_open_point.CheckedChanged += new System.EventHandler(this.cb_sj_open_point_CheckedChanged);
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(34, 8);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(29, 12);
            this.l_qty.TabIndex = 5;
            this.l_qty.Text = "数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_qty.UseMnemonic = false;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(131, 3);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(48, 28);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_bottom.Controls.Add(this.cb_orderconfirm);
            this.panel_bottom.Controls.Add(this.l_errnotice);
            this.panel_bottom.Controls.Add(this.pb_status);
            this.panel_bottom.Controls.Add(this.b_cancle);
            this.panel_bottom.Controls.Add(this.b_ok);
            this.panel_bottom.Controls.Add(this.ntLoadingCircle);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(5, 384);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(333, 27);
            this.panel_bottom.TabIndex = 3;
            // 
            // cb_orderconfirm
            // 
            this.cb_orderconfirm.AutoSize = true;
            this.cb_orderconfirm.Location = new System.Drawing.Point(7, 6);
            this.cb_orderconfirm.Name = "cb_orderconfirm";
            this.cb_orderconfirm.Size = new System.Drawing.Size(72, 16);
            this.cb_orderconfirm.TabIndex = 24;
            this.cb_orderconfirm.Text = "单据确认";
            this.cb_orderconfirm.UseVisualStyleBackColor = true;
            this.cb_orderconfirm.CheckedChanged += new System.EventHandler(this.cb_orderconfirm_CheckedChanged);
            // 
            // l_errnotice
            // 
            this.l_errnotice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_errnotice.Location = new System.Drawing.Point(77, 3);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(253, 24);
            this.l_errnotice.TabIndex = 7;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(204, 11);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 6;
            this.pb_status.Visible = false;
            // 
            // b_cancle
            // 
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Location = new System.Drawing.Point(290, 5);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(45, 24);
            this.b_cancle.TabIndex = 23;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.Visible = false;
            this.b_cancle.Click += new System.EventHandler(this.b_cancle_Click);
            // 
            // b_ok
            // 
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Location = new System.Drawing.Point(238, 5);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(45, 24);
            this.b_ok.TabIndex = 22;
            this.b_ok.Text = "提交";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Visible = false;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel_sj_close
            // 
            this.panel_sj_close.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_sj_close.Controls.Add(this.panel_sj_SellBuy);
            this.panel_sj_close.Controls.Add(this.panel_sj_close_Info);
            this.panel_sj_close.Controls.Add(this.nup_fanshou_qty);
            this.panel_sj_close.Controls.Add(this.nud_sj_backhand);
            this.panel_sj_close.Controls.Add(this.nud_sj_close_pointqty);
            this.panel_sj_close.Controls.Add(this.cb_sj_close_point);
            this.panel_sj_close.Location = new System.Drawing.Point(322, 17);
            this.panel_sj_close.Name = "panel_sj_close";
            this.panel_sj_close.Size = new System.Drawing.Size(325, 212);
            this.panel_sj_close.TabIndex = 4;
            this.panel_sj_close.Visible = false;
            // 
            // panel_sj_SellBuy
            // 
            this.panel_sj_SellBuy.Controls.Add(this.b_sj_Sell);
            this.panel_sj_SellBuy.Controls.Add(this.b_sj_Buy);
            this.panel_sj_SellBuy.Location = new System.Drawing.Point(7, 67);
            this.panel_sj_SellBuy.Name = "panel_sj_SellBuy";
            this.panel_sj_SellBuy.Size = new System.Drawing.Size(308, 35);
            this.panel_sj_SellBuy.TabIndex = 33;
            // 
            // b_sj_Sell
            // 
            this.b_sj_Sell.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.b_sj_Sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_sj_Sell.Location = new System.Drawing.Point(0, 0);
            this.b_sj_Sell.Name = "b_sj_Sell";
            this.b_sj_Sell.Size = new System.Drawing.Size(150, 35);
            this.b_sj_Sell.TabIndex = 20;
            this.b_sj_Sell.Text = "卖";
            this.b_sj_Sell.UseVisualStyleBackColor = false;
            this.b_sj_Sell.Click += new System.EventHandler(this.b_sj_Sell_Click);
            // 
            // b_sj_Buy
            // 
            this.b_sj_Buy.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.b_sj_Buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.b_sj_Buy.Location = new System.Drawing.Point(158, 0);
            this.b_sj_Buy.Name = "b_sj_Buy";
            this.b_sj_Buy.Size = new System.Drawing.Size(150, 35);
            this.b_sj_Buy.TabIndex = 19;
            this.b_sj_Buy.Text = "买";
            this.b_sj_Buy.UseVisualStyleBackColor = false;
            this.b_sj_Buy.Click += new System.EventHandler(this.b_sj_Buy_Click);
            // 
            // panel_sj_close_Info
            // 
            this.panel_sj_close_Info.Controls.Add(this.rb_sj_close_buy);
            this.panel_sj_close_Info.Controls.Add(this.rb_sj_close_sell);
            this.panel_sj_close_Info.Controls.Add(this.l_sj_close_sell);
            this.panel_sj_close_Info.Controls.Add(this.l_sj_close_buy);
            this.panel_sj_close_Info.Location = new System.Drawing.Point(15, 8);
            this.panel_sj_close_Info.Name = "panel_sj_close_Info";
            this.panel_sj_close_Info.Size = new System.Drawing.Size(301, 53);
            this.panel_sj_close_Info.TabIndex = 15;
            // 
            // rb_sj_close_buy
            // 
            this.rb_sj_close_buy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_close_buy.Location = new System.Drawing.Point(198, 11);
            this.rb_sj_close_buy.Name = "rb_sj_close_buy";
            this.rb_sj_close_buy.Size = new System.Drawing.Size(64, 23);
            this.rb_sj_close_buy.TabIndex = 10;
            this.rb_sj_close_buy.TabStop = true;
            this.rb_sj_close_buy.Text = "买入";
            this.rb_sj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_close_buy.UseVisualStyleBackColor = true;
            this.rb_sj_close_buy.Visible = false;
            this.rb_sj_close_buy.CheckedChanged += new System.EventHandler(this.rb_sj_close_bid_CheckedChanged);
            // 
            // rb_sj_close_sell
            // 
            this.rb_sj_close_sell.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_sj_close_sell.Location = new System.Drawing.Point(34, 11);
            this.rb_sj_close_sell.Name = "rb_sj_close_sell";
            this.rb_sj_close_sell.Size = new System.Drawing.Size(64, 23);
            this.rb_sj_close_sell.TabIndex = 9;
            this.rb_sj_close_sell.TabStop = true;
            this.rb_sj_close_sell.Text = "卖出";
            this.rb_sj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_sj_close_sell.UseVisualStyleBackColor = true;
            this.rb_sj_close_sell.Visible = false;
            this.rb_sj_close_sell.CheckedChanged += new System.EventHandler(this.rb_sj_close_ask_CheckedChanged);
            // 
            // l_sj_close_sell
            // 
            this.l_sj_close_sell.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_close_sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_sj_close_sell.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_close_sell.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_close_sell.Location = new System.Drawing.Point(0, 0);
            this.l_sj_close_sell.Name = "l_sj_close_sell";
            this.l_sj_close_sell.Size = new System.Drawing.Size(150, 53);
            this.l_sj_close_sell.TabIndex = 11;
            this.l_sj_close_sell.Text = "0.00";
            this.l_sj_close_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sj_close_sell.Click += new System.EventHandler(this.l_sj_close_ask_Click);
            // 
            // l_sj_close_buy
            // 
            this.l_sj_close_buy.BackColor = System.Drawing.Color.Transparent;
            this.l_sj_close_buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.l_sj_close_buy.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_sj_close_buy.ForeColor = System.Drawing.Color.Maroon;
            this.l_sj_close_buy.Location = new System.Drawing.Point(151, 0);
            this.l_sj_close_buy.Name = "l_sj_close_buy";
            this.l_sj_close_buy.Size = new System.Drawing.Size(150, 53);
            this.l_sj_close_buy.TabIndex = 10;
            this.l_sj_close_buy.Text = "0.00";
            this.l_sj_close_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sj_close_buy.Click += new System.EventHandler(this.l_sj_close_bid_Click);
            // 
            // nup_fanshou_qty
            // 
            this.nup_fanshou_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nup_fanshou_qty.Enabled = false;
            this.nup_fanshou_qty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nup_fanshou_qty.Location = new System.Drawing.Point(167, 180);
            this.nup_fanshou_qty.Name = "nup_fanshou_qty";
            this.nup_fanshou_qty.Size = new System.Drawing.Size(149, 26);
            this.nup_fanshou_qty.TabIndex = 14;
            this.nup_fanshou_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nup_fanshou_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nup_fanshou_qty_KeyUp);
            // 
            // nud_sj_backhand
            // 
            this.nud_sj_backhand.AutoSize = true;
            this.nud_sj_backhand.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nud_sj_backhand.Location = new System.Drawing.Point(28, 189);
            this.nud_sj_backhand.Name = "nud_sj_backhand";
            this.nud_sj_backhand.Size = new System.Drawing.Size(96, 16);
            this.nud_sj_backhand.TabIndex = 13;
            this.nud_sj_backhand.Text = "允许反手建仓";
            this.nud_sj_backhand.UseVisualStyleBackColor = true;
            this.nud_sj_backhand.CheckedChanged += new System.EventHandler(this.nud_sj_backhand_CheckedChanged);
            // 
            // nud_sj_close_pointqty
            // 
            this.nud_sj_close_pointqty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_sj_close_pointqty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_sj_close_pointqty.Location = new System.Drawing.Point(227, 140);
            this.nud_sj_close_pointqty.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_sj_close_pointqty.Name = "nud_sj_close_pointqty";
            this.nud_sj_close_pointqty.Size = new System.Drawing.Size(89, 30);
            this.nud_sj_close_pointqty.TabIndex = 12;
            this.nud_sj_close_pointqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_sj_close_pointqty.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // cb_sj_close_point
            // 
            this.cb_sj_close_point.AutoSize = true;
            this.cb_sj_close_point.Checked = true;
            this.cb_sj_close_point.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sj_close_point.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cb_sj_close_point.Location = new System.Drawing.Point(29, 148);
            this.cb_sj_close_point.Name = "cb_sj_close_point";
            this.cb_sj_close_point.Size = new System.Drawing.Size(192, 16);
            this.cb_sj_close_point.TabIndex = 11;
            this.cb_sj_close_point.Text = "允许成交价和委托价的最大点差";
            this.cb_sj_close_point.UseVisualStyleBackColor = true;
            this.cb_sj_close_point.CheckedChanged += new System.EventHandler(this.cb_sj_close_point_CheckedChanged);
            // 
            // panel_qty
            // 
            this.panel_qty.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_qty.Controls.Add(this.b_max_sell);
            this.panel_qty.Controls.Add(this.l_buy_sell_Msg);
            this.panel_qty.Controls.Add(this.b_max_buy);
            this.panel_qty.Controls.Add(this.nud_qty);
            this.panel_qty.Controls.Add(this.l_qty);
            this.panel_qty.Controls.Add(this.l_qtydescript);
            this.panel_qty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_qty.Location = new System.Drawing.Point(5, 87);
            this.panel_qty.Name = "panel_qty";
            this.panel_qty.Size = new System.Drawing.Size(333, 61);
            this.panel_qty.TabIndex = 5;
            // 
            // b_max_sell
            // 
            this.b_max_sell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_max_sell.Location = new System.Drawing.Point(157, 4);
            this.b_max_sell.Name = "b_max_sell";
            this.b_max_sell.Size = new System.Drawing.Size(65, 24);
            this.b_max_sell.TabIndex = 25;
            this.b_max_sell.Text = "最大卖量";
            this.b_max_sell.UseVisualStyleBackColor = true;
            this.b_max_sell.Click += new System.EventHandler(this.b_max_sell_Click);
            // 
            // l_buy_sell_Msg
            // 
            this.l_buy_sell_Msg.Location = new System.Drawing.Point(35, 38);
            this.l_buy_sell_Msg.Name = "l_buy_sell_Msg";
            this.l_buy_sell_Msg.Size = new System.Drawing.Size(297, 21);
            this.l_buy_sell_Msg.TabIndex = 0;
            this.l_buy_sell_Msg.Text = "参考范围(买：0-1 卖：0-2)";
            this.l_buy_sell_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // b_max_buy
            // 
            this.b_max_buy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_max_buy.Location = new System.Drawing.Point(230, 4);
            this.b_max_buy.Name = "b_max_buy";
            this.b_max_buy.Size = new System.Drawing.Size(67, 24);
            this.b_max_buy.TabIndex = 24;
            this.b_max_buy.Text = "最大买量";
            this.b_max_buy.UseVisualStyleBackColor = true;
            this.b_max_buy.Click += new System.EventHandler(this.b_max_buy_Click);
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Location = new System.Drawing.Point(66, 5);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(78, 21);
            this.nud_qty.TabIndex = 4;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_qty.ValueChanged += new System.EventHandler(this.nud_qty_ValueChanged);
            this.nud_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_qty_KeyUp);
            // 
            // panel_xj_open
            // 
            this.panel_xj_open.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_xj_open.Controls.Add(this.rb_xj_open_sell);
            this.panel_xj_open.Controls.Add(this.rb_xj_open_buy);
            this.panel_xj_open.Controls.Add(this.nud_xj_open_limitprice);
            this.panel_xj_open.Controls.Add(this.b_xj_open_Buy);
            this.panel_xj_open.Controls.Add(this.nud_xj_open_zhiying);
            this.panel_xj_open.Controls.Add(this.panel_xj_open_Info);
            this.panel_xj_open.Controls.Add(this.l_xj_open_margin);
            this.panel_xj_open.Controls.Add(this.l_limitprice_notice);
            this.panel_xj_open.Controls.Add(this.cb_xj_open_zhiying);
            this.panel_xj_open.Controls.Add(this.cb_xj_open_zhisun);
            this.panel_xj_open.Controls.Add(this.l_xj_open_zhiying);
            this.panel_xj_open.Controls.Add(this.l_xj_open_zhisun);
            this.panel_xj_open.Controls.Add(this.l_xj_open_condition_zhiying);
            this.panel_xj_open.Controls.Add(this.l_xj_open_condition_zhisun);
            this.panel_xj_open.Controls.Add(this.nud_xj_open_zhisun);
            this.panel_xj_open.Location = new System.Drawing.Point(649, 9);
            this.panel_xj_open.Name = "panel_xj_open";
            this.panel_xj_open.Size = new System.Drawing.Size(325, 215);
            this.panel_xj_open.TabIndex = 6;
            this.panel_xj_open.Visible = false;
            // 
            // rb_xj_open_sell
            // 
            this.rb_xj_open_sell.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_xj_open_sell.Location = new System.Drawing.Point(59, -2);
            this.rb_xj_open_sell.Name = "rb_xj_open_sell";
            this.rb_xj_open_sell.Size = new System.Drawing.Size(64, 23);
            this.rb_xj_open_sell.TabIndex = 15;
            this.rb_xj_open_sell.TabStop = true;
            this.rb_xj_open_sell.Text = "卖出";
            this.rb_xj_open_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_xj_open_sell.UseVisualStyleBackColor = true;
            this.rb_xj_open_sell.CheckedChanged += new System.EventHandler(this.rb_xj_open_ask_CheckedChanged);
            // 
            // rb_xj_open_buy
            // 
            this.rb_xj_open_buy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rb_xj_open_buy.Location = new System.Drawing.Point(212, -2);
            this.rb_xj_open_buy.Name = "rb_xj_open_buy";
            this.rb_xj_open_buy.Size = new System.Drawing.Size(64, 23);
            this.rb_xj_open_buy.TabIndex = 16;
            this.rb_xj_open_buy.TabStop = true;
            this.rb_xj_open_buy.Text = "买入";
            this.rb_xj_open_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_xj_open_buy.UseVisualStyleBackColor = true;
            this.rb_xj_open_buy.CheckedChanged += new System.EventHandler(this.rb_xj_open_bid_CheckedChanged);
            // 
            // nud_xj_open_limitprice
            // 
            this.nud_xj_open_limitprice.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.nud_xj_open_limitprice.Location = new System.Drawing.Point(21, 87);
            this.nud_xj_open_limitprice.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nud_xj_open_limitprice.Name = "nud_xj_open_limitprice";
            this.nud_xj_open_limitprice.Size = new System.Drawing.Size(153, 38);
            this.nud_xj_open_limitprice.TabIndex = 17;
            this.nud_xj_open_limitprice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_xj_open_limitprice.ValueChanged += new System.EventHandler(this.nud_xj_open_limitprice_ValueChanged);
            this.nud_xj_open_limitprice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nud_xj_open_limitprice_MouseDown);
            // 
            // b_xj_open_Buy
            // 
            this.b_xj_open_Buy.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.b_xj_open_Buy.Location = new System.Drawing.Point(178, 87);
            this.b_xj_open_Buy.Name = "b_xj_open_Buy";
            this.b_xj_open_Buy.Size = new System.Drawing.Size(137, 40);
            this.b_xj_open_Buy.TabIndex = 19;
            this.b_xj_open_Buy.Text = "下单";
            this.b_xj_open_Buy.UseVisualStyleBackColor = false;
            this.b_xj_open_Buy.Click += new System.EventHandler(this.b_xj_open_Buy_Click);
            // 
            // nud_xj_open_zhiying
            // 
            this.nud_xj_open_zhiying.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_xj_open_zhiying.Enabled = false;
            this.nud_xj_open_zhiying.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_xj_open_zhiying.Location = new System.Drawing.Point(69, 184);
            this.nud_xj_open_zhiying.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nud_xj_open_zhiying.Name = "nud_xj_open_zhiying";
            this.nud_xj_open_zhiying.Size = new System.Drawing.Size(105, 27);
            this.nud_xj_open_zhiying.TabIndex = 21;
            this.nud_xj_open_zhiying.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_xj_open_zhiying.ValueChanged += new System.EventHandler(this.nud_xj_open_zhiying_ValueChanged);
            // 
            // panel_xj_open_Info
            // 
            this.panel_xj_open_Info.Controls.Add(this.l_xj_open_sell);
            this.panel_xj_open_Info.Controls.Add(this.l_xj_open_buy);
            this.panel_xj_open_Info.Location = new System.Drawing.Point(16, 27);
            this.panel_xj_open_Info.Name = "panel_xj_open_Info";
            this.panel_xj_open_Info.Size = new System.Drawing.Size(300, 37);
            this.panel_xj_open_Info.TabIndex = 53;
            // 
            // l_xj_open_sell
            // 
            this.l_xj_open_sell.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_open_sell.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_xj_open_sell.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_open_sell.ForeColor = System.Drawing.Color.Maroon;
            this.l_xj_open_sell.Location = new System.Drawing.Point(0, 0);
            this.l_xj_open_sell.Name = "l_xj_open_sell";
            this.l_xj_open_sell.Size = new System.Drawing.Size(150, 37);
            this.l_xj_open_sell.TabIndex = 11;
            this.l_xj_open_sell.Text = "0.00";
            this.l_xj_open_sell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_xj_open_sell.Click += new System.EventHandler(this.l_xj_open_ask_Click);
            // 
            // l_xj_open_buy
            // 
            this.l_xj_open_buy.BackColor = System.Drawing.Color.Transparent;
            this.l_xj_open_buy.Dock = System.Windows.Forms.DockStyle.Right;
            this.l_xj_open_buy.Font = new System.Drawing.Font("Cambria", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_open_buy.ForeColor = System.Drawing.Color.Maroon;
            this.l_xj_open_buy.Location = new System.Drawing.Point(150, 0);
            this.l_xj_open_buy.Name = "l_xj_open_buy";
            this.l_xj_open_buy.Size = new System.Drawing.Size(150, 37);
            this.l_xj_open_buy.TabIndex = 10;
            this.l_xj_open_buy.Text = "0.00";
            this.l_xj_open_buy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_xj_open_buy.Click += new System.EventHandler(this.l_xj_open_bid_Click);
            // 
            // l_xj_open_margin
            // 
            this.l_xj_open_margin.ForeColor = System.Drawing.Color.Red;
            this.l_xj_open_margin.Location = new System.Drawing.Point(21, 130);
            this.l_xj_open_margin.Name = "l_xj_open_margin";
            this.l_xj_open_margin.Size = new System.Drawing.Size(294, 21);
            this.l_xj_open_margin.TabIndex = 32;
            this.l_xj_open_margin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_limitprice_notice
            // 
            this.l_limitprice_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_limitprice_notice.ForeColor = System.Drawing.Color.Red;
            this.l_limitprice_notice.Location = new System.Drawing.Point(19, 68);
            this.l_limitprice_notice.Name = "l_limitprice_notice";
            this.l_limitprice_notice.Size = new System.Drawing.Size(296, 16);
            this.l_limitprice_notice.TabIndex = 30;
            this.l_limitprice_notice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_xj_open_zhiying
            // 
            this.cb_xj_open_zhiying.AutoSize = true;
            this.cb_xj_open_zhiying.Enabled = false;
            this.cb_xj_open_zhiying.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_xj_open_zhiying.ForeColor = System.Drawing.Color.Red;
            this.cb_xj_open_zhiying.Location = new System.Drawing.Point(17, 190);
            this.cb_xj_open_zhiying.Name = "cb_xj_open_zhiying";
            this.cb_xj_open_zhiying.Size = new System.Drawing.Size(50, 16);
            this.cb_xj_open_zhiying.TabIndex = 20;
            this.cb_xj_open_zhiying.Text = "止盈";
            this.cb_xj_open_zhiying.UseVisualStyleBackColor = true;
            this.cb_xj_open_zhiying.CheckedChanged += new System.EventHandler(this.cb_xj_open_zhiying_CheckedChanged);
            // 
            // cb_xj_open_zhisun
            // 
            this.cb_xj_open_zhisun.AutoSize = true;
            this.cb_xj_open_zhisun.Enabled = false;
            this.cb_xj_open_zhisun.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_xj_open_zhisun.ForeColor = System.Drawing.Color.Green;
            this.cb_xj_open_zhisun.Location = new System.Drawing.Point(17, 159);
            this.cb_xj_open_zhisun.Name = "cb_xj_open_zhisun";
            this.cb_xj_open_zhisun.Size = new System.Drawing.Size(50, 16);
            this.cb_xj_open_zhisun.TabIndex = 18;
            this.cb_xj_open_zhisun.Text = "止损";
            this.cb_xj_open_zhisun.UseVisualStyleBackColor = true;
            this.cb_xj_open_zhisun.CheckedChanged += new System.EventHandler(this.cb_xj_open_zhisun_CheckedChanged);
            // 
            // l_xj_open_zhiying
            // 
            this.l_xj_open_zhiying.BackColor = System.Drawing.Color.LightCoral;
            this.l_xj_open_zhiying.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.l_xj_open_zhiying.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_open_zhiying.ForeColor = System.Drawing.Color.Black;
            this.l_xj_open_zhiying.Location = new System.Drawing.Point(201, 186);
            this.l_xj_open_zhiying.Name = "l_xj_open_zhiying";
            this.l_xj_open_zhiying.Size = new System.Drawing.Size(116, 23);
            this.l_xj_open_zhiying.TabIndex = 23;
            this.l_xj_open_zhiying.Text = "0.00";
            this.l_xj_open_zhiying.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_open_zhisun
            // 
            this.l_xj_open_zhisun.BackColor = System.Drawing.Color.LightCoral;
            this.l_xj_open_zhisun.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.l_xj_open_zhisun.Font = new System.Drawing.Font("Cambria", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_xj_open_zhisun.ForeColor = System.Drawing.Color.Black;
            this.l_xj_open_zhisun.Location = new System.Drawing.Point(201, 155);
            this.l_xj_open_zhisun.Name = "l_xj_open_zhisun";
            this.l_xj_open_zhisun.Size = new System.Drawing.Size(116, 23);
            this.l_xj_open_zhisun.TabIndex = 22;
            this.l_xj_open_zhisun.Text = "0.00";
            this.l_xj_open_zhisun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_xj_open_condition_zhiying
            // 
            this.l_xj_open_condition_zhiying.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_xj_open_condition_zhiying.Location = new System.Drawing.Point(174, 185);
            this.l_xj_open_condition_zhiying.Name = "l_xj_open_condition_zhiying";
            this.l_xj_open_condition_zhiying.Size = new System.Drawing.Size(25, 23);
            this.l_xj_open_condition_zhiying.TabIndex = 21;
            this.l_xj_open_condition_zhiying.Text = ">=";
            this.l_xj_open_condition_zhiying.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_xj_open_condition_zhisun
            // 
            this.l_xj_open_condition_zhisun.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_xj_open_condition_zhisun.Location = new System.Drawing.Point(174, 154);
            this.l_xj_open_condition_zhisun.Name = "l_xj_open_condition_zhisun";
            this.l_xj_open_condition_zhisun.Size = new System.Drawing.Size(25, 23);
            this.l_xj_open_condition_zhisun.TabIndex = 20;
            this.l_xj_open_condition_zhisun.Text = "<=";
            this.l_xj_open_condition_zhisun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_xj_open_zhisun
            // 
            this.nud_xj_open_zhisun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_xj_open_zhisun.Enabled = false;
            this.nud_xj_open_zhisun.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_xj_open_zhisun.Location = new System.Drawing.Point(69, 153);
            this.nud_xj_open_zhisun.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nud_xj_open_zhisun.Name = "nud_xj_open_zhisun";
            this.nud_xj_open_zhisun.Size = new System.Drawing.Size(105, 27);
            this.nud_xj_open_zhisun.TabIndex = 19;
            this.nud_xj_open_zhisun.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_xj_open_zhisun.ValueChanged += new System.EventHandler(this.nud_xj_open_zhisun_ValueChanged);
            // 
            // sc_main
            // 
            this.sc_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_main.IsSplitterFixed = true;
            this.sc_main.Location = new System.Drawing.Point(0, 0);
            this.sc_main.Name = "sc_main";
            // 
            // sc_main.Panel1
            // 
            this.sc_main.Panel1.Controls.Add(this.qtc_tick);
            this.sc_main.Panel1.Padding = new System.Windows.Forms.Padding(5, 5, 2, 5);
            this.sc_main.Panel1MinSize = 330;
            // 
            // sc_main.Panel2
            // 
            this.sc_main.Panel2.Controls.Add(this.gb_ordertype);
            this.sc_main.Panel2.Controls.Add(this.panel_qty);
            this.sc_main.Panel2.Controls.Add(this.panel_head);
            this.sc_main.Panel2.Controls.Add(this.panel_bottom);
            this.sc_main.Panel2.Padding = new System.Windows.Forms.Padding(5, 5, 5, 1);
            this.sc_main.Size = new System.Drawing.Size(674, 412);
            this.sc_main.SplitterDistance = 330;
            this.sc_main.SplitterWidth = 1;
            this.sc_main.TabIndex = 7;
            // 
            // qtc_tick
            // 
            this.qtc_tick.BackColor = System.Drawing.Color.White;
            this.qtc_tick.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.qtc_tick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qtc_tick.Location = new System.Drawing.Point(5, 5);
            this.qtc_tick.Name = "qtc_tick";
            this.qtc_tick.Padding = new System.Windows.Forms.Padding(10);
            this.qtc_tick.Size = new System.Drawing.Size(323, 402);
            this.qtc_tick.TabIndex = 0;
            // 
            // gb_ordertype
            // 
            this.gb_ordertype.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gb_ordertype.Controls.Add(this.panel_result_msg);
            this.gb_ordertype.Controls.Add(this.panel_sj_close);
            this.gb_ordertype.Controls.Add(this.panel_sj_open);
            this.gb_ordertype.Controls.Add(this.panel_xj_open);
            this.gb_ordertype.Location = new System.Drawing.Point(5, 148);
            this.gb_ordertype.Name = "gb_ordertype";
            this.gb_ordertype.Size = new System.Drawing.Size(333, 236);
            this.gb_ordertype.TabIndex = 6;
            this.gb_ordertype.TabStop = false;
            // 
            // panel_result_msg
            // 
            this.panel_result_msg.Controls.Add(this.b_comfirm);
            this.panel_result_msg.Controls.Add(this.l_result_msg);
            this.panel_result_msg.Location = new System.Drawing.Point(1000, 13);
            this.panel_result_msg.Name = "panel_result_msg";
            this.panel_result_msg.Size = new System.Drawing.Size(325, 212);
            this.panel_result_msg.TabIndex = 7;
            // 
            // b_comfirm
            // 
            this.b_comfirm.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.b_comfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_comfirm.Location = new System.Drawing.Point(13, 170);
            this.b_comfirm.Name = "b_comfirm";
            this.b_comfirm.Size = new System.Drawing.Size(300, 35);
            this.b_comfirm.TabIndex = 22;
            this.b_comfirm.Text = "确定";
            this.b_comfirm.UseVisualStyleBackColor = false;
            this.b_comfirm.Click += new System.EventHandler(this.b_comfirm_Click);
            // 
            // l_result_msg
            // 
            this.l_result_msg.BackColor = System.Drawing.Color.Transparent;
            this.l_result_msg.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_result_msg.ForeColor = System.Drawing.Color.Red;
            this.l_result_msg.Location = new System.Drawing.Point(22, 9);
            this.l_result_msg.Name = "l_result_msg";
            this.l_result_msg.Size = new System.Drawing.Size(289, 154);
            this.l_result_msg.TabIndex = 21;
            this.l_result_msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Order_EditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(674, 412);
            this.Controls.Add(this.sc_main);
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(690, 450);
            this.MinimumSize = new System.Drawing.Size(690, 450);
            this.Name = "Order_Edit_New_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单据";
            this.Load += new System.EventHandler(this.Order_EditForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Order_EditForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Order_EditForm_FormClosing);
            this.panel_head.ResumeLayout(false);
            this.panel_sj_open.ResumeLayout(false);
            this.panel_sj_open.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_pointqty)).EndInit();
            this.panel_sj_open_SellBuy.ResumeLayout(false);
            this.panel_sj_open_Info.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_zhiying)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_open_zhisun)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.panel_sj_close.ResumeLayout(false);
            this.panel_sj_close.PerformLayout();
            this.panel_sj_SellBuy.ResumeLayout(false);
            this.panel_sj_close_Info.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nup_fanshou_qty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sj_close_pointqty)).EndInit();
            this.panel_qty.ResumeLayout(false);
            this.panel_qty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            this.panel_xj_open.ResumeLayout(false);
            this.panel_xj_open.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_limitprice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_zhiying)).EndInit();
            this.panel_xj_open_Info.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_xj_open_zhisun)).EndInit();
            this.sc_main.Panel1.ResumeLayout(false);
            this.sc_main.Panel2.ResumeLayout(false);
            this.sc_main.ResumeLayout(false);
            this.gb_ordertype.ResumeLayout(false);
            this.panel_result_msg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_head;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.Panel panel_sj_open;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cb_contract;
        private System.Windows.Forms.Label l_qty;
        private System.Windows.Forms.NumericUpDown nud_sj_open_pointqty;
        private System.Windows.Forms.CheckBox cb_sj_open_point;
        private System.Windows.Forms.Label l_sj_open_buy;
        private System.Windows.Forms.Label l_sj_open_sell;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.ProgressBar pb_status;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.ComboBox cb_ordertype;
        private System.Windows.Forms.RadioButton rb_sj_open_sell;
        private System.Windows.Forms.RadioButton rb_sj_open_buy;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panel_sj_close;
        private System.Windows.Forms.CheckBox nud_sj_backhand;
        private System.Windows.Forms.RadioButton rb_sj_close_sell;
        private System.Windows.Forms.RadioButton rb_sj_close_buy;
        private System.Windows.Forms.Label l_sj_close_sell;
        private System.Windows.Forms.Label l_sj_close_buy;
        private System.Windows.Forms.NumericUpDown nud_sj_close_pointqty;
        private System.Windows.Forms.CheckBox cb_sj_close_point;
        private System.Windows.Forms.Panel panel_qty;
        private System.Windows.Forms.Label l_errnotice;
        private System.Windows.Forms.Label l_qtydescript;
        private System.Windows.Forms.Panel panel_xj_open;
        private System.Windows.Forms.RadioButton rb_xj_open_sell;
        private System.Windows.Forms.RadioButton rb_xj_open_buy;
        private System.Windows.Forms.Label l_xj_open_sell;
        private System.Windows.Forms.Label l_xj_open_buy;
        private System.Windows.Forms.Label l_xj_open_condition_zhiying;
        private System.Windows.Forms.Label l_xj_open_condition_zhisun;
        private System.Windows.Forms.NumericUpDown nud_xj_open_zhiying;
        private System.Windows.Forms.NumericUpDown nud_xj_open_zhisun;
        private System.Windows.Forms.CheckBox cb_xj_open_zhiying;
        private System.Windows.Forms.CheckBox cb_xj_open_zhisun;
        private System.Windows.Forms.Label l_xj_open_zhiying;
        private System.Windows.Forms.Label l_xj_open_zhisun;
        private System.Windows.Forms.NumericUpDown nud_xj_open_limitprice;
        private System.Windows.Forms.Label l_limitprice_notice;
        private System.Windows.Forms.NumericUpDown nud_qty;
        private System.Windows.Forms.NumericUpDown nup_fanshou_qty;
        private System.Windows.Forms.ComboBox cb_traderival;
        private System.Windows.Forms.Label l_traderival;
        private System.Windows.Forms.SplitContainer sc_main;
        private System.Windows.Forms.GroupBox gb_ordertype;
        private QuoteTickControl qtc_tick;
        private System.Windows.Forms.Label l_sj_open_margin;
        private System.Windows.Forms.Label l_xj_open_margin;
        private System.Windows.Forms.CheckBox cb_sj_open_zhiying;
        private System.Windows.Forms.CheckBox cb_sj_open_zhisun;
        private System.Windows.Forms.NumericUpDown nud_sj_open_zhiying;
        private System.Windows.Forms.NumericUpDown nud_sj_open_zhisun;
        private System.Windows.Forms.Label l_sj_open_zhiying_condition;
        private System.Windows.Forms.Label l_sj_open_zhisun_condition;
        private System.Windows.Forms.Label l_sj_open_zhiying_price;
        private System.Windows.Forms.Label l_sj_open_zhisun_price;
        private System.Windows.Forms.Panel panel_sj_open_Info;
        private System.Windows.Forms.Panel panel_sj_open_SellBuy;
        private System.Windows.Forms.Button b__sj_open_Sell;
        private System.Windows.Forms.Button b__sj_open_Buy;
        private System.Windows.Forms.Panel panel_sj_close_Info;
        private System.Windows.Forms.Panel panel_sj_SellBuy;
        private System.Windows.Forms.Button b_sj_Sell;
        private System.Windows.Forms.Button b_sj_Buy;
        private System.Windows.Forms.Panel panel_xj_open_Info;
        private System.Windows.Forms.Button b_xj_open_Buy;
        private System.Windows.Forms.Panel panel_result_msg;
        private System.Windows.Forms.Button b_comfirm;
        private System.Windows.Forms.Label l_result_msg;
        private System.Windows.Forms.CheckBox cb_orderconfirm;
        private System.Windows.Forms.Label l_buy_sell_Msg;
        private System.Windows.Forms.Button b_max_sell;
        private System.Windows.Forms.Button b_max_buy;

        /// <summary>
        /// 当前显示的单据类型
        /// </summary>
        private enEditOrderType EditOrderType
        {
            set { m_enEditOrderType = value; }
            get { return m_enEditOrderType; }
        }
        /// <summary>
        /// 选择商品的id
        /// </summary>
        public long SelContractId
        {
            set { m_lSelContractId = value; }
            get { return m_lSelContractId; }
        }
        /// <summary>
        /// 选择接市会员的id
        /// </summary>
        public long TradeRivalFid
        {
            set { m_lTradeRivalFid = value; }
            get { return m_lTradeRivalFid; }
        }

        /// <summary>
        /// 选择买卖方向的类型
        /// </summary>
        public enBuyOrSellType SelBSType
        {
            set 
            {
                m_SelBSType = value; 
                InitClose(m_SelBSType);
            }
            get { return m_SelBSType; }
        }
        private void InitClose(enBuyOrSellType selBsType)
        {
            if (selBsType == enBuyOrSellType.Buy)
            {
                rb_sj_close_buy.Checked = false;
                rb_sj_close_sell.Checked = true;
                l_sj_close_sell.Visible = true;
                l_sj_close_sell.Dock = DockStyle.Fill;
                l_sj_close_buy.Visible = false;

                b_sj_Sell.Visible = true;
                b_sj_Sell.Dock = DockStyle.Fill;
                b_sj_Buy.Visible = false;
            }
            else
            {
                rb_sj_close_buy.Checked = true;
                rb_sj_close_sell.Checked = false;
                l_sj_close_sell.Visible = false;
                l_sj_close_buy.Dock = DockStyle.Fill;
                l_sj_close_buy.Visible = true;

                b_sj_Sell.Visible = false;
                b_sj_Buy.Dock = DockStyle.Fill;
                b_sj_Buy.Visible = true;
            }
        }
        /// <summary>
        /// 选择下单单据的类型
        /// </summary>
        public enEditOrderType SelEditOrderType
        {
            set
            {
                m_SelEditOrderType = value;
                InitEditOrderType(value);
            }
            get { return m_SelEditOrderType; }
        }
        private void InitEditOrderType(enEditOrderType editOrderType)
        {
            if (editOrderType == enEditOrderType.SJ_Close || 
                    editOrderType == enEditOrderType.XJ_Close) 
            {
                l_buy_sell_Msg.Visible = false;
                b_max_buy.Visible = false;
                b_max_sell.Visible = false;
            }
        }
    }
}
