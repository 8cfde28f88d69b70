namespace PririNor
{
    partial class TorlaNia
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorlaNia));
            StockChart.Finance.ExchangeIntraday exchangeIntraday1 = new StockChart.Finance.ExchangeIntraday();
            this.ts_cycle = new System.Windows.Forms.ToolStrip();
            this.tsb_minutes_1 = new System.Windows.Forms.ToolStripButton();
            this.tss_1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_minutes_3 = new System.Windows.Forms.ToolStripButton();
            this.tss_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_minutes_5 = new System.Windows.Forms.ToolStripButton();
            this.tss_3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_minutes_15 = new System.Windows.Forms.ToolStripButton();
            this.tss_4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_minutes_30 = new System.Windows.Forms.ToolStripButton();
            this.tss_5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_hours_1 = new System.Windows.Forms.ToolStripButton();
            this.tss_6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_hours_2 = new System.Windows.Forms.ToolStripButton();
            this.tss_7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_hours_3 = new System.Windows.Forms.ToolStripButton();
            this.tss_8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_hours_4 = new System.Windows.Forms.ToolStripButton();
            this.tss_9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_day = new System.Windows.Forms.ToolStripButton();
            this.tss_10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_week = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_month = new System.Windows.Forms.ToolStripButton();
            this.tss_11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_year = new System.Windows.Forms.ToolStripButton();
            this.l_wait = new System.Windows.Forms.Label();
            this.HSChart = new StockChart.Finance.Win.HSChartWinControl();
            this.p_tool = new System.Windows.Forms.Panel();
            this.HSTools = new StockChart.Finance.Objects.HSObjectToolPanel();
            this.ts_cycle.SuspendLayout();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts_cycle
            // 
            this.ts_cycle.AutoSize = false;
            this.ts_cycle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ts_cycle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ts_cycle.GripMargin = new System.Windows.Forms.Padding(0);
            this.ts_cycle.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_cycle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_minutes_1,
            this.tss_1,
            this.tsb_minutes_3,
            this.tss_2,
            this.tsb_minutes_5,
            this.tss_3,
            this.tsb_minutes_15,
            this.tss_4,
            this.tsb_minutes_30,
            this.tss_5,
            this.tsb_hours_1,
            this.tss_6,
            this.tsb_hours_2,
            this.tss_7,
            this.tsb_hours_3,
            this.tss_8,
            this.tsb_hours_4,
            this.tss_9,
            this.tsb_day,
            this.tss_10,
            this.tsb_week,
            this.toolStripSeparator1,
            this.tsb_month,
            this.tss_11,
            this.tsb_year});
            this.ts_cycle.Location = new System.Drawing.Point(24, 331);
            this.ts_cycle.Name = "ts_cycle";
            this.ts_cycle.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_cycle.ShowItemToolTips = false;
            this.ts_cycle.Size = new System.Drawing.Size(604, 22);
            this.ts_cycle.TabIndex = 7;
            this.ts_cycle.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ts_cycle_ItemClicked);
            // 
            // tsb_minutes_1
            // 
            this.tsb_minutes_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsb_minutes_1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_minutes_1.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_minutes_1.Image = ((System.Drawing.Image)(resources.GetObject("tsb_minutes_1.Image")));
            this.tsb_minutes_1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_minutes_1.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_minutes_1.Name = "tsb_minutes_1";
            this.tsb_minutes_1.Size = new System.Drawing.Size(43, 22);
            this.tsb_minutes_1.Tag = "MINUTE1";
            this.tsb_minutes_1.Text = "1分钟";
            // 
            // tss_1
            // 
            this.tss_1.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_1.Name = "tss_1";
            this.tss_1.Size = new System.Drawing.Size(6, 22);
            this.tss_1.Visible = false;
            // 
            // tsb_minutes_3
            // 
            this.tsb_minutes_3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_minutes_3.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_minutes_3.Image = ((System.Drawing.Image)(resources.GetObject("tsb_minutes_3.Image")));
            this.tsb_minutes_3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_minutes_3.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_minutes_3.Name = "tsb_minutes_3";
            this.tsb_minutes_3.Size = new System.Drawing.Size(43, 22);
            this.tsb_minutes_3.Tag = "MINUTE3";
            this.tsb_minutes_3.Text = "3分钟";
            this.tsb_minutes_3.Visible = false;
            // 
            // tss_2
            // 
            this.tss_2.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_2.Name = "tss_2";
            this.tss_2.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_minutes_5
            // 
            this.tsb_minutes_5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_minutes_5.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_minutes_5.Image = ((System.Drawing.Image)(resources.GetObject("tsb_minutes_5.Image")));
            this.tsb_minutes_5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_minutes_5.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_minutes_5.Name = "tsb_minutes_5";
            this.tsb_minutes_5.Size = new System.Drawing.Size(43, 22);
            this.tsb_minutes_5.Tag = "MINUTE5";
            this.tsb_minutes_5.Text = "5分钟";
            // 
            // tss_3
            // 
            this.tss_3.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_3.Name = "tss_3";
            this.tss_3.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_minutes_15
            // 
            this.tsb_minutes_15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_minutes_15.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_minutes_15.Image = ((System.Drawing.Image)(resources.GetObject("tsb_minutes_15.Image")));
            this.tsb_minutes_15.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_minutes_15.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_minutes_15.Name = "tsb_minutes_15";
            this.tsb_minutes_15.Size = new System.Drawing.Size(50, 22);
            this.tsb_minutes_15.Tag = "MINUTE15";
            this.tsb_minutes_15.Text = "15分钟";
            // 
            // tss_4
            // 
            this.tss_4.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_4.Name = "tss_4";
            this.tss_4.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_minutes_30
            // 
            this.tsb_minutes_30.BackColor = System.Drawing.Color.Orange;
            this.tsb_minutes_30.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_minutes_30.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_minutes_30.Image = ((System.Drawing.Image)(resources.GetObject("tsb_minutes_30.Image")));
            this.tsb_minutes_30.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_minutes_30.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_minutes_30.Name = "tsb_minutes_30";
            this.tsb_minutes_30.Size = new System.Drawing.Size(50, 22);
            this.tsb_minutes_30.Tag = "MINUTE30";
            this.tsb_minutes_30.Text = "30分钟";
            // 
            // tss_5
            // 
            this.tss_5.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_5.Name = "tss_5";
            this.tss_5.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_hours_1
            // 
            this.tsb_hours_1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_hours_1.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_hours_1.Image = ((System.Drawing.Image)(resources.GetObject("tsb_hours_1.Image")));
            this.tsb_hours_1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_hours_1.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_hours_1.Name = "tsb_hours_1";
            this.tsb_hours_1.Size = new System.Drawing.Size(43, 22);
            this.tsb_hours_1.Tag = "HOUR1";
            this.tsb_hours_1.Text = "1小时";
            // 
            // tss_6
            // 
            this.tss_6.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_6.Name = "tss_6";
            this.tss_6.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_hours_2
            // 
            this.tsb_hours_2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_hours_2.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_hours_2.Image = ((System.Drawing.Image)(resources.GetObject("tsb_hours_2.Image")));
            this.tsb_hours_2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_hours_2.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_hours_2.Name = "tsb_hours_2";
            this.tsb_hours_2.Size = new System.Drawing.Size(43, 22);
            this.tsb_hours_2.Tag = "HOUR2";
            this.tsb_hours_2.Text = "2小时";
            // 
            // tss_7
            // 
            this.tss_7.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_7.Name = "tss_7";
            this.tss_7.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_hours_3
            // 
            this.tsb_hours_3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_hours_3.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_hours_3.Image = ((System.Drawing.Image)(resources.GetObject("tsb_hours_3.Image")));
            this.tsb_hours_3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_hours_3.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_hours_3.Name = "tsb_hours_3";
            this.tsb_hours_3.Size = new System.Drawing.Size(43, 22);
            this.tsb_hours_3.Tag = "HOUR3";
            this.tsb_hours_3.Text = "3小时";
            this.tsb_hours_3.Visible = false;
            // 
            // tss_8
            // 
            this.tss_8.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_8.Name = "tss_8";
            this.tss_8.Size = new System.Drawing.Size(6, 22);
            this.tss_8.Visible = false;
            // 
            // tsb_hours_4
            // 
            this.tsb_hours_4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_hours_4.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_hours_4.Image = ((System.Drawing.Image)(resources.GetObject("tsb_hours_4.Image")));
            this.tsb_hours_4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_hours_4.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_hours_4.Name = "tsb_hours_4";
            this.tsb_hours_4.Size = new System.Drawing.Size(43, 22);
            this.tsb_hours_4.Tag = "HOUR4";
            this.tsb_hours_4.Text = "4小时";
            // 
            // tss_9
            // 
            this.tss_9.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_9.Name = "tss_9";
            this.tss_9.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_day
            // 
            this.tsb_day.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_day.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_day.Image = ((System.Drawing.Image)(resources.GetObject("tsb_day.Image")));
            this.tsb_day.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_day.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_day.Name = "tsb_day";
            this.tsb_day.Size = new System.Drawing.Size(24, 22);
            this.tsb_day.Tag = "DAY1";
            this.tsb_day.Text = "日";
            // 
            // tss_10
            // 
            this.tss_10.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_10.Name = "tss_10";
            this.tss_10.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_week
            // 
            this.tsb_week.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_week.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_week.Image = ((System.Drawing.Image)(resources.GetObject("tsb_week.Image")));
            this.tsb_week.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_week.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_week.Name = "tsb_week";
            this.tsb_week.Size = new System.Drawing.Size(24, 22);
            this.tsb_week.Tag = "WEEK1";
            this.tsb_week.Text = "周";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_month
            // 
            this.tsb_month.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_month.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_month.Image = ((System.Drawing.Image)(resources.GetObject("tsb_month.Image")));
            this.tsb_month.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_month.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_month.Name = "tsb_month";
            this.tsb_month.Size = new System.Drawing.Size(24, 22);
            this.tsb_month.Tag = "MONTH1";
            this.tsb_month.Text = "月";
            // 
            // tss_11
            // 
            this.tss_11.Margin = new System.Windows.Forms.Padding(-2, 0, -1, 0);
            this.tss_11.Name = "tss_11";
            this.tss_11.Size = new System.Drawing.Size(6, 22);
            // 
            // tsb_year
            // 
            this.tsb_year.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_year.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_year.Image = ((System.Drawing.Image)(resources.GetObject("tsb_year.Image")));
            this.tsb_year.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_year.Margin = new System.Windows.Forms.Padding(0);
            this.tsb_year.Name = "tsb_year";
            this.tsb_year.Size = new System.Drawing.Size(24, 22);
            this.tsb_year.Tag = "YEAR1";
            this.tsb_year.Text = "年";
            this.tsb_year.Visible = false;
            // 
            // l_wait
            // 
            this.l_wait.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.l_wait.BackColor = System.Drawing.Color.Black;
            this.l_wait.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_wait.ForeColor = System.Drawing.Color.DarkGray;
            this.l_wait.Location = new System.Drawing.Point(-6, 0);
            this.l_wait.Name = "l_wait";
            this.l_wait.Size = new System.Drawing.Size(649, 375);
            this.l_wait.TabIndex = 8;
            this.l_wait.Tag = "";
            this.l_wait.Text = "更新等待";
            this.l_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HSChart
            // 
            this.HSChart.BackColor = System.Drawing.Color.Black;
            this.HSChart.ChartDragMode = StockChart.Finance.ChartDragMode.CrossCursor;
            this.HSChart.ColumnWidth = 5D;
            this.HSChart.CrossCursorMouseMode = StockChart.Finance.MouseAction.Left;
            this.HSChart.CurrentDataCycle.CycleBase = StockChart.Finance.DataCycleBase.Minute;
            this.HSChart.DefaultFormulas = "MAIN";
            this.HSChart.Designing = false;
            this.HSChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSChart.EndTime = new System.DateTime(((long)(0)));
            this.HSChart.FavoriteFormulas = "MACD(平滑异同平均线);RSI(相对强弱指标);CCI(顺势指标);ATR(均幅指标均幅指标);ROC(变动率指标);WR" +
                "(威廉指标);StochRSI(随机强弱指数);ULT(终极指标);BBWidth(布林极限宽);KDJ(随机指标)";
            exchangeIntraday1.TimePeriods = new StockChart.Finance.TimePeriod[0];
            exchangeIntraday1.TimeZone = -4D;
            this.HSChart.IntradayInfo = exchangeIntraday1;
            this.HSChart.LatestValueType = StockChart.Finance.LatestValueType.Latest2;
            this.HSChart.Location = new System.Drawing.Point(24, 0);
            this.HSChart.MaxPrice = 0D;
            this.HSChart.MinColumnWidth = 1D;
            this.HSChart.MinPrice = 0D;
            this.HSChart.MouseWheelMode = StockChart.Finance.Win.MouseWheelMode.ChangeCycle;
            this.HSChart.MouseZoomMode = StockChart.Finance.Win.MouseZoomMode.Horizontal;
            this.HSChart.Name = "HSChart";
            this.HSChart.PriceLabelFormat = "{CODE} {CYCLE} 开:{OPEN} 高:{HIGH} 低:{LOW} 收:{CLOSE} 涨跌:{CHANGE} 时间：{D:yyyy-MM-dd HH:mm:ss}";
            this.HSChart.ResetYAfterXChanged = false;
            this.HSChart.ScaleType = StockChart.Finance.ScaleType.Free;
            this.HSChart.SelectFormulaMouseMode = StockChart.Finance.MouseAction.Right;
            this.HSChart.ShowHorizontalGrid = StockChart.Finance.Win.ShowLineMode.All;
            this.HSChart.ShowStatistic = false;
            this.HSChart.ShowVerticalGrid = StockChart.Finance.Win.ShowLineMode.All;
            this.HSChart.Size = new System.Drawing.Size(604, 331);
            this.HSChart.Skin = "BlackGreenRed";
            this.HSChart.StartTime = new System.DateTime(((long)(0)));
            this.HSChart.StickRenderType = StockChart.Finance.StickRenderType.OneColor;
            this.HSChart.StockRenderType = StockChart.Finance.StockRenderType.CandleStick;
            this.HSChart.TabIndex = 0;
            this.HSChart.ValueTextMode = StockChart.Finance.ValueTextMode.TopLeft;
            this.HSChart.ZoomPosition = StockChart.Finance.Win.ZoomCenterPosition.Center;
            this.HSChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HSChart_MouseDoubleClick);
            this.HSChart.CustomRightMenuClick += new System.EventHandler(this.HSChart_CustomRightMenuClick);
            this.HSChart.AfterApplySkin += new System.EventHandler(this.HSChart_AfterApplySkin);
            // 
            // p_tool
            // 
            this.p_tool.Controls.Add(this.HSTools);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(24, 353);
            this.p_tool.TabIndex = 9;
            this.p_tool.Visible = false;
            // 
            // HSTools
            // 
            this.HSTools.AutoSize = true;
            this.HSTools.BackColor = System.Drawing.SystemColors.Control;
            this.HSTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSTools.Location = new System.Drawing.Point(0, 0);
            this.HSTools.Name = "HSTools";
            this.HSTools.ResetAfterEachDraw = true;
            this.HSTools.Size = new System.Drawing.Size(24, 353);
            this.HSTools.TabIndex = 0;
            // 
            // TorlaNia
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.l_wait);
            this.Controls.Add(this.HSChart);
            this.Controls.Add(this.ts_cycle);
            this.Controls.Add(this.p_tool);
            this.Name = "TorlaNia";
            this.Size = new System.Drawing.Size(628, 353);
            this.ts_cycle.ResumeLayout(false);
            this.ts_cycle.PerformLayout();
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private StockChart.Finance.Win.HSChartWinControl HSChart;

        public delegate void DataCycleChangedEventHandler(object sender, enKQuoteDataType type, StockChart.Finance.DataCycle cycle);

        public event DataCycleChangedEventHandler DataCycleChanged;
        private System.Windows.Forms.ToolStrip ts_cycle;
        private System.Windows.Forms.ToolStripButton tsb_minutes_1;
        private System.Windows.Forms.ToolStripSeparator tss_1;
        private System.Windows.Forms.ToolStripButton tsb_minutes_3;
        private System.Windows.Forms.ToolStripSeparator tss_2;
        private System.Windows.Forms.ToolStripButton tsb_minutes_5;
        private System.Windows.Forms.ToolStripSeparator tss_3;
        private System.Windows.Forms.ToolStripButton tsb_minutes_15;
        private System.Windows.Forms.ToolStripSeparator tss_4;
        private System.Windows.Forms.ToolStripButton tsb_minutes_30;
        private System.Windows.Forms.ToolStripSeparator tss_5;
        private System.Windows.Forms.ToolStripButton tsb_hours_1;
        private System.Windows.Forms.ToolStripSeparator tss_6;
        private System.Windows.Forms.ToolStripButton tsb_hours_2;
        private System.Windows.Forms.ToolStripSeparator tss_7;
        private System.Windows.Forms.ToolStripButton tsb_hours_3;
        private System.Windows.Forms.ToolStripSeparator tss_8;
        private System.Windows.Forms.ToolStripButton tsb_hours_4;
        private System.Windows.Forms.ToolStripSeparator tss_9;
        private System.Windows.Forms.ToolStripButton tsb_day;
        private System.Windows.Forms.ToolStripSeparator tss_10;
        private System.Windows.Forms.Label l_wait;

        //当前报价商品的商品信息：保证金、产品名称等信息
        private SymbolInfo m_oSymbolInfo;

        //报价自动更新管理
        private TQuoteUpdateManager m_TQuoteUpdateManager;

        //数据管理
        private IxverenDataManagers m_IxverenDataManagers;

        private System.Windows.Forms.ToolStripButton tsb_month;
        private System.Windows.Forms.ToolStripSeparator tss_11;
        private System.Windows.Forms.ToolStripButton tsb_year;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.ToolStripButton tsb_week;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private StockChart.Finance.Objects.HSObjectToolPanel HSTools;

        [System.ComponentModel.Description("设置屏幕上展示的K线根数")]
        public int StockBarsCount
        {
            get
            {
                return HSChart.StockBars;
            }
            set
            {
                this.HSChart.StockBars = value;
            }            
        }

        /// <summary>
        /// 当前报价商品的商品信息：保证金、产品名称等信息
        /// </summary>
        public SymbolInfo CurSymbolInfo
        {
            get
            {
                return m_oSymbolInfo;
            }
        }

        /// <summary>
        /// 当前报价的周期
        /// </summary>
        public enKQuoteDataType CurDataCycle 
        {
            get 
            {
                enKQuoteDataType type = enKQuoteDataType.None;
                if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
                {
                    if (this.HSChart.CurrentDataCycle.Repeat == 15 || this.HSChart.CurrentDataCycle.Repeat == 30)
                    {
                        type = enKQuoteDataType.Minutes_15;
                    }
                    else
                    {
                        type = enKQuoteDataType.Minutes;
                    }
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Hour)
                {
                    type = enKQuoteDataType.Hours;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Day)
                {
                    type = enKQuoteDataType.Day;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.DailySpecial)
                {
                    type = enKQuoteDataType.Day;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Month)
                {
                    type = enKQuoteDataType.Month;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Year)
                {
                    type = enKQuoteDataType.Year;
                }

                return type;
            }
        }

        /// <summary>
        /// 商品数据管理
        /// </summary>
        public TQuoteUpdateManager TQuoteUpdateManager
        {
            get { return m_TQuoteUpdateManager; }
            set { m_TQuoteUpdateManager = value; }
        }

        /// <summary>
        /// 各时间周期数据管理
        /// </summary>
        public IxverenDataManagers IxverenDataManagers
        {
            get
            {
                return m_IxverenDataManagers;
            }
            set
            {
                m_IxverenDataManagers = value;
            }
        }

        public delegate void ViewChangedEventHandler(object sender, StockChart.Finance.ViewChangedArgs e);
        public event ViewChangedEventHandler ViewChanged;
        StockChart.Finance.Objects.ObjectManager m_obManager;
        public bool m_bIsFirstUpdate = true;
    }
}
