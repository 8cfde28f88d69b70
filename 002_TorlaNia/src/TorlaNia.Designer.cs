namespace TorlaNia
{
    partial class TorlaNia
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

        private void InitializeComponent()
        {
            StockChart.Finance.ExchangeIntraday exchangeIntraday1 = new StockChart.Finance.ExchangeIntraday();
            this.l_wait = new System.Windows.Forms.Label();
            this.p_tool = new System.Windows.Forms.Panel();
            this.HSTools = new StockChart.Finance.Objects.HSObjectToolPanel();
            this.tabItemsCon = new GarriRel.tool.TabItemsControl();
            this.HSChart = new StockChart.Finance.Win.HSChartWinControl();
            this.p_top = new System.Windows.Forms.Panel();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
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
            this.l_wait.Size = new System.Drawing.Size(649, 364);
            this.l_wait.TabIndex = 8;
            this.l_wait.Tag = "";
            this.l_wait.Text = "更新等待";
            this.l_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // tabItemsCon
            // 
            this.tabItemsCon.BackColor = System.Drawing.Color.Black;
            this.tabItemsCon.CommonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabItemsCon.CommonFont = new System.Drawing.Font("宋体", 10F);
            this.tabItemsCon.CommonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.tabItemsCon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabItemsCon.Location = new System.Drawing.Point(24, 332);
            this.tabItemsCon.Name = "tabItemsCon";
            this.tabItemsCon.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(137)))), ((int)(((byte)(49)))));
            this.tabItemsCon.SelectedFont = new System.Drawing.Font("宋体", 10F);
            this.tabItemsCon.SelectedForeColor = System.Drawing.Color.Black;
            this.tabItemsCon.Size = new System.Drawing.Size(604, 21);
            this.tabItemsCon.Splitwidth = 3;
            this.tabItemsCon.TabAlignLayout = GarriRel.tool.TabAlignLayout.Left;
            this.tabItemsCon.TabIndex = 10;
            this.tabItemsCon.TabItemsClick += new System.EventHandler<GarriRel.tool.TabItemsClickEventArgs>(this.tabItemsCon_TabItemsClick);
            // 
            // HSChart
            // 
            this.HSChart.BackColor = System.Drawing.Color.Black;
            this.HSChart.ChartDragMode = StockChart.Finance.ChartDragMode.Axis;
            this.HSChart.ColumnWidth = 5D;
            this.HSChart.CrossCursorMouseMode = StockChart.Finance.MouseAction.MouseDown;
            this.HSChart.CurrentDataCycle.CycleBase = StockChart.Finance.DataCycleBase.Minute;
            this.HSChart.DefaultFormulas = "MAIN";
            this.HSChart.Designing = false;
            this.HSChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSChart.EndTime = new System.DateTime(((long)(0)));
            this.HSChart.FavoriteFormulas = "VOL(成交量);VOLMA(平均成交量);MACD(平滑异同平均线);RSI(相对强弱指标);CCI(顺势指标);ATR(均幅指标均幅指标);ROC(变动率指标);WR(威廉指标);StochRSI(随机强弱指数);ULT(终极指标);BBWidth(布林极限宽);KDJ(随机指标)";
            exchangeIntraday1.TimePeriods = new StockChart.Finance.TimePeriod[0];
            exchangeIntraday1.TimeZone = -4D;
            this.HSChart.IntradayInfo = exchangeIntraday1;
            this.HSChart.LatestValueType = StockChart.Finance.LatestValueType.StockOnly;
            this.HSChart.Location = new System.Drawing.Point(24, 0);
            this.HSChart.MaxPrice = 0D;
            this.HSChart.MinColumnWidth = 1D;
            this.HSChart.MinPrice = 0D;
            this.HSChart.MouseWheelMode = StockChart.Finance.Win.MouseWheelMode.Zoom;
            this.HSChart.MouseZoomMode = StockChart.Finance.Win.MouseZoomMode.Left;
            this.HSChart.Name = "HSChart";
            this.HSChart.PriceLabelFormat = "{CODE} {CYCLE} 开:{OPEN} 高:{HIGH} 低:{LOW} 收:{CLOSE} 涨跌:{CHANGE} 时间：{D:yyyy-MM-dd HH:mm:ss}";
            this.HSChart.ResetYAfterXChanged = false;
            this.HSChart.ScaleType = StockChart.Finance.ScaleType.Normal;
            this.HSChart.SelectFormulaMouseMode = StockChart.Finance.MouseAction.MouseClick;
            this.HSChart.ShowHorizontalGrid = StockChart.Finance.Win.ShowLineMode.Default;
            this.HSChart.ShowStatistic = false;
            this.HSChart.ShowVerticalGrid = StockChart.Finance.Win.ShowLineMode.Default;
            this.HSChart.Size = new System.Drawing.Size(604, 332);
            this.HSChart.Skin = "BlackGreenRed";
            this.HSChart.StartTime = new System.DateTime(((long)(0)));
            this.HSChart.StickRenderType = StockChart.Finance.StickRenderType.Default;
            this.HSChart.StockRenderType = StockChart.Finance.StockRenderType.Candle;
            this.HSChart.TabIndex = 0;
            this.HSChart.ValueTextMode = StockChart.Finance.ValueTextMode.Both;
            this.HSChart.ZoomPosition = StockChart.Finance.Win.ZoomCenterPosition.Right;
            this.HSChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HSChart_MouseDoubleClick);
            this.HSChart.CustomRightMenuClick += new System.EventHandler(this.HSChart_CustomRightMenuClick);
            this.HSChart.AfterApplySkin += new System.EventHandler(this.HSChart_AfterApplySkin);
            // 
            // p_top
            // 
            this.p_top.BackColor = System.Drawing.Color.Transparent;
            this.p_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_top.Location = new System.Drawing.Point(24, 0);
            this.p_top.Name = "p_top";
            this.p_top.Size = new System.Drawing.Size(604, 332);
            this.p_top.TabIndex = 11;
            // 
            // TorlaNia
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.l_wait);
            this.Controls.Add(this.p_top);
            this.Controls.Add(this.HSChart);
            this.Controls.Add(this.tabItemsCon);
            this.Controls.Add(this.p_tool);
            this.Name = "TorlaNia";
            this.Size = new System.Drawing.Size(628, 353);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);
        }

        private StockChart.Finance.Win.HSChartWinControl HSChart;
        private System.Windows.Forms.Label l_wait;
        private System.Windows.Forms.Panel p_tool;
        private StockChart.Finance.Objects.HSObjectToolPanel HSTools;
        private GarriRel.tool.TabItemsControl tabItemsCon;
        private System.Windows.Forms.Panel p_top;
    }
}
